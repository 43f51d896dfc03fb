/*
 * Runs whole calculations end to end. Each test builds a Trips source with TripDatabase.Create,
 * describes it in a ParameterModel, and lets a Controller open it and process it on its worker
 * thread. It then reads Trips back ordered by Id and checks the Distance, TravelTime, Cost and
 * Error values written to each row. Model and Coordinates assemble the shared column choices, and
 * Run holds the start, wait and read sequence, asserting that the controller finished without
 * error.
 */
using NUnit.Framework;
using System;
using System.Data;
using System.IO;
using System.Threading;

namespace MPMileage.Tests
{
    /// <summary>
    /// Whole runs as MainForm starts them, through the routing stand-in in stubs/MapPoint.
    /// </summary>
    [TestFixture]
    public class ProcessingTests
    {
        /// <summary>
        /// A column list and VALUES clause for one trip. Other rows use a latitude of 95, beyond
        /// the 90-degree limit, so their start cannot be found.
        /// </summary>
        private const string NewYorkToLosAngeles =
            "(StartLat, StartLng, EndLat, EndLng) VALUES (40.7128, -74.0060, 34.0522, -118.2437)";

        /// <summary>
        /// Every run writes all four outputs, so distance, time, cost and the error text can all be
        /// checked on the same row.
        /// </summary>
        private static ParameterModel Model( string dsn, LocationTypeEnum locationType )
        {
            ParameterModel pm = new ParameterModel();
            pm.DataSource = DataSourceEnum.ODBC;
            pm.DataSourceFile = dsn;
            pm.Table = "Trips";
            pm.LocationType = locationType;
            pm.Column_PKey = "Id";
            pm.ColumnDistance = "Distance";
            pm.ColumnTime = "TravelTime";
            pm.ColumnCost = "Cost";
            pm.ColumnError = "Error";
            return pm;
        }

        private static ParameterModel Coordinates( string dsn )
        {
            ParameterModel pm = Model( dsn, LocationTypeEnum.Coordinates );
            pm.ColumnStart_Latitude = "StartLat";
            pm.ColumnStart_Longitude = "StartLng";
            pm.ColumnEnd_Latitude = "EndLat";
            pm.ColumnEnd_Longitude = "EndLng";
            return pm;
        }

        private static DataTable Run( ParameterModel pm )
        {
            Controller controller = new Controller( pm );
            // The readiness comment is the failure message, so a missing setting shows up by name
            // rather than as a bare false.
            Assert.IsTrue( controller.DataManager.AttemptToOpenEverything(), controller.DataManager.StillRequiredComment );
            controller.StartProcessing();
            // Polls Finished every 250 ms for at most 240 rounds, about 60 seconds. After that,
            // the assert below treats a controller that is still running as a failure.
            for( int i = 0; i < 240 && !controller.Finished; i++ )
                Thread.Sleep( 250 );
            Assert.IsTrue( controller.Finished );
            Assert.IsFalse( controller.Error );
            // Rows are read straight from the source after the run, so the checks see what was
            // written to the database.
            return TripDatabase.Query( pm.DataSourceFile, "SELECT * FROM Trips ORDER BY Id" );
        }

        [Test]
        public void CoordinateRowsGetDistanceTimeAndCost()
        {
            TripDatabase.Create( "CoordinatesDSN", NewYorkToLosAngeles,
                "(StartLat, StartLng, EndLat, EndLng) VALUES (95.0, -74.0, 34.0, -118.2)" );
            ParameterModel pm = Coordinates( "CoordinatesDSN" );
            pm.TimeUnits = TimeUnitsEnum.Hours;

            DataTable rows = Run( pm );

            double distance = (double)rows.Rows[0]["Distance"];
            Assert.AreEqual( 2445, distance, 10 );
            // With Hours chosen, travel time must equal distance over the plain average of the
            // five road speeds. For example, 2445 over an average of 50 gives 48.9 hours.
            double meanSpeed = ( pm.SpeedInterstate + pm.SpeedLimited + pm.SpeedOther + pm.SpeedArterial + pm.SpeedStreet ) / 5;
            Assert.AreEqual( distance / meanSpeed, (double)rows.Rows[0]["TravelTime"], 1e-6 );
            // Cost is distance times DrivingCost, checked to within 0.01.
            Assert.AreEqual( distance * pm.DrivingCost, (double)rows.Rows[0]["Cost"], 0.01 );
            Assert.AreEqual( "Okay", rows.Rows[0]["Error"] );
            // The row with latitude 95 is reported as a missing start and gets 0 in Distance.
            Assert.AreEqual( "Start not found", rows.Rows[1]["Error"] );
            Assert.AreEqual( 0.0, rows.Rows[1]["Distance"] );
        }

