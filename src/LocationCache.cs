/*
 * Caches geocoding results in one thread-safe dictionary, keyed either by a pin name or by a key
 * joined from address fields. Lookups return null for an unseen key and a CachedLoc with Found
 * false for a key recorded as not found, so callers can tell a failed lookup apart from one never
 * tried. Adds never overwrite an existing entry, and they stop once the cache holds a million
 * entries.
 */
using System;
using System.Collections.Concurrent;
namespace MPMileage {
    internal class LocationCache {
        private ConcurrentDictionary<string, CachedLoc> _cache;
        internal LocationCache() {
            _cache = new ConcurrentDictionary<string, CachedLoc>();
        }
        /// <summary>
        /// Swaps in a new empty dictionary instead of clearing the existing one in place.
        /// </summary>
        internal void Clear() {
            _cache = new ConcurrentDictionary<string, CachedLoc>();
        }

        // ------------------------------------------------------------------------
        private string ConstructAddressKey(string street, string city, string othercity, string region, string postcode, int country) {
            return street + "|" + city + "|" + othercity + "|" + region + "|" + postcode + "|" + country;
        }

        // ------------------------------------------------------------------------
        internal CachedLoc FindPin(string pin_name) {
            CachedLoc cad;
            if (_cache.TryGetValue(pin_name, out cad)) {
                return cad;
            }
            return null;
        }

        // ------------------------------------------------------------------------
        internal CachedLoc FindAddress(string street, string city, string othercity, string region, string postcode, int country) {
            CachedLoc cad;
            if (_cache.TryGetValue(ConstructAddressKey(street, city, othercity, region, postcode, country), out cad)) {
                return cad;
            }
            return null;
        }

        // ------------------------------------------------------------------------
        internal void AddPin(string pin_name, double lng, double lat) {
            // At 1,000,000 entries new results are dropped rather than stored; GetOrAdd keeps any
            // existing entry, so the first result recorded for a key wins.
            if (_cache.Count < 1000000) {
                CachedLoc cad = new CachedLoc(true, lng, lat);
                _cache.GetOrAdd(pin_name, cad);
            }
        }
        internal void AddPinNotFound(string pin_name) {
            if (_cache.Count < 1000000) {
                CachedLoc cad = new CachedLoc(false, 0.0, 0.0);
                _cache.GetOrAdd(pin_name, cad);
            }
        }

        // ------------------------------------------------------------------------
        internal void AddAddress(string street, string city, string othercity, string region, string postcode, int country, double lng, double lat) {
            if (_cache.Count < 1000000) {
                CachedLoc cad = new CachedLoc(true, lng, lat);
                _cache.GetOrAdd(ConstructAddressKey(street, city, othercity, region, postcode, country), cad);
            }
        }
        internal void AddAddressNotFound(string street, string city, string othercity, string region, string postcode, int country) {
            if (_cache.Count < 1000000) {
                CachedLoc cad = new CachedLoc(false, 0.0, 0.0);
                _cache.GetOrAdd(ConstructAddressKey(street, city, othercity, region, postcode, country), cad);
            }
        }
    }
}
