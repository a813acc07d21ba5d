/*
 * Handles the video capture device menu and the background music. Picking a device menu item
 * disposes of any running capture, builds a new one from the chosen entry in
 * filters.VideoInputDevices, rebuilds the menu and turns the Start button on or off. updateMenu
 * lists a "None" entry followed by every device, checking the one in use. InitializeOggPlayer
 * decodes media/music.ogg into an in-memory 16-bit WAV for OggPlayer, which Form1_Closing stops.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.IO.Pipes;
using System.Collections.Generic;
using System.Security.Cryptography;
using Microsoft.Win32;
using Facebook;
using PostcardMaker;
using DirectX.Capture;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

namespace PostcardMaker
{
	public partial class Form1 : System.Windows.Forms.Form
	{
     private void VideoDevices_Click(object sender, EventArgs e)
     {
      try
      {
       ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

       // Shut down the capturing part
       if (capture != null)
       {
        videoDevice = capture.VideoDevice;
        capture.Dispose();
        capture = null;
       }

       // Set video device
       videoDevice = (Convert.ToInt32(menuItem.Name) >= 0) ? filters.VideoInputDevices[Convert.ToInt32(menuItem.Name)] : null;
       if (videoDevice != null)
       {
        // Create Capturing object
        capture = new Capture(videoDevice, null);
       }

       // Update menu
       if (filters != null) updateMenu();
       // Start is keyed on the displayed text, so only the "None" entry turns the camera button
       // off.
       if (menuItem.Text != "None"){
        Start.Enabled = true; // Camera On
       }else{
        Start.Enabled = false;// Camera Off
       }
      }
      catch (Exception ex)
      {
       // Any failure lands here, including a Name that is not a number or an index out of range.
       MessageBox.Show("Video device not supported.\n\n" + ex.Message + "\n\n" + ex.ToString());
      }
     }

     /// <summary>
     /// Update menu entries according to the device present
     /// </summary>
     private void updateMenu()
     {
      try
      {
       // Clear list
       this.VideoDevices.DropDownItems.Clear();

       // Get currently used device if the device is being captured and a device
       // has been selected
       if (capture != null)
       {
        videoDevice = capture.VideoDevice;
       }

       // Add default entry
       ToolStripMenuItem controlMenu = new ToolStripMenuItem();
       controlMenu.Click += new EventHandler(VideoDevices_Click);
       controlMenu.Text = "None";
       // "-1" makes the click handler clear videoDevice rather than index the device list.
       controlMenu.Name = "-1";
       if (videoDevice == null)
       {
        controlMenu.Checked = true;
       }

       this.VideoDevices.DropDownItems.AddRange(new ToolStripItem[1] { controlMenu });

       // Loop all devices
       Filter filter;
       int num = 0;
       for (int found = 0; found < filters.VideoInputDevices.Count; found++)
       {
        filter = filters.VideoInputDevices[found];

        // Create menu item
        controlMenu = new ToolStripMenuItem();
        controlMenu.Click += new EventHandler(VideoDevices_Click);
        controlMenu.Text = filter.Name;
        // num rises in step with found, so each Name is the item's index in VideoInputDevices.
        controlMenu.Name = num.ToString();
        // A reference comparison marks only the device currently in use.
        controlMenu.Checked = (videoDevice == filter);

        this.VideoDevices.DropDownItems.AddRange(new ToolStripItem[1] { controlMenu });

        num++;
       }
      }
      catch (Exception)
      {
      }
     }
		/// <summary>
		/// Lecteur de la musique de fond : media/music.ogg décodée une fois en WAV 16 bits.
		/// </summary>
		private System.Media.SoundPlayer OggPlayer;

		private void InitializeOggPlayer(){
			try
			{
				using (NVorbis.VorbisReader reader = new NVorbis.VorbisReader("media/music.ogg"))
				{
					System.IO.MemoryStream pcm = new System.IO.MemoryStream();
					// Holds about one second of interleaved samples per read, e.g. 44100 Hz stereo
					// gives 88200 floats.
					float[] buffer = new float[reader.SampleRate * reader.Channels];
					int n;
					while ((n = reader.ReadSamples(buffer, 0, buffer.Length)) > 0)
					{
						for (int i = 0; i < n; i++)
						{
							// Clamps to [-1, 1] before scaling, so 0.5 becomes 16383 and
							// out-of-range samples cannot wrap.
							short v = (short)(Math.Max(-1f, Math.Min(1f, buffer[i])) * short.MaxValue);
							// Low byte first, matching little-endian PCM.
							pcm.WriteByte((byte)v);
							pcm.WriteByte((byte)(v >> 8));
						}
					}
					System.IO.MemoryStream wav = new System.IO.MemoryStream();
					System.IO.BinaryWriter w = new System.IO.BinaryWriter(wav);
					// 36 covers "WAVE", the 24-byte fmt chunk and the 8-byte data header.
					w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF")); w.Write((int)(36 + pcm.Length));
					w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt ")); w.Write(16); w.Write((short)1);
					// Byte rate is rate × channels × 2, e.g. 44100 × 2 × 2 = 176400.
					w.Write((short)reader.Channels); w.Write(reader.SampleRate); w.Write(reader.SampleRate * reader.Channels * 2);
					w.Write((short)(reader.Channels * 2)); w.Write((short)16);
					w.Write(System.Text.Encoding.ASCII.GetBytes("data")); w.Write((int)pcm.Length);
					pcm.WriteTo(wav);
					// Rewinds so SoundPlayer reads the header from the start.
					wav.Position = 0;
					OggPlayer = new System.Media.SoundPlayer(wav);
				}
			}
			catch (Exception)
			{
				// Sans fichier ou sans décodeur, la case Musique reste sans effet.
				OggPlayer = null;
			}
		}

		protected void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e){
			// Stops the music when the form closes.
			if (OggPlayer != null) OggPlayer.Stop();
		}
	}
}
