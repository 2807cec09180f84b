/*
 * 32-bit color whose A, R, G and B bytes overlay one int, so setting the int sets all four
 * channels; on little-endian hardware the int reads as 0xAARRGGBB.
 */
using System.Runtime.InteropServices;

namespace Wellazo.Drawing
{
    [StructLayout(LayoutKind.Explicit)]
    public struct ExchangeColor
    {
        [FieldOffset(3)] public byte A;
        [FieldOffset(2)] public byte R;
        [FieldOffset(1)] public byte G;
        [FieldOffset(0)] public byte B;

        [FieldOffset(0)] private int color;

        public static readonly ExchangeColor Red = new ExchangeColor { R = 255 };
        public static readonly ExchangeColor Green = new ExchangeColor { G = 255 };

        public static ExchangeColor FromArgb(int color)
        {
            return new ExchangeColor { color = color };
        }

        public static ExchangeColor FromRgb(int color)
        {
            // Forces alpha to 255: 0x00FF00 gives A 255, G 255, and R and B 0.
            return new ExchangeColor { color = (unchecked((int)0xff000000) | color) };
        }
    }
}
