using System;
using System.Windows.Forms;
using System.Net.Mail;
using System.Drawing.Drawing2D;


namespace PostcardMaker
{
	public partial class Facebook : Form
	{
		private const string PictureMessage = "You can see my photo";
		public Facebook()
		{
			InitializeComponent();
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			
		}

		private void Facebook_Load(object sender, System.EventArgs e)
		{
		}

		private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			// Only navigations whose URL contains "publish" are handled; the token is the text
			// after the second '=' up to the next '&', and a URL with fewer than two '=' throws.
			if (e.Url.AbsoluteUri.Contains("publish"))
			{
				ShowSinglePictureMediaShare(e.Url.AbsoluteUri.Split('=')[2].Split('&')[0]);
			}
		}

		private void ShowSinglePictureMediaShare(string token)
		{
		}
	}
}
