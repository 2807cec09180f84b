using System.Drawing;
using Wellazo.Drawing;
using Wellazo.Drawing.Bitmaps;
using Wellazo.Drawing.Bitmaps.Algorithms;
using Xunit;

namespace Tests.Libs
{
    public class DrawingTests
    {
        [Fact]
        public void FromHslGivesRgb()
        {
            // FromHSL truncates rather than rounds: lightness 0.5 gives 0.5 × 255 = 127.5, which
            // becomes 127 in the grey case below.
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), ColorModelConventer.FromHSL(0, 1, 0.5).ToArgb());
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), ColorModelConventer.FromHSL(new ColorModelConventer.HSL { Hue = 120, Saturation = 1, Ligntness = 0.5 }).ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), ColorModelConventer.FromHSL(240, 1, 0.5).ToArgb());
            // Zero saturation gives grey whatever the hue. Channels are L × 255 = 127.5, truncated
            // to 127.
            Assert.Equal(Color.FromArgb(127, 127, 127).ToArgb(), ColorModelConventer.FromHSL(200, 0, 0.5).ToArgb());
            // With L = 0.5 and S = 0.5, the chroma is 0.5. Max = 0.75 × 255 = 191.25 → 191, and
            // min = 0.25 × 255 = 63.75 → 63.
            Assert.Equal(Color.FromArgb(191, 63, 63).ToArgb(), ColorModelConventer.FromHSL(0, 0.5, 0.5).ToArgb());
        }

        [Fact]
        public void ColorHelperInvertsAndGreys()
        {
            // Each RGB channel becomes 255 − c (10 → 245, 200 → 55, 50 → 205). Alpha stays 255.
            Assert.Equal(Color.FromArgb(255, 245, 55, 205).ToArgb(), Color.FromArgb(10, 200, 50).NegColor().ToArgb());
            Assert.Equal(Color.FromArgb(200, 200, 200).ToArgb(), Color.FromArgb(10, 200, 50).Gray().ToArgb());
            // The average function truncates: (10 + 200 + 50) / 3 = 86.67 → 86.
            Assert.Equal(Color.FromArgb(86, 86, 86).ToArgb(), Color.FromArgb(10, 200, 50).Gray(ColorHelper.GrayAvgValueFunc).ToArgb());
        }

        [Fact]
        public void BitmapGrayRewritesEveryPixel()
        {
            using (var bitmap = new Bitmap(2, 2))
            {
                bitmap.SetPixel(0, 0, Color.FromArgb(10, 200, 50));
                bitmap.SetPixel(1, 1, Color.FromArgb(30, 30, 90));
                // The bitmap is greyed in place and the same instance is returned. Its values
                // match the average function: (30 + 30 + 90) / 3 = 50.
                Assert.Same(bitmap, bitmap.Gray());
                Assert.Equal(Color.FromArgb(86, 86, 86).ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.FromArgb(50, 50, 50).ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
            }
        }

        [Fact]
        public void MixLaysAnImageOverTheOverlappingArea()
        {
            using (var bottom = new Bitmap(3, 1))
            using (var above = new Bitmap(2, 1))
            {
                for (int i = 0; i < 3; i++) bottom.SetPixel(i, 0, Color.FromArgb(128, 200, 255));
                above.SetPixel(0, 0, Color.FromArgb(255, 255, 255));
                above.SetPixel(1, 0, Color.FromArgb(128, 100, 0));
                // Offset −1 drops the overlay's pixel 0 off the left edge, so its pixel 1 lands on
                // x = 0. Multiply gives 128·128/255 → 64, 200·100/255 → 78 and 255·0/255 → 0.
                bottom.Mix(above, MixModel.Multiply, new Point(-1, 0));

                Assert.Equal(Color.FromArgb(64, 78, 0).ToArgb(), bottom.GetPixel(0, 0).ToArgb());
                // Pixels the shifted overlay does not cover are left untouched.
                Assert.Equal(Color.FromArgb(128, 200, 255).ToArgb(), bottom.GetPixel(1, 0).ToArgb());
                // At offset 2 only the overlay's pixel 0 fits. Pixel 1 would fall past the right
                // edge.
                bottom.Mix(above, MixModel.Lighten, new Point(2, 0));
                Assert.Equal(Color.FromArgb(255, 255, 255).ToArgb(), bottom.GetPixel(2, 0).ToArgb());
            }
        }

        [Fact]
        public void MixTintsOnlyTheVisiblePixels()
        {
            using (var bitmap = new Bitmap(2, 1))
            {
                bitmap.SetPixel(0, 0, Color.FromArgb(100, 200, 200, 200));
                bitmap.SetPixel(1, 0, Color.FromArgb(0, 200, 200, 200));
                // Multiply by a colour: 200·255/255 = 200, 200·0 = 0, 200·128/255 → 100. The
                // pixel's own alpha of 100 is kept.
                bitmap.Mix(MixModel.Multiply, Color.FromArgb(255, 0, 128));

                Assert.Equal(Color.FromArgb(100, 200, 0, 100).ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
                // A fully transparent pixel keeps alpha 0.
                Assert.Equal(0, bitmap.GetPixel(1, 0).A);
            }
        }

        [Fact]
        public void ColorDifferenceValidatorChecksEveryChannel()
        {
            using (var bitmap = new Bitmap(3, 1))
            {
                bitmap.SetPixel(0, 0, Color.FromArgb(100, 100, 100));
                bitmap.SetPixel(1, 0, Color.FromArgb(110, 90, 105));
                bitmap.SetPixel(2, 0, Color.FromArgb(100, 100, 111));
                // Tolerance 10 applies to each channel on its own. A difference of exactly 10
                // passes, and 11 on one channel fails.
                var validator = new ComplexColorDifferenceValidator(bitmap, Color.FromArgb(100, 100, 100), 10);

                Assert.True(validator.Validate(new Point(0, 0)));
                Assert.True(validator.Validate(new Point(1, 0)));
                Assert.False(validator.Validate(new Point(2, 0)));
            }
        }
    }
}
