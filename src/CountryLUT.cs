/*
 * Maps a country name or code to an integer country code through a dictionary filled once in the
 * static constructor. FindCountry trims and lower-cases its input before the lookup, and returns 0
 * when nothing matches.
 */
using System;
using System.Collections.Generic;

namespace MPMileage
{
    /// <summary>
    /// Provides a lookup table to map country names and codes (e.g., United States and US) to MP country codes (0 < cc < 256)
    /// </summary>
    static class CountryLUT
    {
        private static Dictionary<string, int> _lut;
        static CountryLUT()
        {
            // Every key is lower-case so it matches the normalized input. Several keys can share
            // one code: "netherlands", "the netherlands" and "nl" all give 176. A repeated key
            // would make Add throw when the class is first used.
            _lut = new Dictionary<string, int>();
            _lut.Add("austria", 14); _lut.Add("at", 14);
            _lut.Add("belgium", 21); _lut.Add("be", 21);
            _lut.Add("canada", 39); _lut.Add("ca", 39);
            _lut.Add("denmark", 61); _lut.Add("dk", 61);
            _lut.Add("finland", 77); _lut.Add("fi", 77);
            _lut.Add("france", 84); _lut.Add("fr", 84);
            _lut.Add("germany", 94); _lut.Add("de", 94);
            _lut.Add("greece", 98); _lut.Add("gr", 98);
            _lut.Add("italy", 118); _lut.Add("it", 118);
            _lut.Add("luxembourg", 147); _lut.Add("lu", 147);
            _lut.Add("netherlands", 176); _lut.Add("the netherlands", 176); _lut.Add("nl", 176);
            _lut.Add("norway", 177); _lut.Add("no", 177);
            _lut.Add("portugal", 193); _lut.Add("pt", 193);
            _lut.Add("spain", 217); _lut.Add("es", 217);
            _lut.Add("sweden", 221); _lut.Add("se", 221);
            _lut.Add("switzerland", 223); _lut.Add("ch", 223);
            _lut.Add("united kingdom", 242); _lut.Add("uk", 242); _lut.Add("gb", 242);
            _lut.Add("united states", 244); _lut.Add("usa", 244); _lut.Add("us", 244);
        }

        internal static int FindCountry(string country)
        {
            int cc = 0;
            // " United States " becomes "united states" and returns 244. A null argument throws at
            // Trim.
            if (_lut.TryGetValue(country.Trim().ToLower(), out cc)) return cc;  // if found in LUT, return the code
            return 0;
        }
    }
}
