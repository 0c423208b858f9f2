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

        internal static Bitmap _103Z3_2
        {
            get { return (Bitmap)ResourceManager.GetObject("_103Z3_2", resourceCulture); }
        }

        internal static Bitmap _5
        {
            get { return (Bitmap)ResourceManager.GetObject("_5", resourceCulture); }
        }

        internal static Bitmap dnlPwvZQqw
        {
            get { return (Bitmap)ResourceManager.GetObject("dnlPwvZQqw", resourceCulture); }
        }
    }
}
