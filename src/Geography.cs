/*
 * Shared constants: 24 and 1440 for time, and the two kilometre–mile conversion factors.
 */
namespace MPMileage
{
    class GeoTimeConstants
    {
        internal const double geoOneHour = 24.0;
        internal const double geoOneMinute = 60 * 24;
    }
    class GeoDistanceConstants
    {
        internal const double Km2Mile = 0.621371192237;
        internal const double Mile2Km = 1.609344;
    }
}
