/*
 * Pairs a bitmap with its top-left position and stores the rectangle it covers, sized from the
 * bitmap.
 */
using System.Drawing;

namespace PostcardMaker
{
    struct Objects
    {
        public int _x, _y;

        public Rectangle _Rect;
        public Bitmap _Frame;

        public Objects(int x, int y, Bitmap frame)
        {
            _x = x;
            _y = y;
            _Frame = frame;

            _Rect = new Rectangle(_x, _y, _Frame.Width, _Frame.Height);
        }
    }
}
