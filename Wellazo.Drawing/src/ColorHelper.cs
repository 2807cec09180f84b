/*
 * Color extensions that invert a color and convert it to gray. Their gray-mapping functions are
 * created lazily, cached in static fields, and reused.
 */
using System;
using System.Linq;
using System.Drawing;
using Color = System.Drawing.Color;

namespace Wellazo.Drawing {
    public static class ColorHelper {
       
        public static Color NegColor(this Color color , int alpha = 255) {
            // ~ToArgb flips all 32 bits, alpha included, and the outer call then replaces alpha.
            // Example: ARGB (255,10,20,30) inverts to (0,245,235,225), and the result is
            // (255,245,235,225).
            return Color.FromArgb(alpha,Color.FromArgb(~color.ToArgb()));
        }

        private static Func<Color, Color> grayMaxValueFunc;

        public static Func<Color, Color> GrayMaxValueFunc
        {
            get
            {
                
                return  grayMaxValueFunc ?? (grayMaxValueFunc = (x=>{
                    // Each channel becomes MathExtend.Max of R, G and B, and alpha is kept.
                    return Color.FromArgb(x.A, MathExtend.Max(x.R, x.G, x.B), MathExtend.Max(x.R, x.G, x.B), MathExtend.Max(x.R, x.G, x.B));
                }));
            }
            
        }


        private static Func<Color, Color> grayAvgValueFunc;

        public static Func<Color, Color> GrayAvgValueFunc
        {
            get
            {
                return grayAvgValueFunc ?? (grayAvgValueFunc = (x=>{
                    // Uses integer division. Example: (10,20,31) gives 61/3 = 20 in all three
                    // channels.
                    return Color.FromArgb(x.A,(x.R + x.G + x.B) / 3, (x.R + x.G + x.B) / 3, (x.R + x.G + x.B) / 3);
                }));
            }
            
        }

        public static Color Gray(this Color color, Func<Color,Color> customFunc = null)
        {
            // Unlike ImageProcessAlgorithm.Gray, this defaults to the max-channel function rather
            // than the average.
            return (customFunc??GrayMaxValueFunc).Invoke(color);
        }

    }
}
