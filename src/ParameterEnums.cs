/*
 * Defines internal option enums for route type, row selection and time units.
 */
namespace MPMileage {
/// <summary>
/// geoSegmentQuickest has value zero, so it is the default value.
/// </summary>
internal enum RouteTypeEnum { geoSegmentQuickest, geoSegmentShortest, geoSegmentPreferred, geoSegmentStraight }
internal enum RowSelectionModeEnum { CalculateAll, CalculateSpecific, CalculateAllBut }
internal enum TimeUnitsEnum { Minutes, Hours }
}
