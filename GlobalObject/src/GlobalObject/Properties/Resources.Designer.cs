namespace GlobalObject.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("GlobalObject.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap about_back
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = ResourceManager.GetObject("about_back", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap logo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = ResourceManager.GetObject(StringTable.Get(520), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap vipMark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = ResourceManager.GetObject(StringTable.Get(532), resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap qrcode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = ResourceManager.GetObject(StringTable.Get(550), resourceCulture);
                return (Bitmap)obj2;
            }
        }
    }
}
