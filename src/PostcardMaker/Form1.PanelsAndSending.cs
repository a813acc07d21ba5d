/*
 * Drives the card editor's side panel, its paging and toggle buttons, side switching, zoom and
 * rotation, and the upload flow for a two-sided card. The custom-drawn buttons keep small integer
 * states that mouse events change and Paint handlers turn into images, invalidating after each
 * change. Clicks on Object_Panel map a pixel position to a grid cell and either set the current
 * side's background or load an object into CurrentSel. ECardN picks the side being edited (0
 * front, 1 back), and switching sides refreshes undo/redo availability from that side's history.
 * Upload_Click flattens both sides into Front and Back, which the preview, get_front/get_back,
 * create_preview and CreateEcard then read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using DirectX.Capture;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace PostcardMaker
{
	/// <summary>
	/// Description résumée de Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region Code Custom

		/// <summary>
		/// ButtonP4State encodes the objects-mode toggle: 0 idle, 1 hover, 2 pressed, 3 on, 4 hover
		/// while on, 5 pressed while on. Each state has its own image and offset.
		/// </summary>
		private void ButtonP4_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics gr = e.Graphics;
			switch (ButtonP4State)
			{
				case 1:
					gr.DrawImage(Button4[0], 0, 0, 50, 47);
					break;
				case 2:
					gr.DrawImage(Button4[1], -1, 0, 51, 47);
					break;
				case 3:
					gr.DrawImage(Button4[2], 0, 3, 49, 44);
					break;
				case 4:
					gr.DrawImage(Button4[3], 0, 3, 49, 44);
					break;
				case 5:
					gr.DrawImage(Button4[4], 0, 3, 48, 44);
					break;
				// Any value outside 1–5, including idle 0, lands here and draws Button4[5]; the
				// image index does not follow the state number, since state 1 uses Button4[0].
				default:
					gr.DrawImage(Button4[5], -1, 0, 50, 47);
					break;

			}
		}

		/// <summary>
		/// Only the two resting states move to hover (0→1, 3→4); a pressed state (2 or 5) is left
		/// alone, so the pressed image stays while the pointer moves.
		/// </summary>
		private void ButtonP4_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (ButtonP4State == 0) ButtonP4State = 1;
			else
				if (ButtonP4State == 3) ButtonP4State = 4;
			ButtonP4.Invalidate();
		}

		private void ButtonP4_MouseLeave(object sender, System.EventArgs e)
		{
			// Leaving drops hover or pressed back to the resting state on the same side of the
			// toggle: 1 or 2 become 0, and 4 or 5 become 3.
			if (ButtonP4State == 1 || ButtonP4State == 2) ButtonP4State = 0;
			if (ButtonP4State == 4 || ButtonP4State == 5) ButtonP4State = 3;
			ButtonP4.Invalidate();
		}

		private void ButtonP4_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The toggle only reacts while the front side is being edited (SideMode == 0).
			// Otherwise the user gets a message.
			if (SideMode == 0)
			{
				// Pressing maps 0 or 1 to 2, and 3 or 4 to 5; a state already at 2 matches neither
				// branch and stays 2.
				if (ButtonP4State < 2) ButtonP4State = 2;
				else
					if (ButtonP4State >= 3) ButtonP4State = 5;
				ButtonP4.Invalidate();
			}
			else
			{
				MessageBox.Show(Langue[97, LanguageIndex]);
			}
		}

		private void ButtonP4_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Release flips the toggle. From off (ButtonP4State < 3) it enters objects mode
			// (PanelMode 1). From on it returns to backgrounds (PanelMode 0) and clears the
			// category box.
			if (ButtonP4State < 3)
			{
				// The category box is usable only while the panel lists objects; leaving objects
				// mode disables it and blanks its text.
				CategoryBox.Enabled = true;
				PanelMode = 1;
				Object_Panel.Invalidate();
				ButtonP4State = 3;
			}
			else
				if (ButtonP4State >= 3)
				{
					CategoryBox.Enabled = false;
					CategoryBox.Text = "";
					PanelMode = 0;
					Object_Panel.Invalidate();
					ButtonP4State = 0;
				}

		}

		private void Button2P_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics gr = e.Graphics;

			// State 0 is idle (default branch), 1 is hover and 2 is pressed; the same three-state
			// scheme is used by Button3P.
			switch (Button2PState)
			{
				case 1:
					gr.DrawImage(Button2[0], -1, 0, 52, 47);
					break;
				case 2:
					gr.DrawImage(Button2[1], -2, 0, 53, 47);
					break;
				default:
					gr.DrawImage(Button2[2], -2, 0, 52, 47);
					break;

			}
		}

		private void Button2P_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Button2PState == 0) Button2PState = 1;
			Button2P.Invalidate();
		}

		private void Button2P_MouseLeave(object sender, System.EventArgs e)
		{
			Button2PState = 0;
			Button2P.Invalidate();
		}

		private void Button2P_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			// Steps back one page of whichever list PanelMode shows and never goes below page 0;
			// on page 0 the page stays where it is.
			if (Background_Page > 0 && PanelMode == 0)
			{
				Background_Page--;
				Object_Panel.Invalidate();
			}
			else
			{
				if (Object_Page > 0 && PanelMode == 1)
				{
					Object_Page--;
					Object_Panel.Invalidate();
				}
			}

			if (PanelMode == 0)
			{
				// List_Background holds only the current page, at most 8 bitmaps indexed 0–7, and
				// Object_Panel_MouseDown indexes into it directly. The reload runs even when the
				// page did not change. Example: going from page 2 to 1 loads bg_list[8] to
				// bg_list[15], stopping early if the list ends.
				List_Background.Clear();
				for (int i = Background_Page * 8; i < Background_Page * 8 + 8; i++)
				{
					if (i >= bg_list.Length) { break; }
					List_Background.Add(Bitmap.FromFile(bg_list[i]));
				}
			}
			// The state is reset without an Invalidate, so the idle image appears on the next
			// repaint, for example from MouseMove or MouseLeave.
			Button2PState = 0;
		}

		private void Button2P_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Button2PState = 2;
			Button2P.Invalidate();
		}

		private void Button3P_MouseLeave(object sender, System.EventArgs e)
		{
			Button3PState = 0;
			Button3P.Invalidate();
		}

		private void Button3P_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The last background page is (Length − 1) / 8: with 20 backgrounds the pages are 0, 1
			// and 2. With an empty list, −1 / 8 truncates to 0, so the page never advances.
			if (Background_Page < ((bg_list.Length - 1) / 8) && PanelMode == 0)
			{
				Background_Page++;
				Object_Panel.Invalidate();
			}
			else
			{
				// Both tests must hold, so a page is reached only if it has at least one object.
				// With 48 objects, page 1 is the last, since 1*24+24 = 48 is not below 48. With 50
				// objects, page 2 holds items 48–49.
				if (Object_Page < (List_Object.Count / 24) && PanelMode == 1 && Object_Page * 24 + 24 < List_Object.Count)
				{
					Object_Page++;
					Object_Panel.Invalidate();
				}
			}

			if (PanelMode == 0)
			{
				List_Background.Clear();
				for (int i = Background_Page * 8; i < Background_Page * 8 + 8; i++)
				{
					if (i >= bg_list.Length) { break; }
					List_Background.Add(Bitmap.FromFile(bg_list[i]));
				}
			}
			Button3PState = 0;
		}

		private void Button3P_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Button3PState = 2;
			Button3P.Invalidate();
		}

		private void Button3P_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics gr = e.Graphics;

			switch (Button3PState)
			{
				case 1:
					gr.DrawImage(Button3[0], -1, 1, 52, 46);
					break;
				case 2:
					gr.DrawImage(Button3[1], -1, 0, 52, 47);
					break;
				default:
					gr.DrawImage(Button3[2], -2, 0, 53, 47);
					break;

			}

		}

		private void Button3P_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Button3PState == 0) Button3PState = 1;
			Button3P.Invalidate();
		}

		private void Object_Panel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ByeLabel();
			ScreenBox.Focus();

			// While erase mode is on, any panel click only shows a message and selects nothing.
			if (EraseMode == 1)
			{
				MessageBox.Show(Langue[53, LanguageIndex]);
			}
			else
			{
				int posx = e.X;
				int posy = e.Y;
				int itemnum = 0;
				int bgnum = 0;
				int bgnum2 = 0;

				if (PanelMode == 0 && EraseMode == 0)
				{
					// Backgrounds sit in 2 columns of 105 px cells, 80 px tall. bgnum becomes the
					// slot within the loaded page and bgnum2 the index into bg_list. Example: a
					// click at (150, 170) gives column 1 and row 2, so slot 1 + 2*2 = 5; on page
					// 1, bgnum2 = 5 + 8 = 13.
					itemnum = posx / 105;
					bgnum = posy / 80;
					bgnum2 = itemnum + bgnum * 2 + 8 * Background_Page;
					bgnum = itemnum + bgnum * 2;

					// A click on an empty cell of a short last page is ignored, but the screen is
					// still redrawn.
					if (List_Background.Count > bgnum)
					{

                        // The undo entry is added before the swap, so it holds the outgoing
                        // background together with the old and new bg_list indices.
                        AddUndoRedo(ECard[ECardN].Background, "ADDF|" + BackgroundNum.ToString() + "|" + bgnum2.ToString(), 2);

                        ECard[ECardN].Background = (Bitmap)List_Background[bgnum];
						BackgroundNum = bgnum2;
					}

					Draw_Screen();

				}
				else

					if (PanelMode == 1 && EraseMode == 0)
					{
						if (capmode == 1)
						{
							MessageBox.Show(Langue[46, LanguageIndex]);
							return;
						}

						// Objects sit in 4 columns of 52 px cells, 60 px tall, and a page holds
						// 24, which makes 6 rows. Example: a click at (110, 130) gives column 2
						// and row 2, so cell 2 + 2*4 = 10; on page 1 that is List_Object[34].
						itemnum = posx / 52;
						bgnum = posy / 60;
						bgnum = itemnum + bgnum * 4;

						if (List_Object.Count > (Object_Page * 24 + bgnum))
						{
							// A new pick resets zoom and angle and places the selection at the
							// top-left. SaveBmp keeps the untouched original, which the zoom and
							// rotate handlers rebuild from.
							ECard[ECardN].CurrentSel = (Bitmap)List_Object[Object_Page * 24 + bgnum];
							zoomp.Enabled = true;
							zoomm.Enabled = true;
							rotatel.Enabled = true;
							rotater.Enabled = true;
							ZoomFactor = 0;
							Angle = 0;
							SaveBmp = ECard[ECardN].CurrentSel;
							ECard[ECardN].XCur = 0;
							ECard[ECardN].YCur = 0;
							Draw_Selection();
						}
					}
			}

		}

		/// <summary>
		/// Flattens the back side (ECard[1]) into a new ScreenBox-sized bitmap, layer by layer. It
		/// fills with the side colour, stretches Bg[1] and then the side's background to 567x378,
		/// and draws each object frame at its own size and position in list order, so later objects
		/// cover earlier ones. The demo splash goes on top when IS_DEMO is set. The Graphics is
		/// disposed here, and the bitmap is returned to the caller.
		/// </summary>
		public Bitmap CreateECardBack()
		{
			{
				Bitmap image = null;
				Graphics g = null;
				image = new Bitmap(ScreenBox.Width, ScreenBox.Height);
				g = Graphics.FromImage(image);
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.Clear(ECard[1].BColor);
				if (Bg[1] != null)
					g.DrawImage(Bg[1], 0, 0, 567, 378);
				if (ECard[1].Background != null)
					g.DrawImage(ECard[1].Background, 0, 0, 567, 378);
				for (int i = 0; i < ECard[1].ObjList.Count; i++)
				{
                    Objects o = (Objects)ECard[1].ObjList[i];
					g.DrawImage(o._Frame, o._x, o._y, o._Frame.Width, o._Frame.Height);
				}

				if (IS_DEMO == true)
				{
					// The splash is centred on the fixed 567x378 card, not on ScreenBox. Example:
					// a 300x100 splash is drawn at (133, 139).
					g.DrawImage(DEMOSPLASH, (567 - DEMOSPLASH.Width) / 2, (378 - DEMOSPLASH.Height) / 2, DEMOSPLASH.Width, DEMOSPLASH.Height);
				}

				g.Dispose();
				return image;
			}

		}

		/// <summary>
		/// Renders the front side (ECard[0]) in the same layer order as the back. When ShowSeparator
		/// is set, the selected separator is drawn first, centred, so the backgrounds and objects
		/// are painted over it.
		/// </summary>
		public Bitmap CreateEcardFront()
		{
			{
				Bitmap image = null;
				Graphics g = null;
				image = new Bitmap(ScreenBox.Width, ScreenBox.Height);
				g = Graphics.FromImage(image);

				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.Clear(ECard[0].BColor);

				if (ShowSeparator)
				{
					// SeparatorIndex must be a valid index into List_Separator whenever
					// ShowSeparator is true.
					Bitmap sep = (Bitmap)List_Separator[SeparatorIndex];
					Size s = sep.Size;
					g.DrawImage(sep, (567 - s.Width) / 2, (378 - s.Height) / 2, s.Width, s.Height);
				}

				if (Bg[0] != null)
					g.DrawImage(Bg[0], 0, 0, 567, 378);
				if (ECard[0].Background != null)
					g.DrawImage(ECard[0].Background, 0, 0, 567, 378);
				for (int i = 0; i < ECard[0].ObjList.Count; i++)
				{
                    Objects o = (Objects)ECard[0].ObjList[i];
					g.DrawImage(o._Frame, o._x, o._y, o._Frame.Width, o._Frame.Height);
				}

				if (IS_DEMO == true)
				{
					g.DrawImage(DEMOSPLASH, (567 - DEMOSPLASH.Width) / 2, (378 - DEMOSPLASH.Height) / 2, DEMOSPLASH.Width, DEMOSPLASH.Height);
				}

				g.Dispose();
				return image;
			}

		}

		/// <summary>
		/// Accepts a code only if it is non-empty, has no character that is invalid in a file name,
		/// and has no '%' or '#'. The code is spliced into a request address, where '%' starts an
		/// escape and '#' a fragment. For example "AB12" passes, while "a/b" and "x#1" fail.
		/// </summary>
		private static bool IsCodeFileName(string code)
		{
			return !string.IsNullOrEmpty(code)
				&& code.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
				&& code.IndexOf('%') < 0
				&& code.IndexOf('#') < 0;
		}

		/// <summary>
		/// Checks a code by asking the FTP server to delete "&lt;code&gt;.txt" from one remote
		/// folder. It returns 1 if the delete succeeds. It returns 0 for a rejected code or any
		/// exception, such as a missing file, a login failure or a network error. Because success
		/// removes the file, the same code checked again returns 0.
		/// </summary>
		public int check_code(string code)
		{
			if (!IsCodeFileName(code))
			{
				return 0;
			}
			try
			{
				FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://ftp.postcards.example/www/PMaker/CodeCard/" + code + ".txt");
				request.Method = WebRequestMethods.Ftp.DeleteFile;

                System.Net.NetworkCredential networkCred = new NetworkCredential("ftp_user", sSecretKey);

                request.Credentials = networkCred;
				
				FtpWebResponse response = (FtpWebResponse)request.GetResponse();

				Console.WriteLine("Delete status: {0}", response.StatusDescription);
				response.Close();
				return 1;
			}
			catch (Exception)
			{
				return 0;
			}
		}

        /// <summary>
        /// Works like check_code against a different remote folder, with the same one-time result:
        /// the first successful check deletes the file.
        /// </summary>
        public int check_freecode(string code)
        {
            if (!IsCodeFileName(code))
            {
                return 0;
            }
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://ftp.postcards.example/www/PMaker/free/" + code + ".txt");
                request.Method = WebRequestMethods.Ftp.DeleteFile;

                System.Net.NetworkCredential networkCred = new NetworkCredential("ftp_user", sSecretKey);

                request.Credentials = networkCred;

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                Console.WriteLine("Delete status: {0}", response.StatusDescription);
                response.Close();
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// f == 1 returns Front, and any other value returns Back. These are the same bitmap
        /// objects that Upload_Click built just before opening the preview.
        /// </summary>
        public Bitmap create_preview(int f)
        {
            try
            {
                if (f == 1)
                {
                    return Front;
                }
                else
                {
                    return Back;
                }
            }
            catch (WebException)
            {
                return null;
            }
        }

        /// <summary>
        /// The returned name is a fresh GUID with its dashes removed (32 hex characters). The image
        /// itself is always written to the fixed temp file tmp.jpg, not under that name. f == 1
        /// gives a 567x378 front-only image. Any other f gives 567x756, and only f == 0 draws the
        /// back into the lower half, so other values leave it white.
        /// </summary>
        public string CreateEcard(int f)
        {
            _guid_name = Guid.NewGuid();
            string file_name = _guid_name.ToString();
            file_name = file_name.Replace("-", "");


            try
            {
                // Get an ImageCodecInfo object that represents the JPEG codec. 
                ImageCodecInfo imageCodecInfo = ImageCodecInfo.GetImageEncoders()[1];

                // Create an Encoder object for the Quality parameter. 
                System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Quality;

                // Create an EncoderParameters object. 
                EncoderParameters encoderParameters = new EncoderParameters(1);

                // A quality value of 100 asks the encoder for the least lossy output.
                EncoderParameter encoderParameter = new EncoderParameter(encoder, 100L);

                encoderParameters.Param[0] = encoderParameter;

                // The previous composite is disposed before Final is replaced, so repeated sends
                // do not keep older composites alive.
                if (Final != null) Final.Dispose();
                Final = new Bitmap(567, f == 1 ? 378 : 378 * 2);

                Graphics g = Graphics.FromImage(Final);
                g.Clear(Color.White);
                g.DrawImage(Front, 0, 0, Front.Width, Front.Height);

                if (f == 0)
                {
                    // The back is drawn with Front's width and height, starting at y = 378
                    // directly below the front.
                    g.DrawImage(Back, 0, 378, Front.Width, Front.Height);
                }
                g.Dispose();

                // Any earlier tmp.jpg is removed first, so each call leaves only the newest
                // composite in that file.
                if (File.Exists(Path.GetTempPath() + "tmp.jpg") == true)
                {
                    File.Delete(Path.GetTempPath() + "tmp.jpg");
                }

                Final.Save(Path.GetTempPath() + "tmp.jpg", imageCodecInfo, encoderParameters);
            }
            catch (WebException)
            {
                return null;
            }

            return file_name;
            }

        /// <summary>
        /// Scales img to the given width and keeps its aspect ratio. The ratio is oldWidth / width
        /// and the height is oldHeight / ratio, truncated. Example: 400x300 to width 200 gives a
        /// ratio of 2 and a 200x150 result. A width of 0 is thrown on purpose to reach the catch. A
        /// height that truncates to 0 (a 1000x1 image scaled to 10) makes the Bitmap constructor
        /// throw and ends there too.
        /// </summary>
        public Bitmap RedimensionneByWidth(Image img, int width)
        {
            try
            {
                if (width == 0) throw new System.DivideByZeroException();
                //ratio (largeur)
                double ratio = (double)img.Width / width;
                int newWidth = width;
                int newHeight = (int)(img.Height / ratio);

                //Initialisation d'un Bitmap (mémoire)
                Bitmap bmp = new Bitmap(newWidth, newHeight);

                //Initialisation d'un Graphics (permet l'édition d'images)
                Graphics gr = Graphics.FromImage(bmp);
                gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gr.DrawImage(img, 0, 0, newWidth, newHeight); //Redimensionnement de l'image


                gr.Dispose();

                return bmp;
            }
            catch (Exception)
            {
                // On any failure the zoom step is undone: ZoomFactor goes back to the value saved
                // before the step, and the current selection is returned unchanged.
                MessageBox.Show("Impossible to zoom more");
                ZoomFactor = oldZoomFactor;
                return ECard[ECardN].CurrentSel;
            }
        }

		private void importImageAsBackgroundToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			openBackground.Filter = "Images (*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.JPEG;*.GIF;*.PNG|All files (*.*)|*.*";
			openBackground.FilterIndex = 1;
			openBackground.RestoreDirectory = true;

			if (openBackground.ShowDialog() == DialogResult.OK)
			{
				try
				{
                    // The undo entry records the outgoing Bg and the source path before Bg is
                    // overwritten. If loading the file throws, the entry stays but Bg keeps its
                    // old image, and the error text is shown.
                    AddUndoRedo(Bg[ECardN], "EFFECT|FILE|" + openBackground.FileName, 2);
					// The picture is fitted with fit_to_card against 567x378. The crop dialog is
					// shown only if the result is still larger, but r._b is used in both cases.
					Bitmap imported = (Bitmap)Bitmap.FromFile(openBackground.FileName);
					Bg[ECardN] = fit_to_card(imported, 567, 378);
					imported.Dispose();
					Recadre r = new Recadre(ref Bg[ECardN], this);
					if (Bg[ECardN].Width > 567 || Bg[ECardN].Height > 378)
					{
						r.ShowDialog();
					}
					Bg[ECardN] = r._b;
					ByeLabel();
					Draw_Screen();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		private void importImageAsObjectToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			openBackground.Filter = "Images (*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.JPEG;*.GIF;*.PNG|All files (*.*)|*.*";
			openBackground.FilterIndex = 1;
			openBackground.RestoreDirectory = true;

			if (openBackground.ShowDialog() == DialogResult.OK)
			{
				try
				{

                    // The imported file becomes the current selection at the top-left, with zoom
                    // and angle reset. SaveBmp keeps the original for later zoom and rotate steps.
                    ECard[ECardN].CurrentSel = (Bitmap)Bitmap.FromFile(openBackground.FileName);
                    ECard[ECardN].XCur = 0;
                    ECard[ECardN].YCur = 0;
                    SaveBmp = ECard[ECardN].CurrentSel;
                    ZoomFactor = 0;
                    Angle = 0;
                    zoomp.Enabled = true;
                    zoomm.Enabled = true;
                    rotatel.Enabled = true;
                    rotater.Enabled = true;
					Draw_Screen();

				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}

		}

		private void FontB_Click(object sender, System.EventArgs e)
		{
			if (fontDialog.ShowDialog() == DialogResult.OK)
			{
				TheFont = fontDialog.Font;
				create_text();
			}
		}

		private void ColorB_Click(object sender, System.EventArgs e)
		{
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				TheColor = colorDialog.Color;
				// The colour button shows the chosen colour as its own background.
				ColorB.BackColor = colorDialog.Color;
				create_text();
			}
		}

		public Bitmap get_front()
		{
			return Front;
		}
		public Bitmap get_back()
		{
			return Back;
		}

		private void Upload_Click(object sender, System.EventArgs e)
		{

            // The selection is dropped and the transform buttons disabled first, even when a check
            // below stops the upload.
            if (ECard[ECardN].CurrentSel != null)
            {
                ECard[ECardN].CurrentSel = null;
            }

            zoomp.Enabled = false;
            zoomm.Enabled = false;
            rotatel.Enabled = false;
            rotater.Enabled = false;

			Draw_Screen();

			if (capmode == 1)
			{
				MessageBox.Show(Langue[46, LanguageIndex]);
				return;
			}

			// Applies when the back was never edited and EcardOrPostcard is 1. A Yes moves to the
			// back side if the front is open, and either way ends the upload. A No carries on to
			// the next check.
			if (BackEdited == 0 && EcardOrPostcard == 1)
			{
				Warning w = new Warning(this, 0);
				if (w.ShowDialog() == DialogResult.Yes)
				{
					if (ECardN == 0)
					{
						ByeLabel();
						{
							// Setting Checked also raises radioButton2_CheckedChanged, which
							// performs the same side switch. The lines below repeat that work for
							// side 1.
							radioButton2.Checked = true;

							BackEdited = 1;

                            if (ECard[ECardN].CurrentSel != null)
                            {
                                ECard[ECardN].CurrentSel = null;
                            }

                            zoomp.Enabled = false;
                            zoomm.Enabled = false;
                            rotatel.Enabled = false;
                            rotater.Enabled = false;

							ECardN = 1;

							if (UndoRedoInd[ECardN] == -1)
								undoToolStripMenuItem.Enabled = false;
							else
								undoToolStripMenuItem.Enabled = true;

							if (UndoRedoInd[ECardN] >= _UndoRedo[ECardN].Count - 1)
								redoToolStripMenuItem.Enabled = false;
							else
								redoToolStripMenuItem.Enabled = true;

							button5.BackColor = ECard[ECardN].BColor;
							Draw_Screen();
						}
					}
					return;
				}
			}

			// While ObjectAdded is 0, accepting the warning opens objects mode and stops the
			// upload.
			if (ObjectAdded == 0)
			{
				Warning w = new Warning(this, 1);
				if (w.ShowDialog() == DialogResult.Yes)
				{

					PanelMode = 1;

					ButtonP4State = 3;
					ButtonP4.Invalidate();
					Object_Panel.Invalidate();

					return;
				}
			}

			// Front and Back are rebuilt only here, so the preview, get_front, get_back,
			// create_preview and CreateEcard all see the card as it was at this click.
			Front = CreateEcardFront();
			Back = CreateECardBack();

			Preview p = new Preview(this);
			if (p.ShowDialog() == DialogResult.OK)
			{
				// Once the info dialog closes, the temp files info.txt and tmp.jpg are deleted
				// whatever happened inside it.
				info i = new info(this, 0);
				i.ShowDialog();

				if (File.Exists(Path.GetTempPath() + "info.txt") == true)
				{
					File.Delete(Path.GetTempPath() + "info.txt");
				}

				if (File.Exists(Path.GetTempPath() + "tmp.jpg") == true)
				{
					File.Delete(Path.GetTempPath() + "tmp.jpg");
				}
			}
		}

		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButton1.Checked == true)
			{

				SideMode = 0;
				// Starting capture is offered only when at least one video device was found.
				if (DevicesN > 0)
				{
					Start.Enabled = true;
				}

				importImageAsBackgroundToolStripMenuItem.Enabled = true;

                if (ECard[ECardN].CurrentSel != null)
                {
                    ECard[ECardN].CurrentSel = null;
                }

                zoomp.Enabled = false;
                zoomm.Enabled = false;
                rotatel.Enabled = false;
                rotater.Enabled = false;

				ECardN = 0;

				// Undo is off when the side's index is −1 (nothing to undo). Redo is off when the
				// index is at or past the last entry. Example: with 3 entries, index 2 disables
				// redo and index 0 enables it.
				if (UndoRedoInd[ECardN] == -1)
					undoToolStripMenuItem.Enabled = false;
				else
					undoToolStripMenuItem.Enabled = true;

				if (UndoRedoInd[ECardN] >= _UndoRedo[ECardN].Count - 1)
					redoToolStripMenuItem.Enabled = false;
				else
					redoToolStripMenuItem.Enabled = true;

				button5.BackColor = ECard[ECardN].BColor;
				Draw_Screen();
			}
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButton2.Checked == true)
			{
				// The back side cannot be opened during capture. Unchecking it and checking
				// radioButton1 runs the front-side handler instead.
				if (capmode == 1)
				{
					MessageBox.Show(Langue[46, LanguageIndex]);
					radioButton2.Checked = false;
					radioButton1.Checked = true;
					return;
				}

				SideMode = 1;
				importImageAsBackgroundToolStripMenuItem.Enabled = false;
				ByeLabel();

				Start.Enabled = false;

				// The back side always opens in objects mode, with the toggle drawn as on (state
				// 3). Refresh repaints the button at once rather than waiting for the next paint.
				PanelMode = 1;

				Object_Panel.Invalidate();
				ButtonP4State = 3;
				ButtonP4.Refresh();
				BackEdited = 1;

                if (ECard[ECardN].CurrentSel!=null)
                {
                    ECard[ECardN].CurrentSel = null;
                }

                zoomp.Enabled = false;
                zoomm.Enabled = false;
                rotatel.Enabled = false;
                rotater.Enabled = false;

				ECardN = 1;

				if (UndoRedoInd[ECardN] == -1)
					undoToolStripMenuItem.Enabled = false;
				else
					undoToolStripMenuItem.Enabled = true;

				if (UndoRedoInd[ECardN] >= _UndoRedo[ECardN].Count - 1)
					redoToolStripMenuItem.Enabled = false;
				else
					redoToolStripMenuItem.Enabled = true;

				button5.BackColor = ECard[ECardN].BColor;
				Draw_Screen();

			}
		}

		private void zoomp_Click(object sender, System.EventArgs e)
		{
            // The selection is recentred from its size before this zoom step. Example: a 200 px
            // wide selection in a 567 px ScreenBox gets XCur = 183.
            ECard[ECardN].XCur = (ScreenBox.Width - ECard[ECardN].CurrentSel.Width) / 2;
            ECard[ECardN].YCur = (ScreenBox.Height - ECard[ECardN].CurrentSel.Height) / 2;
            
            // oldZoomFactor lets RedimensionneByWidth restore the previous step if scaling fails.
            oldZoomFactor = ZoomFactor;
            ZoomFactor++;

            // Back at zoom 0, the selection is rebuilt from the untouched SaveBmp, rotated by the
            // current Angle if it is nonzero, instead of going through Zoom().
            if (ZoomFactor != 0)
            {
                Zoom();
            }
            else
            {
                if (Angle != 0)
                {
                    ECard[ECardN].CurrentSel = Utilities.RotateImage(SaveBmp, Angle);
                }
                else
                {
                    ECard[ECardN].CurrentSel = SaveBmp;
                }
            }
            
            Draw_Selection();
		}

		private void zoomm_Click(object sender, System.EventArgs e)
		{
            ECard[ECardN].XCur = (ScreenBox.Width - ECard[ECardN].CurrentSel.Width) / 2;
            ECard[ECardN].YCur = (ScreenBox.Height - ECard[ECardN].CurrentSel.Height) / 2;
            
            oldZoomFactor = ZoomFactor;
            // Zooming out mirrors zoomp_Click: the same recentring and rollback value, and the
            // same rebuild from SaveBmp once ZoomFactor reaches 0.
            ZoomFactor--;

			if (ZoomFactor != 0)
			{
				Zoom();
			}
			else
			{
                if (Angle != 0)
                {
				    ECard[ECardN].CurrentSel = Utilities.RotateImage(SaveBmp, Angle);
                }
                else
                {
                    ECard[ECardN].CurrentSel = SaveBmp;
                }
			}

			Draw_Selection();
		}

		private void rotatel_Click(object sender, System.EventArgs e)
		{

			// The unrotated image is rebuilt first, through Zoom() when zoomed or from SaveBmp
			// otherwise. The new angle is then applied to that image, so rotation steps do not
			// stack on an already-rotated bitmap.
			if (ZoomFactor != 0)
			{
				Zoom();
			}
			else
			{
                ECard[ECardN].CurrentSel = SaveBmp;
			}

            ECard[ECardN].XCur = (ScreenBox.Width - ECard[ECardN].CurrentSel.Width) / 2;
            ECard[ECardN].YCur = (ScreenBox.Height - ECard[ECardN].CurrentSel.Height) / 2;
            
            // Each click turns 5 degrees. When Angle returns to 0, for example 5 → 0, Zoom() runs
            // instead of RotateImage.
            Angle -= 5;
            if (Angle != 0)
			{
                ECard[ECardN].CurrentSel = Utilities.RotateImage(ECard[ECardN].CurrentSel, Angle);
			}
			else
			{
				Zoom();
			}
			Draw_Selection();

		}

		private void rotater_Click(object sender, System.EventArgs e)
		{
			if (ZoomFactor != 0)
			{
				Zoom();
			}
			else
			{
                ECard[ECardN].CurrentSel = SaveBmp;
			}

            ECard[ECardN].XCur = (ScreenBox.Width - ECard[ECardN].CurrentSel.Width) / 2;
            ECard[ECardN].YCur = (ScreenBox.Height - ECard[ECardN].CurrentSel.Height) / 2;
            
            // Rotating right mirrors rotatel_Click with +5 degrees. Centring uses the size before
            // rotation.
            Angle += 5;
            if (Angle != 0)
			{
                ECard[ECardN].CurrentSel = Utilities.RotateImage(ECard[ECardN].CurrentSel, Angle);
			}
			else
			{
				Zoom();
			}
			Draw_Selection();

		}

		private void Form1_SizeChanged(object sender, System.EventArgs e)
		{
			// Invalidating the whole form repaints it after every size change.
			Invalidate();
		}

		void Menuchange_language(ToolStripMenuItem c, int i)
		{
			c.Text = Langue[i, LanguageIndex];
		}

		/// <summary>
		/// Sets the translated text. When f is 0, it shifts the control by half its width change so
		/// the centre stays put. Example: a width going from 80 to 100 moves the control 10 px
		/// left. Width changes only for controls that size to their text. Any f other than 0 keeps
		/// the left edge.
		/// </summary>
		public void change_language(Control c, int i, int f)
		{
			int posx; int posy; int oldx; int newx;
			posx = c.Location.X;
			posy = c.Location.Y;
			oldx = c.Size.Width;
			c.Text = Langue[i, LanguageIndex];
			newx = c.Size.Width;
			if (f == 0)
			{
				if (newx > oldx)
				{
					c.Location = new Point(posx - ((newx - oldx) / 2), posy);
				}
				else
					if (newx < oldx)
					{
						c.Location = new Point(posx + ((oldx - newx) / 2), posy);
					}
			}
		}

		private void englishToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			englishToolStripMenuItem.Checked = true;
			françaisToolStripMenuItem.Checked = false;
			日本語ToolStripMenuItem.Checked = false;
			italianoToolStripMenuItem.Checked = false;
			// LanguageIndex picks the column of Langue. label6 and label8 take different table
			// entries depending on EcardOrPostcard.
			LanguageIndex = 0;
			change_language(label1, 0, 0);
			change_language(label2, 60, 1);
			change_language(label3, 61, 1);
			change_language(label4, 62, 1);
			change_language(label5, 63, 1);
			if (EcardOrPostcard == 1) change_language(label6, 64, 1);
			else
				change_language(label6, 120, 1);
			if (EcardOrPostcard == 1) change_language(label8, 66, 1);
			else
				change_language(label8, 121, 1);
			change_language(FontB, 1, 0);
			change_language(ColorB, 2, 0);
			change_language(ClearButton, 55, 0);
			change_language(radioButton1, 4, 0);
			change_language(radioButton2, 5, 0);
			Menuchange_language(sphereToolStripMenuItem, 90);
			Menuchange_language(invertToolStripMenuItem, 91);
			Menuchange_language(timeWarpToolStripMenuItem, 92);
			Menuchange_language(waterToolStripMenuItem, 93);
			Menuchange_language(undoToolStripMenuItem, 57);
			Menuchange_language(redoToolStripMenuItem, 58);
			Menuchange_language(editToolStripMenuItem, 59);
			Menuchange_language(filtersToolStripMenuItem, 51);
			Menuchange_language(sendAsToolStripMenuItem, 116);
			Menuchange_language(postcardToolStripMenuItem, 117);
			Menuchange_language(ecardToolStripMenuItem, 30);
			Menuchange_language(grayscaleToolStripMenuItem, 52);
			Menuchange_language(paintToolStripMenuItem, 54);
			Menuchange_language(fileToolStripMenuItem2, 6);
			Menuchange_language(importImageAsBackgroundToolStripMenuItem, 7);
			Menuchange_language(devicesToolStripMenuItem, 8);
			Menuchange_language(VideoDevices, 9);
			Menuchange_language(aboutPostcardMakerToolStripMenuItem, 45);
			Menuchange_language(helpToolStripMenuItem, 50);
			Menuchange_language(languagesToolStripMenuItem, 10);
			Menuchange_language(importImageAsObjectToolStripMenuItem, 11);
			Menuchange_language(saveAsToolStripMenuItem, 127);
			change_language(Start, 12, 0);
			change_language(Upload, 13, 0);
			change_language(rotatel, 14, 0);
			change_language(rotater, 15, 0);
			change_language(Music, 39, 1);
			change_language(button5, 44, 1);
            change_language(Facebookbutton, 126, 1);
			// The category list is rebuilt last, so it matches the new language.
			changeCombo();
		}

		private void changeCombo()
		{
			// Items are added by position, not by table number: 145 comes before 143, 144 and 142,
			// and one entry is a literal that is never translated. Each rebuild makes 15 items and
			// reselects the first one.
			CategoryBox.Items.Clear();
			CategoryBox.Items.Add(Langue[132, LanguageIndex]);
			CategoryBox.Items.Add(Langue[133, LanguageIndex]);
			CategoryBox.Items.Add(Langue[134, LanguageIndex]);
			CategoryBox.Items.Add(Langue[135, LanguageIndex]);
			CategoryBox.Items.Add(Langue[136, LanguageIndex]);
			CategoryBox.Items.Add(Langue[137, LanguageIndex]);
			CategoryBox.Items.Add("Halloween");
			CategoryBox.Items.Add(Langue[138, LanguageIndex]);
			CategoryBox.Items.Add(Langue[139, LanguageIndex]);
			CategoryBox.Items.Add(Langue[140, LanguageIndex]);
			CategoryBox.Items.Add(Langue[141, LanguageIndex]);
			CategoryBox.Items.Add(Langue[145, LanguageIndex]);
			CategoryBox.Items.Add(Langue[143, LanguageIndex]);
			CategoryBox.Items.Add(Langue[144, LanguageIndex]);
			CategoryBox.Items.Add(Langue[142, LanguageIndex]);
			CategoryBox.SelectedIndex = 0;
		}

		#endregion
	}
}
