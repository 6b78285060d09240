namespace Quatania.PaletteHyd.Properties
{
    /// <summary>
    /// The add-on's images, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Quatania.PaletteHyd.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap green_flag => (global::System.Drawing.Bitmap)ResourceManager.GetObject("green_flag");
        internal static global::System.Drawing.Bitmap red_flag => (global::System.Drawing.Bitmap)ResourceManager.GetObject("red_flag");
        internal static global::System.Drawing.Bitmap profiles16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("profiles16");
        internal static global::System.Drawing.Bitmap plotSettings => (global::System.Drawing.Bitmap)ResourceManager.GetObject("plotSettings");
        internal static global::System.Drawing.Bitmap cdmodsew => (global::System.Drawing.Bitmap)ResourceManager.GetObject("cdmodsew");
        internal static global::System.Drawing.Bitmap cddivcond => (global::System.Drawing.Bitmap)ResourceManager.GetObject("cddivcond");
    }
}
