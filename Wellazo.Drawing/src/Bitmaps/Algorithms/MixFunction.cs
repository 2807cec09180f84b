/*
 * Delegate type for a rule that combines a pixel's existing color (bottom) with a color laid over
 * it (above).
 */
using System.Drawing;

namespace Wellazo.Drawing.Bitmaps.Algorithms
{
    public delegate Color MixFunction(Color bottomColor , Color aboveColor);
}
