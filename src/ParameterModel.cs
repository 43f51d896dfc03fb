/*
 * Holds every run setting in one serializable object and carries it between sessions. The
 * constructor first fills in usable defaults. When the last-used settings file exists, it then
 * deserializes that file with BinaryFormatter and copies each private instance field of the saved
 * object onto itself; any failure keeps the defaults. SaveSettings writes the whole object back to
 * the same path under the user's application-data folder. ParameterModelBinder is a
 * SerializationBinder that resolves types only from this model's own assembly.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace MPMileage
{
    /// <summary>
    /// Every setting of a run. MainForm saves and loads the whole model with BinaryFormatter as a
    /// configuration (.mpm) file; SaveSettings keeps it in the same form as the last-used settings.
    /// </summary>
    [Serializable]
    internal class ParameterModel
    {
        #region Database
        internal DataSourceEnum DataSource { get; set; }
        internal string DataSourceFile { get; set; }
        internal string Table { get; set; }
        internal bool HeaderPresent { get; set; }
        internal bool ODBC_SetUser { get; set; }
        internal string ODBC_User { get; set; }
        internal string ODBC_Password { get; set; }
        #endregion

        #region Input columns
        internal LocationTypeEnum LocationType { get; set; }
        internal string MapPointFile { get; set; }
        internal bool UseFixedCountry { get; set; }
        internal string FixedCountry { get; set; }
        internal string Column_PKey { get; set; }
        internal string ColumnStart_Pushpin { get; set; }
        internal string ColumnStart_Latitude { get; set; }
        internal string ColumnStart_Longitude { get; set; }
        internal string ColumnStart_Street { get; set; }
        internal string ColumnStart_City { get; set; }
        internal string ColumnStart_OtherCity { get; set; }
        internal string ColumnStart_Region { get; set; }
        internal string ColumnStart_Postcode { get; set; }
        internal string ColumnStart_Country { get; set; }
        internal string ColumnEnd_Pushpin { get; set; }
        internal string ColumnEnd_Latitude { get; set; }
        internal string ColumnEnd_Longitude { get; set; }
        internal string ColumnEnd_Street { get; set; }
        internal string ColumnEnd_City { get; set; }
        internal string ColumnEnd_OtherCity { get; set; }
        internal string ColumnEnd_Region { get; set; }
        internal string ColumnEnd_Postcode { get; set; }
        internal string ColumnEnd_Country { get; set; }
        #endregion

        #region Output columns and row selection
        /// <summary>
        /// An empty column name means that result is not wanted.
        /// </summary>
        internal string ColumnDistance { get; set; }
        internal string ColumnTime { get; set; }
        internal string ColumnCost { get; set; }
        internal string ColumnError { get; set; }

        /// <summary>
        /// Each of these reads Length straight from the column name, so it needs a non-null name;
        /// the constructor's "" defaults give a fresh model that.
        /// </summary>
        internal bool DistanceRequested { get { return ColumnDistance.Length > 0; } }
        internal bool TimeRequested { get { return ColumnTime.Length > 0; } }
        internal bool CostRequested { get { return ColumnCost.Length > 0; } }
        internal bool ErrorRequested { get { return ColumnError.Length > 0; } }

        internal RowSelectionModeEnum RowSelectionMode { get; set; }

        private string _sRowSelectionValue;

        /// <summary>
        /// The error text that selects rows. DataForm's "&lt;empty&gt;" is kept as "", which
        /// DataManager reads as "no text".
        /// </summary>
        internal string RowSelectionValue
        {
            get { return _sRowSelectionValue; }
            // Only the exact text "<empty>" is mapped; any other value is stored as given.
            set { _sRowSelectionValue = ( value == "<empty>" ) ? "" : value; }
        }

        /// <summary>
        /// RowSelectionValue as DataForm shows it.
        /// </summary>
        internal string RowSelectionValueGUI
        {
            // This is the reverse of the setter's mapping, so passing RowSelectionValueGUI back
            // into RowSelectionValue restores the same stored value.
            get { return ( _sRowSelectionValue.Length == 0 ) ? "<empty>" : _sRowSelectionValue; }
        }
        #endregion

        #region Routing
        /// <summary>
        /// Saved files hold enum fields as their underlying ints, so reordering an enum's members
        /// changes what existing files mean.
        /// </summary>
        internal RouteTypeEnum RouteType { get; set; }
        internal DistanceUnitsEnum DistanceUnits { get; set; }
        internal TimeUnitsEnum TimeUnits { get; set; }
        internal int NumberOfThreads { get; set; }

        /// <summary>
        /// Routes a worker calculates before it restarts its routing engine.
        /// </summary>
        internal int RestartInterval { get; set; }

        /// <summary>
        /// Road speeds per hour, in the current distance units.
        /// </summary>
        internal double SpeedInterstate { get; set; }
        internal double SpeedLimited { get; set; }
        internal double SpeedOther { get; set; }
        internal double SpeedArterial { get; set; }
        internal double SpeedStreet { get; set; }

        /// <summary>
        /// Road preferences, from 0 (avoid) to 1 (prefer).
        /// </summary>
        internal double PrefInterstate { get; set; }
        internal double PrefOther { get; set; }
        internal double PrefArterial { get; set; }
        internal double PrefToll { get; set; }
        internal double PrefFerry { get; set; }

        internal DrivingCostUnitsEnum DrivingCostUnits { get; set; }
        internal FuelConsumptionUnitsEnum FuelConsumptionUnits { get; set; }
        internal double DrivingCost { get; set; }
        internal double FuelConsumptionCity { get; set; }
        internal double FuelConsumptionHighway { get; set; }

        internal bool RestStops { get; set; }
        internal bool OvernightStays { get; set; }

        /// <summary>
        /// Driving time between rests and the length of a rest, in days.
        /// </summary>
        internal double RestStopInterval_Day { get; set; }
        internal double RestStopLength_Day { get; set; }
        #endregion

        #region Files
        internal string ConfigFile { get; set; }
        internal string DefaultDirectory { get; set; }
        #endregion

        /// <summary>
        /// A usable default model, replaced by the last-used settings when they exist.
        /// </summary>
        internal ParameterModel()
        {
            // Every string property starts as "" rather than null, which the Requested properties
            // and RowSelectionValueGUI rely on because they read Length.
            DataSourceFile = Table = ODBC_User = ODBC_Password = MapPointFile = FixedCountry = "";
            Column_PKey = ColumnStart_Pushpin = ColumnStart_Latitude = ColumnStart_Longitude = "";
            ColumnStart_Street = ColumnStart_City = ColumnStart_OtherCity = ColumnStart_Region = "";
            ColumnStart_Postcode = ColumnStart_Country = ColumnEnd_Pushpin = ColumnEnd_Latitude = "";
            ColumnEnd_Longitude = ColumnEnd_Street = ColumnEnd_City = ColumnEnd_OtherCity = "";
            ColumnEnd_Region = ColumnEnd_Postcode = ColumnEnd_Country = "";
            ColumnDistance = ColumnTime = ColumnCost = ColumnError = "";
            RowSelectionValue = ConfigFile = "";
            // The user's Documents folder is the default directory until saved settings replace
            // it.
            DefaultDirectory = Environment.GetFolderPath( Environment.SpecialFolder.MyDocuments );
            HeaderPresent = true;

            // A fresh model has one worker, which restarts its routing engine every 1000 routes.
            NumberOfThreads = 1;
            RestartInterval = 1000;
            // The default speeds fall by 10 per road class, from 65 on interstates to 25 on
            // streets, in whatever distance units are current.
            SpeedInterstate = 65;
            SpeedLimited = 55;
            SpeedOther = 45;
            SpeedArterial = 35;
            SpeedStreet = 25;
            // 0.5 sits midway between avoid (0) and prefer (1) for every preference.
            PrefInterstate = PrefOther = PrefArterial = PrefToll = PrefFerry = 0.5;
            FuelConsumptionUnits = FuelConsumptionUnitsEnum.geoMilesPerGallonUS;
            DrivingCost = 0.5;
            FuelConsumptionCity = 20;
            FuelConsumptionHighway = 30;
            // This divides by the same constant that ConvertTime multiplies by for Hours, so
            // ConvertTime on this default with TimeUnits set to Hours gives back 2.
            RestStopInterval_Day = 2 / GeoTimeConstants.geoOneHour;
            // Likewise, ConvertTime on this value with the default TimeUnits, Minutes, gives 15.
            RestStopLength_Day = 15 / GeoTimeConstants.geoOneMinute;

            // All defaults are set before this point, so a missing settings file leaves a complete
            // default model.
            if( File.Exists( SettingsFile ) )
            {
                try
                {
                    IFormatter formatter = new BinaryFormatter();
                    object saved;
                    // The file is opened read-only with FileShare.Read, so other readers of it
                    // aren't blocked.
                    using( Stream stream = new FileStream( SettingsFile, FileMode.Open, FileAccess.Read, FileShare.Read ) )
                    {
                        saved = formatter.Deserialize( stream );
                    }
                    // A constructor can't replace this with the deserialized object, so the state
                    // is copied field by field. The fields behind the auto-properties are private
                    // instance fields, so they are copied along with _sRowSelectionValue.
                    foreach( FieldInfo field in typeof( ParameterModel ).GetFields( BindingFlags.Instance | BindingFlags.NonPublic ) )
                    {
                        // GetValue throws when saved is not a ParameterModel, and the catch then
                        // keeps the defaults.
                        field.SetValue( this, field.GetValue( saved ) );
                    }
                }
                catch
                {
                    // Unreadable last-used settings leave the defaults.
                }
            }
        }

        /// <summary>
        /// Turns a routing time in days into the chosen time units.
        /// </summary>
        internal double ConvertTime( double days )
        {
            // Any other value, Minutes included, takes the minutes scale.
            if( TimeUnits == TimeUnitsEnum.Hours )
                return days * GeoTimeConstants.geoOneHour;
            return days * GeoTimeConstants.geoOneMinute;
        }

        private static string SettingsFile
        {
            get
            {
                // The nested Combine gives ApplicationData\MPMileage\LastUsed.mpm, the same file
                // the constructor reads.
                return Path.Combine( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "MPMileage" ), "LastUsed.mpm" );
            }
        }

        /// <summary>
        /// Keeps this model as the last-used settings.
        /// </summary>
        internal void SaveSettings()
        {
            // CreateDirectory makes the folder on the first save and does nothing when it already
            // exists. Failures here and below reach the caller, unlike the constructor's read.
            Directory.CreateDirectory( Path.GetDirectoryName( SettingsFile ) );
            IFormatter formatter = new BinaryFormatter();
            // FileMode.Create replaces any earlier file, and FileShare.None keeps others from
            // opening it while it is written.
            using( Stream stream = new FileStream( SettingsFile, FileMode.Create, FileAccess.Write, FileShare.None ) )
            {
                // The whole object is written, ConfigFile and DefaultDirectory included, so the
                // next constructor restores those too.
                formatter.Serialize( stream, this );
            }
        }
    }

    /// <summary>
    /// Lets a configuration file build only this program's own types: the model and its enums.
    /// </summary>
    internal class ParameterModelBinder : SerializationBinder
    {
        public override Type BindToType( string assemblyName, string typeName )
        {
            Assembly own = typeof( ParameterModel ).Assembly;
            // AssemblyName parses the full display name, and only its simple name is compared; a
            // type from any other assembly is refused with a SerializationException.
            if( new AssemblyName( assemblyName ).Name != own.GetName().Name )
                throw new SerializationException( "Not an MPMileage type: " + typeName );
            // Because throwOnError is true, a type name that this assembly lacks also throws
            // instead of returning null.
            return own.GetType( typeName, true );
        }
    }
}
