/*
 * Rotates an image by an angle in degrees into a new bitmap just large enough for the rotated
 * bounds. The angle is made non-negative, and its quadrant picks how the corner offsets are
 * computed. DrawImage then maps the source's upper-left, upper-right and lower-left corners onto
 * three points of the new canvas.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PostcardMaker
{
    public sealed class Utilities
    {
        // This class will not be instantiated
        private Utilities() { }

        public static Bitmap RotateImage(Image image, float angle)
        {
            if (image == null) throw new ArgumentNullException("image");
            double imgWidth = (double)image.Width;
            double imgHeight = (double)image.Height;
            //返回的图像宽度按弧度计算
            //angle 角绕中心点的旋转
            double radian = (double)angle * Math.PI / 180.0;
            double radian_temp = radian;
            // Negative angles are lifted by full turns, so -90° becomes 270° (3π/2) before the
            // quadrant tests below.
            while (radian_temp < 0)
            {
                radian_temp += 2 * Math.PI;
            }
            double W, H, X, Y;
            if ((radian_temp >= 0 && radian_temp < Math.PI / 2)
                || (radian_temp >= Math.PI && radian_temp < 3 * Math.PI / 2))
            {
                X = Math.Abs(Math.Cos(radian_temp)) * imgWidth;
                Y = Math.Abs(Math.Sin(radian_temp)) * imgWidth;
                W = Math.Abs(Math.Cos(radian_temp)) * imgHeight;
                H = Math.Abs(Math.Sin(radian_temp)) * imgHeight;
            }
            else
            {
                X = Math.Abs(Math.Sin(radian_temp)) * imgHeight;
                Y = Math.Abs(Math.Cos(radian_temp)) * imgHeight;
                W = Math.Abs(Math.Sin(radian_temp)) * imgWidth;
                H = Math.Abs(Math.Cos(radian_temp)) * imgWidth;
            }
            // The width is w·|cos| + h·|sin| and the height is h·|cos| + w·|sin|, so at 0° a
            // 100×50 image stays 100×50.
            double destImgWidth = X + H;
            double destImgHeight = W + Y;
            int dWidth = (int)Math.Ceiling(destImgWidth);
            int dHeight = (int)Math.Ceiling(destImgHeight);
            Bitmap destImage = new Bitmap(dWidth, dHeight);
            using (Graphics g = Graphics.FromImage(destImage))
            {
                //设置画布的填充方式（高质量双三次插值法）
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                Point[] destPoints;
                // Three destination points give the source's upper-left, upper-right and
                // lower-left corners. In the first quadrant these sit on the top, right and left
                // edges of the canvas.
                if ((radian_temp >= 0 && radian_temp < Math.PI / 2))
                {
                    destPoints = new Point[] { new Point((int)H, 0),
                                           new Point(dWidth, (int)Y),
                                           new Point(0, (int)W) };
                }
                else if ((radian_temp >= Math.PI / 2 && radian_temp < Math.PI))
                {
                    destPoints = new Point[] { new Point(dWidth, (int)Y),
                                           new Point((int)X, dHeight),
                                           new Point((int)H, 0) };
                }
                else if ((radian_temp >= Math.PI && radian_temp < Math.PI / 2 * 3))
                {
                    destPoints = new Point[] { new Point((int)X, dHeight),
                                           new Point(0, (int)W),
                                           new Point(dWidth, (int)Y)
                };
                }
                else
                {
                    destPoints = new Point[] { new Point(0, (int)W),
                                           new Point((int)H, 0), 
                                           new Point((int)X, dHeight)
                };
                }
                g.DrawImage(image, destPoints);
            }
            return destImage;
        }
    }
}
