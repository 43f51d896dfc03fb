/*
 * How a row gives its locations: pushpin names, street address fields, or coordinates.
 */
namespace MPMileage {
    internal enum LocationTypeEnum
    {
        Pushpins       = 0,
        StreetAddress  = 1,
        Coordinates    = 2
    }
}