        [Test]
        public void PushpinPairsAreWrittenToEveryRowThatHoldsThem()
        {
            TripDatabase.Create( "PushpinsDSN",
                "(StartPin, EndPin) VALUES ('Depot', 'Store')",
                "(StartPin, EndPin) VALUES ('Depot', 'Store')",
                "(StartPin, EndPin) VALUES ('Depot', 'Nowhere')",
                "(StartPin, EndPin) VALUES ('Nowhere', 'Store')" );
            // The map file lists one pushpin per line as name, latitude and longitude separated by
            // tabs. Nowhere is absent from it, so the third and fourth rows fail.
            string map = Path.Combine( Environment.GetEnvironmentVariable( "HOME" ), "pins.ptm" );
            File.WriteAllText( map, "Depot\t40.7128\t-74.0060\nStore\t42.3601\t-71.0589\n" );
            ParameterModel pm = Model( "PushpinsDSN", LocationTypeEnum.Pushpins );
            pm.ColumnStart_Pushpin = "StartPin";
            pm.ColumnEnd_Pushpin = "EndPin";
            pm.MapPointFile = map;
            pm.DistanceUnits = DistanceUnitsEnum.geoKm;

            DataTable rows = Run( pm );

            // The first two rows hold the same Depot and Store pair and must get the same
            // distance, about 306 km between the two listed points.
            Assert.AreEqual( 306, (double)rows.Rows[0]["Distance"], 3 );
            Assert.AreEqual( rows.Rows[0]["Distance"], rows.Rows[1]["Distance"] );
            Assert.AreEqual( "Okay", rows.Rows[1]["Error"] );
            Assert.AreEqual( "End not found", rows.Rows[2]["Error"] );
            Assert.AreEqual( "Start not found", rows.Rows[3]["Error"] );
        }

        [TestCase( true )]
        [TestCase( false )]
        public void AddressesAreFoundThroughTheGazetteer( bool useFixedCountry )
        {
            // The bool is appended to the name, giving AddressesDSNTrue and AddressesDSNFalse, so
            // each case gets its own source.
            TripDatabase.Create( "AddressesDSN" + useFixedCountry,
                "(StartCity, StartRegion, EndZip) VALUES ('Chicago', 'IL', '02108')",
                "(StartCity, StartRegion, EndZip) VALUES ('Atlantis', 'IL', '02108')" );
            ParameterModel pm = Model( "AddressesDSN" + useFixedCountry, LocationTypeEnum.StreetAddress );
            pm.ColumnStart_City = "StartCity";
            pm.ColumnStart_Region = "StartRegion";
            pm.ColumnEnd_Postcode = "EndZip";
            pm.UseFixedCountry = useFixedCountry;
            pm.FixedCountry = "United States";

            DataTable rows = Run( pm );

            // The start is given by city and region and the end by postcode alone. Both cases,
            // with and without a fixed country, must find the same distance within 10, and
            // Atlantis must fail as a start.
            Assert.AreEqual( 851, (double)rows.Rows[0]["Distance"], 10 );
            Assert.AreEqual( "Okay", rows.Rows[0]["Error"] );
            Assert.AreEqual( "Start not found", rows.Rows[1]["Error"] );
        }

        [Test]
        public void CountryCodesFindTheirOwnCountry()
        {
            // Two-letter codes are looked up and compared with the exact values FindCountry must
            // return.
            Assert.AreEqual( 61, CountryLUT.FindCountry( "DK" ) );
            Assert.AreEqual( 14, CountryLUT.FindCountry( "AT" ) );
            Assert.AreEqual( 0, CountryLUT.FindCountry( "AU" ) );
        }

        [Test]
        public void ATableGoneBeforeStartEndsInAnError()
        {
            TripDatabase.Create( "VanishingDSN", NewYorkToLosAngeles );
            ParameterModel pm = Coordinates( "VanishingDSN" );
            Controller controller = new Controller( pm );
            Assert.IsTrue( controller.DataManager.AttemptToOpenEverything() );
            // Readiness is confirmed first and the table is renamed afterwards, so the failure can
            // only come from the processing run.
            TripDatabase.Query( "VanishingDSN", "ALTER TABLE Trips RENAME TO Gone" );

            // Exactly one dialog with this caption must be raised. Waiting inside the lambda keeps
            // the capture running until the worker thread has stopped.
            CollectionAssert.AreEqual( new[] { "MPMileage: Error" }, TestEnvironment.AnsweringDialogs( () =>
            {
                controller.StartProcessing();
                controller.WaitUntilThreadHasStopped();
            } ) );
            Assert.IsTrue( controller.Error );
        }

        [Test]
        public void RowsNotMarkedAsOkayLeaveFinishedRowsAlone()
        {
            TripDatabase.Create( "SelectionDSN", NewYorkToLosAngeles,
                "(StartLat, StartLng, EndLat, EndLng) VALUES (95.0, -74.0, 34.0, -118.2)" );
            ParameterModel pm = Coordinates( "SelectionDSN" );
            // CalculateAllBut with Okay skips rows whose error column already reads Okay. The
            // first run leaves row 0 Okay and row 1 Start not found. After every Distance is set
            // to -1, the second run skips row 0, which keeps -1, and recalculates row 1 back to 0.
            pm.RowSelectionMode = RowSelectionModeEnum.CalculateAllBut;
            pm.RowSelectionValue = "Okay";
            Run( pm );
            TripDatabase.Query( "SelectionDSN", "UPDATE Trips SET Distance = -1" );

            DataTable rows = Run( pm );

            Assert.AreEqual( -1.0, rows.Rows[0]["Distance"] );
            Assert.AreEqual( 0.0, rows.Rows[1]["Distance"] );
        }

        [Test]
        public void StraightLinesGetDistanceWithoutTimeOrCost()
        {
            TripDatabase.Create( "StraightDSN", NewYorkToLosAngeles );
            ParameterModel pm = Coordinates( "StraightDSN" );
            // A straight segment yields only a distance, the same figure within 10 as the routed
            // run, and leaves time and cost at 0.
            pm.RouteType = RouteTypeEnum.geoSegmentStraight;

            DataTable rows = Run( pm );

            Assert.AreEqual( 2445, (double)rows.Rows[0]["Distance"], 10 );
            Assert.AreEqual( 0.0, rows.Rows[0]["TravelTime"] );
            Assert.AreEqual( 0.0, rows.Rows[0]["Cost"] );
        }
    }
}
