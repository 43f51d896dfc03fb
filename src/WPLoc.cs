/*
 * Holds one route end point in one of three forms, a pushpin name, coordinates or a street
 * address, with LocationType recording which fields FindLocation reads.
 */
namespace MPMileage
{
    internal class WPLoc
    {
        internal string PinName { get; set; }

        internal LocationTypeEnum LocationType { get; set; }

        internal double Latitude { get; set; }

        internal double Longitude { get; set; }

        internal string Street { get; set; }

        internal string City { get; set; }

        internal string OtherCity { get; set; }

        internal string Region { get; set; }

        internal string Postcode { get; set; }

        internal int Country { get; set; }

        /// <summary>
        /// Leaves LocationType at its default value; callers must set the fields and type
        /// themselves.
        /// </summary>
        internal WPLoc()
        {
        }

        internal WPLoc(string pin)
        {
            this.PinName = pin;
            this.LocationType = LocationTypeEnum.Pushpins;
        }

        internal WPLoc(double lng, double lat)
        {
            this.Longitude = lng;
            this.Latitude = lat;
            this.LocationType = LocationTypeEnum.Coordinates;
        }

        /// <summary>
        /// The country text becomes an integer code through CountryLUT.FindCountry;
        /// FindAddressLocation passes that code to the map and uses it in the cache key.
        /// </summary>
        internal WPLoc(string st, string ct, string oct, string rg, string zip, string cnt)
        {
            this.Street = st;
            this.City = ct;
            this.OtherCity = oct;
            this.Region = rg;
            this.Postcode = zip;
            this.Country = CountryLUT.FindCountry(cnt);
            this.LocationType = LocationTypeEnum.StreetAddress;
        }
    }
}
