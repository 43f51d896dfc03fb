/*
 * Distance unit choice, miles or kilometres, with fixed numeric values.
 */
namespace MPMileage {
    internal enum DistanceUnitsEnum
    {
        geoMiles     = 0,
        geoKm        = 1
    }
}
