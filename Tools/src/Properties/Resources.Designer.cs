namespace Tools.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Tools.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap DisplayPreview
        {
            get { return (Bitmap)ResourceManager.GetObject("DisplayPreview", resourceCulture); }
        }

        internal static Bitmap SelectRange
        {
            get { return (Bitmap)ResourceManager.GetObject("SelectRange", resourceCulture); }
        }

        internal static Bitmap OpenRange
        {
            get { return (Bitmap)ResourceManager.GetObject("OpenRange", resourceCulture); }
        }
    }
}
