/*
 * Converts a bitmap to grayscale in place by mapping every pixel through a color function.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;


namespace Wellazo.Drawing.Bitmaps
{
    public static class ImageProcessAlgorithm
    {

        /// <summary>
        /// Defaults to the channel-average function. The method returns the same bitmap instance,
        /// now modified, typed as Image.
        /// </summary>
        public static Image Gray(this Bitmap bitmap, Func<Color, Color> grayFunc = null) {
            var func = grayFunc ?? ColorHelper.GrayAvgValueFunc;
            var bmpWidth = bitmap.Width;
            var bmpHeight = bitmap.Height;
            for (int i = 0; i < bmpWidth; i++) {
                for (int j = 0; j < bmpHeight; j++) {
                    bitmap.SetPixel(i, j, func(bitmap.GetPixel(i,j)));    
                }
            }

            return bitmap;
        }
    }
}
