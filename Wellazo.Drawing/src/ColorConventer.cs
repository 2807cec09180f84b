/*
 * Converts HSL values to an opaque System.Drawing.Color. Hue is given in degrees, while saturation
 * and lightness are fractions in the 0 to 1 range.
 */
using System;
using System.Drawing;

namespace Wellazo.Drawing
{
    public class ColorConverter {
    }

    public class ColorModelConventer {
        //http://www.rapidtables.com/convert/color/hsl-to-rgb.htm
        public struct HSL {
            public double Hue { get; set; }
            public double Saturation { get; set; }
            public double Ligntness { get; set; }
        }

        public static Color FromHSL(HSL hsl) {
            return FromHSL(hsl.Hue , hsl.Saturation , hsl.Ligntness);
        }
        
        
        public static Color FromHSL(double h , double s , double l)
        {

            // Zero saturation gives a gray whose three channels all equal lightness scaled to
            // 0..255.
            if (s == 0)
            {
                return Color.FromArgb((int)Math.Floor(l * 255) , (int)Math.Floor(l * 255) , (int)Math.Floor(l * 255));
            }

            double temp1 = l < 0.5 ? l * (1 + s) : l + s - (l * s);
            double temp2 = 2 * l - temp1;

            double hueAngle = h / 360;
            // The hue is offset by +1/3, 0 and -1/3 of a turn to produce R, G and B in that order.
            double[] angles = new double[]{    hueAngle + (double)1 / 3,     hueAngle,     hueAngle - (double)1 / 3 };
            int[] argbs = new int[3];

            for (int i = 0; i < 3; i++)
            {
                double angle = angles[i];
                // A single wrap brings each offset back into 0..1 when the hue is within 0..360.
                if (angle < 0)
                {
                    angle++;
                }

                if (angle > 1)
                {
                    angle--;
                }

                // Piecewise ramp. Example: h=0, s=1, l=0.5 gives temp1=1, temp2=0. R at 1/3 falls
                // in the second branch and gets 255. G at 0 falls in the first branch and gets 0.
                // B at 2/3 falls in the last branch and gets 0, so the result is pure red.
                if (angle * 6 < 1)
                {
                    // The value is truncated to three decimal places before being scaled to
                    // 0..255.
                    argbs[i] = (int)(255* (Math.Floor(1000 * (temp2 + (temp1 - temp2) * 6 * angle)) / 1000));
                }
                else if (angle * 2 < 1)
                {
                    argbs[i] = (int)(Math.Floor(temp1 * 255));
                }
                else if (angle * 3 < 2)
                {
                    argbs[i] = (int)Math.Floor(255 * (temp2 + (temp1 - temp2) * ((double)2 / 3 - angle) * 6));
                }
                else
                {
                    argbs[i] = (int)Math.Floor(255 * temp2);
                }
            }

            return Color.FromArgb(argbs[0], argbs[1], argbs[2]);
        }
    }
}
