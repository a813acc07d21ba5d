using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using ImageUtils;

namespace ImageUtils
{
    #region Morph Primitive

    /// <summary>
    /// 	Morph Size Settings
    /// </summary>
    public enum BathroomWindowMode
    {
        /// <summary>
        ///		Sample Position [vertical]
        /// </summary>
        bwVertical,




        /// <summary>
        ///		Sample Position [horizontal]
        /// </summary>
        bwHorizontal,




        /// <summary>
        ///		Sample Position [both]
        /// </summary>
        bwBoth,

    }

    /// <summary>
    /// 	Type of Gradient Settings
    /// </summary>
    public enum GradientSide
    {
        /// <summary>
        /// 	Left Side	
        /// </summary>
        Left,




        /// <summary>
        /// 	Right Side
        /// </summary>
        Right,




        /// <summary>
        /// 	Upper Side
        /// </summary>
        Upper,




        /// <summary>
        /// 	Lower Side
        /// </summary>
        Lower,




        /// <summary>
        ///		Upper Left Corner
        /// </summary>
        UpperLeft,




        /// <summary>
        ///		Upper Right Corner
        /// </summary>
        UpperRight,




        /// <summary>
        ///		Lower Left Corner
        /// </summary>
        LowerLeft,




        /// <summary>
        ///		Lower Right Corner
        /// </summary>
        LowerRight,
    }




    /// <summary>
    /// 	Perspective Settings
    /// </summary>
    public enum ParallelogramDeformation
    {

        /// <summary>
        ///		Flip the horizontal border of the parallelogram
        /// </summary>
        pdHorizontal,




        /// <summary>
        ///		Flip the vertical border of the parallelogram
        /// </summary>
        pdVertical,

    }

    /// <summary>
    ///		QuandPosition Settings, indicates the corners of a quadrangle
    ///	</summary>
    public enum QuadPosition
    {

        /// <summary>
        ///		Upper Left Corner
        ///	</summary>
        qpUpperLeft,




        /// <summary>
        ///		Upper Right Corner
        ///	</summary>
        qpUpperRight,




        /// <summary>
        ///		Lower Left Corner
        ///	</summary>
        qpLowerLeft,




        /// <summary>
        ///		Lower Right Corner
        ///	</summary>
        qpLowerRight,

    }

    /// <summary>
    /// 	Wave Settings
    /// </summary>
    public enum WaveMode
    {

        /// <summary>
        ///		Generate Horizontal Waves
        /// </summary>
        wmHorizontal,




        /// <summary>
        ///		Generate Vertical Waves
        /// </summary>
        wmVertical,




        /// <summary>
        ///		Generate Both (Horizontal and Vertical) Directions Waves
        /// </summary>
        wmBoth,

    }

    #endregion
}
