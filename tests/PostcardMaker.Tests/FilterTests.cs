/*
 * Loads a fixed patterned picture into Bg[0], runs each filter menu item and checks that the
 * picture changed and that the preview shows the new pixels. Invert is checked for the exact
 * complement and for undo and redo. Median, sharpen and rotate are called directly on the
 * FormatImage24 and Utilities statics with tiny bitmaps whose results can be worked out by hand.
 */
using System.Drawing;
using Xunit;

namespace PostcardMaker.Tests
{
    public class FilterTests
    {
        /// <summary>A 567x378 checkerboard of 7-pixel squares over two gradients.</summary>
        static Bitmap Known()
        {
            // Known is built fresh on each call, so the reference is never a bitmap a filter has
            // touched. x*255/566 and y*255/377 spread the gradients over the full 0..255 range.
            var b = new Bitmap(567, 378);
            for (int y = 0; y < 378; y++)
                for (int x = 0; x < 567; x++)
                    b.SetPixel(x, y, (x / 7 + y / 7) % 2 == 0 ? Color.FromArgb(x * 255 / 566, y * 255 / 377, 40) : Color.FromArgb(200, 30, x % 256));
            return b;
        }

        /// <summary>
        /// Changed compares every third pixel in each direction, 189 x 126 = 23814 samples for the
        /// card size.
        /// </summary>
        static int Changed(Bitmap a, Bitmap b)
        {
            int n = 0;
            for (int y = 0; y < a.Height; y += 3)
                for (int x = 0; x < a.Width; x += 3)
                    if (a.GetPixel(x, y).ToArgb() != b.GetPixel(x, y).ToArgb()) n++;
            return n;
        }

        [Theory]
        [InlineData("grayscaleToolStripMenuItem")]
        [InlineData("paintToolStripMenuItem")]
        [InlineData("sphereToolStripMenuItem")]
        [InlineData("invertToolStripMenuItem")]
        [InlineData("timeWarpToolStripMenuItem")]
        [InlineData("waterToolStripMenuItem")]
        public void EachFilterChangesThePictureShown(string item)
        {
            Form1 form = Harness.Start();
            try
            {
                Harness.Get<Bitmap[]>(form, "Bg")[0] = Known();
                Harness.Menu(form, item);
                Bitmap after = Harness.Get<Bitmap[]>(form, "Bg")[0];
                // More than 1000 changed samples, about 4% of them, shows the filter acted over
                // the picture and not at a few points.
                Assert.True(Changed(Known(), after) > 1000);
                // The preview pixel must equal the new picture's pixel, so the filter also
                // refreshed ScreenBox.
                Assert.Equal(after.GetPixel(3, 3).ToArgb(), ((Bitmap)Harness.Get<System.Windows.Forms.PictureBox>(form, "ScreenBox").Image).GetPixel(3, 3).ToArgb());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void InvertGivesTheComplementAndUndoRedoRestoreAndRepeatIt()
        {
            Form1 form = Harness.Start();
            try
            {
                Harness.Get<Bitmap[]>(form, "Bg")[0] = Known();
                Harness.Menu(form, "invertToolStripMenuItem");
                // At (100,50) the square is 100/7 + 50/7 = 14 + 7 = 21, which is odd, so the pixel
                // is (200,30,100) and its complement is (55,225,155).
                Color before = Known().GetPixel(100, 50), after = Harness.Get<Bitmap[]>(form, "Bg")[0].GetPixel(100, 50);
                Assert.Equal(Color.FromArgb(255 - before.R, 255 - before.G, 255 - before.B).ToArgb(), after.ToArgb());

                Harness.Menu(form, "undoToolStripMenuItem");
                Assert.Equal(0, Changed(Known(), Harness.Get<Bitmap[]>(form, "Bg")[0]));
                Harness.Menu(form, "redoToolStripMenuItem");
                Assert.Equal(after.ToArgb(), Harness.Get<Bitmap[]>(form, "Bg")[0].GetPixel(100, 50).ToArgb());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void MedianRemovesALonePixelAndSharpenClampsInsteadOfWrapping()
        {
            var median = new Bitmap(5, 5);
            using (Graphics g = Graphics.FromImage(median)) g.Clear(Color.Black);
            median.SetPixel(2, 2, Color.White);
            // With radius 1 the centre's 3x3 window holds 8 black pixels and 1 white, so the
            // median is black.
            FormatImage24.Median(median, 1);
            Assert.Equal(Color.Black.ToArgb(), median.GetPixel(2, 2).ToArgb());

            var sharp = new Bitmap(5, 5);
            using (Graphics g = Graphics.FromImage(sharp)) g.Clear(Color.FromArgb(0, 0, 0));
            sharp.SetPixel(2, 2, Color.FromArgb(200, 200, 200));
            FormatImage24.Accentuation(sharp);
            // 200*16/4 = 800 is kept as 255; beside it 200*-2/4 = -100 is kept as 0, not 156.
            Assert.Equal(Color.White.ToArgb(), sharp.GetPixel(2, 2).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), sharp.GetPixel(2, 1).ToArgb());
        }

        [Fact]
        public void RotateImageHoldsTheWholeTurnedPicture()
        {
            // Turned 30 degrees, 100x50 needs 100·cos30° + 50·sin30° ≈ 111.6 by 100·sin30° +
            // 50·cos30° ≈ 93.3, taken up to 112x94; an angle of 0 keeps the size.
            Assert.Equal(new Size(112, 94), Utilities.RotateImage(new Bitmap(100, 50), 30).Size);
            Assert.Equal(new Size(100, 50), Utilities.RotateImage(new Bitmap(100, 50), 0).Size);
        }
    }
}
