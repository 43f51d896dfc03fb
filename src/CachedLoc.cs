/*
 * Holds one cached geocoding outcome: whether a location was found, and its longitude and
 * latitude.
 */
namespace MPMileage {
    internal class CachedLoc {
        internal bool Found { get; private set; }
        internal double Longitude { get; private set; }
        internal double Latitude { get; private set; }

        /// <summary>
        /// A not-found record; the coordinates stay 0.
        /// </summary>
        internal CachedLoc() {
            Found = false;
        }
        internal CachedLoc(bool fnd, double lng, double lat) {
            Found = fnd;
            Longitude = lng;
            Latitude = lat;
        }
    }
}
