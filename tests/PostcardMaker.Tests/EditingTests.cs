/*
 * Each test starts its own Form1 through Harness and closes it in finally. It queues answers for
 * the modal dialogs an action will open, then raises mouse, key and menu events on the form's
 * controls. Afterwards it reads private fields (the ECard sides, the Bg pictures, the _UndoRedo
 * lists, mode numbers) to check the result. The tests cover importing, the frame and object
 * panels, text, placing, zoom and rotate, erase, undo and redo, sides and card kind, and saving
 * and opening. The four one-line helpers wrap the reflection lookups so the assertions read by
 * what the user sees.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PostcardMaker.Tests
{
    public class EditingTests
    {
        /// <summary>
        /// ECard holds the card's sides; index 0 is the side shown at start, and index 1 is the
        /// side that checking radioButton2 selects (ECardN becomes 1).
        /// </summary>
        static Form1.Card Side(Form1 form, int n) => Harness.Get<Form1.Card[]>(form, "ECard")[n];
        /// <summary>
        /// Bg holds the pictures under the frames; the import, filter and erase tests read and
        /// replace index 0 directly.
        /// </summary>
        static Bitmap[] Bg(Form1 form) => Harness.Get<Bitmap[]>(form, "Bg");
        /// <summary>
        /// Object_Panel lists frames or objects, and a mouse-down at a point picks the item under
        /// it, so the x coordinates in the tests choose which item.
        /// </summary>
        static Panel Panel(Form1 form) => Harness.Get<Panel>(form, "Object_Panel");
        /// <summary>
        /// ScreenBox is the card preview; moving over it drags the selection, a left mouse-down
        /// stamps or erases at that point, and a right mouse-down drops the selection.
        /// </summary>
        static PictureBox Screen(Form1 form) => Harness.Get<PictureBox>(form, "ScreenBox");

        /// <summary>
        /// Raises both mouse-down and mouse-up at (5,5) so the panel button acts whichever of the
        /// two events it listens to.
        /// </summary>
        static void Press(Form1 form, string button)
        {
            Panel p = Harness.Get<Panel>(form, button);
            Harness.Mouse(p, "OnMouseDown", 5, 5);
            Harness.Mouse(p, "OnMouseUp", 5, 5);
        }

        /// <summary>Objects mode, category "Christmas", first object: the 40x40 noel picture.</summary>
        static void PickObject(Form1 form)
        {
            // ButtonP4 switches the side panel to objects mode, which the category combo needs
            // before it lists objects.
            Press(form, "ButtonP4");
            // Setting SelectedIndex in code raises SelectedIndexChanged, so the panel refills as
            // it would after a user's choice.
            Harness.Get<ComboBox>(form, "CategoryBox").SelectedIndex = 13;
            // Point (10,10) falls in the first cell of the panel, so this picks the first object
            // of the category.
            Harness.Mouse(Panel(form), "OnMouseDown", 10, 10);
        }

        [Fact]
        public void ImportBackgroundTooTallOpensRecadreAndKeepsTheRowsTheArrowsChose()
        {
            // An 800x600 picture is 4:3, so when its width is fitted to the 567-wide card it comes
            // out 425 rows tall, 47 more than the 378 the card holds; that is what makes the
            // import open Recadre.
            string pic = Path.Combine(Path.GetTempPath(), "pm-test-bands.png");
            using (var b = new Bitmap(800, 600))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.Blue);
                    // The red band is the top 120 of 600 rows, a fifth of the picture, so a
                    // vertical shift shows up as a moved red/blue border.
                    g.FillRectangle(Brushes.Red, 0, 0, 800, 120);
                }
                b.Save(pic, ImageFormat.Png);
            }
            Form1 form = Harness.Start();
            try
            {
                // Both answers are queued before the menu click because the Open dialog and
                // Recadre are modal. The Harness timers fire inside their message loops and each
                // takes the next visible form that matches, so the file is chosen first and then
                // the arrows and Enter reach Recadre.
                Harness.AnswerDialog("Open", pic);
                Harness.Answer<Recadre>(r =>
                {
                    Harness.Key(r, Keys.Up);
                    for (int i = 0; i < 3; i++) Harness.Key(r, Keys.Down);
                    Harness.Key(r, Keys.Enter);
                });
                Harness.Menu(form, "importImageAsBackgroundToolStripMenuItem");
                Bitmap bg = Bg(form)[0];
                Assert.Equal(new Size(567, 378), bg.Size);
                // Fitted to 567x425, the red band ends at row 85; 30 rows down it ends at 55.
                Assert.Equal(Color.Red.ToArgb(), bg.GetPixel(10, 40).ToArgb());
                // Row 70 tells the shift apart: with no shift the band would end at 85 and row 70
                // would still be red, while with the 30-row shift the band ends at 55 and row 70
                // is blue.
                Assert.Equal(Color.Blue.ToArgb(), bg.GetPixel(10, 70).ToArgb());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ImportImageAsObjectFollowsTheMouse()
        {
            Form1 form = Harness.Start();
            try
            {
                // The imported picture is 60x40 green, so the selection size and the offsets below
                // can be traced from it.
                Harness.AnswerDialog("Open", Harness.Picture(60, 40, Color.Green));
                Harness.Menu(form, "importImageAsObjectToolStripMenuItem");
                Assert.Equal(new Size(60, 40), Side(form, 0).CurrentSel.Size);
                Harness.Mouse(Screen(form), "OnMouseMove", 200, 150);
                // The selection is centred on the mouse: 200 - 60/2 = 170 and 150 - 40/2 = 130.
                Assert.Equal(170, Side(form, 0).XCur);
                Assert.Equal(130, Side(form, 0).YCur);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void FramesPanelPagesAndSetsTheFrame()
        {
            Form1 form = Harness.Start();
            try
            {
                // bg_list names every frame file, and the paging counts below are checked against
                // its length.
                string[] frames = Harness.Get<string[]>(form, "bg_list");
                // Button3P acts on mouse-up and pages forward; the list then holds every frame
                // after the first 8, so frames.Length - 8 items.
                Harness.Mouse(Harness.Get<Panel>(form, "Button3P"), "OnMouseUp", 5, 5);
                Assert.Equal(frames.Length - 8, Harness.Get<ArrayList>(form, "List_Background").Count);
                Harness.Mouse(Panel(form), "OnMouseDown", 120, 10);
                // The click lands on the second page, so the frame number is past the first page's
                // 8, and choosing it also sets the side's Background.
                Assert.Equal(9, Harness.Get<int>(form, "BackgroundNum"));
                Assert.NotNull(Side(form, 0).Background);
                Harness.Mouse(Harness.Get<Panel>(form, "Button2P"), "OnMouseUp", 5, 5);
                // Button2P pages back, and the list again holds the 8 frames of the first page.
                Assert.Equal(8, Harness.Get<ArrayList>(form, "List_Background").Count);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ObjectsPanelPicksAnObjectOfTheCategoryAndPages()
        {
            Form1 form = Harness.Start();
            try
            {
                PickObject(form);
                // The category combo is enabled only in objects mode, which PickObject entered
                // through ButtonP4.
                Assert.True(Harness.Get<ComboBox>(form, "CategoryBox").Enabled);
                Assert.Equal(new Size(40, 40), Side(form, 0).CurrentSel.Size);
                // Zoom is enabled once there is a selection to resize.
                Assert.True(Harness.Get<Button>(form, "zoomp").Enabled);

                Harness.Get<ComboBox>(form, "CategoryBox").SelectedIndex = 0;
                Harness.Mouse(Harness.Get<Panel>(form, "Button3P"), "OnMouseUp", 5, 5);
                Harness.Mouse(Panel(form), "OnMouseDown", 60, 10);
                // Assert.Same checks the selection is the very Image from AllObjectSource at the
                // paged position, not an equal copy.
                Assert.Same(Harness.Get<System.Collections.Generic.List<Image>>(form, "AllObjectSource")[25], Side(form, 0).CurrentSel);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void TextBoxMakesATextSelectionThatFontAndColorRestyle()
        {
            Form1 form = Harness.Start();
            try
            {
                // Typing into TextMessage makes a text selection, so its width gives the baseline
                // for the restyle below.
                Harness.Get<TextBox>(form, "TextMessage").Text = "Hello";
                int width = Side(form, 0).CurrentSel.Width;

                // The dialog's Font is preset and the queued OK accepts it, so FontB applies a
                // 36-point font that must render wider than the default.
                Harness.Get<FontDialog>(form, "fontDialog").Font = new Font(FontFamily.GenericSansSerif, 36);
                Harness.AnswerDialog("OK");
                Harness.Get<Button>(form, "FontB").PerformClick();
                Assert.True(Side(form, 0).CurrentSel.Width > width);

                Harness.Get<ColorDialog>(form, "colorDialog").Color = Color.Red;
                Harness.AnswerDialog("OK");
                // The queued OK returns the preset red, which ColorB shows as its own BackColor
                // and uses to redraw the text.
                Harness.Get<Button>(form, "ColorB").PerformClick();
                Assert.Equal(Color.Red.ToArgb(), Harness.Get<Button>(form, "ColorB").BackColor.ToArgb());
                Bitmap text = Side(form, 0).CurrentSel;
                // The scan stops at the first strongly red pixel; the loose thresholds let
                // anti-aliased text count as long as one pixel is nearly pure red.
                bool red = false;
                for (int x = 0; x < text.Width && !red; x++)
                    for (int y = 0; y < text.Height && !red; y++)
                    {
                        Color c = text.GetPixel(x, y);
                        red = c.A > 200 && c.R > 200 && c.G < 60 && c.B < 60;
                    }
                Assert.True(red);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void PlacingWithMouseAndKeysStampsAndDropsTheSelection()
        {
            Form1 form = Harness.Start();
            try
            {
                PickObject(form);
                Harness.Mouse(Screen(form), "OnMouseMove", 200, 150);
                // The 40x40 object centred at (200,150) sits at (180,130); each arrow key nudges
                // it by one pixel, giving (181,131).
                Harness.Key(form, Keys.Right);
                Harness.Key(form, Keys.Down);
                Assert.Equal(181, Side(form, 0).XCur);
                Assert.Equal(131, Side(form, 0).YCur);
                Harness.Mouse(Screen(form), "OnMouseDown", 200, 150);
                // The mouse-down stamps one copy and Enter stamps another at the current place, so
                // ObjList holds 2.
                Harness.Key(form, Keys.Enter);
                Assert.Equal(2, Side(form, 0).ObjList.Count);
                // A right mouse-down drops the selection, and the rotate buttons are disabled with
                // nothing to turn.
                Harness.Mouse(Screen(form), "OnMouseDown", 200, 150, MouseButtons.Right);
                Assert.Null(Side(form, 0).CurrentSel);
                Assert.False(Harness.Get<Button>(form, "rotatel").Enabled);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ZoomButtonsWheelAndRotateResizeTheSelection()
        {
            Form1 form = Harness.Start();
            try
            {
                PickObject(form);
                // Each zoom step changes the 40-wide object by 10 pixels, and zoomm undoes zoomp
                // exactly.
                Harness.Get<Button>(form, "zoomp").PerformClick();
                Assert.Equal(50, Side(form, 0).CurrentSel.Width);
                Harness.Get<Button>(form, "zoomm").PerformClick();
                Assert.Equal(40, Side(form, 0).CurrentSel.Width);
                // A wheel delta of 120 is one notch and zooms in like zoomp, from 40 to 50.
                Harness.Mouse(Screen(form), "OnMouseWheel", 10, 10, MouseButtons.None, 120);
                Assert.Equal(50, Side(form, 0).CurrentSel.Width);
                Harness.Get<Button>(form, "rotatel").PerformClick();
                Assert.Equal(-5, Harness.Get<int>(form, "Angle"));
                // Width 55 is the box that holds a 50x50 square turned 5 degrees: 50·cos5° +
                // 50·sin5° is about 54.2, taken up to 55. Turning back to angle 0 gives 50 again.
                Assert.Equal(55, Side(form, 0).CurrentSel.Width);
                Harness.Get<Button>(form, "rotater").PerformClick();
                Assert.Equal(50, Side(form, 0).CurrentSel.Width);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void EraseRemovesTheObjectThenTheFrameThenThePictureAndUndoBringsThemBack()
        {
            Form1 form = Harness.Start();
            try
            {
                // Loading through new Bitmap(path) gives a bitmap that is not tied to the open
                // file stream, and it becomes the yellow picture under everything.
                Bitmap picture = new Bitmap(Harness.Picture(567, 378, Color.Yellow));
                Bg(form)[0] = picture;
                // With the frames panel shown at start, this click sets the side's first frame
                // before the object is stamped on top.
                Harness.Mouse(Panel(form), "OnMouseDown", 10, 10);
                PickObject(form);
                Harness.Mouse(Screen(form), "OnMouseMove", 100, 100);
                Harness.Mouse(Screen(form), "OnMouseDown", 100, 100);

                // Button1P turns on erase mode 1, in which each click on the screen removes the
                // top layer at that point.
                Press(form, "Button1P");
                Assert.Equal(1, Harness.Get<int>(form, "EraseMode"));
                // Three clicks at the same point peel the layers in order: the stamped object,
                // then the frame (the picture stays), then the picture itself.
                Harness.Mouse(Screen(form), "OnMouseDown", 100, 100);
                Assert.Empty(Side(form, 0).ObjList);
                Assert.NotNull(Side(form, 0).Background);
                Harness.Mouse(Screen(form), "OnMouseDown", 100, 100);
                Assert.Null(Side(form, 0).Background);
                Assert.NotNull(Bg(form)[0]);
                Harness.Mouse(Screen(form), "OnMouseDown", 100, 100);
                Assert.Null(Bg(form)[0]);

                // Each erase pushed an undo step, so three undos bring back the picture, the frame
                // and the object in reverse order.
                for (int i = 0; i < 3; i++) Harness.Menu(form, "undoToolStripMenuItem");
                Assert.Equal(Color.Yellow.ToArgb(), Bg(form)[0].GetPixel(5, 5).ToArgb());
                Assert.NotNull(Side(form, 0).Background);
                Assert.Single(Side(form, 0).ObjList);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void UndoHistoryKeepsFiveStepsAndANewStepCutsTheRedo()
        {
            Form1 form = Harness.Start();
            try
            {
                ToolStripMenuItem undo = Harness.Get<ToolStripMenuItem>(form, "undoToolStripMenuItem");
                ToolStripMenuItem redo = Harness.Get<ToolStripMenuItem>(form, "redoToolStripMenuItem");
                // The history starts empty, so undo is disabled.
                Assert.False(undo.Enabled);
                PickObject(form);
                // Six stamps at different points make six undo steps, but only the last 5 are
                // kept.
                for (int i = 0; i < 6; i++) Harness.Mouse(Screen(form), "OnMouseDown", 100 + 10 * i, 100);
                Assert.Equal(5, Harness.Get<ArrayList[]>(form, "_UndoRedo")[0].Count);

                // Only 5 steps exist, so the sixth click does nothing; the first stamp, whose step
                // was dropped, stays, and undo ends disabled.
                for (int i = 0; i < 6; i++) undo.PerformClick();
                Assert.Single(Side(form, 0).ObjList);
                Assert.False(undo.Enabled);
                redo.PerformClick();
                redo.PerformClick();
                // Two redos put back 2 of the 5 undone stamps: 1 + 2 = 3 objects, leaving 2 steps
                // on the undo side.
                Assert.Equal(3, Side(form, 0).ObjList.Count);

                Harness.Mouse(Screen(form), "OnMouseDown", 300, 100);
                // The new stamp makes 2 + 1 = 3 undo steps and clears the redo side, so the redo
                // below adds nothing and redo turns disabled.
                Assert.Equal(3, Harness.Get<ArrayList[]>(form, "_UndoRedo")[0].Count);
                redo.PerformClick();
                Assert.Equal(4, Side(form, 0).ObjList.Count);
                Assert.False(redo.Enabled);

                // Full again, two steps undone, then an erase: its entry also cuts the redo side.
                Harness.Mouse(Screen(form), "OnMouseDown", 310, 100);
                Harness.Mouse(Screen(form), "OnMouseDown", 320, 100);
                undo.PerformClick();
                undo.PerformClick();
                Press(form, "Button1P");
                Harness.Mouse(Screen(form), "OnMouseDown", 10, 10);
                // The undo side was full at 5, two undos left 3, and the erase adds its step to
                // make 4.
                Assert.Equal(4, Harness.Get<ArrayList[]>(form, "_UndoRedo")[0].Count);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void BackgroundColorSidesSendAsAndClearAll()
        {
            Form1 form = Harness.Start();
            try
            {
                Harness.Get<ColorDialog>(form, "colorDialog").Color = Color.Blue;
                Harness.AnswerDialog("OK");
                // button5 fills the current side's background with the dialog's colour, which the
                // preview shows at once.
                Harness.Get<Button>(form, "button5").PerformClick();
                Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)Screen(form).Image).GetPixel(5, 5).ToArgb());

                Harness.Get<RadioButton>(form, "radioButton2").Checked = true;
                Assert.Equal(1, Harness.Get<int>(form, "ECardN"));
                // The second side still shows its own colour, which proves the blue went only to
                // side 0.
                Assert.Equal(Color.FromArgb(0xf4, 0xef, 0xe1).ToArgb(), ((Bitmap)Screen(form).Image).GetPixel(5, 5).ToArgb());

                Harness.Menu(form, "ecardToolStripMenuItem");
                // The e-card menu sets EcardOrPostcard to 2, goes back to side 0 and disables the
                // second-side radio; the postcard menu enables it again.
                Assert.Equal(2, form.EcardOrPostcard);
                Assert.Equal(0, Harness.Get<int>(form, "ECardN"));
                Assert.False(Harness.Get<RadioButton>(form, "radioButton2").Enabled);
                Harness.Menu(form, "postcardToolStripMenuItem");
                Assert.True(Harness.Get<RadioButton>(form, "radioButton2").Enabled);

                Harness.Mouse(Panel(form), "OnMouseDown", 10, 10);
                // Clear removes the frame, resets the colour to white and empties the undo
                // history.
                Harness.Get<Button>(form, "ClearButton").PerformClick();
                Assert.Null(Side(form, 0).Background);
                Assert.Equal(Color.White, Side(form, 0).BColor);
                Assert.Empty(Harness.Get<ArrayList[]>(form, "_UndoRedo")[0]);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void SaveAsWritesTheSideShownAsA567x378Jpeg()
        {
            Form1 form = Harness.Start();
            string path = Path.Combine(Path.GetTempPath(), "pm-test-save-" + System.Guid.NewGuid().ToString("N") + ".jpg");
            try
            {
                // A unique temp path keeps runs from reading an older file; the Save dialog is
                // answered before the menu opens it.
                Harness.AnswerDialog("Save", path);
                Harness.Menu(form, "saveAsToolStripMenuItem");
                using (Image saved = Image.FromFile(path))
                {
                    Assert.Equal(ImageFormat.Jpeg, saved.RawFormat);
                    // The file holds only the side shown, at the card size 567x378.
                    Assert.Equal(new Size(567, 378), saved.Size);
                }
            }
            finally { form.Close(); }
        }

        [Fact]
        public void OpeningASaveFileThatDoesNotDecryptSaysSoAndKeepsTheCard()
        {
            Form1 form = Harness.Start();
            string path = Path.Combine(Path.GetTempPath(), "pm-test-open-" + System.Guid.NewGuid().ToString("N") + ".pmk");
            File.WriteAllText(path, "not a card");
            try
            {
                // The current picture is kept so the test can check that a failed open leaves it
                // in place.
                Bitmap picture = Bg(form)[0] = new Bitmap(567, 378);
                Harness.AnswerDialog("Open", path);
                // The message-box answer is queued before open is called through reflection, so
                // the box is closed and its text is kept.
                var message = Harness.AnswerMessageBox();
                Harness.Call(form, "open");
                Assert.Contains("décryptage", message());
                // Assert.Same shows the failed open left the very same Bitmap in Bg[0].
                Assert.Same(picture, Bg(form)[0]);
            }
            finally { form.Close(); }
        }
    }
}
