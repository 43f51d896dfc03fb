/*
 * Exercises DataManager against ODBC sources that TripDatabase.Create sets up by name. The tests
 * cover opening a source and sorting a table's columns into role lists, stepping
 * AttemptToOpenEverything through each missing setting, and reporting a failed open. In the
 * readiness tests the ParameterModel given to the constructor is changed afterwards and
 * AttemptToOpenEverything is called again, so each attempt reads the model as it stands at that
 * moment. The tests whose open succeeds end with Close.
 */
using NUnit.Framework;
using System.Collections;
using System.Reflection;

namespace MPMileage.Tests
{
    [TestFixture]
    public class DataManagerTests
    {
        [Test]
        public void OpenListsTheTableAndSortsItsColumns()
        {
            TripDatabase.Create( "ColumnsDSN" );
            DataManager dm = new DataManager( new ParameterModel() );

            Assert.IsTrue( dm.Open( DataSourceEnum.ODBC, "ColumnsDSN", true ) );
            // The new source must hold Trips alone, so index 0 names it.
            Assert.AreEqual( 1, dm.NumberOfTables );
            Assert.AreEqual( "Trips", dm.GetTable( 0 ) );
            Assert.IsTrue( dm.GetColumnLists( "Trips" ) );

            // Text columns hold locations; keys are text or integer; results are any writable
            // column; errors are text columns of at least 4 characters.
            CollectionAssert.AreEqual( new[] { "StartPin", "EndPin", "StartCity", "StartRegion", "StartZip",
                "EndCity", "EndRegion", "EndZip", "Code", "Error" }, dm.AvailableLocationColumns );
            // Id qualifies as a key, but the latitude column is kept out of the key list even
            // though it exists in Trips.
            CollectionAssert.Contains( dm.AvailablePKeyColumns, "Id" );
            CollectionAssert.DoesNotContain( dm.AvailablePKeyColumns, "StartLat" );
            // The lists overlap: Code is accepted both as a location column and as a result
            // column.
            CollectionAssert.Contains( dm.AvailableResultColumns, "Distance" );
            CollectionAssert.Contains( dm.AvailableResultColumns, "Code" );
            CollectionAssert.Contains( dm.AvailableErrorColumns, "Error" );
            // Code separates the two error rules: it passes the text test, since it is listed as a
            // location, yet it is still refused as an error column. Distance is refused outright.
            CollectionAssert.DoesNotContain( dm.AvailableErrorColumns, "Code" );
            CollectionAssert.DoesNotContain( dm.AvailableErrorColumns, "Distance" );
            dm.Close();
        }

        [Test]
        public void StillRequiredCommentNamesTheFirstMissingPiece()
        {
            TripDatabase.Create( "ReadinessDSN" );
            ParameterModel pm = new ParameterModel();
            pm.DataSource = DataSourceEnum.ODBC;
            pm.DataSourceFile = "ReadinessDSN";
            pm.LocationType = LocationTypeEnum.Coordinates;
            DataManager dm = new DataManager( pm );

            // With only the source set, the table is reported first. Each later step fills exactly
            // the piece just named, so the messages show the checking order: table, key,
            // coordinates, work, then whether the error column is suitable.
            Assert.IsFalse( dm.AttemptToOpenEverything() );
            Assert.AreEqual( "You must select a table in the database.", dm.StillRequiredComment );

            pm.Table = "Trips";
            Assert.IsFalse( dm.AttemptToOpenEverything() );
            Assert.AreEqual( "You must select a column for your primary key.", dm.StillRequiredComment );

            pm.Column_PKey = "Id";
            Assert.IsFalse( dm.AttemptToOpenEverything() );
            Assert.AreEqual( "You must select a database column for your start latitude.", dm.StillRequiredComment );

            // All four coordinate columns are set together, so this test only shows that start
            // latitude is checked first among them.
            pm.ColumnStart_Latitude = "StartLat";
            pm.ColumnStart_Longitude = "StartLng";
            pm.ColumnEnd_Latitude = "EndLat";
            pm.ColumnEnd_Longitude = "EndLng";
            Assert.IsFalse( dm.AttemptToOpenEverything() );
            Assert.AreEqual( "You must select some work (distance, time, cost, or error) to calculate.", dm.StillRequiredComment );

            // Code counts as some work but is rejected as the error column, which matches its
            // absence from AvailableErrorColumns in the test above.
            pm.ColumnError = "Code";
            Assert.IsFalse( dm.AttemptToOpenEverything() );
            Assert.AreEqual( "You must select a new database column for your error results.", dm.StillRequiredComment );

            pm.ColumnError = "Error";
            // Once every piece passes, the comment switches to the all-set text, and
            // ReadyToProcess agrees with the true return.
            Assert.IsTrue( dm.AttemptToOpenEverything() );
            Assert.AreEqual( "All database parameters appear to be set.", dm.StillRequiredComment );
            Assert.IsTrue( dm.ReadyToProcess );
            dm.Close();
        }

        [Test]
        public void PushpinsNeedBothPinColumns()
        {
            TripDatabase.Create( "PinColumnsDSN" );
            ParameterModel pm = new ParameterModel();
            pm.DataSource = DataSourceEnum.ODBC;
            pm.DataSourceFile = "PinColumnsDSN";
            pm.Table = "Trips";
            pm.LocationType = LocationTypeEnum.Pushpins;
            pm.ColumnDistance = "Distance";
            pm.ColumnStart_Pushpin = "StartPin";
            DataManager dm = new DataManager( pm );

            // The distance output and only the start pin column are chosen, so the end pin column
            // is reported missing.
            Assert.IsFalse( dm.AttemptToOpenEverything() );
            Assert.AreEqual( "You must select a database column for your end locations.", dm.StillRequiredComment );

            // Distance is already the distance output, so pointing the end pins at it is refused
            // with the 'new column' wording: one column cannot fill two roles.
            pm.ColumnEnd_Pushpin = "Distance";
            Assert.IsFalse( dm.AttemptToOpenEverything() );
            Assert.AreEqual( "You must select a new database column for your end locations.", dm.StillRequiredComment );

            pm.ColumnEnd_Pushpin = "EndPin";
            Assert.IsTrue( dm.AttemptToOpenEverything() );
            dm.Close();
        }

        [Test]
        public void AMissingDSNFailsWithItsODBCError()
        {
            DataManager dm = new DataManager( new ParameterModel() );

            Assert.IsFalse( dm.Open( DataSourceEnum.ODBC, "NoSuchDSN", true ) );
            Assert.IsTrue( dm.HaveODBCError );
            // _sODBCErrorCode is private and is read by reflection, so renaming it makes GetField
            // return null and this line throw a NullReferenceException. IM002 is the ODBC SQLSTATE
            // for a data source name that cannot be found.
            Assert.AreEqual( "IM002", typeof( DataManager ).GetField( "_sODBCErrorCode",
                BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( dm ) );
        }
    }
}
