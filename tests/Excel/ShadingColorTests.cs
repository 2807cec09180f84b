using System;
using System.Drawing;
using Microsoft.Office.Core;
using Wellazo.Office.Core;
using Xunit;

namespace Tests.Excel
{
    /// <summary>DocumentHelper.ShadingColor (Wellazo.Office.Core) on the colours of a document theme.</summary>
    public class ShadingColorTests
    {
        static void AssertNear(int r, int g, int b, Color actual)
        {
            Assert.True(Math.Abs(actual.R - r) <= 1 && Math.Abs(actual.G - g) <= 1 && Math.Abs(actual.B - b) <= 1,
                string.Format("expected about {0},{1},{2}, got {3}", r, g, b, actual));
        }

        [Fact]
        public void ShadingColor_TurnsThemeCodesIntoTheThemesColourLightenedOrDarkened_AndPlainColoursAsThey()
        {
            var theme = new ThemeColorScheme();

            AssertNear(255, 0, 0, theme.ShadingColor(0x0000FF));
            // Accent 1 (4F81BD) "lighter 40%" and "darker 25%", as Office's colour picker shows them.
            AssertNear(0x95, 0xB3, 0xD7, theme.ShadingColor(unchecked((int)0xD4000099)));
            AssertNear(0x36, 0x60, 0x92, theme.ShadingColor(unchecked((int)0xD400BFFF)));

            theme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB = 0x0000FF;
            AssertNear(255, 0, 0, theme.ShadingColor(unchecked((int)0xD400FFFF)));
        }
    }
}
