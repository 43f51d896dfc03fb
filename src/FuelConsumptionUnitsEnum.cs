/*
 * Fuel consumption unit choices; the numbering starts at 1, not 0.
 */
namespace MPMileage {
    internal enum FuelConsumptionUnitsEnum {
        geoLitersPer100Kilometers = 1,
        geoLitersPer10Kilometers  = 2,
        geoMilesPerGallonUS       = 3,
        geoMilesPerGallonUK       = 4
    }
}
