using Microsoft.Win32;
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;

namespace MPMileage.Tests
{
    /// <summary>
    /// A SQLite trips table, reached through a user DSN registered in the tests' own ODBCINI and
    /// registry (build.sh points both into a fresh folder).
    /// </summary>
    internal static class TripDatabase
    {
        internal const string Columns = "Id INTEGER PRIMARY KEY, StartPin TEXT, EndPin TEXT, " +
            "StartLat REAL, StartLng REAL, EndLat REAL, EndLng REAL, " +
            "StartCity TEXT, StartRegion TEXT, StartZip TEXT, EndCity TEXT, EndRegion TEXT, EndZip TEXT, " +
            "Code VARCHAR(3), Distance REAL, TravelTime REAL, Cost REAL, Error VARCHAR(20)";

        /// <summary>
        /// Creates the table Trips under a new DSN; each row is a column list and its values,
        /// e.g. "(StartPin, EndPin) VALUES ('A', 'B')".
        /// </summary>
        internal static void Create( string dsn, params string[] rows )
        {
            string file = Path.Combine( Environment.GetEnvironmentVariable( "HOME" ), dsn + ".db" );
            using( OdbcConnection connection = new OdbcConnection( "Driver=SQLite3;Database=" + file ) )
            {
                connection.Open();
                Execute( connection, "PRAGMA journal_mode=WAL" );
                Execute( connection, "CREATE TABLE Trips (" + Columns + ")" );
                foreach( string row in rows )
                    Execute( connection, "INSERT INTO Trips " + row );
            }
            File.AppendAllText( Environment.GetEnvironmentVariable( "ODBCINI" ),
                "[" + dsn + "]\nDriver=SQLite3\nDatabase=" + file + "\n" );
            using( RegistryKey key = Registry.CurrentUser.CreateSubKey( "Software\\ODBC\\ODBC.INI\\ODBC Data Sources" ) )
            {
                key.SetValue( dsn, "SQLite3" );
            }
        }

        internal static DataTable Query( string dsn, string sql )
        {
            using( OdbcDataAdapter adapter = new OdbcDataAdapter( sql, "DSN=" + dsn ) )
            {
                DataTable table = new DataTable();
                adapter.Fill( table );
                return table;
            }
        }

        private static void Execute( OdbcConnection connection, string sql )
        {
            using( OdbcCommand command = new OdbcCommand( sql, connection ) )
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
