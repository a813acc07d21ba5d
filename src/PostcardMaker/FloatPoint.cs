/*
 * A plain pair of double-precision X and Y coordinates.
 */
namespace PostcardMaker
{
    public struct FloatPoint
    {
        public double X;
        public double Y;
    }
}
