using System;
using System.Drawing;



namespace ImageUtils
{
    #region Dither Primitive

    /// <summary>
    ///		Metrics for some dither options
    ///	</summary>
    public enum DitherPattern
    {

        /// <summary>
        ///		2 x 2 Dither Pattern
        ///	</summary>
        od22,




        /// <summary>
        ///		3 x 3 Dither Pattern
        ///	</summary>
        od33,




        /// <summary>
        ///		3 x 3 / 2 Dither Pattern
        ///	</summary>
        od332,




        /// <summary>
        ///		4 x 4 Dither Pattern
        ///	</summary>
        od44,




        /// <summary>
        ///		4 x 4 / 2 Dither Pattern
        ///	</summary>
        od442,




        /// <summary>
        ///		4 x 4 / 3 Dither Pattern
        ///	</summary>
        od443,

    }

    /// <summary>
    ///		Countains metrics indicating the way errors are diffused during the operation
    ///	</summary>
    public enum ErrorDiffusion
    {

        /// <summary>
        ///		Floid-Steinberg Dither
        ///	</summary>
        FloydSteinberg,




        /// <summary>
        ///		Stucci Dither
        ///	</summary>
        Stucci,

        /// <summary>
        ///		Sierra Dither
        ///	</summary>
        Sierra,

        /// <summary>
        ///		Jarvis, Judice and Ninke Dither
        ///	</summary>
        JaJuNi,

    }

    #endregion

    #region Fast Pattern Processing

    /// <summary>
    ///		RGB Color Channel Settings
    ///	</summary>
    public enum RGBSelection
    {
        /// <summary>
        ///		All Channels (Red,Green,Blue)
        ///	</summary>
        all,




        /// <summary>
        ///		Red Channel
        ///	</summary>
        red,




        /// <summary>
        ///		Green Channel
        ///	</summary>
        green,




        /// <summary>
        ///		Blue Channel
        ///	</summary>
        blue,

    }




    /// <summary>
    ///		Rank Operation
    ///	</summary>
    public enum RankOp
    {

        /// <summary>
        ///		Get Highest Value Pixel 
        ///	</summary>
        Max,




        /// <summary>
        ///		Get Mid Value Pixel
        ///	</summary>
        Mid,




        /// <summary>
        ///		Get Lowest Value Pixel 
        ///	</summary>
        Min,

    }




    /// <summary>
    ///		Different Sets
    ///	</summary>
    public enum PatternShape
    {

        /// <summary>
        ///		Brick Pattern (8 Pixel Version)
        ///	</summary>
        Brick,




        /// <summary>
        ///		Diamond Pattern (4 Pixel Version)
        ///	</summary>
        Diamond,




        /// <summary>
        ///		Hexagon Pattern (6 Pixel Version)
        ///	</summary>
        Hexagon,




        /// <summary>
        ///		Circluar Pattern (8 Pixel Version)
        ///	</summary>
        Circle,

    }

    #endregion
}
