/*
 * Lets the user log in to Facebook and post a photo with a message. The login button sends a
 * hidden browser to the OAuth dialog with the scopes the user typed. When the browser reaches the
 * return address, the access token is cut out of the URL, and the Facebook client posts the
 * temporary JPEG to me/photos before the form closes.
 */
using System;
using System.Windows.Forms;
using System.Net.Mail;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.IO;
using Facebook;


namespace PostcardMaker
{
	public partial class Facebook : Form
	{
		private const string PictureMessage = "You can see my photo";
		private const string AppId = "APP_ID_PLACEHOLDER";
		public Facebook()
		{
			InitializeComponent();
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			// The return address holds "publish" so that webBrowser1_Navigated takes the token
			// that Facebook appends after it.
			webBrowser1.Navigate("https://www.facebook.com/dialog/oauth?client_id=" + AppId
				+ "&redirect_uri=" + Uri.EscapeDataString("https://www.facebook.com/connect/login_success.html?publish=1")
				+ "&response_type=token&scope=" + Uri.EscapeDataString(txtScope.Text));
		}

		private void Facebook_Load(object sender, System.EventArgs e)
		{
			txtMessage.Text = PictureMessage;
		}

		private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			if (e.Url.AbsoluteUri.Contains("publish"))
			{
				// The token is the third '='-separated field, taken up to its first '&'. In
				// …?publish=1#access_token=T&expires_in=N, index 2 is "T&expires_in", which gives
				// T. Any extra '=' before the token would shift this index.
				ShowSinglePictureMediaShare(e.Url.AbsoluteUri.Split('=')[2].Split('&')[0]);
			}
		}

		private void ShowSinglePictureMediaShare(string token)
		{
			// Posts tmp.jpg, written by the info step, with the message as a photo.
			FacebookMediaObject picture = new FacebookMediaObject();
			picture.ContentType = "image/jpeg";
			picture.FileName = "tmp.jpg";
			picture.SetValue(File.ReadAllBytes(Path.GetTempPath() + "tmp.jpg"));

			FacebookClient client = new FacebookClient(token);
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters["message"] = txtMessage.Text;
			parameters["source"] = picture;
			client.Post("me/photos", parameters);

			MessageBox.Show("The picture has been published on Facebook!");
			this.Close();
		}
	}
}
