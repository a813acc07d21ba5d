/*
 * Distorts bitmaps pixel by pixel for the card effects. Sphere, TimeWarp and Water read each
 * output pixel's colour from a computed source position in an untouched bitmap and write it into a
 * second one, so later pixels never sample pixels that have already moved; the result is then
 * copied back. Sphere and Water change the caller's bitmap in place, while TimeWarp returns a new
 * bitmap after drawing a grid on its input. Invert flips colour bytes directly in locked memory.
 * Unless preview is set, the remapping methods also save a BMP file in the working directory.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace PostcardMaker
{
	public class BitmapFilter
	{
		const double filter = .70;
		const double PI = 3.14159265358979323846;

		/// <summary>
		/// Returns true in every case, and the result ends up in bmSrc itself. For a 567x378 card,
		/// halfWidth is 283, halfHeight 189, radius 189 and diff 0, so the lens circle is as tall
		/// as the image and centred in it.
		/// </summary>
		public static bool Sphere(Bitmap bmSrc,bool preview)
		{
			double dWeight=0.707;
			int    height=bmSrc.Height ;
			int    width=bmSrc.Width;
			int    halfHeight = height >> 1;
			int    halfWidth = width >> 1;
			int    radius = Math.Min(halfHeight, halfWidth);
			int    diameter = (radius << 1);
			int    diff = radius - halfHeight;
			Bitmap bmTemp = new Bitmap(bmSrc);

			double hw = 1 - Math.Min(0, dWeight);
			double vw = 1 - Math.Max(0, dWeight);
			double iRadius = 1.0 / radius;

			double theta = Math.Atan2(hw * halfHeight, vw * halfWidth);
			double cosTheta = Math.Cos(theta);
			double sinTheta = Math.Sin(theta);

			// This is the half-diagonal from the centre to a corner, about 340.3 for 567x378,
			// which gives t ≈ -151.3 and r ≈ 0.555. The loops reuse distance for each pixel, but
			// t, iT and r keep the corner value.
			double distance = Math.Sqrt((halfHeight * halfHeight) + (halfWidth * halfWidth));
			double t = radius - distance;
			double iT = 1.0 / t;
			double r = radius / distance;


			for (int y = 0; y < height; y++)
			{
				int yStart = (y - halfHeight) - diff;
				for (int x = 0, xStart = -halfWidth; x < width; x++, xStart++)
				{
					double rx = (xStart * cosTheta) + (yStart * sinTheta);
					double ry = (yStart * cosTheta) - (xStart * sinTheta);

					// Only pixels whose rotated offset lies beyond the half extents are remapped
					// in this pass; the others keep the copy already held in bmTemp.
					if ((Math.Abs(rx) > halfWidth) || (Math.Abs(ry) > halfHeight))
					{
						distance = Math.Sqrt((xStart * xStart) + (yStart * yStart));
						double srcX = ((distance - t) * iT) * (xStart * iRadius);
						double srcY = ((distance - t) * iT) * (yStart * iRadius);

						int nx = (int)((halfWidth * srcX) + halfWidth);
						int ny = (int)((halfHeight * srcY) + halfHeight);

						// Source coordinates outside the image are clamped to the nearest edge row
						// or column, so GetPixel always gets a valid position.
						nx = (nx < 0) ? 0 : (nx >= width) ? width - 1 : nx;
						ny = (ny < 0) ? 0 : (ny >= height) ? height - 1 : ny;

						bmTemp.SetPixel(x, y, bmSrc.GetPixel(nx, ny));
					}
				}


            }

          
			for (int y = 0, yStart = (0 - halfHeight) - diff; y < height; y++, yStart++)
			{
				for (int x = 0, xStart = -halfWidth; x < width; x++, xStart++)
				{
					// The second pass covers the disc of radius pixels around the centre and
					// overwrites anything the first pass wrote there. The centre pixel has xStart
					// = yStart = 0, so srcX = srcY = 0 and it samples (halfWidth, halfHeight).
					if ((distance = Math.Sqrt((xStart * xStart) + (yStart * yStart))) <= radius)
					{
						double srcX = (distance * iT) * (xStart * r);
						double srcY = (distance * iT) * (yStart * r);

						int nx = (int)((halfWidth * srcX) + halfWidth);
						int ny = (int)((halfHeight * srcY) + halfHeight);

						nx = (nx < 0) ? 0 : (nx >= width) ? width - 1 : nx;
						ny = (ny < 0) ? 0 : (ny >= height) ? height - 1 : ny;

						bmTemp.SetPixel(x, y, bmSrc.GetPixel(nx, ny));
					}
				}
				
			}
			// Writes the result back into the caller's bitmap, as Water does; the non-preview
			// path also writes the file in the working directory.
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					bmSrc.SetPixel(x, y, bmTemp.GetPixel(x, y));
				}
			}
			if (!preview)
			{
				bmTemp.Save("sphere.bmp", ImageFormat.Bmp);
			}
			bmTemp.Dispose();
			return true;
		}

		/// <summary>
		/// Each byte becomes 255 minus itself, so 200 becomes 55, and every channel of every pixel
		/// is flipped, taking three bytes per pixel. After widthBytes bytes the pointer skips the
		/// row padding up to Stride: a 567-pixel row has 1701 data bytes in a 1704-byte stride.
		/// </summary>
		public static bool Invert(Bitmap bmSrc)
		{
			unsafe
			{
				BitmapData Source = FormatImage24.LockImageData(bmSrc);
				int widthBytes = Source.Width * 3;
				int Offset = Source.Stride - (Source.Width * 3);
				int Y;
				int X;
				byte* SourcePointer;
				byte TempByte;
				SourcePointer = ((byte*)Source.Scan0);

				for (Y = 0; Y < Source.Height; ++Y)
				{
					for (X = 0; X < widthBytes; ++X)
					{
						TempByte = *SourcePointer;
						*SourcePointer = (byte)(255 - TempByte);
						++SourcePointer;
					}
					for (X = Source.Stride - widthBytes; X > 0; --X)
					{
						++SourcePointer;
					}
				}
				bmSrc.UnlockBits(Source);
			}
			return true;
		}

		/// <summary>
		/// The white rows and blue columns, one every 20 pixels, are drawn onto the caller's image
		/// before it is copied, so the input and the returned bitmap both carry the grid.
		/// </summary>
		public static Bitmap TimeWarp(Bitmap image, int radius, bool preview)
		{
			Graphics gr = Graphics.FromImage(image);
			Pen p = new Pen(Color.White, 1);
			Pen p2 = new Pen(Color.DodgerBlue, 1);
			for (int i = 0; i < image.Size.Width; i += 20)
			{
				gr.DrawLine(p, new Point(0, i), new Point(image.Size.Width, i));
				gr.DrawLine(p2, new Point(i, 0), new Point(i, image.Size.Width));
			}
			gr.Dispose();
			p.Dispose();
			p2.Dispose();

			Bitmap bmSrc = new Bitmap(image);
			Bitmap bmTemp = new Bitmap(image);

			int height = bmSrc.Height;
			int width = bmSrc.Width;
			int halfHeight = height >> 1;
			int halfWidth = width >> 1;
			int center = (int)Math.Sqrt((halfHeight * halfHeight) + (halfWidth * halfWidth));
			int xCenter = 295;
			int yCenter = 189;

			for (int y = 0; y < height; y++)
			{
				float newy = 0.0F;
				float newx = 0.0F;

				int dy = y - yCenter;
				for (int x = 0; x < width; x++)
				{
					int dx = x - xCenter;

					double dist = Math.Sqrt((dx * dx) + (dy * dy));
					if (dist < center)
					{
						// For a 567x378 image, the pixel (305, 189) has dx 10, dy 0 and dist 10.
						// Then fchange = 10·sin(π·10/945) ≈ 0.332, newy = 189 + √3.32 ≈ 190.8 and
						// newx = 305 + √103.3 ≈ 315.2, so the pixel takes the colour of (315,
						// 190).
						float fchange = System.Convert.ToSingle(dist * Math.Sin(PI * dist / (width + height)));
						float ftmp = dy * dy + dx * fchange;
						// A radicand of zero or less sets the coordinate to 0 with no square root.
						// At the focal pixel both radicands are 0, so that pixel copies (0, 0).
						if (ftmp <= 0)
						{
							newy = 0;
						}
						else
						{
							newy = y + Math.Abs(System.Convert.ToSingle(Math.Sqrt(ftmp)));
						}

						ftmp = dx * dx + dx * fchange;
						if (ftmp <= 0)
						{
							newx = 0;
						}
						else
						{
							newx = x + Math.Abs(System.Convert.ToSingle(Math.Sqrt(ftmp)));
						}

						if (newx >= width || newy >= height || newx < 0 || newy < 0)
						{
							// The pixel keeps the value copied from the source.
						}
						else
						{
							Color colour = bmSrc.GetPixel((int)newx, (int)newy);
							bmTemp.SetPixel(x, y, colour);
						}
					}
				}
				
			}
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Color c = bmTemp.GetPixel(x, y);
					bmSrc.SetPixel(x, y, c);
				
				}
			}
			if (!preview)
			{
				bmSrc.Save("warp.bmp", ImageFormat.Bmp);
			}
			bmTemp.Dispose();
			return bmSrc;
		}

		/// <summary>
		/// This is the same remapping as TimeWarp with a ripple term: fchange = dist +
		/// sin(2π·dist²/15) never differs from dist by more than 1. There is no grid, and the
		/// bitmap returned is bmSrc itself.
		/// </summary>
		public static Bitmap Water(Bitmap bmSrc, int radius, bool preview)
		{
			Bitmap bmTemp = new Bitmap(bmSrc);

			int height = bmSrc.Height;
			int width = bmSrc.Width;
			int halfHeight = height >> 1;
			int halfWidth = width >> 1;
			int center = (int)Math.Sqrt((halfHeight * halfHeight) + (halfWidth * halfWidth));
			int XCenter = 295;
			int YCenter = 189;

			for (int y = 0; y < height; y++)
			{
				float newy = 0.0F;
				float newx = 0.0F;

				int dy = y - YCenter;
				for (int x = 0; x < width; x++)
				{
					int dx = x - XCenter;

					double dist = Math.Sqrt((dx * dx) + (dy * dy));
					if (dist < center)
					{
						float fchange = System.Convert.ToSingle(dist + Math.Sin(2 * PI * dist * dist / 15));
						float ftmp = dy * dy + dx * fchange;
						if (ftmp <= 0)
						{
							newy = 0;
						}
						else
						{
							newy = y + Math.Abs(System.Convert.ToSingle(Math.Sqrt(ftmp)));
						}

						ftmp = dx * dx + dx * fchange;
						if (ftmp <= 0)
						{
							newx = 0;
						}
						else
						{
							newx = x + Math.Abs(System.Convert.ToSingle(Math.Sqrt(ftmp)));
						}

						if (newx >= width || newy >= height || newx < 0 || newy < 0)
						{
							// The pixel keeps the value copied from the source.
						}
						else
						{
							Color col = bmSrc.GetPixel((int)newx, (int)newy);

							bmTemp.SetPixel(x, y, col);
						}


					}

				}				
			}
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Color c = bmTemp.GetPixel(x, y);
					bmSrc.SetPixel(x, y, c);

				}
			}
			if (!preview)
			{
				bmSrc.Save("water.bmp", ImageFormat.Bmp);
			}
			bmTemp.Dispose();
			return bmSrc;
		}
	}
}
