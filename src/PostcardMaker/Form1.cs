/*
 * Holds the state of a Windows Forms window: its controls and menu items, several bitmaps, video
 * capture objects, counters and mode flags, and text and font choices. Apart from the fields whose
 * initializers are shown, every field starts at its type's default value: null for references, 0
 * for ints and false for bools. The class is partial, so the rest of its members live in other
 * parts of the class. Its one method shown here releases the designer's component container when
 * the form is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PostcardMaker
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        internal const string sSecretKey = "SECRET_KEY_PLACEHOLDER";

        /// <summary>
        /// Langue is a public two-dimensional string array with no initializer, so it is null until
        /// something assigns it. Any code that indexes it, for example with LanguageIndex, has to
        /// run after that assignment.
        /// </summary>
        public string[,] Langue;

        /// <summary>
        /// The designer's container of components; it stays null unless assigned, which is why
        /// Dispose checks it before using it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button Start;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        /// <summary>
        /// Declares two Bitmap fields in one statement; both are null until assigned.
        /// </summary>
        private Bitmap DEMOSPLASH, ScreenSave;

        public System.Guid _guid_name;

        private int ECardN;

        private System.Windows.Forms.ToolStripMenuItem Devices;
        private System.Windows.Forms.Timer PhotoTimer;
        private Bitmap Front;
        private System.Windows.Forms.Panel Object_Panel;
        public int LanguageIndex;
        private System.Windows.Forms.Panel Button1P;
        private System.Windows.Forms.Panel ButtonP4;
		private System.Windows.Forms.Panel panel1;
        private Bitmap Back;
        /// <summary>
        /// The explicit 0 matches the default an int field gets anyway. ECardN, BackEdited,
        /// ObjectAdded, DevicesN and SeparatorIndex also start at 0, though they have no
        /// initializer.
        /// </summary>
        private int capmode = 0;
		private System.Windows.Forms.Panel Button2P;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel Button3P;
        private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panelVideo;
        private int PanelMode = 0;
        private System.Windows.Forms.TextBox TextMessage;
        private System.Windows.Forms.Button Upload;
        private System.Windows.Forms.OpenFileDialog openBackground;
        /// <summary>
        /// These three capture fields are null until assigned, so code that uses them must run
        /// after they are set.
        /// </summary>
        private DirectX.Capture.Filter videoDevice;
        private DirectX.Capture.Capture capture;
        private DirectX.Capture.Filters filters;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Button FontB;
        private System.Windows.Forms.Button ColorB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;

        private Bitmap Final;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private int Angle = 0;
        private System.Windows.Forms.Button zoomp;
        private System.Windows.Forms.Button zoomm;
        private System.Windows.Forms.Button rotatel;
        private System.Windows.Forms.Button rotater;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem devicesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VideoDevices;
        private System.Windows.Forms.ToolStripMenuItem importImageAsBackgroundToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem importImageAsBackgroundToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importImageAsObjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem françaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 日本語ToolStripMenuItem;
        private System.Windows.Forms.CheckBox Music;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.PictureBox ScreenBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem aboutPostcardMakerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;

        /// <summary>
        /// TheFont starts as null. TheColor is a Color struct, so by default it equals Color.Empty,
        /// which is transparent black, rather than any named color.
        /// </summary>
        private System.Drawing.Font TheFont;
        private string Language;
        private int BackEdited;
        private System.Windows.Forms.ToolStripMenuItem filtersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grayscaleToolStripMenuItem;

        /// <summary>
        /// ZoomFactor is the only zoom value given a nonzero start, 10. oldZoomFactor has no
        /// initializer and starts at 0, so code comparing the two before oldZoomFactor is first
        /// assigned sees 10 against 0.
        /// </summary>
        private int ZoomFactor = 10;
        private int oldZoomFactor;
        private System.Drawing.Color TheColor;

        private Bitmap SaveBmp;
        private System.Windows.Forms.ToolStripMenuItem paintToolStripMenuItem;
        private int ObjectAdded;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ToolStripMenuItem sphereToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeWarpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem waterToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        private Bitmap Verso;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem sendAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem postcardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ecardToolStripMenuItem;

        /// <summary>
        /// A public flag, so code outside the form can read or set it. It starts false.
        /// </summary>
        public bool ShowSeparator = false;
        private System.Windows.Forms.ToolStripMenuItem italianoToolStripMenuItem;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private int SeparatorIndex;
        private System.Windows.Forms.Button Facebookbutton;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog2;

        /// <summary>
        /// The page shown in the frames panel starts at 0, the first page; the objects page is set
        /// to 0 by CategoryBox_SelectedValueChanged before it is drawn, and -1 until then.
        /// </summary>
        private int Background_Page = 0, Object_Page = -1;

        /// <summary>
        /// Both string arrays are null until assigned; indexing them before then throws a
        /// NullReferenceException.
        /// </summary>
        private string[] bg_list;
		private string[] obj_list;
		private System.Windows.Forms.ComboBox CategoryBox;

        /// <summary>
        /// SideMode, EraseMode and the four panel state fields are all set explicitly to 0, which
        /// is also the default for an int field.
        /// </summary>
        private int SideMode = 0;

        private int EraseMode = 0;

        private int Button1PState = 0;
        private int ButtonP4State = 0;

        private int DevicesN;
        private int Button2PState = 0;
        private int Button3PState = 0;

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Standard dispose pattern: disposing is true when called from Dispose() and false when
        /// called from a finalizer. Only in the true case is it proper to release other managed
        /// objects such as the component container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form whose components container was never created; without
            // it, disposing would throw.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call comes last, so the form releases its own window handle and child
            // controls after the container has been disposed.
            base.Dispose(disposing);
        }
        #endregion
    }
}
