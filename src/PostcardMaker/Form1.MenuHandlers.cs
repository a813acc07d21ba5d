/*
 * Handles the main form's menu, button, mouse and keyboard events for editing a card, with ECardN
 * indexing the card being edited in ECard, Bg and the per-card undo lists. Language items set
 * LanguageIndex and re-caption the controls from numbered texts. Typed text becomes a transparent
 * bitmap that serves as the current selection: it follows the mouse and is stamped into ObjList on
 * a left click, while erase mode removes objects or background layers. Effects record an undo step
 * and then alter Bg[ECardN]. Save flattens front and back into one image, writes it to a temporary
 * .bmp and encrypts that into a .pmk file; open decrypts such a file and splits it back into Bg[0]
 * and Bg[1].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.IO;
using System.Diagnostics;
using System.Drawing.Printing;
using DirectX.Capture;


namespace PostcardMaker
{
    public partial class Form1 : Form
    {
 
        /// <summary>
        /// Switches the interface to LanguageIndex 1: it leaves only this language item checked,
        /// then re-applies every translated caption. Each language handler makes the same sequence
        /// of change_language and Menuchange_language calls, and only LanguageIndex differs between
        /// them, so a control that gains a caption has to be added to all of them. The numbers
        /// passed are text indices. The captions of label6 and label8 depend on EcardOrPostcard at
        /// the moment of the click.
        /// </summary>
        private void françaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            englishToolStripMenuItem.Checked = false;
            françaisToolStripMenuItem.Checked = true;
            日本語ToolStripMenuItem.Checked = false;
            italianoToolStripMenuItem.Checked = false;
            // LanguageIndex is the second index of Langue, as in the Langue[46, LanguageIndex]
            // lookups below. Assigning it first means everything called after this line sees the
            // new language.
            LanguageIndex = 1;
            change_language(label1, 0, 0); // Fond d'écran
            change_language(label2, 60, 1); // Couleur
            change_language(label3, 61, 1); // Matières
            change_language(label4, 62, 1); // Texte
            change_language(label5, 63, 1); // Alignement
            // EcardOrPostcard is 1 after postcardToolStripMenuItem_Click and 2 after
            // ecardToolStripMenuItem_Click. With 1, label6 gets text 64 and label8 gets text 66;
            // otherwise they get 120 and 121. The two mode handlers themselves make no
            // change_language calls.
            if (EcardOrPostcard == 1)
            {
                change_language(label6, 64, 1); // Superposer
            }
            else
            {
                change_language(label6, 120, 1); // Superposer pc
            }
            if (EcardOrPostcard == 1)
            {
                change_language(label8, 66, 1); // Envoyer
            }
            else
            {
                change_language(label8, 121, 1); // Imprimer
            }
            change_language(FontB, 1, 0); // police
            change_language(ColorB, 2, 0); // couleur
            change_language(ClearButton, 55, 0); // nettoyer
            change_language(radioButton1, 4, 0); // Recto
            change_language(radioButton2, 5, 0); // Verso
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
            change_language(Start, 12, 0); // start webcam
            change_language(Upload, 13, 0); // import jpeg
            change_language(rotatel, 14, 0);
            change_language(rotater, 15, 0);
            change_language(Music, 39, 1);
            change_language(button5, 44, 1); // couleur de fond
            change_language(Facebookbutton, 126, 1);
            changeCombo();
        }

        /// <summary>
        /// Runs the same caption refresh as the handler above, with LanguageIndex 2 and only
        /// 日本語ToolStripMenuItem checked. The label6 and label8 pairs still follow EcardOrPostcard.
        /// </summary>
        private void 日本語ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            englishToolStripMenuItem.Checked = false;
            françaisToolStripMenuItem.Checked = false;
            日本語ToolStripMenuItem.Checked = true;
            italianoToolStripMenuItem.Checked = false;
            LanguageIndex = 2;
            change_language(label1, 0, 0); // Fond d'écran
            change_language(label2, 60, 1); // Couleur
            change_language(label3, 61, 1); // Matières
            change_language(label4, 62, 1); // Texte
            change_language(label5, 63, 1); // Alignement
            if (EcardOrPostcard == 1)
            {
                change_language(label6, 64, 1); // Superposer
            }
            else
            {
                change_language(label6, 120, 1); // Superposer pc
            }
            if (EcardOrPostcard == 1)
            {
                change_language(label8, 66, 1); // Envoyer
            }
            else
            {
                change_language(label8, 121, 1); // Imprimer
            }
            change_language(FontB, 1, 0); // police
            change_language(ColorB, 2, 0); // couleur
            change_language(ClearButton, 55, 0); // nettoyer
            change_language(radioButton1, 4, 0); // Recto
            change_language(radioButton2, 5, 0); // Verso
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
            change_language(Start, 12, 0); // start webcam
            change_language(Upload, 13, 0); // import jpeg
            change_language(rotatel, 14, 0);
            change_language(rotater, 15, 0);
            change_language(Music, 39, 1);
            change_language(button5, 44, 1); // couleur de fond
            change_language(Facebookbutton, 126, 1);
            changeCombo();
        }

        /// <summary>
        /// Ties OggPlayer to the Music check box: checking it starts looped playback and unchecking
        /// it stops playback. When OggPlayer is null the check state still changes, but nothing is
        /// played or stopped.
        /// </summary>
        private void Music_CheckedChanged(object sender, EventArgs e)
        {
            if (OggPlayer == null) return;
            if (Music.Checked) OggPlayer.PlayLooping();
            else OggPlayer.Stop();
        }

        /// <summary>
        /// Lets the user pick the colour stored in ECard[ECardN].BColor. On Cancel nothing changes.
        /// On OK, ByeLabel runs first, the colour is stored and copied to button5's BackColor so
        /// the button shows the current colour, and then the screen is redrawn.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                ByeLabel();
                ECard[ECardN].BColor = colorDialog.Color;
                button5.BackColor = ECard[ECardN].BColor;
                Draw_Screen();
            }
        }

        /// <summary>
        /// Renders text 147 of the current language in red with TheFont into DEMOSPLASH, a bitmap
        /// sized to the measured string. The 1×1 bitmap only provides a Graphics for MeasureString
        /// and is then replaced by a bitmap of the measured size. For example, a measurement of
        /// 140.6 by 18.2 gives 141 by 18 pixels after Convert.ToInt32 rounds to the nearest whole
        /// number.
        /// </summary>
        void create_text2()
        {
            DEMOSPLASH = new Bitmap(1, 1);
            Graphics G = Graphics.FromImage(DEMOSPLASH);
            SizeF size = G.MeasureString(Langue[147, LanguageIndex], TheFont);
            DEMOSPLASH = new Bitmap(Convert.ToInt32(size.Width), Convert.ToInt32(size.Height));
            G = Graphics.FromImage(DEMOSPLASH);
            G.InterpolationMode = InterpolationMode.HighQualityBicubic;
            G.SmoothingMode = SmoothingMode.HighQuality;
            // Clearing to Transparent leaves only the glyph pixels opaque, so the bitmap can be
            // drawn over other content without a box behind it.
            G.Clear(Color.Transparent);
            G.DrawString(Langue[147, LanguageIndex], TheFont, new SolidBrush(Color.Red), new Point(0, 0));
            G.Dispose();
        }

        /// <summary>
        /// Turns the contents of TextMessage into the current selection. The text is measured,
        /// drawn in TheColor onto a transparent bitmap of that size and placed at (0, 0) as
        /// ECard[ECardN].CurrentSel, with SaveBmp pointing at the same bitmap. An empty text box
        /// leaves the existing selection and buttons untouched. The zoom and rotate buttons are
        /// enabled and ZoomFactor and Angle are reset to 0, so any later zoom or rotation starts
        /// from the newly rendered text rather than from values left by an earlier selection.
        /// </summary>
        void create_text()
        {
            if (TextMessage.Text != "")
            {
                Bitmap BMP = new Bitmap(1, 1);
                Graphics G = Graphics.FromImage(BMP);
                SizeF size = G.MeasureString(TextMessage.Text, TheFont);
                // The measuring bitmap and its Graphics are disposed before the real bitmap is
                // created; only the measured size is kept.
                G.Dispose();
                BMP.Dispose();
                BMP = new Bitmap(Convert.ToInt32(size.Width), Convert.ToInt32(size.Height));
                G = Graphics.FromImage(BMP);
                G.InterpolationMode = InterpolationMode.HighQualityBicubic;
                G.SmoothingMode = SmoothingMode.HighQuality;
                G.Clear(Color.Transparent);
                G.DrawString(TextMessage.Text, TheFont, new SolidBrush(TheColor), new Point(0, 0));
                // Replacing CurrentSel discards whatever image was selected before, so a change in
                // the text box always swaps the stamp for the text.
                ECard[ECardN].CurrentSel = BMP;
                ECard[ECardN].XCur = 0;
                ECard[ECardN].YCur = 0;
                SaveBmp = ECard[ECardN].CurrentSel;
                zoomp.Enabled = true;
                zoomm.Enabled = true;
                rotatel.Enabled = true;
                rotater.Enabled = true;
                ZoomFactor = 0;
                Angle = 0;
                Draw_Screen();
                G.Dispose();
            }
        }

        /// <summary>
        /// Every keystroke re-renders the whole text through create_text and redraws the selection.
        /// While capmode is 1, the message for text 46 is shown instead and nothing is rendered, so
        /// the typed text stays in the box but does not become a selection.
        /// </summary>
        private void TextMessage_TextChanged(object sender, EventArgs e)
        {
            if (capmode == 1)
            {
                MessageBox.Show(Langue[46, LanguageIndex]);
                return;
            }
            create_text();
            Draw_Selection();
        }

        /// <summary>
        /// Entering the box acts like a text change, so returning to a non-empty box makes its text
        /// the current selection again. With capmode 1, focusing the box also shows the text 46
        /// message.
        /// </summary>
        private void TextMessage_Enter(object sender, EventArgs e)
        {
            if (capmode == 1)
            {
                MessageBox.Show(Langue[46, LanguageIndex]);
                return;
            }
            create_text();
            Draw_Selection();
        }

        /// <summary>
        /// Keeps the current selection centred on the mouse pointer, and pulls focus to ScreenBox
        /// on every move. The top-left corner is the pointer position minus half the selection
        /// size, using integer division: a 101×40 bitmap at pointer (300, 200) gets XCur 250 and
        /// YCur 180. Draw_Selection runs only when that corner actually moved, so events that
        /// repeat a position cause no redraw.
        /// </summary>
        private void ScreenBox_MouseMove(object sender, MouseEventArgs e)
        {
            ScreenBox.Focus();
            if (ECard[ECardN].CurrentSel != null)
            {
                int IncrX = e.X - (ECard[ECardN].CurrentSel.Width / 2);
                int IncrY = e.Y - (ECard[ECardN].CurrentSel.Height / 2);
                if (ECard[ECardN].XCur != IncrX || ECard[ECardN].YCur != IncrY)
                {
                    ECard[ECardN].XCur = IncrX;
                    ECard[ECardN].YCur = IncrY;
                    Draw_Selection();
                }
            }
        }

        /// <summary>
        /// Returns a new grayscale bitmap and leaves source unchanged. Each pixel becomes 0.3 R +
        /// 0.59 G + 0.11 B, truncated toward zero by the cast; for (200, 100, 50) that is 60 + 59 +
        /// 5.5 = 124.5, stored as 124 in all three channels. The weights add up to 1, so the result
        /// stays within 0 to 255. Color.FromArgb with three values gives opaque colours, so
        /// transparent source pixels come out opaque. GetPixel and SetPixel are called once per
        /// pixel, so the time grows with width times height.
        /// </summary>
        public Bitmap ConvertToGrayscale(Bitmap source)
        {
            Bitmap bm = new Bitmap(source.Width, source.Height);
            for (int y = 0; y < bm.Height; y++)
            {
                for (int x = 0; x < bm.Width; x++)
                {
                    Color c = source.GetPixel(x, y);
                    int gray = (int)(c.R * 0.3 + c.G * 0.59 + c.B * 0.11);
                    bm.SetPixel(x, y, Color.FromArgb(gray, gray, gray));
                }
            }
            return bm;
        }

        /// <summary>
        /// Handles the mouse modes on the drawing area after ByeLabel. A left click with a
        /// selection and EraseMode 0 records an ADD undo step, sets ObjectAdded and stamps the
        /// selection into ObjList at XCur, YCur. A left click with EraseMode 1 deletes the first
        /// object whose rectangle contains the point; if no object contains it, one background
        /// layer is removed instead. A right click drops the selection and disables the zoom and
        /// rotate buttons. Every path ends with a redraw.
        /// </summary>
        private void ScreenBox_MouseDown(object sender, MouseEventArgs e)
        {
            ByeLabel();
            if (ECard[ECardN].CurrentSel != null && e.Button.ToString() == "Left" && EraseMode == 0)
            {
                AddUndoRedo(null, "ADD", 1);
                ObjectAdded = 1;
                // The new Objects entry takes the current position and the CurrentSel bitmap. The
                // selection stays active, so further clicks stamp more copies.
                ECard[ECardN].ObjList.Add(new Objects(ECard[ECardN].XCur, ECard[ECardN].YCur, ECard[ECardN].CurrentSel));
            }
            else
                if (e.Button == MouseButtons.Left && EraseMode == 1)
                {
                    // ObjList is searched from its start, so among overlapping objects the one
                    // nearest the start of the list is removed.
                    foreach (Objects E in ECard[ECardN].ObjList)
                    {
                        Rectangle R = E._Rect;
                        if (R.Contains(new Point(e.X, e.Y)))
                        {
                            AddUndoRedo(null, "DEL", 1, E);
                            // Returning right after Remove is required, because continuing a
                            // foreach over a list that has just changed would throw
                            // InvalidOperationException. This path redraws here because it skips
                            // the final Draw_Screen.
                            ECard[ECardN].ObjList.Remove(E);
                            Draw_Screen();
                            return;
                        }
                    }
                    // When no object was hit, each click removes one background layer. The first
                    // click removes ECard[ECardN].Background, recorded as DELF, and resets
                    // BackgroundNum to -1. A later click removes Bg[ECardN], recorded as DELB, but
                    // only while ECardN is 0.
                    if (ECard[ECardN].Background != null)
                    {
                        AddUndoRedo(ECard[ECardN].Background, "DELF", 2);
                        ECard[ECardN].Background = null;
                        BackgroundNum = -1;
                    }
                    else
                    {
                        if (Bg[ECardN] != null && ECardN == 0)
                        {
                            AddUndoRedo(Bg[ECardN], "DELB", 2);
                            Bg[ECardN] = null;
                        }
                    }
                    Draw_Screen();
                }
                else
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        ECard[ECardN].CurrentSel = null;
                        zoomp.Enabled = false;
                        zoomm.Enabled = false;
                        rotatel.Enabled = false;
                        rotater.Enabled = false;
                    }
                }
            Draw_Screen();
        }

        /// <summary>
        /// Arrow keys move the selection position by one pixel per key press, and Enter stamps the
        /// selection at its current position. The Enter path adds to ObjList directly and does not
        /// call AddUndoRedo or set ObjectAdded. XCur and YCur change even when there is no
        /// selection, and Draw_Selection is called for every key.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                ECard[ECardN].XCur--;
            }
            if (e.KeyCode == Keys.Right)
            {
                ECard[ECardN].XCur++;
            }
            if (e.KeyCode == Keys.Up)
            {
                ECard[ECardN].YCur--;
            }
            if (e.KeyCode == Keys.Down)
            {
                ECard[ECardN].YCur++;
            }
            if ((e.KeyCode == Keys.Enter) && (ECard[ECardN].CurrentSel != null))
            {
                ECard[ECardN].ObjList.Add(new Objects(ECard[ECardN].XCur, ECard[ECardN].YCur, ECard[ECardN].CurrentSel));
                Draw_Screen();
            }
            Draw_Selection();
        }

        /// <summary>
        /// Shows the about box modally; the call returns only after the box is closed.
        /// </summary>
        private void aboutPostcardMakerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 A = new AboutBox1();
            A.ShowDialog();
        }

        /// <summary>
        /// This and the following Enter handlers give focus straight back to ScreenBox whenever one
        /// of these controls receives it, as ScreenBox_MouseMove also does, so the buttons and
        /// radio buttons do not keep keyboard focus.
        /// </summary>
        private void radioButton1_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void radioButton2_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void Start_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void Upload_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void zoomp_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void zoomm_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void rotatel_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void rotater_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void Button1P_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void Button2P_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void Button3P_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void ButtonP4_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void Music_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void button5_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void ColorB_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        private void FontB_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        /// <summary>
        /// Object_Panel follows the same rule, so picking from it also returns focus to ScreenBox.
        /// </summary>
        private void Object_Panel_Enter(object sender, EventArgs e)
        {
            ScreenBox.Focus();
        }

        /// <summary>
        /// Opens the help page through a path relative to the current working directory, so the
        /// help folder has to sit in the directory the program is run from.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("help/help.html");
        }

        /// <summary>
        /// Applies grayscale to Bg[ECardN] only, and does nothing when it is null. The EFFECT|G
        /// undo step receives the bitmap before the effect; ConvertToGrayscale does not alter that
        /// bitmap, and Bg[ECardN] is then replaced by the new one it returns.
        /// </summary>
        private void grayscaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Bg[ECardN] != null)
            {
                AddUndoRedo(Bg[ECardN], "EFFECT|G", 2);
                Bg[ECardN] = ConvertToGrayscale(Bg[ECardN]);
                Draw_Screen();
            }
        }

        /// <summary>
        /// The return value of the paint effect is not used, so Bg[ECardN] still refers to the same
        /// bitmap object after the call. The EFFECT|P undo step is recorded before the effect runs.
        /// </summary>
        private void paintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Bg[ECardN] != null)
            {
                AddUndoRedo(Bg[ECardN], "EFFECT|P", 2);
                FormatImage24.Peinture(Bg[ECardN]);
                Draw_Screen();
            }
        }

        /// <summary>
        /// Resets the current card to an empty state. Its undo history is emptied, UndoRedoInd is
        /// set to -1 and Undo and Redo are disabled. Its background, selection and objects are
        /// cleared, and its colour is set to white and shown on button5. Bg is cleared only when
        /// ECardN is 0, so a Bg image on any other card survives the clear. The zoom and rotate
        /// buttons are disabled because no selection is left to transform.
        /// </summary>
        private void ClearButton_Click(object sender, EventArgs e)
        {
            BackgroundNum = -1;
            undoToolStripMenuItem.Enabled = false;
            redoToolStripMenuItem.Enabled = false;
            UndoRedoInd[ECardN] = -1;
            _UndoRedo[ECardN].Clear();
            ECard[ECardN].Background = null;
            ECard[ECardN].CurrentSel = null;
            ECard[ECardN].ObjList.Clear();
            ECard[ECardN].BColor = Color.White;
            button5.BackColor = ECard[ECardN].BColor;
            zoomp.Enabled = false;
            zoomm.Enabled = false;
            rotatel.Enabled = false;
            rotater.Enabled = false;
            if (ECardN == 0)
            {
                Bg[ECardN] = null;
            }
            Draw_Screen();
        }

        /// <summary>
        /// Draw_Screen follows DoUndo and DoRedo so the restored state appears at once.
        /// </summary>
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoUndo();
            Draw_Screen();
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoRedo();
            Draw_Screen();
        }

        /// <summary>
        /// Draw_Screen runs only when BitmapFilter.Sphere returns true, and the EFFECT|S undo step
        /// is recorded before the call either way. Bg[ECardN] is not reassigned here, unlike in the
        /// TimeWarp and Water handlers.
        /// </summary>
        private void sphereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Bg[ECardN] != null)
            {
                AddUndoRedo(Bg[ECardN], "EFFECT|S", 2);
                if (BitmapFilter.Sphere(Bg[ECardN], false))
                {
                    Draw_Screen();
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as Sphere: the returned flag decides only whether the screen is
        /// redrawn.
        /// </summary>
        private void invertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Bg[ECardN] != null)
            {
                AddUndoRedo(Bg[ECardN], "EFFECT|I", 2);
                if (BitmapFilter.Invert(Bg[ECardN]))
                {
                    Draw_Screen();
                }
            }
        }

        /// <summary>
        /// TimeWarp and Water return a bitmap that replaces Bg[ECardN], and the screen is always
        /// redrawn afterwards.
        /// </summary>
        private void timeWarpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Bg[ECardN] != null)
            {
                AddUndoRedo(Bg[ECardN], "EFFECT|T", 2);
                Bg[ECardN] = BitmapFilter.TimeWarp(Bg[ECardN], 15, false);
                Draw_Screen();
            }
        }

        private void waterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Bg[ECardN] != null)
            {
                AddUndoRedo(Bg[ECardN], "EFFECT|W", 2);
                Bg[ECardN] = BitmapFilter.Water(Bg[ECardN], 15, false);
                Draw_Screen();
            }
        }

        /// <summary>
        /// Encrypts the temporary file Path + ".bmp" into Path with Rijndael, one byte at a time.
        /// The key is sSecretKey encoded as UTF-16 at two bytes per character, so an 8-character
        /// secret gives a 16-byte array. The same array is passed as both key and IV, and
        /// Decrypt_File derives the identical bytes the same way, which it needs to read the file
        /// back. Any error resets the cursor and shows a message instead of propagating, so Save
        /// still goes on to delete the temporary file.
        /// </summary>
        private void Encrypt_File(string Path)
        {
            try
            {
                // FileMode.Create truncates any existing file at Path, so saving again overwrites
                // the previous .pmk.
                System.Text.UnicodeEncoding objUE = new System.Text.UnicodeEncoding();
                byte[] key = objUE.GetBytes(sSecretKey);
                using FileStream fsout = new FileStream(Path, FileMode.Create);
                RijndaelManaged RMCrypto = new RijndaelManaged();
                using CryptoStream cs = new CryptoStream(fsout, RMCrypto.CreateEncryptor(key, key), CryptoStreamMode.Write);
                using FileStream fsin = new FileStream(Path + ".bmp", FileMode.Open);
                int data;
                while ((data = fsin.ReadByte()) != -1)
                {
                    cs.WriteByte((byte)data);
                    // The wait cursor is set inside the loop, once per byte, and the arrow cursor
                    // is restored only after the streams are closed.
                    this.Cursor = Cursors.WaitCursor;
                }
                fsin.Close();
                // The CryptoStream has to close before fsout: closing it writes the final padded
                // block into fsout, which must still be open to receive it.
                cs.Close();
                fsout.Close();
                this.Cursor = Cursors.Arrow;
            }
            catch
            {
                this.Cursor = Cursors.Arrow;
                MessageBox.Show("Erreur lors du cryptage du fichier !", "Erreur de cryptage", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Decrypts the file at Path into a file named by replacing every ".pmk" with ".bmp", so
        /// "card.pmk" becomes "card.bmp", reading and writing one byte at a time. Any existing file
        /// with that name is deleted first and then recreated. The method returns true once the
        /// whole stream is decrypted. On failure it shows a message and returns false, and open
        /// then stops without loading anything. A wrong key typically fails the padding check with
        /// a CryptographicException, which lands in the general catch.
        /// </summary>
        private bool Decrypt_File(string Path)
        {
            String Path2 = Path.Replace(".pmk", ".bmp");
            try
            {
                System.Text.UnicodeEncoding objUE = new System.Text.UnicodeEncoding();
                byte[] key = objUE.GetBytes(sSecretKey);
                using FileStream fsread = new FileStream(Path, FileMode.Open);
                RijndaelManaged RMCrypto = new RijndaelManaged();
                using CryptoStream csr = new CryptoStream(fsread, RMCrypto.CreateDecryptor(key, key), System.Security.Cryptography.CryptoStreamMode.Read);
                if (File.Exists(Path2))
                {
                    File.Delete(Path2);
                }
                using FileStream fsout = new FileStream(Path2, FileMode.Create);
                int data;
                while ((data = csr.ReadByte()) != -1)
                {
                    fsout.WriteByte((byte)data);
                    this.Cursor = Cursors.WaitCursor;
                }
                // fsout is closed before returning because open loads this file with
                // Image.FromFile right afterwards.
                fsout.Close();
                this.Cursor = Cursors.Arrow;
                csr.Close();
                fsread.Close();
                return true;
            }
            catch (System.IO.FileNotFoundException)
            {
                MessageBox.Show("Erreur : Le fichier existe déjà !", "Erreur de décryptage", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch
            {
                this.Cursor = Cursors.Arrow;
                MessageBox.Show("Erreur lors du décryptage du fichier ! Est-ce la bonne clé / le bon algorithme ?", "Erreur de décryptage", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Runs the same Save as the plain save item, so once CurrentSave is set it writes to that
        /// name without asking for a new one.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Writes the card as an encrypted .pmk file. Without a CurrentSave name it makes sure a
        /// "Save" folder exists, unless the working directory already ends with "Save", and asks
        /// for a file name; with a name it reuses it. Both branches build a 1134×756 canvas with
        /// CreateEcardFront drawn at the top-left and CreateECardBack drawn 378 pixels lower. The
        /// canvas is saved as Path + ".bmp", encrypted into Path, and the temporary file is
        /// deleted. For "card.pmk" the temporary file is "card.pmk.bmp".
        /// </summary>
        private void Save()
        {
            // The file-export handler also sets CurrentSave, so after exporting to "photo.jpg"
            // this branch is skipped and the card is saved as "photo.jpg.pmk".
            if (CurrentSave == "")
            {
                if (!Directory.Exists("Save") && !Directory.GetCurrentDirectory().EndsWith("Save"))
                {
                    Directory.CreateDirectory("Save");
                }
                saveFileDialog1.Filter = "PostcardMaker files (*.pmk)|*.pmk";
                saveFileDialog1.InitialDirectory = "Save";
                saveFileDialog1.FileName = "*.pmk";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // CurrentSave keeps the name as chosen, before ".pmk" may be appended below.
                    // Later saves append it the same way, so they write to the same file.
                    CurrentSave = saveFileDialog1.FileName;
                    string Path = saveFileDialog1.FileName;
                    if (!Path.EndsWith(".pmk"))
                    {
                        Path += ".pmk";
                    }
                    // The height of 756 is two bands of 378 rows. open reads back the top 378 rows
                    // as the first card and the next 378 rows as the second, each 567 pixels wide.
                    Bitmap B = new Bitmap(1134, 756);
                    Graphics G = Graphics.FromImage(B);
                    Bitmap BB = CreateECardBack();
                    Bitmap BF = CreateEcardFront();
                    G.DrawImage(BF, 0, 0, BF.Width, BF.Height);
                    G.DrawImage(BB, 0, 378, BB.Width, BB.Height);
                    G.Dispose();
                    B.Save(Path + ".bmp");
                    Encrypt_File(Path);
                    File.Delete(Path + ".bmp");
                }
            }
            else
            {
                string Path = CurrentSave;
                if (!Path.EndsWith(".pmk"))
                {
                    Path += ".pmk";
                }
                Bitmap B = new Bitmap(1134, 756);
                Graphics G = Graphics.FromImage(B);
                Bitmap BB = CreateECardBack();
                Bitmap BF = CreateEcardFront();
                G.DrawImage(BF, 0, 0, BF.Width, BF.Height);
                G.DrawImage(BB, 0, 378, BB.Width, BB.Height);
                G.Dispose();
                B.Save(Path + ".bmp");
                Encrypt_File(Path);
                File.Delete(Path + ".bmp");
            }
        }

        /// <summary>
        /// Loads a .pmk file as the two Bg images. After Decrypt_File writes the plain image next
        /// to the chosen file, that image is split into two 567×378 bitmaps. BM1 takes the top rows
        /// and becomes Bg[0]; BM2 is drawn with a -378 offset so that rows 378 to 755 land in it,
        /// and it becomes Bg[1]. Only Bg is set, and each card's ObjList, Background and selection
        /// stay as they were, so everything stored in the file comes back as background.
        /// </summary>
        private void open()
        {
            openFileDialog1.InitialDirectory = "Save";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!Decrypt_File(openFileDialog1.FileName)) return;
                string Path = openFileDialog1.FileName.Replace(".pmk", ".bmp");
                Bitmap LoadBase = (Bitmap)Image.FromFile(Path);
                Bitmap BM1 = new Bitmap(567, 378);
                Bitmap BM2 = new Bitmap(567, 378);
                Graphics G = Graphics.FromImage(BM1);
                Graphics g2 = Graphics.FromImage(BM2);
                G.DrawImage(LoadBase, 0, 0);
                g2.DrawImage(LoadBase, 0, -378);
                G.Dispose();
                g2.Dispose();
                Bg[0] = BM1;
                Bg[1] = BM2;
                Draw_Screen();
                // Image.FromFile keeps the file open until the image is disposed, so LoadBase has
                // to be disposed before File.Delete removes the decrypted copy.
                LoadBase.Dispose();
                File.Delete(Path);
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            open();
        }

        /// <summary>
        /// Both branches call Save, which checks CurrentSave itself and asks for a name only when
        /// it is empty.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSave == "")
            {
                Save();
            }
            else
            {
                Save();
            }
        }

        /// <summary>
        /// Sets postcard mode (EcardOrPostcard 1) and enables radioButton2. This handler neither
        /// redraws nor re-captions anything.
        /// </summary>
        private void postcardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            postcardToolStripMenuItem.Checked = true;
            ecardToolStripMenuItem.Checked = false;
            EcardOrPostcard = 1;
            radioButton2.Enabled = true;
        }

        /// <summary>
        /// Sets EcardOrPostcard to 2 and disables radioButton2. If radioButton2 was checked,
        /// radioButton1 is checked instead, so a disabled radio button cannot remain the selected
        /// one.
        /// </summary>
        private void ecardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            postcardToolStripMenuItem.Checked = false;
            ecardToolStripMenuItem.Checked = true;
            EcardOrPostcard = 2;
            radioButton2.Enabled = false;
            if (radioButton2.Checked == true)
            {
                radioButton1.Checked = true;
                radioButton2.Checked = false;
            }
        }

        /// <summary>
        /// Runs the same caption refresh as the other language handlers, with LanguageIndex 3 and
        /// only italianoToolStripMenuItem checked.
        /// </summary>
        private void italianoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            englishToolStripMenuItem.Checked = false;
            françaisToolStripMenuItem.Checked = false;
            日本語ToolStripMenuItem.Checked = false;
            italianoToolStripMenuItem.Checked = true;
            LanguageIndex = 3;
            change_language(label1, 0, 0); // Fond d'écran
            change_language(label2, 60, 1); // Couleur
            change_language(label3, 61, 1); // Matières
            change_language(label4, 62, 1); // Texte
            change_language(label5, 63, 1); // Alignement
            if (EcardOrPostcard == 1)
            {
                change_language(label6, 64, 1); // Superposer
            }
            else
            {
                change_language(label6, 120, 1); // Superposer pc
            }
            if (EcardOrPostcard == 1)
            {
                change_language(label8, 66, 1); // Envoyer
            }
            else
            {
                change_language(label8, 121, 1); // Imprimer
            }
            change_language(FontB, 1, 0); // police
            change_language(ColorB, 2, 0); // couleur
            change_language(ClearButton, 55, 0); // nettoyer
            change_language(radioButton1, 4, 0); // Recto
            change_language(radioButton2, 5, 0); // Verso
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
            change_language(Start, 12, 0); // start webcam
            change_language(Upload, 13, 0); // import jpeg
            change_language(rotatel, 14, 0);
            change_language(rotater, 15, 0);
            change_language(Music, 39, 1);
            change_language(button5, 44, 1); // couleur de fond
            change_language(Facebookbutton, 126, 1);
            changeCombo();
        }

        /// <summary>
        /// Steps to the next entry of List_Separator and wraps around: with three entries
        /// SeparatorIndex goes 0, 1, 2, 0. With an empty list it is reset to 0 on every click.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            SeparatorIndex++;
            if (SeparatorIndex >= List_Separator.Count)
            {
                SeparatorIndex = 0;
            }
            Draw_Screen();
        }

        /// <summary>
        /// Renders Front from the current card state before the modal info dialog opens, so Front
        /// holds the current front side while that dialog is shown.
        /// </summary>
        private void Facebookbutton_Click(object sender, EventArgs e)
        {
            Front = CreateEcardFront();
            info I = new info(this, 1);
            I.ShowDialog();
        }

        /// <summary>
        /// Exports one side to the file chosen in a .jpg dialog, with the Quality encoder parameter
        /// set to 100. If radioButton1 is checked the front is exported, otherwise the back, and b
        /// records which. The side is drawn at its own size onto a new 567×378 Final bitmap cleared
        /// to white, so transparent areas come out white and anything beyond 567×378 is cut off.
        /// The previous Final is disposed first, and any exception is shown in a message box.
        /// CurrentSave is set to the chosen name before the export runs.
        /// </summary>
        private void saveAsToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "PostcardMaker files (*.jpg)|*.jpg";
            saveFileDialog1.FileName = "*.jpg";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                CurrentSave = saveFileDialog1.FileName;
                try
                {
                    int b;
                    Bitmap RR1 = null, RR2 = null;
                    if (radioButton1.Checked)
                    {
                        b = 1;
                        RR1 = CreateEcardFront();
                    }
                    else
                    {
                        b = 0;
                        RR2 = CreateECardBack();
                    }
                    // Ratio of original 567:378
                    ImageCodecInfo[] info = ImageCodecInfo.GetImageEncoders();
                    EncoderParameters encoderParameters;
                    encoderParameters = new EncoderParameters(1);
                    EncoderParameter qualityParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                    encoderParameters.Param[0] = qualityParameter;
                    if (Final != null) Final.Dispose();
                    Final = new Bitmap(567, 378);
                    Graphics G = Graphics.FromImage(Final);
                    G.Clear(Color.White);
                    if (b == 1)
                    {
                        G.DrawImage(RR1, 0, 0, RR1.Width, RR1.Height);
                    }
                    else
                    {
                        G.DrawImage(RR2, 0, 0, RR2.Width, RR2.Height);
                    }
                    G.Dispose();
                    Final.Save(CurrentSave, info[1], encoderParameters);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Switches the object palette to the chosen category and resets Object_Page to 0 so it
        /// starts from the first page. Indices 0 to 14 each set List_Object and List_ObjectThumb to
        /// a matching pair of source lists, which keeps objects and thumbnails in step. Any other
        /// index, such as -1 when nothing is selected, keeps the previous pair.
        /// Object_Panel.Refresh repaints the panel at once with the new list and page.
        /// </summary>
        private void CategoryBox_SelectedValueChanged(object sender, EventArgs e)
        {
            Object_Page = 0;

            switch (CategoryBox.SelectedIndex)
            {
                case 0:
                    List_Object = AllObjectSource;
                    List_ObjectThumb = AllObjectSourceThumb;
                    break;
                case 1:
                    List_Object = AnniversaireObjectSource;
                    List_ObjectThumb = AnniversaireObjectSourceThumb;
                    break;
                case 2:
                    List_Object = LunetteObjectSource;
                    List_ObjectThumb = LunetteObjectSourceThumb;
                    break;
                case 3:
                    List_Object = ChapeauObjectSource;
                    List_ObjectThumb = ChapeauObjectSourceThumb;
                    break;
                case 4:
                    List_Object = CoeurObjectSource;
                    List_ObjectThumb = CoeurObjectSourceThumb;
                    break;
                case 5:
                    List_Object = BijouxObjectSource;
                    List_ObjectThumb = BijouxObjectSourceThumb;
                    break;
                case 6:
                    List_Object = HalloweenObjectSource;
                    List_ObjectThumb = HalloweenObjectSourceThumb;
                    break;
                case 7:
                    List_Object = HairObjectSource;
                    List_ObjectThumb = HairObjectSourceThumb;
                    break;
                case 8:
                    List_Object = TatouageObjectSource;
                    List_ObjectThumb = TatouageObjectSourceThumb;
                    break;
                case 9:
                    List_Object = YeuxObjectSource;
                    List_ObjectThumb = YeuxObjectSourceThumb;
                    break;
                case 10:
                    List_Object = BoucheObjectSource;
                    List_ObjectThumb = BoucheObjectSourceThumb;
                    break;
                case 11:
                    List_Object = MusicObjectSource;
                    List_ObjectThumb = MusicObjectSourceThumb;
                    break;
                case 12:
                    List_Object = AnimalObjectSource;
                    List_ObjectThumb = AnimalObjectSourceThumb;
                    break;
                case 13:
                    List_Object = NoelObjectSource;
                    List_ObjectThumb = NoelObjectSourceThumb;
                    break;
                case 14:
                    List_Object = DiversObjectSource;
                    List_ObjectThumb = DiversObjectSourceThumb;
                    break;
            }
            Object_Panel.Refresh();
        }
    }
}
