/*
 * Represents one row's route request and its outcome. The reader-based constructor takes the start
 * and end locations from the current data row, choosing columns by the configured location type,
 * and leaves the unit marked to skip if values are missing or cannot be converted. Results are
 * later recorded with Save, or replaced through SetError or an assignment to SkipResult, each of
 * which marks the unit completed. The read-only properties then expose distance, time, cost and
 * error state.
 */
using System;
using System.Data;
namespace MPMileage {
    internal class WorkUnit {
        /// <summary>
        /// Why a route could not be computed; ErrorLabel turns each value into display text.
        /// </summary>
        internal enum ErrorCode {
            Okay = 0,
            BadStart = 1,
            BadEnd = 2,
            BadRoute = 3
        }
        /// <summary>
        /// The result values stay 0 until Save; SetError and the SkipResult setter zero them again.
        /// </summary>
        private double _lfDistance, _lfTime, _lfCost;
        private bool _bCompleted, _bSkipResult;
        private ErrorCode _eError;
        /// <summary>
        /// A blank unit: not skipped, no error, and an empty key.
        /// </summary>
        internal WorkUnit() {
            _bCompleted = false;
            _bSkipResult = false;
            _eError = ErrorCode.Okay;
            this.PKey = "";
        }
        /// <summary>
        /// Reads from the reader's current row, so the reader must already be positioned on one.
        /// Exceptions from column reads outside the try blocks are not caught and leave this
        /// constructor. A location type matching none of the three branches leaves the unit
        /// skipped.
        /// </summary>
        internal WorkUnit(IDataReader myReader, ParameterModel pm) {
            _bCompleted = false;
            _bSkipResult = true; // until proven otherwise
            _eError = ErrorCode.Okay;
            // get values from row
            if (pm.LocationType == LocationTypeEnum.Pushpins) {
                // This path reads no key column and leaves PKey unassigned. A database null
                // arrives as DBNull, whose text is empty, so the length check, not the null check,
                // is what rejects it.
                object objStart = myReader[pm.ColumnStart_Pushpin];
                object objEnd = myReader[pm.ColumnEnd_Pushpin];
                if ((objStart != null) && (objEnd != null)) {
                    string strStart = objStart.ToString();
                    string strEnd = objEnd.ToString();
                    if ((strStart.Length > 0) && (strEnd.Length > 0)) {
                        // proceed
                        StartLocation = new WPLoc(strStart);
                        EndLocation = new WPLoc(strEnd);
                        _bSkipResult = false;
                    }
                }
            } else if (pm.LocationType == LocationTypeEnum.Coordinates) {
                object objPKey = myReader[pm.Column_PKey];
                object objStartLatitude = myReader[pm.ColumnStart_Latitude];
                object objEndLatitude = myReader[pm.ColumnEnd_Latitude];
                object objStartLongitude = myReader[pm.ColumnStart_Longitude];
                object objEndLongitude = myReader[pm.ColumnEnd_Longitude];
                if ((objPKey != null) &&
                    (objStartLatitude != null) && (objEndLatitude != null) &&
                    (objStartLongitude != null) && (objEndLongitude != null)) {
                    // OK to proceed
                    try {
                        StartLocation = new WPLoc(Convert.ToDouble(objStartLongitude), Convert.ToDouble(objStartLatitude));
                        EndLocation = new WPLoc(Convert.ToDouble(objEndLongitude), Convert.ToDouble(objEndLatitude));
                        this.PKey = objPKey.ToString();
                        _bSkipResult = false;
                    } catch {
                        // do nothing  
                    }
                }
            } else if (pm.LocationType == LocationTypeEnum.StreetAddress) {
                object objPKey = myReader[pm.Column_PKey];
                // An empty column name in the parameters means the field is not mapped, so it is
                // taken as empty without reading the row.
                object objStartStreet = pm.ColumnStart_Street.Length > 0 ? myReader[pm.ColumnStart_Street] : "";
                object objStartCity = pm.ColumnStart_City.Length > 0 ? myReader[pm.ColumnStart_City] : "";
                object objStartOtherCity = pm.ColumnStart_OtherCity.Length > 0 ? myReader[pm.ColumnStart_OtherCity] : "";
                object objStartPostcode = pm.ColumnStart_Postcode.Length > 0 ? myReader[pm.ColumnStart_Postcode] : "";
                object objStartRegion = pm.ColumnStart_Region.Length > 0 ? myReader[pm.ColumnStart_Region] : "";
                object objEndStreet = pm.ColumnEnd_Street.Length > 0 ? myReader[pm.ColumnEnd_Street] : "";
                object objEndCity = pm.ColumnEnd_City.Length > 0 ? myReader[pm.ColumnEnd_City] : "";
                object objEndOtherCity = pm.ColumnEnd_OtherCity.Length > 0 ? myReader[pm.ColumnEnd_OtherCity] : "";
                object objEndPostcode = pm.ColumnEnd_Postcode.Length > 0 ? myReader[pm.ColumnEnd_Postcode] : "";
                object objEndRegion = pm.ColumnEnd_Region.Length > 0 ? myReader[pm.ColumnEnd_Region] : "";
                // 'default' survives only when a country read below throws; with no country column
                // configured the value becomes '0'.
                string startCountry = "default", endCountry = "default";
                if (pm.UseFixedCountry == true) {
                    startCountry = pm.FixedCountry;
                    endCountry = pm.FixedCountry;
                } else {
                    try {
                        // this is the fallback, in case the user has configured the "fixed country" entry badly
                        object objStartCountry = pm.ColumnStart_Country.Length > 0 ? myReader[pm.ColumnStart_Country] : "0";
                        object objEndCountry = pm.ColumnEnd_Country.Length > 0 ? myReader[pm.ColumnEnd_Country] : "0";
                        startCountry = objStartCountry.ToString();
                        endCountry = objEndCountry.ToString();
                    } catch {
                        // do nothing
                    }
                }
                try {
                    // A null key throws here and the catch keeps the unit skipped; a DBNull key
                    // becomes an empty key.
                    this.PKey = objPKey.ToString();
                    string s = objStartStreet == null ? "" : objStartStreet.ToString();
                    string sc = objStartCity == null ? "" : objStartCity.ToString();
                    string soc = objStartOtherCity == null ? "" : objStartOtherCity.ToString();
                    string sr = objStartRegion == null ? "" : objStartRegion.ToString();
                    string sp = objStartPostcode == null ? "" : objStartPostcode.ToString();
                    StartLocation = new WPLoc(s, sc, soc, sr, sp, startCountry);
                    s = objEndStreet == null ? "" : objEndStreet.ToString();
                    sc = objEndCity == null ? "" : objEndCity.ToString();
                    soc = objEndOtherCity == null ? "" : objEndOtherCity.ToString();
                    sr = objEndRegion == null ? "" : objEndRegion.ToString();
                    sp = objEndPostcode == null ? "" : objEndPostcode.ToString();
                    EndLocation = new WPLoc(s, sc, soc, sr, sp, endCountry);
                    _bSkipResult = false;
                } catch {
                    // do nothing  
                }
            }
        }
        /// <summary>
        /// Records a successful route and resets the error, but leaves SkipResult as it was.
        /// </summary>
        internal void Save(double dist, double time, double cost) {
            _lfDistance = dist;
            _lfTime = time;
            _lfCost = cost;
            _eError = ErrorCode.Okay;
            _bCompleted = true;
        }
        /// <summary>
        /// Zeroes the results and sets skip, so an errored unit is both completed and skipped.
        /// </summary>
        internal void SetError(ErrorCode err) {
            _lfDistance = 0.0;
            _lfTime = 0.0;
            _lfCost = 0.0;
            _eError = err;
            _bCompleted = true;
            _bSkipResult = true;
        }
        internal bool Completed { get { return _bCompleted; } }
        internal string PKey { get; private set; }
        internal WPLoc StartLocation { get; set; }
        internal WPLoc EndLocation { get; set; }

