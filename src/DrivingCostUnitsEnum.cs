/*
 * Basis for driving cost: per distance, or per litre, US gallon or UK gallon of fuel.
 */
namespace MPMileage {
    internal enum DrivingCostUnitsEnum
    {
        geoCostBasedOnDistance = 0,
        geoCostBasedOnLiters   = 1,
        geoCostBasedOnUSGallons= 2,
        geoCostBasedOnUKGallons= 3
    }
}
