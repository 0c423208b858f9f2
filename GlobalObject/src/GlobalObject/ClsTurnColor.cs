/*
 * Converts between the integer colors used by VBA, which hold red in the lowest byte, green in the
 * next and blue in the third, and .NET Color values.
 */
namespace DorreRen
{
    using System.Drawing;
    using System.Runtime.CompilerServices;

    public class ClsTurnColor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color ColorVba2Net(int vbaColor)
        {
            // For example, 65535 gives red 255, green 255 and blue 0, which is yellow. A negative
            // value, or one above 0xFFFFFF, gives a component outside 0 to 255, and FromArgb then
            // throws.
            int red = vbaColor % 0x100;
            int green = (vbaColor % 0x10000) / 0x100;
            int blue = vbaColor / 0x10000;
            return Color.FromArgb(red, green, blue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ColorNet2Vba(Color netColor)
        {
            // The alpha channel is dropped, so a round trip always comes back fully opaque.
            int r = netColor.R;
            int g = netColor.G * 0x100;
            int b = netColor.B * 0x10000;
            return ((r + g) + b);
        }
    }
}
