/*
 * Two-value enumeration that selects an eight-direction or four-direction mode.
 */
namespace Wellazo.Drawing.Bitmaps
{
    public enum ThroughMethod {
        EightDirection,
        FourDirection
    }

}
