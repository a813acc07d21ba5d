namespace PostcardMaker.Properties
{
    /// <summary>
    /// Accès typé aux ressources de Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("PostcardMaker.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Fond des boîtes de dialogue.
        /// </summary>
        internal static System.Drawing.Bitmap fond21
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fond21"); }
        }
    }
}
