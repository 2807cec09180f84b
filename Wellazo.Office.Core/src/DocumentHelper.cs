/*
 * Converts an encoded integer shading color into a System.Drawing Color, resolving tagged values
 * against a ThemeColorScheme. Untagged values go straight through ColorTranslator.FromWin32.
 * Tagged values pick a theme slot from their top byte, then lighten or darken that slot's HSL
 * lightness using the lower two bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Wellazo.Drawing;
using Microsoft.Office.Core;

namespace Wellazo.Office.Core
{
    public static class DocumentHelper
    {
        /// <summary>
        /// Keys are the top-byte tags that mark a value as theme-relative; any other top byte is
        /// read as a literal Win32 color.
        /// </summary>
        private static IDictionary<int, MsoThemeColorSchemeIndex>
            ShadingColorMapingThemeColorSchemeIndex { get; } = new Dictionary<int, MsoThemeColorSchemeIndex> {
                {0xDC, MsoThemeColorSchemeIndex.msoThemeLight1},
                {0xDD, MsoThemeColorSchemeIndex.msoThemeDark1},
                {0xDE, MsoThemeColorSchemeIndex.msoThemeLight2},
                {0xDF, MsoThemeColorSchemeIndex.msoThemeDark2},
                {0xD4, MsoThemeColorSchemeIndex.msoThemeAccent1},
                {0xD5, MsoThemeColorSchemeIndex.msoThemeAccent2},
                {0xD6, MsoThemeColorSchemeIndex.msoThemeAccent3},
                {0xD7, MsoThemeColorSchemeIndex.msoThemeAccent4},
                {0xD8, MsoThemeColorSchemeIndex.msoThemeAccent5},
                {0xD9, MsoThemeColorSchemeIndex.msoThemeAccent6}
            };

        public static Color ShadingColor(this ThemeColorScheme themecolor, int color) {
            // On little-endian systems index 3 is the most significant byte.
            var typecolor = BitConverter.GetBytes(color)[3];
            // Every key is 0xD4 or above, so a tagged value has its sign bit set and is negative;
            // positive values, zero and unknown tags return a Win32 color.
            if (color > 0 || !ShadingColorMapingThemeColorSchemeIndex.ContainsKey(typecolor))
                return ColorTranslator.FromWin32(color);

            var themecoloreffectcolumnindex = (color >> 8 & 0xFF);
            var baseColor = ColorTranslator.FromWin32(themecolor.Colors(ShadingColorMapingThemeColorSchemeIndex[typecolor]).RGB);
            
            // A low byte below 0xFF lightens toward white: with lightness 0.4 and low byte 0x80,
            // the result is 1 - 0.6*128/255 ≈ 0.70.
            if ((color & 0xFF) != 0xFF) {
                var hue = baseColor.GetHue();
                var saturation = baseColor.GetSaturation();
                double center = baseColor.GetBrightness();
                return ColorModelConventer.FromHSL(hue, saturation, 1.0 - (1 - center) * (color & 0xFF) / 0xFF);
            }
            
            // A low byte of exactly 0xFF darkens by scaling lightness with bits 8-15: 0x80 gives
            // about half the lightness, 0xFF leaves it unchanged.
            var hue1 = baseColor.GetHue();
            var saturation1 = baseColor.GetSaturation();
            double center1 = baseColor.GetBrightness();
            return ColorModelConventer.FromHSL(hue1, saturation1, center1 * themecoloreffectcolumnindex / 0xFF);
        }

    }
}
