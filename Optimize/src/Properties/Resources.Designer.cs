namespace Optimize.Properties
{
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///   一个强类型的资源类，用于查找图片等资源。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Optimize.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   取色按钮的图片。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap LoadColorPicker()
        {
            return (Bitmap)ResourceManager.GetObject("ColorPicker");
        }
    }
}
