using System.Drawing;


namespace ImageUtils
{
    #region Format

    /// <summary>
    /// 	Edge Settings
    /// </summary>
    public enum eEdge
    {

        /// <summary>
        ///		Edge 2 Settings
        /// </summary>
        Edge2,




        /// <summary>
        ///		Edge 3 Settings
        /// </summary>
        Edge3,

    }




    /// <summary>
    ///		Interpolation Types
    /// </summary>
    public enum Interpolation
    {

        /// <summary>
        ///		Interpolation Nearest
        ///	</summary>
        ipNearest,




        /// <summary>
        ///		Interpolation Bilinear
        ///	</summary>
        ipBilinear,




        /// <summary>
        ///		Interpolation Bicubic
        ///	</summary>
        ipBicubic,




        /// <summary>
        ///		Interpolation Lagrange
        ///	</summary>
        ipLagrange,




        /// <summary>
        ///		Interpolation Mitchell
        ///	</summary>
        ipMitchell,




        /// <summary>
        ///		Interpolation Lanczos
        ///	</summary>
        ipLanczos,

    }




    /// <summary>
    ///		Color Types
    ///	</summary>
    public enum eRGB
    {

        /// <summary>
        ///		blue Channel	Value [0] (BGRA)
        ///	</summary>
        b,




        /// <summary>
        ///		green Channel	Value [1] (BGRA)
        ///	</summary>
        g,




        /// <summary>
        ///		red Channel		Value [2] (BGRA)
        ///	</summary>
        r,




        /// <summary>
        ///		alpha Channel	Value [3] (BGRA)
        ///	</summary>
        a,

    }




    /// <summary>
    ///		Pixel Information
    ///	</summary>
    public struct pixelinfo
    {

        /// <summary>
        ///		Red Component
        ///	</summary>
        public int r;




        /// <summary>
        ///		Green Component
        ///	</summary>
        public int g;




        /// <summary>
        ///		Blue Component
        ///	</summary>
        public int b;




        /// <summary>
        ///		Pixel Weighting
        ///	</summary>
        public int count;

    }

    #endregion

    #region Frames

    /// <summary>
    /// Plain value type; a default instance has zero width and zero alpha percentage.
    /// </summary>
    public struct FrameUnit
    {
        public int width;
        public int percentAlpha;
    }

    #endregion
}