        internal double Distance { get { return _lfDistance; } }
        internal double Time { get { return _lfTime; } }
        internal double Cost { get { return _lfCost; } }
        internal bool SkipResult {
            get {
                return _bSkipResult;
            }
            // Any assignment, even false, zeroes the results and marks the unit completed.
            set {
                _bSkipResult = value;
                _lfDistance = 0.0;
                _lfTime = 0.0;
                _lfCost = 0.0;
                _bCompleted = true; // not strictly true but we don't want any more attention paid to this work unit
            }
        }
        internal ErrorCode ErrorValue { get { return _eError; } }
        /// <summary>
        /// Values outside the enum fall through to 'Unknown Error'.
        /// </summary>
        internal string ErrorLabel {
            get {
                switch (_eError) {
                    case ErrorCode.Okay: return "Okay";
                    case ErrorCode.BadStart: return "Start not found";
                    case ErrorCode.BadEnd: return "End not found";
                    case ErrorCode.BadRoute: return "Route not found";
                    default: return "Unknown Error";
                }
            }
        }
        /// <summary>
        /// True only for a start or end lookup failure; BadRoute does not count.
        /// </summary>
        internal bool BadLocationError {
            get {
                return (_eError == ErrorCode.BadStart) || (_eError == ErrorCode.BadEnd);
            }
        }
    }
}
