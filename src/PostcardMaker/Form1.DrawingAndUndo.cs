/*
 * Drives the postcard editor's main canvas: webcam capture with a countdown, media loading,
 * thumbnails, mouse-wheel zoom of the selection, per-card undo and redo, drawing the card into
 * ScreenBox, and the custom-painted eraser button. ECardN selects the active card and indexes Bg,
 * ECard, _UndoRedo and UndoRedoInd, so each handler acts on that card alone. Draw_Screen stores
 * its finished frame in ScreenSave, and Draw_Selection paints the floating selection over that
 * frame, so Draw_Screen must run first. Undo entries are '|'-separated strings whose first field
 * names the action; DoRedo replays them and DoUndo reverses them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using System.Drawing.Drawing2D;
using DirectX.Capture;
using Microsoft.Win32;
using Newtonsoft.Json;
using Facebook;
using PostcardMaker.Properties;

namespace PostcardMaker
{
	delegate void myDel(int c, bool param);
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// The visibility of label2 stands for the whole group, so the other five labels are hidden
		/// only while label2 is still showing.
		/// </summary>
		void ByeLabel()
		{
			if(label2.Visible)
			{
				label2.Visible=false;
				label3.Visible =false;
				label4.Visible =false; ;
				label5.Visible=false; ;
				label6.Visible =false;
				label8.Visible=false;
			}
		}
		/// <summary>
		/// The first click starts the live preview and locks the menus. A click while a preview
		/// window is set starts the countdown, and Photo_Tick takes the photo when it ends. On any
		/// exception capmode goes back to 0 and the error is shown.
		/// </summary>
		private void Start_Click(Object sender, System.EventArgs e)
		{
			try 
			{
				ByeLabel();
				// An existing capture without a preview window is reused. The else branch below
				// builds a new one on videoDevice.
				if(capture!=null)
				{		
					capmode = 1;
					if(capture.PreviewWindow==null)
					{
						capture.PreviewWindow =panelVideo;
						capture.FrameEvent2+=new DirectX.Capture.Capture.HeFrame(this.CaptureDone);
						capture.GrapImg();	
						change_language(Start,38,0);
						fileToolStripMenuItem2.Enabled = false;
						devicesToolStripMenuItem.Enabled = false; 
						editToolStripMenuItem.Enabled = false; 
						filtersToolStripMenuItem.Enabled = false;
					}
					else
					{
						PhotoTimer.Start();						
						// Photo_Tick counts Clock down one per tick. Draw_Screen overlays
						// CountDown[Clock - 1] meanwhile, so 3, 2 and 1 show media/3.png, 2.png
						// and 1.png.
						Clock = 3;
					}
				}
				else
				{
					capmode = 1;
					capture = new DirectX.Capture.Capture(videoDevice,null);
					capture.PreviewWindow =panelVideo;
					capture.FrameEvent2+=new DirectX.Capture.Capture.HeFrame(this.CaptureDone);
					capture.GrapImg();	
					change_language(Start,38,0);
					fileToolStripMenuItem2.Enabled = false;
					devicesToolStripMenuItem.Enabled = false; 
					editToolStripMenuItem.Enabled = false; 
					filtersToolStripMenuItem.Enabled = false;
				}

				
			}
			catch(Exception ex)
			{
				capmode = 0;
				MessageBox.Show("Unable to enable/disable preview. Please submit a bug report.\n\n" + ex.Message + "\n\n" + ex.ToString());
			}
		}

		void load_background()
		{
			// A file that fails to load throws into the catch below, which shows the message and
			// skips every asset after it.
			try
			{
				Verso = (Bitmap)Bitmap.FromFile("media/pattern.png");
				Bg[1] = Verso;
				CountDown.Add(Bitmap.FromFile("media/1.png"));
				CountDown.Add(Bitmap.FromFile("media/2.png"));
				CountDown.Add(Bitmap.FromFile("media/3.png"));
				// The Button1 indices follow the states of Button1P_Paint: 0 is hover, 1 pressed,
				// 2 to 4 are the normal, hover and pressed looks in erase mode, and 5 is the idle
				// image.
				Button1.Add(Bitmap.FromFile("media/1on.png"));
				Button1.Add(Bitmap.FromFile("media/1p.png"));
				Button1.Add(Bitmap.FromFile("media/b2_1.png"));
				Button1.Add(Bitmap.FromFile("media/b2_1on.png"));
				Button1.Add(Bitmap.FromFile("media/b2_1p.png"));
				Button1.Add(Bitmap.FromFile("media/1b.png"));
				Button4.Add(Bitmap.FromFile("media/4on.png"));
				Button4.Add(Bitmap.FromFile("media/4p.png"));
				Button4.Add(Bitmap.FromFile("media/b2_2.png"));
				Button4.Add(Bitmap.FromFile("media/b2_2on.png"));
				Button4.Add(Bitmap.FromFile("media/b2_2p.png"));
				Button4.Add(Bitmap.FromFile("media/4b.png"));
				Button2.Add(Bitmap.FromFile("media/2on.png"));
				Button2.Add(Bitmap.FromFile("media/2p.png"));
				Button2.Add(Bitmap.FromFile("media/2b.png"));
				Button3.Add(Bitmap.FromFile("media/3on.png"));
				Button3.Add(Bitmap.FromFile("media/3p.png"));
				Button3.Add(Bitmap.FromFile("media/3b.png"));

				bg_list = Directory.GetFiles("media/background");
				// At most 8 backgrounds are loaded, matching the 8 slots drawn by
				// Object_Panel_Paint when PanelMode is 0.
				for (int i = 0; i <= 7 && i < bg_list.Length; i++)
				{
					string f = bg_list[i];
					List_Background.Add(Image.FromFile(f));
				}

				obj_list = Directory.GetFiles("media/objects");

				// Each image goes into the All lists and into one category, chosen by the first
				// path substring that matches in the order tested. A name containing both "noel"
				// and "coeur" lands only in Noel, and an unmatched name goes to Divers. The
				// category lists share the same Image instances as AllObjectSource.
				foreach (string f in obj_list)
				{
					Image im = Image.FromFile(f);
					AllObjectSource.Add(im);
					// Thumbnails are 50x50, the cell size Object_Panel_Paint draws them at.
					AllObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));

					if (f.Contains("noel"))
					{
						NoelObjectSource.Add(im);
						NoelObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("hallo"))
					{
						HalloweenObjectSource.Add(im);
						HalloweenObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("animal"))
					{
						AnimalObjectSource.Add(im);
						AnimalObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("chap"))
					{
						ChapeauObjectSource.Add(im);
						ChapeauObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("anniv"))
					{
						AnniversaireObjectSource.Add(im);
						AnniversaireObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("bague") || f.Contains("collier") || f.Contains("boucle"))
					{
						BijouxObjectSource.Add(im);
						BijouxObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("musique"))
					{
						MusicObjectSource.Add(im);
						MusicObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("coeur"))
					{
						CoeurObjectSource.Add(im);
						CoeurObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("haircut") || f.Contains("moustache"))
					{
						HairObjectSource.Add(im);
						HairObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("tatoo"))
					{
						TatouageObjectSource.Add(im);
						TatouageObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("yeux"))
					{
						YeuxObjectSource.Add(im);
						YeuxObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("bouche"))
					{
						BoucheObjectSource.Add(im);
						BoucheObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else if (f.Contains("lunette"))
					{
						LunetteObjectSource.Add(im);
						LunetteObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}
					else
					{
						DiversObjectSource.Add(im);
						DiversObjectSourceThumb.Add(create_thumb((Bitmap)(im), 50, 50));
					}

					// These are set on every pass, so after loading the object panel shows all
					// objects. With an empty objects folder, neither list is assigned here.
					List_Object = AllObjectSource;
					List_ObjectThumb = AllObjectSourceThumb;
				}

				
			}
			catch (Exception ex)
            {

				MessageBox.Show(ex.Message);
            }
		}
		/// <summary>
		/// Fits source into a transparent Width x Height canvas, keeping its aspect ratio and
		/// centring it; images that already fit are centred at their own size and never enlarged.
		/// 200x100 into 50x50 becomes 50x25 drawn at (0, 12). For 100x300 the first height is 150,
		/// so the width becomes 100·50/300 = 16 at height 50, drawn at (17, 0).
		/// </summary>
		Bitmap create_thumb(Bitmap source, int Width, int Height)
		{
			//Creates a new bitmap of the size of thumbnail
			Bitmap bmp = new Bitmap(Width, Height);

			//Creates a new grpahics object
			Graphics gr = Graphics.FromImage(bmp);

			int widthSource = source.Width;
			int heightSource = source.Height;
			if (widthSource > Width || heightSource > Height)
			{
				//Finds the new width of the thumbnail
				int newThumbNailWidth = Width;
				int newThumbNailHeight = 0;
				newThumbNailHeight = newThumbNailWidth * heightSource / widthSource;
				//Makes sure that new height of the thumbnail is not larger than
				//the orignal size specified by user
				if (newThumbNailHeight > Height)
				{
					//Finds the new width of the thumbnail
					newThumbNailWidth = widthSource * Height / heightSource;
					newThumbNailHeight = Height;
				}
				//Specifies the interpolation mode for smooth resizing.
				gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
				gr.SmoothingMode = SmoothingMode.HighQuality;

				//Creates a thumbnail
				gr.Clear(Color.Transparent);
				gr.DrawImage(source, (Width - newThumbNailWidth) / 2, (Height - newThumbNailHeight) / 2, newThumbNailWidth, newThumbNailHeight);
			}
			else
			{
				gr.Clear(Color.Transparent);
				gr.DrawImage(source, (Width - widthSource) / 2, (Height - heightSource) / 2, widthSource, heightSource);
			}
			//Disposes Resources   
			gr.Dispose();
			//Returns the generated thumbnail
			return bmp;
		}

		/// <summary>
		/// Large images are scaled to 567 wide if landscape or square, or to 378 tall if portrait,
		/// keeping the aspect ratio. Small images are centred unscaled on a Width x Height canvas.
		/// </summary>
		Bitmap fit_to_card(Bitmap source, int Width, int Height)
		{
			int widthSource = source.Width;
			int heightSource = source.Height;
			if ( widthSource  > Width || heightSource > Height)
			{
				//Finds the new width of the thumbnail
				if (widthSource >= heightSource)
				{
					// Here the canvas is exactly the scaled size, not Width x Height: 1134x756
					// becomes a 567x378 bitmap.
					int newThumbNailWidth = 567;
					int newThumbNailHeight = 0;
					newThumbNailHeight = newThumbNailWidth * heightSource / widthSource;
					Bitmap bmp = new Bitmap(newThumbNailWidth, newThumbNailHeight);

					Graphics gr = Graphics.FromImage(bmp);
					gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
					gr.SmoothingMode = SmoothingMode.HighQuality;

					//Creates a thumbnail
					gr.Clear(Color.Transparent);
					gr.DrawImage(source, 0, 0, newThumbNailWidth, newThumbNailHeight);
					//Disposes Resources   
					gr.Dispose();
					return bmp;
				}
				else
				{
					// Portrait images go at the top-left of a Width x Height canvas, so 600x900 is
					// drawn at 252x378 at (0, 0).
					int newThumbNailWidth = 0;
					int newThumbNailHeight = 378;
					newThumbNailWidth = newThumbNailHeight * widthSource / heightSource;
					Bitmap bmp = new Bitmap(Width, Height);
					Graphics gr = Graphics.FromImage(bmp);
					//Specifies the interpolation mode for smooth resizing.
					gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
					gr.SmoothingMode = SmoothingMode.HighQuality;

					//Creates a thumbnail
					gr.Clear(Color.Transparent);
					gr.DrawImage(source, 0, 0, newThumbNailWidth, newThumbNailHeight);
					//Disposes Resources   
					gr.Dispose();
					//Returns the generated thumbnail
					return bmp;
				}
			}
			else
			{
				Bitmap bmp = new Bitmap(Width, Height);
				Graphics gr = Graphics.FromImage(bmp);

				//Creates a thumbnail
				gr.Clear(Color.Transparent);
				gr.DrawImage(source, (Width - widthSource) / 2, (Height - heightSource) / 2, widthSource, heightSource);
				//Disposes Resources   
				gr.Dispose();
				//Returns the generated thumbnail
				return bmp;

			}
		}

		/// <summary>
		/// At 0 the capture is torn down and the menus come back. Clock is set to -1 so Draw_Screen
		/// draws no digit, and the stored frame is normalised.
		/// </summary>
		private void Photo_Tick(Object sender, System.EventArgs e)
		{
			Clock -= 1;
			if (Clock <= 0)
			{
				capture.PreviewWindow = null;
				capture.Dispose();
				capture = null; Clock = -1; PhotoTimer.Stop();
				
				fileToolStripMenuItem2.Enabled = true;
				devicesToolStripMenuItem.Enabled = true;
				editToolStripMenuItem.Enabled = true;
				filtersToolStripMenuItem.Enabled = true;
				Draw_Screen();
				change_language(Start,12,0);
				capmode = 0;
				// The frame goes through PNG and is then redrawn onto a 567x378 32-bit ARGB
				// bitmap. The redraw comes before oStream.Close because a GDI+ image made by
				// Image.FromStream needs its stream open while it is in use.
				MemoryStream oStream = new MemoryStream();
				Bg[ECardN].Save(oStream, System.Drawing.Imaging.ImageFormat.Png);
				Bg[ECardN] = (Bitmap)Image.FromStream(oStream);

				Bitmap img2 = new Bitmap(567, 378, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				Graphics gr2 = Graphics.FromImage(img2);
				gr2.DrawImage(Bg[ECardN], 0, 0, 567, 378);
				gr2.Dispose();
				Bg[ECardN] = img2;
				oStream.Close();
			}
		}


		/// <summary>
		/// Each delivered frame replaces the card's photo, so whatever frame Bg[ECardN] holds when
		/// Photo_Tick runs is the one it keeps.
		/// </summary>
		private void CaptureDone(Bitmap e)
		{
			Bg[ECardN] = e; // Save bitmap into array

			Draw_Screen();
			Draw_Screen();
		}

		private void Zoom()
		{
			Bitmap img;
			// Rotation and scaling both start from the untouched SaveBmp every time, so repeated
			// wheel steps don't compound resampling; only Angle and ZoomFactor carry state between
			// steps.
			if (Angle != 0)
			{
				img = Utilities.RotateImage(SaveBmp, Angle);
			}
			else
			{
				img = SaveBmp;
			}
			// Each zoom step adds 10 pixels of width to the unrotated source; e.g. 200 wide at
			// ZoomFactor 3 becomes 230, and a negative factor shrinks it.
			int width = img.Width + ZoomFactor * 10;
			ECard[ECardN].CurrentSel = RedimensionneByWidth(img, width);
		}

		private void ScreenBox_MouseWheel(Object sender, MouseEventArgs e)
		{
			// Wheel down shrinks the selection and wheel up enlarges it by one ZoomFactor step.
			// Nothing changes unless both SaveBmp and a selection exist, but Draw_Selection still
			// repaints.
			int value = e.Delta;
			if (value < 0)
			{
				if (SaveBmp != null && ECard[ECardN].CurrentSel != null)
				{
					oldZoomFactor = ZoomFactor;
					ZoomFactor = ZoomFactor - 1;
					// At ZoomFactor 0 the selection becomes the rotated original without resizing,
					// so returning to 0 restores the exact size of SaveBmp.
					if (ZoomFactor != 0)
					{
						Zoom();
					}
					else
					{
						Bitmap img;
						if (Angle != 0)
						{
							img = Utilities.RotateImage(SaveBmp, Angle);
						}
						else
						{
							img = SaveBmp;
						}
						ECard[ECardN].CurrentSel = img;
					}
				}
			}
			else if (value > 0)
			{
				if (SaveBmp != null && (ECard[ECardN].CurrentSel != null))
				{
					oldZoomFactor = ZoomFactor;
					ZoomFactor = ZoomFactor + 1;
					if (ZoomFactor != 0)
					{
						// On the enlarge path a failed resize shows a message instead of
						// propagating the exception.
						try
						{
							Zoom();
						}
						catch (Exception)
						{
							MessageBox.Show("Impossible to zoom more");
						}
					}
					else
					{
						Bitmap img;
						if (Angle != 0)
						{
							img = Utilities.RotateImage(SaveBmp, Angle);
						}
						else
						{
							img = SaveBmp;
						}
						ECard[ECardN].CurrentSel = img;
					}
				}
			}

			Draw_Selection();
		}

		/// <summary>
		/// Paints over ScreenSave, the frame last composed by Draw_Screen, so moving or zooming the
		/// selection repaints without rebuilding every layer. The selection is drawn at its own
		/// size at XCur, YCur.
		/// </summary>
		private void Draw_Selection()
		{
			Bitmap img = new Bitmap(567, 378);
			Graphics gr = Graphics.FromImage(img);
			gr.DrawImage(ScreenSave, 0, 0, 567, 378);
			if (ECard[ECardN].CurrentSel != null)
			{
				gr.DrawImage(ECard[ECardN].CurrentSel, ECard[ECardN].XCur, ECard[ECardN].YCur, ECard[ECardN].CurrentSel.Width, ECard[ECardN].CurrentSel.Height);
			}

			ScreenBox.Image = img;
			gr.Dispose();
		}

		/// <summary>
		/// Records an action for the current card. With f 1 it stores a copy of object ob's frame
		/// and its position; with f 2 it stores a copy of b, or none, together with the card's
		/// BColor. Recording drops every entry after UndoRedoInd, because a new action ends the
		/// redo branch.
		/// </summary>
		private void AddUndoRedo(Bitmap b, string o, int f, Objects ob)
		{
			undoToolStripMenuItem.Enabled = true;

			// The history holds at most 5 entries; once full, and with nothing to redo, the oldest
			// is dropped and the index pinned to the last slot, 4.
			if (_UndoRedo[ECardN].Count < 5 || UndoRedoInd[ECardN] + 1 < _UndoRedo[ECardN].Count)
			{
				// With 3 entries at index 0, entries 1 and 2 are removed, the index stays 0 and
				// the new entry lands at 1. At index -1 everything has been undone, so the list is
				// cleared and the new entry becomes index 0.
				if (UndoRedoInd[ECardN] + 1 < _UndoRedo[ECardN].Count)
				{
					if (UndoRedoInd[ECardN] != -1)
					{
						int index = UndoRedoInd[ECardN] + 1;
						int count = _UndoRedo[ECardN].Count - index;
						_UndoRedo[ECardN].RemoveRange(index, count);
						UndoRedoInd[ECardN] = _UndoRedo[ECardN].Count - 1;
					}
					else
					{
						_UndoRedo[ECardN].Clear();
					}
					if (f == 1)
					{
						_UndoRedo[ECardN].Add(new UndoRedo(null, null, Color.White, o, (Bitmap)ob._Frame.Clone(), ob._x, ob._y));
					}
					else if (f == 2)
					{
						if (b is object)
						{
							_UndoRedo[ECardN].Add(new UndoRedo((Bitmap)b.Clone(), null, ECard[ECardN].BColor, o, null, 0, 0));
						}
						else
						{
							_UndoRedo[ECardN].Add(new UndoRedo(null, null, ECard[ECardN].BColor, o, null, 0, 0));
						}
					}
					UndoRedoInd[ECardN] = UndoRedoInd[ECardN] + 1;
				}
				else
				{
					if (f == 1)
					{
						_UndoRedo[ECardN].Add(new UndoRedo(null, null, Color.White, o, (Bitmap)ob._Frame.Clone(), ob._x, ob._y));
					}
					else if (f == 2)
					{
						if ((b is object))
						{
							_UndoRedo[ECardN].Add(new UndoRedo((Bitmap)b.Clone(), null, ECard[ECardN].BColor, o, null, 0, 0));
						}
						else
						{
							_UndoRedo[ECardN].Add(new UndoRedo(null, null, ECard[ECardN].BColor, o, null, 0, 0));
						}
					}
					UndoRedoInd[ECardN] = UndoRedoInd[ECardN] + 1;
				}
			}
			else
			{
				_UndoRedo[ECardN].RemoveAt(0);
				if (f == 1)
				{
					_UndoRedo[ECardN].Add(new UndoRedo(null, null, Color.White, o, (Bitmap)ob._Frame.Clone(), ob._x, ob._y));
				}
				else if (f == 2)
				{
					if (b is object)
					{
						_UndoRedo[ECardN].Add(new UndoRedo((Bitmap)b.Clone(), null, ECard[ECardN].BColor, o, null, 0, 0));
					}
					else
					{
						_UndoRedo[ECardN].Add(new UndoRedo(null, null, ECard[ECardN].BColor, o, null, 0, 0));
					}
				}
				UndoRedoInd[ECardN] = 4;
			}
		}
		/// <summary>
		/// The history rules match the overload above, but f 1 records the current selection
		/// (CurrentSel, XCur, YCur) in place of a given object, so CurrentSel must be set when f is
		/// 1.
		/// </summary>
		private void AddUndoRedo(Bitmap b, string o, int f)
		{
			undoToolStripMenuItem.Enabled = true;
			if (_UndoRedo[ECardN].Count < 5 || UndoRedoInd[ECardN] + 1 < _UndoRedo[ECardN].Count)
			{
				if (UndoRedoInd[ECardN] + 1 < _UndoRedo[ECardN].Count)
				{
					if (UndoRedoInd[ECardN] != -1)
					{
						int index = UndoRedoInd[ECardN] + 1;
						int count = _UndoRedo[ECardN].Count - index;
						_UndoRedo[ECardN].RemoveRange(index, count);
						UndoRedoInd[ECardN] = _UndoRedo[ECardN].Count - 1;
					}
					else
					{
						_UndoRedo[ECardN].Clear();
					}
					if (f == 1)
					{
						_UndoRedo[ECardN].Add(new UndoRedo(null, null, Color.White, o, (Bitmap)ECard[ECardN].CurrentSel.Clone(), ECard[ECardN].XCur, ECard[ECardN].YCur));
					}
					else if (f == 2)
					{
						if ((b is object))
						{
							_UndoRedo[ECardN].Add(new UndoRedo((Bitmap)b.Clone(), null, ECard[ECardN].BColor, o, null, 0, 0));
						}
						else
						{
							_UndoRedo[ECardN].Add(new UndoRedo(null, null, ECard[ECardN].BColor, o, null, 0, 0));
						}
					}
					UndoRedoInd[ECardN] = UndoRedoInd[ECardN] + 1;
				}
				else
				{
					if (f == 1)
					{
						_UndoRedo[ECardN].Add(new UndoRedo(null, null, Color.White, o, (Bitmap)ECard[ECardN].CurrentSel.Clone(), ECard[ECardN].XCur, ECard[ECardN].YCur));
					}
					else if (f == 2)
					{
						if ((b is object))
						{
							_UndoRedo[ECardN].Add(new UndoRedo((Bitmap)b.Clone(), null, ECard[ECardN].BColor, o, null, 0, 0));
						}
						else
						{
							_UndoRedo[ECardN].Add(new UndoRedo(null, null, ECard[ECardN].BColor, o, null, 0, 0));
						}
					}
					UndoRedoInd[ECardN] = UndoRedoInd[ECardN] + 1;
				}
			}
			else
			{
				_UndoRedo[ECardN].RemoveAt(0);
				if (f == 1)
				{
					_UndoRedo[ECardN].Add(new UndoRedo(null, null, Color.White, o, (Bitmap)ECard[ECardN].CurrentSel.Clone(), ECard[ECardN].XCur, ECard[ECardN].YCur));
				}
				else if (f == 2)
				{
					if ((b is object))
					{
						_UndoRedo[ECardN].Add(new UndoRedo((Bitmap)b.Clone(), null, ECard[ECardN].BColor, o, null, 0, 0));
					}
					else
					{
						_UndoRedo[ECardN].Add(new UndoRedo(null, null, ECard[ECardN].BColor, o, null, 0, 0));
					}
				}
				UndoRedoInd[ECardN] = 4;
			}
		}
		/// <summary>
		/// Moves the index forward one entry and replays that entry on the current card. When no
		/// entry lies ahead, it only updates the menu state.
		/// </summary>
		private void DoRedo()
		{
			undoToolStripMenuItem.Enabled = true;
			if (UndoRedoInd[ECardN] < _UndoRedo[ECardN].Count - 1)
			{
				UndoRedoInd[ECardN] = UndoRedoInd[ECardN] + 1;

				UndoRedo m = (UndoRedo)_UndoRedo[ECardN][UndoRedoInd[ECardN]];
				// z[0] is the action. For ADDF, z[2] is the background index redo applies, z[1] is
				// the one undo restores, and -1 means no frame background. For EFFECT, z[1] is the
				// filter code, and for FILE z[2] is the image path.
				var z = m._order.Split('|');
				if ((z[0] == "ADD"))
				{
					ECard[ECardN].ObjList.Add(new Objects(m._x, m._y, m._Cur));
				}
				else if ((z[0] == "DEL"))
				{
					// DEL removes the last object on the card, so it relies on the deleted object
					// having been last in ObjList.
					ECard[ECardN].ObjList.RemoveAt(ECard[ECardN].ObjList.Count - 1);
				}
				else if ((z[0] == "DELB"))
				{
					Bg[ECardN] = null;
				}
				else if ((z[0] == "DELF"))
				{
					ECard[ECardN].Background = null;
				}
				else if ((z[0] == "ADDF"))
				{
					if (Convert.ToInt32(z[2]) != -1)
					{
						ECard[ECardN].Background = (Bitmap)Bitmap.FromFile(bg_list[Convert.ToInt32(z[2])]);

					}
					else
					{
						ECard[ECardN].Background = null;
					}
				}
				else if ((z[0] == "EFFECT"))
				{
					// Sphere, Invert, Peinture and Water change Bg[ECardN] in place, while
					// grayscale, TimeWarp and FILE assign a new bitmap.
					if ((z[1] == "FILE"))
					{
						var sour = (Bitmap)Bitmap.FromFile(z[2]);
						var newSize = create_thumb(sour, 567, 378);
						sour.Dispose();
						Bg[ECardN] = newSize;
					}
					else if ((z[1] == "G"))
					{
						Bg[ECardN] = ConvertToGrayscale(Bg[ECardN]);
					}
					else if ((z[1] == "P"))
					{
						FormatImage24.Peinture(Bg[ECardN]);
					}
					else if ((z[1] == "S"))
					{
						BitmapFilter.Sphere(Bg[ECardN], false);
					}
					else if ((z[1] == "I"))
					{
						BitmapFilter.Invert(Bg[ECardN]);
					}
					else if ((z[1] == "T"))
					{
						Bg[ECardN] = BitmapFilter.TimeWarp(Bg[ECardN], 15, false);
					}
					else if ((z[1] == "W"))
					{
						BitmapFilter.Water(Bg[ECardN], 15, false);
					}
				}
			}
			if (UndoRedoInd[ECardN] >= _UndoRedo[ECardN].Count - 1)
			{
				redoToolStripMenuItem.Enabled = false;
			}
		}
		/// <summary>
		/// Reverses the entry at UndoRedoInd, then steps the index back. ADD and DEL swap roles,
		/// and DELF, DELB and EFFECT put back the bitmap stored with the entry, so an EFFECT undo
		/// restores whatever photo copy was recorded with it.
		/// </summary>
		private void DoUndo()
		{
			if (UndoRedoInd[ECardN] != -1)
			{
				redoToolStripMenuItem.Enabled = true;

				UndoRedo m = (UndoRedo)_UndoRedo[ECardN][UndoRedoInd[ECardN]];
				var z = m._order.Split('|');

				if ((z[0] == "ADD"))
				{
					ECard[ECardN].ObjList.RemoveAt(ECard[ECardN].ObjList.Count - 1);
					UndoRedoInd[ECardN] -= 1;
				}
				else if ((z[0] == "DEL"))
				{
					ECard[ECardN].ObjList.Add(new Objects(m._x, m._y, m._Cur));
					UndoRedoInd[ECardN] -= 1;
				}
				else if ((z[0] == "DELF"))
				{
					ECard[ECardN].Background = m._back;
					UndoRedoInd[ECardN] -= 1;
				}
				else if ((z[0] == "ADDF"))
				{
					// Undo reads z[1], the index in force before the change, while redo reads
					// z[2].
					if (Convert.ToInt32(z[1]) != -1)
					{
						ECard[ECardN].Background = (Bitmap)Bitmap.FromFile(bg_list[Convert.ToInt32(z[1])]);
					}
					else
					{
						ECard[ECardN].Background = null;
					}
					UndoRedoInd[ECardN] -= 1;
				}
				else if ((z[0] == "DELB"))
				{
					Bg[ECardN] = m._back;
					UndoRedoInd[ECardN] -= 1;
				}
				else if ((z[0] == "EFFECT"))
				{
					Bg[ECardN] = m._back;
					UndoRedoInd[ECardN] -= 1;
				}
			}
			// At -1 nothing is left to undo, so the Undo item is disabled.
			if (UndoRedoInd[ECardN] == -1)
			{
				undoToolStripMenuItem.Enabled = false;
			}
		}
		/// <summary>
		/// Builds the card from the bottom up: the BColor fill, the centred separator when shown,
		/// the photo Bg stretched to 567x378, the frame background over it, then the objects in
		/// list order so later ones lie on top, the countdown digit and the demo splash.
		/// </summary>
		private void Draw_Screen()
		{
			Image imgSource;
			Bitmap img = new Bitmap(567, 378);
			Size sizeSource;
			Objects ob;
			Bitmap img2;
			Graphics gr = Graphics.FromImage(img);
			try
			{
				int i;
				gr.Clear(ECard[ECardN].BColor);
				if (ShowSeparator)
				{
					imgSource = (Bitmap)List_Separator[SeparatorIndex];
					sizeSource = imgSource.Size;
					gr.DrawImage(imgSource, (567 - sizeSource.Width) / 2, (378 - sizeSource.Height) / 2, sizeSource.Width, sizeSource.Height);
				}
				if ((Bg[ECardN] is object))
				{
					gr.DrawImage(Bg[ECardN], 0, 0, 567, 378);
				}
				if ((ECard[ECardN].Background is object))
				{
					gr.DrawImage(ECard[ECardN].Background, 0, 0, 567, 378);
				}
				for (i = 0; i <= ECard[ECardN].ObjList.Count - 1; i++)
				{
					ob = (Objects)ECard[ECardN].ObjList[i];
					gr.DrawImage(ob._Frame, ob._x, ob._y, ob._Frame.Width, ob._Frame.Height);
				}
				switch (Clock)
				{
					case 1:
						img2 = (Bitmap)CountDown[0];
						// The digit is centred on the size of ScreenBox, not on the 567x378
						// canvas.
						gr.DrawImage(img2, (ScreenBox.Width - img2.Width) / 2, (ScreenBox.Height - img2.Height) / 2, img2.Width, img2.Height);
						break;
					case 2:
						img2 = (Bitmap)CountDown[1];
						gr.DrawImage(img2, (ScreenBox.Width - img2.Width) / 2, (ScreenBox.Height - img2.Height) / 2, img2.Width, img2.Height);
						break;
					case 3:
						img2 = (Bitmap)CountDown[2];
						gr.DrawImage(img2, (ScreenBox.Width - img2.Width) / 2, (ScreenBox.Height - img2.Height) / 2, img2.Width, img2.Height);
						break;
				}
                if (IS_DEMO)
                {
					gr.DrawImage(DEMOSPLASH, (567 - DEMOSPLASH.Width) / 2, (378 - DEMOSPLASH.Height) / 2, DEMOSPLASH.Width, DEMOSPLASH.Height);
				}

				gr.Dispose();
				ScreenBox.Image = img;
				// ScreenSave holds this composed frame for Draw_Selection to draw the moving
				// selection over.
				ScreenSave = img;
			}
			catch(Exception ex)
            {
				// The Graphics is disposed before the exception is rethrown. ScreenBox.Image is
				// not reassigned, so the previous frame stays on screen.
				gr.Dispose();
				throw ex;
            }
		}

		/// <summary>
		/// In background mode up to 8 images of 100x75 are laid out two per row: i 0 goes at (0, 0)
		/// and i 1 at (105, 0), then x reaches 210 and wraps to (0, 80).
		/// </summary>
		private void Object_Panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int x = 0;
			int y = 0;
			System.Drawing.Graphics gr = e.Graphics;

			if (PanelMode == 0)
			{
				for (int i = 0; i <= 7; i++)
				{
					if (i >= List_Background.Count)
					{
						break;
					}
					gr.DrawImage((Image)List_Background[i], x, y, 100, 75);
					x += 105;
					//si object1 atteint la largeur du panel
					if ((x > 105))
					{
						x = 0;
						y += 80; //descent a la ligne
					}
				}

			}
			else
			{
				//24 items par page
				for (int i = Object_Page * 24; i <= (Object_Page * 24 + 23); i++)
				{
					if (i >= List_ObjectThumb.Count)
					{
						break;
					}
					// In object mode page Object_Page shows four 50x50 thumbnails per row at x 0,
					// 52, 104 and 156, wrapping once x reaches 208. Page 1 shows indices 24 to 47,
					// and the last page stops early when the list runs out.
					gr.DrawImage(List_ObjectThumb[i], x, y, 50, 50);
					x += 52;
					//si object1 atteint la largeur du panel
					if (x > 156)
					{
						x = 0;
						y += 60; //descent a la ligne
					}
				}
			}
		}

		/// <summary>
		/// Hover moves state 0 to 1, or 3 to 4 in erase mode. The pressed states 2 and 5 are left
		/// as they are.
		/// </summary>
		private void Button1P_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Button1PState == 0)
			{
				Button1PState = 1;
			}
			else if (Button1PState == 3)
			{
				Button1PState = 4;
			}
			Button1P.Invalidate();
		}
		/// <summary>
		/// Leaving the button drops hover or pressed back to the idle state of the current mode, 0
		/// or 3.
		/// </summary>
		private void Button1P_MouseLeave(object sender, System.EventArgs e)
		{
			if (Button1PState == 1 || Button1PState == 2)
			{
				Button1PState = 0;
			}
			if (Button1PState == 4 || Button1PState == 5)
			{
				Button1PState = 3;
			}
			Button1P.Invalidate();
		}
		private void Button1P_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics gr = e.Graphics;

			// Button1PState 0-2 are the normal, hover and pressed states while not erasing; 3-5 are
			// the same states with erase mode on.
			switch (Button1PState)
			{
				case 1:
					gr.DrawImage((Image)Button1[0], 0, 0, 49, 47);
					break;
				case 2:
					gr.DrawImage((Image)Button1[1], -1, 0, 50, 47);
					break;
				case 3:
					gr.DrawImage((Image)Button1[2], 0, 3, 48, 44);
					break;
				case 4:
					gr.DrawImage((Image)Button1[3], 0, 3, 50, 44);
					break;
				case 5:
					gr.DrawImage((Image)Button1[4], 0, 3, 49, 44);
					break;
				default:
					gr.DrawImage((Image)Button1[5], 0, 0, 49, 47);
					break;
			}
		}
		private void Button1P_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Button1PState < 2)
			{
				Button1PState = 2;
			}
			else if (Button1PState >= 3)
			{
				Button1PState = 5;
			}
			Button1P.Invalidate();
		}
		/// <summary>
		/// A release in normal mode turns erasing on: the eraser cursor is set, the selection is
		/// cleared, zoom and rotate are disabled and the state becomes 3. A release in erase mode
		/// turns erasing off.
		/// </summary>
		private void Button1P_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Button1PState < 3)
			{
				Cursor curGomme = new Cursor("media/Gomme.cur");
				ScreenBox.Cursor = curGomme;
				EraseMode = 1;
				ECard[ECardN].CurrentSel = null;
				zoomp.Enabled = false;
				zoomm.Enabled = false;
				rotatel.Enabled = false;
				rotater.Enabled = false;
				Button1PState = 3;
				Draw_Screen();
				// The return matters: the state is now 3, so falling through would turn erase mode
				// straight back off.
				return;
			}
			if (Button1PState >= 3)
			{
				Button1PState = 0;
				EraseMode = 0;
				Cursor curGomme = ScreenBox.Cursor;
				ScreenBox.Cursor = Cursors.Default;
				// A new eraser cursor is created at each switch, so the one taken off ScreenBox is
				// disposed here.
				curGomme.Dispose();
			}
		}
	}
}
