/*
 * Angle in degrees, minutes and seconds, converted to and from decimal degrees.
 */
using System;

namespace Wellazo.Mathematics
{
    public struct Angle
    {
        public int Degree { get; set; }
        public sbyte Minute { get; set; }
        public double Second { get; set; }

        public double ToDegree()
        {
            return Degree + Minute / 60d + Second / 3600d;
        }

        public static Angle FromDegree(double degree)
        {
            // Floors each part: 30.5125 gives 30°, then 0.5125 × 60 = 30.75 gives 30′, then 0.75 ×
            // 60 = 45″. Negatives floor down, so -0.5 becomes -1° 30′, which ToDegree maps back to
            // -0.5.
            var bf = (int)Math.Floor(degree);
            var sf = (degree - bf) * 60;
            var mf = (sf - Math.Floor(sf)) * 60;
            return new Angle() { Degree = bf, Minute = (sbyte)Math.Floor(sf), Second = mf };
        }

        public override string ToString()
        {
            return $"{Degree}°{Minute}′{Second.ToString("0.00")}″";
        }
    }
}
