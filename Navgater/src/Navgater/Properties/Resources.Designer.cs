namespace Navgater.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Navgater.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   选择区域按钮的图片。
        /// </summary>
        internal static Bitmap LoadBitmap()
        {
            return (Bitmap)ResourceManager.GetObject("SelectRange");
        }
    }
}
