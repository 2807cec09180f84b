/*
 * Holds a point as decimal longitude and latitude in a value type.
 */
namespace Wellazo.Geographies
{
    public struct Coordinate
    {
        public decimal Longitude { get; set; }
        public decimal Latitude { get; set; }
    }
}
