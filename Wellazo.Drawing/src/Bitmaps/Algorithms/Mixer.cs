/*
 * Blending rules, and extension methods that apply them pixel by pixel through GetPixel and
 * SetPixel. One Mix lays a second bitmap over the first at an offset. The other blends a single
 * color into every pixel that passes a filter. Both write into the bitmap they are called on.
 */
using System;
using System.Linq;

using System.Drawing;

namespace Wellazo.Drawing.Bitmaps.Algorithms
{
    public class MixModel {
        /// <summary>
        /// Normal ignores the bottom color and returns the above color unchanged, alpha included.
        /// </summary>
        public static readonly MixFunction Normal = new MixFunction((b,a)=>a);

        /// <summary>
        /// Darken, Lighten and Multiply build their result from R, G and B only, so the result is
        /// fully opaque.
        /// </summary>
        public static readonly MixFunction Darken = new MixFunction((b, a) => Color.FromArgb(Math.Min(b.R, a.R), Math.Min(b.G, a.G), Math.Min(b.B, a.B)));

        public static readonly MixFunction Lighten = new MixFunction((b, a) => Color.FromArgb(Math.Max(b.R, a.R), Math.Max(b.G, a.G), Math.Max(b.B, a.B)));

        /// <summary>
        /// Each product is at most 255*255, so dividing by 255 keeps the channel in range. Example:
        /// 128*200/255 = 100 after integer division.
        /// </summary>
        public static readonly MixFunction Multiply = new MixFunction((b, a) => Color.FromArgb(b.R * a.R / 255 , b.G * a.G / 255 , b.B  * a.B / 255));

    }


    public static class BitmapMixHelper 
    {
        

        /// <summary>
        /// Only the overlap of the two bitmaps is visited, and align may be negative. Example:
        /// bitmap 100 wide, above 30 wide, align.X = -10: endX = min(100, 20) = 20, and i runs
        /// 0..19 while reading the above bitmap at columns 10..29.
        /// </summary>
        public static void Mix(this Bitmap bitmap , Bitmap aboveMap , MixFunction model , Point align = new Point()) {
            var endX = Math.Min(bitmap.Width , align.X + aboveMap.Width);
            var endY = Math.Min(bitmap.Height , align.Y + aboveMap.Height);
            for (var i = Math.Max(align.X, 0); i < endX; i++) {
                for (var j = Math.Max(align.Y , 0); j < endY; j++) {
                    bitmap.SetPixel(i, j, model.Invoke( bitmap.GetPixel(i,j) , aboveMap.GetPixel(i-align.X , j-align.Y)));    
                }
            }
        }


        /// <summary>
        /// Holds the default filter, which is created on first use and then reused. It selects
        /// pixels that are not fully transparent.
        /// </summary>
        private static Func<Color , bool> transparentColorFilter;

        public static void Mix(this Bitmap bitmap , MixFunction model , Color color , Func<Color , bool> fun = null, bool useAlpha = true )
        {
            var filterFun = fun ?? (transparentColorFilter ?? (transparentColorFilter = (p=>p.A != 0)));

            for (var i = 0; i < bitmap.Width; i++)
            {
                for (var j = 0; j < bitmap.Height; j++)
                {
                    var bottomColor = bitmap.GetPixel(i, j);
                    if (filterFun(bottomColor))
                    {
                        // With useAlpha, the pixel keeps its original alpha. Without it, the pixel
                        // takes the model's alpha, which is 255 for the models above except
                        // Normal.
                        var bmColor = useAlpha ? Color.FromArgb(bottomColor.A , model.Invoke(bottomColor, color)) : model.Invoke(bottomColor, color);
                        bitmap.SetPixel(i, j , bmColor);
                    }
                }
            }
        }
        
    }


}
