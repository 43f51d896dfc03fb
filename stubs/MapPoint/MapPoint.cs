// A plain stand-in for the MapPoint routing host program, not the real one. It has only the
// members MPMileage's ProcessingThread calls by late binding, and it computes every answer from
// its input: great-circle distances between coordinates, pushpins from a plain-text map file,
// addresses from a small gazetteer file beside this assembly, and times and costs from the driver
// profile. Under Mono, Microsoft.VisualBasic's CreateObject("MapPoint.Application") finds the
// Application class here by its ProgId.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MapPoint
{
    [ProgId("MapPoint.Application")]
    public class Application
    {
        /// <summary>
        /// True when distances are in kilometres, false for miles.
        /// </summary>
        internal bool Km;
        Map _map;

        public Application()
        {
            _map = new Map(this, new Dictionary<string, Location>(StringComparer.OrdinalIgnoreCase));
        }

        public bool Visible { set { } }

        /// <summary>
        /// The stand-in's own map file: plain text, one pushpin a line as name, latitude and
        /// longitude, tab-separated. Throws when the file can't be read or a line doesn't fit.
        /// </summary>
        public void OpenMap(string file, bool addToMostRecentlyUsedList)
        {
            Dictionary<string, Location> pins = new Dictionary<string, Location>(StringComparer.OrdinalIgnoreCase);
            foreach (string[] f in Table.Read(file, 3))
                pins[f[0]] = new Location(this, Table.Number(f[1]), Table.Number(f[2]));
            _map = new Map(this, pins);
        }

        /// <summary>
        /// 0 miles, 1 kilometres; typed object because the caller passes its own enum.
        /// </summary>
        public object Units { set { Km = Convert.ToInt32(value) == 1; } }

        public Map ActiveMap { get { return _map; } }

        /// <summary>
        /// Always North America (1).
        /// </summary>
        public int Region { get { return 1; } }

        public void Quit() { }
    }

    public class Map
    {
        readonly Application _app;
        readonly Dictionary<string, Location> _pins;
        readonly Route _route;

        internal Map(Application app, Dictionary<string, Location> pins)
        {
            _app = app;
            _pins = pins;
            _route = new Route(app);
        }

        public Route ActiveRoute { get { return _route; } }

        public bool Saved { set { } }

        /// <summary>
        /// Null when the map has no pushpin of that name.
        /// </summary>
        public Pushpin FindPushpin(string name)
        {
            Location loc;
            return _pins.TryGetValue((name ?? "").Trim(), out loc) ? new Pushpin(loc) : null;
        }

        public Location GetLocation(double latitude, double longitude, double altitude)
        {
            return new Location(_app, latitude, longitude);
        }

        /// <summary>
        /// Looks the address up in the gazetteer: by postcode when one is given, else by city (and
        /// region when given), within the country, or in every country when the country is 0 (none
        /// given). The street and other city are not used.
        /// </summary>
        public FindResults FindAddressResults(string street, string city, string otherCity, string region, string postcode, int country)
        {
            postcode = (postcode ?? "").Trim();
            city = (city ?? "").Trim();
            region = (region ?? "").Trim();
            List<Location> found = new List<Location>();
            foreach (string[] f in Gazetteer.Places)
            {
                if (country != 0 && int.Parse(f[0], CultureInfo.InvariantCulture) != country)
                    continue;
                bool match = postcode.Length > 0 ? Same(f[3], postcode)
                    : city.Length > 0 && Same(f[1], city) && (region.Length == 0 || Same(f[2], region));
                if (match)
                    found.Add(new Location(_app, Table.Number(f[4]), Table.Number(f[5])));
            }
            return new FindResults(found);
        }

        static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }

    public class Pushpin
    {
        readonly Location _location;

        internal Pushpin(Location location) { _location = location; }

        public Location Location { get { return _location; } }
    }

    public class Location
    {
        readonly Application _app;
        readonly double _lat, _lng;

        internal Location(Application app, double latitude, double longitude)
        {
            _app = app;
            _lat = latitude;
            _lng = longitude;
        }

        public double Latitude { get { return _lat; } }

        public double Longitude { get { return _lng; } }

        /// <summary>
        /// Great-circle (haversine) distance in the application's current units.
        /// </summary>
        public double DistanceTo(Location other)
        {
            double radius = _app.Km ? 6371.0088 : 3958.7613;
            double rad = Math.PI / 180.0;
            double dLat = (other._lat - _lat) * rad, dLng = (other._lng - _lng) * rad;
            double h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(_lat * rad) * Math.Cos(other._lat * rad) * Math.Pow(Math.Sin(dLng / 2), 2);
            return 2 * radius * Math.Asin(Math.Min(1.0, Math.Sqrt(h)));
        }
    }

    public class FindResults
    {
        readonly List<Location> _found;

        internal FindResults(List<Location> found) { _found = found; }

        /// <summary>
        /// 0 for one match, 1 for several, 4 for none.
        /// </summary>
        public int ResultsQuality { get { return _found.Count == 1 ? 0 : _found.Count > 1 ? 1 : 4; } }

        /// <summary>
        /// 1-based.
        /// </summary>
        public Location this[int index] { get { return _found[index - 1]; } }
    }

    public class Route
    {
        const double UsGallonLitres = 3.785411784, UkGallonLitres = 4.54609, MileKm = 1.609344;
        readonly Application _app;
        readonly Waypoints _waypoints = new Waypoints();
        readonly DriverProfile _profile = new DriverProfile();

        internal Route(Application app) { _app = app; }

        public Waypoints Waypoints { get { return _waypoints; } }

        public DriverProfile DriverProfile { get { return _profile; } }

        public void Clear() { _waypoints.List.Clear(); }

        public void Calculate()
        {
            if (_waypoints.List.Count < 2)
                throw new InvalidOperationException("The route needs at least two waypoints.");
        }

        /// <summary>
        /// The sum of the great-circle legs between consecutive waypoints, in current units.
        /// </summary>
        public double Distance
        {
            get
            {
                double sum = 0;
                for (int i = 1; i < _waypoints.List.Count; i++)
                    sum += _waypoints.List[i - 1].Location.DistanceTo(_waypoints.List[i].Location);
                return sum;
            }
        }

        /// <summary>
        /// In days: the distance at the mean of the profile's road speeds (per hour, current units).
        /// No speeds, no time.
        /// </summary>
        public double DrivingTime
        {
            get
            {
                double mean = _profile.MeanSpeed;
                return mean > 0 ? Distance / mean / 24.0 : 0.0;
            }
        }

        /// <summary>
        /// In days: the driving time plus one rest stop per full interval between rests.
        /// </summary>
        public double TripTime
        {
            get
            {
                double driving = DrivingTime;
                if (_profile.IncludeRestStopsValue && _profile.TimeBetweenRestsValue > 0)
                    driving += Math.Floor(driving / _profile.TimeBetweenRestsValue) * _profile.RestStopDurationValue;
                return driving;
            }
        }

        /// <summary>
        /// The driving cost per distance unit, or per unit of fuel (litre, US or UK gallon) that
        /// the highway consumption gives for the distance. 0 until the values are set.
        /// </summary>
        public decimal Cost
        {
            get
            {
                double distance = Distance;
                if (_profile.DrivingCostUnitsValue == 0)
                    return _profile.DrivingCostValue * (decimal)distance;
                double km = _app.Km ? distance : distance * MileKm, miles = km / MileKm;
                double use = _profile.FuelConsumptionHighwayValue, litres;
                switch (_profile.FuelConsumptionUnitsValue)
                {
                    case 1: litres = km * use / 100.0; break;
                    case 2: litres = km * use / 10.0; break;
                    case 3: litres = use > 0 ? miles / use * UsGallonLitres : 0.0; break;
                    case 4: litres = use > 0 ? miles / use * UkGallonLitres : 0.0; break;
                    default: litres = 0.0; break;
                }
                double fuel = _profile.DrivingCostUnitsValue == 2 ? litres / UsGallonLitres
                    : _profile.DrivingCostUnitsValue == 3 ? litres / UkGallonLitres : litres;
                return _profile.DrivingCostValue * (decimal)fuel;
            }
        }
    }

    public class Waypoints
    {
        internal readonly List<Waypoint> List = new List<Waypoint>();

        public Waypoint Add(object location, string name)
        {
            Waypoint w = new Waypoint((Location)location);
            List.Add(w);
            return w;
        }
    }

    public class Waypoint
    {
        internal readonly Location Location;

        internal Waypoint(Location location) { Location = location; }

        /// <summary>
        /// Accepted and not used; typed object because the caller passes its own enum.
        /// </summary>
        public object SegmentPreferences { set { } }
    }

    /// <summary>
    /// Holds the PreferredRoads indexer, since one class has only one indexer name.
    /// </summary>
    public class DriverProfileBase
    {
        internal DriverProfileBase() { }

        /// <summary>
        /// Accepted and not used.
        /// </summary>
        [IndexerName("PreferredRoads")]
        public double this[int roadType] { set { } }
    }

    public class DriverProfile : DriverProfileBase
    {
        readonly Dictionary<int, double> _speeds = new Dictionary<int, double>();
        internal int DrivingCostUnitsValue, FuelConsumptionUnitsValue;
        internal decimal DrivingCostValue;
        internal double FuelConsumptionHighwayValue, TimeBetweenRestsValue, RestStopDurationValue;
        internal bool IncludeRestStopsValue;

        internal DriverProfile() { }

        /// <summary>
        /// Speed per hour, in current units, of a road type.
        /// </summary>
        [IndexerName("Speed")]
        public new double this[int roadType] { set { _speeds[roadType] = value; } }

        public int DrivingCostUnits { set { DrivingCostUnitsValue = value; } }
        public int FuelConsumptionUnits { set { FuelConsumptionUnitsValue = value; } }
        public decimal DrivingCost { set { DrivingCostValue = value; } }
        /// <summary>
        /// Accepted and not used: the cost uses the highway consumption.
        /// </summary>
        public double FuelConsumptionCity { set { } }
        public double FuelConsumptionHighway { set { FuelConsumptionHighwayValue = value; } }
        public bool IncludeRestStops { set { IncludeRestStopsValue = value; } }
        /// <summary>
        /// In days.
        /// </summary>
        public double TimeBetweenRests { set { TimeBetweenRestsValue = value; } }
        /// <summary>
        /// In days.
        /// </summary>
        public double RestStopDuration { set { RestStopDurationValue = value; } }

        internal double MeanSpeed
        {
            get
            {
                double sum = 0;
                foreach (double s in _speeds.Values)
                    sum += s;
                return _speeds.Count > 0 ? sum / _speeds.Count : 0.0;
            }
        }
    }

    /// <summary>
    /// Reads the stand-in's tab-separated files: blank lines and lines starting with # are skipped.
    /// </summary>
    internal static class Table
    {
        internal static List<string[]> Read(string file, int columns)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                    continue;
                string[] f = line.Split('\t');
                if (f.Length != columns)
                    throw new FormatException(file + ": expected " + columns + " tab-separated columns: " + line);
                for (int i = 0; i < f.Length; i++)
                    f[i] = f[i].Trim();
                rows.Add(f);
            }
            return rows;
        }

        internal static double Number(string s)
        {
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// gazetteer.txt beside this assembly: country code, city, region, postcode, latitude,
    /// longitude. Read once, on first use.
    /// </summary>
    internal static class Gazetteer
    {
        internal static readonly List<string[]> Places = Table.Read(
            Path.Combine(Path.GetDirectoryName(typeof(Application).Assembly.Location), "gazetteer.txt"), 6);
    }
}
