/*
 * Wraps one tabular data source, either a spreadsheet or database file opened through OLE DB or an
 * ODBC data source, so the rest of the program can pick a source, pick a table, choose columns,
 * read rows as WorkUnit objects and write results back. The constructor scans the registry for
 * installed OLE DB providers and ODBC DSNs to build the list of usable source types. Open builds a
 * connection string from the per-type tables, opens separate read and write connections and lists
 * the tables, and GetColumnLists sorts a table's columns into candidate lists by type and
 * writability. SetRequiredComment runs at the end of most public steps: it checks the
 * ParameterModel settings against those lists, sets the ready flag and the message naming what is
 * still missing, and records the quoting flags later used for updates. OpenForProcessing then
 * reopens the source and starts a reader, after which FetchNextWorkUnit and SaveCompletedWorkUnit
 * alternate, with reads on one connection and updates on the other.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;

namespace MPMileage
{
	
	
	///
	/// DataManager allows the experienced to abstract away from specific
	/// data sources, and just thinking in the abstract about connecting to a database.
	///
	class DataManager
	{
		/// <summary>
		/// Equals the entry count of each per-type table below, not counting the "unknown" entry at
		/// index 0.
		/// </summary>
		internal static int NumberOfDataConnectionTypes = 7;

		/// <summary>
		/// This table, the next three and sConnectionStrings are all indexed by the integer value
		/// of DataSourceEnum, with index 0 for Unknown. Their order therefore has to follow the
		/// enum's numbering, and a new source type needs an entry at the same position in every
		/// table.
		/// </summary>
		private static string[] DataSourceNames =
		{
			"unknown",
			"Excel 1997-2003 (xls)",
			"Excel 2007 onwards (xlsx)",
			"Access 1997-2003 (mdb)",
			"Access 2007 onwards (accdb)",
			"ODBC Connection (User DSN)",
			"ODBC Connection (File DSN)",
			"ODBC Connection (System DSN)"
		};

		/// <summary>
		/// File dialog filters in "label|pattern" pairs. The plain "ODBC" entries belong to the
		/// User and System DSN types, which have empty dialog titles, so DataTypeHasAFile reports
		/// that they open no file.
		/// </summary>
		private static string[] DataSourceFilters =
		{
			"All files (*.*)|*.*",
			"Excel 1997-2003 Files (*.xls)|*.xls|All files (*.*)|*.*",
			"Excel 2007 Files (*.xlsx)|*.xlsx|All files (*.*)|*.*",
			"Access 1997-2003 Files (*.mdb)|*.mdb|All files (*.*)|*.*",
			"Access 2007 Files (*.accdb)|*.accdb|All files (*.*)|*.*",
			"ODBC",
			"ODBC File Data Source (*.dsn)|*.dsn|All files (*.*)|*.*",
			"ODBC"
		};

		/// <summary>
		/// An empty title marks a type with no file to choose. DataTypeHasAFile tests only this, so
		/// the File DSN type counts as having a file and the other two ODBC types do not.
		/// </summary>
		private static string[] DataSourceDlgTitles =
		{
			"Select the input data file",
			"Select the input Excel workbook",
			"Select the input Excel workbook",
			"Select the input Access database",
			"Select the input Access database",
			"",
			"Select the input ODBC Data Source file",
			""
		};

		/// <summary>
		/// Compared with the ProgID read from each registry provider entry in the constructor. Each
		/// non-empty ProgID appears twice: the entry at index 1 also appears at index 3, and the
		/// entry at 2 also at 4. Finding one installed provider therefore makes both the
		/// spreadsheet type and the database type that use it available.
		/// </summary>
		private static string[] DataProviderProgIDs =
		{
			"",
			"Microsoft.Jet.OLEDB.4.0",
			"Microsoft.ACE.OLEDB.12.0",
			"Microsoft.Jet.OLEDB.4.0",
			"Microsoft.ACE.OLEDB.12.0",
			"",
			"",
			""
		};

		private ParameterModel myPM;

		private bool _bReady;

		/// <summary>
		/// Filled from the front by the constructor. Only the first _numAvailableTypes entries are
		/// meaningful, and UI indices into this array are positions, not enum values.
		/// </summary>
		private DataSourceEnum[] _eaAvailableTypes;
		private int _numAvailableTypes;
		/// <summary>
		/// Both arrays stay null when the matching registry key does not exist, and the properties
		/// below pass that null on to callers.
		/// </summary>
		private string[] _asODBCUserDSNs;
		private string[] _asODBCSystemDSNs;

		private bool IsExcel( DataSourceEnum v )
		{
			return ( v == DataSourceEnum.ExcelXLS || v == DataSourceEnum.ExcelXLSX );
		}

		internal bool IsODBC( DataSourceEnum v )
		{
			return ( v == DataSourceEnum.ODBC || v == DataSourceEnum.ODBCFile || v == DataSourceEnum.ODBCSystem );
		}

		internal bool IsODBC( int v )
		{
			return IsODBC( (DataSourceEnum) v );
		}

		internal bool DataTypeHasAFile( DataSourceEnum v )
		{
			// Looks up the dialog title table by enum value. Unknown has a non-empty title, so it
			// also reports true.
			return ( ( DataSourceDlgTitles[ (int) v ] ).Length > 0 );
		}

		internal string[] ListOfUserDSNs
		{
			get
			{
				return _asODBCUserDSNs;
			}
		}

		internal string[] ListOfSystemDSNs
		{
			get
			{
				return _asODBCSystemDSNs;
			}
		}

		
		
		/// <summary>
		/// Two connections are opened with the same string so that UPDATE commands on
		/// myWriteConnection can run while the reader started by OpenForProcessing is still open on
		/// myConnection.
		/// </summary>
		private IDbConnection myConnection;
		private IDbConnection myWriteConnection;
		private IDbCommand CreateDBCommand()
		{
			// The command class follows _eThisType, which is set only after a successful Open.
			// Until then it is Unknown, which is not ODBC, so an OleDbCommand is created.
			IDbCommand c = ( IsODBC(_eThisType) )  ?  (IDbCommand) new OdbcCommand()  :  new OleDbCommand();
			c.Connection = myConnection;
			return c;
		}
		private IDbCommand CreateWriteDBCommand()
		{
			IDbCommand c = ( IsODBC(_eThisType) )  ?  (IDbCommand) new OdbcCommand()  :  new OleDbCommand();
			c.Connection = myWriteConnection;
			return c;
		}


		// What does the DataTable schema of tables look like?
		private DataTable GetTableSchema()
		{
			// The OLE DB restriction array (catalog, schema, name, type) keeps only rows of type
			// TABLE. The ODBC path returns every row of the "Tables" collection without a filter.
			if ( !IsODBC(_eThisType) )
				return ( (OleDbConnection) myConnection )
					.GetOleDbSchemaTable( OleDbSchemaGuid.Tables, new object[]	{ null, null, null, "TABLE" } );

			return ( (OdbcConnection) myConnection ).GetSchema( "Tables" );
		}


		/// <summary>
		/// Open replaces the FILE placeholder with the file path or, for DSN types, the DSN name. A
		/// user DSN named Trips gives "DSN=Trips;". For spreadsheet types Open may change HDR=YES
		/// to HDR=NO, which controls whether the first sheet row is read as column names.
		/// </summary>
		private string[] sConnectionStrings =
		{
			"",
			"Provider=Microsoft.Jet.OLEDB.4.0; Data Source=FILE;Extended Properties=\"Excel 8.0;HDR=YES\";",
			"Provider=Microsoft.ACE.OLEDB.12.0; Data Source=FILE;Extended Properties=\"Excel 12.0;HDR=YES\";",
			"Provider=Microsoft.Jet.OLEDB.4.0; Data Source=FILE;",
			"Provider=Microsoft.ACE.OLEDB.12.0; Data Source=FILE;",
			"DSN=FILE;",
			"FileDSN=FILE;",
			"DSN=FILE;"
		};
		
		

		/// <summary>
		/// Assigned only after both connections of an Open have succeeded, so a failed Open leaves
		/// the previous type in place.
		/// </summary>
		private DataSourceEnum _eThisType;
		private string[] _sListOfTables;
		/// <summary>
		/// Set by every Open, even one that fails, and cleared by the first read of
		/// TableListChanged.
		/// </summary>
		private bool _bTablesUpdated;

		private string _sTable;
		private string _sFile;

		private int _nRowsWritten;
		private int _nTotalRows;
		private int _nRowsSkipped;

		/// <summary>
		/// The lists come in parallel pairs: _aColumnsResult with _abColumnsTextResult,
		/// _aColumnsPKey with _abColumnsPKeyText, and _aColumnsError with _anColumnsErrorSize.
		/// Lookups find a name with IndexOf in one list and read the same index in its partner, so
		/// both lists of a pair must always be appended together.
		/// </summary>
		private ArrayList _aColumnsLocation;
		private ArrayList _aColumnsResult;
		private ArrayList _aColumnsError;
		private ArrayList _abColumnsTextResult;
		private ArrayList _aColumnsPKey;
		private ArrayList _abColumnsPKeyText;
		private ArrayList _anColumnsErrorSize;
		
		/// <summary>
		/// Captured during validation from the parallel text lists. The UPDATE and WHERE builders
		/// use them to decide whether a value is written inside single quotes.
		/// </summary>
		private bool _bDistanceIsText;
		private bool _bTimeIsText;
		private bool _bCostIsText;
		private bool _bPKeyIsText;
		private bool _bLngStIsText;
		private bool _bLatStIsText;
		private bool _bZipStIsText;
		private bool _bLngEnIsText;
		private bool _bLatEnIsText;
		private bool _bZipEnIsText;
		/// <summary>
		/// ColumnSize of the chosen error column, recorded by SetRequiredComment.
		/// SaveCompletedWorkUnit truncates error labels to this many characters.
		/// </summary>
		private int _nErrorFieldSize;

		/// <summary>
		/// The user-facing message about what is still missing, or the all-set message once _bReady
		/// is true.
		/// </summary>
		private string _sRequiredComment;

		/// <summary>
		/// Mono's System.Data lacks the ODBC schema metadata that GetSchema reads; this assembly
		/// embeds a minimal copy under the same name.
		/// </summary>
		static DataManager()
		{
			AppDomain.CurrentDomain.ResourceResolve += ( sender, args ) =>
				args.Name == "System.Data.Odbc.OdbcMetaData.xml" ? typeof( DataManager ).Assembly : null;
		}
		
		/// <summary>
		/// Everything starts in the "nothing selected" state, and then the available source types
		/// are discovered from the registry.
		/// </summary>
		internal DataManager( ParameterModel pm )
		{
			myPM = pm;

			myConnection = null;
			myWriteConnection = null;
			_sListOfTables = null;
			_bTablesUpdated = false;
			_eThisType = DataSourceEnum.Unknown;
			_sTable = "";
			_bReady = false;
			myReader = null;
			_nRowsWritten = 0;
			_nTotalRows = 0;
			_nRowsSkipped = 0;
			_sRequiredComment = "You must select an input data source.";

			_aColumnsLocation = new ArrayList();
			_aColumnsResult = new ArrayList();
			_abColumnsTextResult = new ArrayList();
			_aColumnsPKey = new ArrayList();
			_abColumnsPKeyText = new ArrayList();
			_aColumnsError = new ArrayList();
			_anColumnsErrorSize = new ArrayList();


			// Sized to the full type table (eight slots), which bounds how many types the scan
			// below can record.
			_eaAvailableTypes = new DataSourceEnum[DataSourceNames.Length];
			_numAvailableTypes = 0;

			// Cycle through the available OLEDB providers to see which are actually installed
			RegistryKey keyClassesRoot = Registry.ClassesRoot.OpenSubKey( "CLSID", false );
			if ( keyClassesRoot != null )
			{
				string[] asSubKeys = keyClassesRoot.GetSubKeyNames();
				if ( asSubKeys != null )
				{
					for ( int i = 0; i < asSubKeys.Length; i++ )
					{
						// An exception while inspecting one CLSID, for example a missing ProgID
						// key or one with no values, is caught here. That entry is skipped and the
						// scan moves on to the next subkey.
						try
						{
							RegistryKey keyCurrent = keyClassesRoot.OpenSubKey( asSubKeys[ i ], false );
							if ( keyCurrent != null )
							{
								// Only CLSIDs that have an "OLE DB Provider" subkey are treated as
								// providers. The first value under their ProgID key is taken as
								// the provider's ProgID.
								RegistryKey keyOLEDB = keyCurrent.OpenSubKey( "OLE DB Provider", false );
								if ( keyOLEDB != null )
								{
									RegistryKey keyProgID = keyCurrent.OpenSubKey( "ProgID", false );
									string[] asNames = keyProgID.GetValueNames();
									string sProgID = (string)keyProgID.GetValue( asNames[ 0 ] );
									keyProgID.Close();
									// Starts at 1 to skip Unknown. IsODBC excludes the DSN types,
									// whose empty ProgID entries are never meant to match a
									// provider.
									for ( int j = 1; j < DataProviderProgIDs.Length; j++ )
									{
										if ( !IsODBC(j) && DataProviderProgIDs[ j ] == sProgID )
											_eaAvailableTypes[ _numAvailableTypes++ ] = (DataSourceEnum) j;
									}
									keyOLEDB.Close();
								}
								keyCurrent.Close();
							}
						}
						catch ( Exception ex )
						{
							ex.ToString();
						}
					}
				}
			}

			// This is only a warning and construction goes on. The File DSN type is added
			// unconditionally below, so at least one type is always available.
			if ( _numAvailableTypes == 0 )
			{
				MessageBox.Show(
					"Warning! No OLE DB Database Providers were found.\nThis might be because no suitable database drivers are installed,\nor you may have a corrupt registry.",
					"MPMileage: Warning: Cannot find any OLE DB Providers",
					MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}

			
			// Cycile through the ODBC drivers to see which are actually installed
			// USER
			_asODBCUserDSNs = null;
			// Each value name under this key is one DSN name. The same path is read under the
			// current user hive here and under the machine hive next.
			RegistryKey keyODBCUser = Registry.CurrentUser.OpenSubKey( "Software\\ODBC\\ODBC.INI\\ODBC Data Sources", false );
			if ( keyODBCUser != null )
				_asODBCUserDSNs = keyODBCUser.GetValueNames();
			
			// SYSTEM
			_asODBCSystemDSNs = null;
			RegistryKey keyODBCSystem = Registry.LocalMachine.OpenSubKey( "Software\\ODBC\\ODBC.INI\\ODBC Data Sources", false );
			if ( keyODBCSystem != null )
				_asODBCSystemDSNs = keyODBCSystem.GetValueNames();

			// File - always available
			bool HaveDSN = ( _asODBCUserDSNs != null && _asODBCUserDSNs.Length > 0 );
			bool HaveSysDSN = ( _asODBCSystemDSNs != null && _asODBCSystemDSNs.Length > 0 );

			// Types end up listed as the OLE DB types in registry scan order, followed by user
			// DSN, file DSN and system DSN.
			if ( HaveDSN )
				_eaAvailableTypes[ _numAvailableTypes++ ] = DataSourceEnum.ODBC;
			_eaAvailableTypes[ _numAvailableTypes++ ] = DataSourceEnum.ODBCFile;
			if ( HaveSysDSN )
				_eaAvailableTypes[ _numAvailableTypes++ ] = DataSourceEnum.ODBCSystem;

		}



		/// <summary>
		/// Returns true only when both connections open and the table list is read. An Unknown type
		/// returns false before touching the current connection. Otherwise any open connection and
		/// reader are closed first. Passing bResetTableName false keeps _sTable, which is how
		/// OpenForProcessing reopens the already chosen table.
		/// </summary>
		internal bool Open( DataSourceEnum d, string sFile, bool bResetTableName )
		{
			_bHaveODBCError = false;

			if ( d == DataSourceEnum.Unknown )
				return false;

			if ( myConnection != null )
				Close();

			_sListOfTables = null;
			// Set before anything can fail, so even a failed Open makes the UI refresh its table
			// list, which is now empty.
			_bTablesUpdated = true;
			if ( bResetTableName )
				_sTable = "";
			// Cleared until success. If this Open fails, SetRequiredComment finds an empty file
			// and reports that a database must be selected.
			_sFile = "";

			// With the file-based template at index 3 and a path P, the result is "Provider=...;
			// Data Source=P;".
			string sConnection = sConnectionStrings[ (int)d ].Replace("FILE", sFile);

			// Create a new connection
			if ( IsODBC(d) )
			{
				try
				{
					// username/password?
					if ( myPM.ODBC_SetUser && myPM.ODBC_User.Length > 0 )
					{
						sConnection = sConnection + ";uid=" + myPM.ODBC_User;
						if ( myPM.ODBC_Password.Length > 0 )
							sConnection = sConnection + ";pwd=" + myPM.ODBC_Password;
					}
					myConnection = new OdbcConnection( sConnection );
					myWriteConnection = new OdbcConnection( sConnection );
					myConnection.Open();
					myWriteConnection.Open();
				}
				catch ( OdbcException oe )
				{
					// Only the first ODBC error is kept, for HaveODBCError and DisplayODBCError.
					// Other exceptions leave the flag false, as it was reset at the top of Open.
					if ( oe.Errors.Count >= 1 )
					{
						_bHaveODBCError = true;
						_sODBCErrorCode = oe.Errors[ 0 ].SQLState;
						_sODBCErrorMessage = oe.Errors[ 0 ].Message;
					}
					SetRequiredComment();
					return false;
				}
				catch
				{
					SetRequiredComment();
					return false;
				}

			}
			else	// OLE DB
			{
				try
				{
					// Only spreadsheet sources have an optional header row. When ParameterModel
					// says there is none, the provider is told to treat the first row as data.
					if ( OptionalHeader( d ) && !myPM.HeaderPresent )
						sConnection = sConnection.Replace( "HDR=YES", "HDR=NO" );
					myConnection = new OleDbConnection( sConnection );
					myWriteConnection = new OleDbConnection( sConnection );
					myConnection.Open();
					myWriteConnection.Open();
				}
				catch
				{
					SetRequiredComment();
					return false;
				}
			}
			// Reaching this point means both connections are open, so the type and file are
			// recorded before the table list is read.
			_eThisType = d;
			_sFile = sFile;

			// Do we have tables to report?
			try
			{
				ArrayList t = new ArrayList();

				using ( DataTable dataTable = GetTableSchema() )
				{
					foreach ( DataRow dataRow in dataTable.Rows )
					{
						string tableName = dataRow["TABLE_NAME"].ToString();

						// Spreadsheet sources report sheets and ranges with a "$" marker, so each
						// name is cut just after its sheet part. "Sheet1$Print_Area" becomes
						// "Sheet1$", and "'My Sheet$'Area" becomes "'My Sheet$'". A name without
						// "$" is kept whole. Repeated sheet names are then dropped so each sheet
						// appears once.
						if ( IsExcel( _eThisType ) )
						{
							if ( tableName[ 0 ] == '\'' )
								tableName = tableName.Substring( 0, tableName.IndexOf( "$'" ) + 2 );
							else if ( tableName.IndexOf( "$" ) >= 0 )
								tableName = tableName.Substring( 0, tableName.IndexOf( "$" ) + 1 );

							bool bContains = false;
							foreach ( object o in t )
							{
								if ( (string) o == tableName )
								{
									bContains = true;
									break;
								}
							}
							if ( !bContains )
								t.Add( tableName );
						}
						else
							t.Add( tableName );
					}
				}

				// Copies the collected names into the array used by NumberOfTables and GetTable,
				// keeping the provider's order.
				_sListOfTables = new string[ t.Count ];
				int i = 0;
				foreach ( object o in t )
					_sListOfTables[ i++ ] = (string) o;
			}
			catch
			{
				// A failure here returns false even though both connections stay open and the type
				// and file stay recorded.
				SetRequiredComment();
				return false;
			}


			SetRequiredComment();
			return true;
		}


		/// <summary>
		/// Both lists of every pair are cleared first, so any early false return leaves all
		/// candidate lists empty. The SELECT with KeyInfo is used only for its schema table, and no
		/// row is read. String columns become location and key candidates, and integer columns
		/// become key candidates. Writable string, integer and floating or decimal columns become
		/// result candidates. Writable strings of at least 4 characters also become error
		/// candidates. Other types are ignored. For example, a writable 50-character text column
		/// lands in four lists, while a read-only Int32 lands only in the key list.
		/// </summary>
		internal bool GetColumnLists( string tbl )
		{
			_aColumnsLocation = new ArrayList();
			_aColumnsResult = new ArrayList();
			_abColumnsTextResult = new ArrayList();
			_aColumnsPKey = new ArrayList();
			_abColumnsPKeyText = new ArrayList();
			_aColumnsError = new ArrayList();
			_anColumnsErrorSize = new ArrayList();


			if ( myConnection == null )
				return false;
			if ( myConnection.State == ConnectionState.Broken || myConnection.State == ConnectionState.Closed )
				return false;

			// Stored before the length check, so passing an empty name also clears the remembered
			// table.
			_sTable = tbl;
			if ( _sTable.Length == 0 )
				return false;

			try
			{
				using ( IDbCommand cTableSchema = CreateDBCommand() )
				{
					cTableSchema.CommandText = "SELECT * FROM [" + _sTable + "]";

					using ( IDataReader rTableSchema = cTableSchema.ExecuteReader( CommandBehavior.KeyInfo ) )
					{
						DataTable t = rTableSchema.GetSchemaTable();
						DataColumn cName = t.Columns[ "ColumnName" ];
						DataColumn cDType = t.Columns[ "DataType" ];
						DataColumn cReadOnly = t.Columns[ "IsReadOnly" ];
						DataColumn cSize = t.Columns[ "ColumnSize" ];
						foreach ( DataRow r in t.Rows )
						{
							bool bIsReadOnly = (bool) r[cReadOnly];
							string sName = r[cName].ToString();
							Type th = (Type) r[cDType];
							if ( th == Type.GetType("System.String") )
							{
								_aColumnsLocation.Add( sName );

								_aColumnsPKey.Add( sName );
								_abColumnsPKeyText.Add( true );

								if ( !bIsReadOnly )
								{
									_aColumnsResult.Add( sName );
									_abColumnsTextResult.Add( true );

									// A text column narrower than 4 characters can still hold
									// results but is never offered as an error column.
									int size = (int) r[cSize];
									if ( size >= 4 )
									{
										_aColumnsError.Add( sName );
										_anColumnsErrorSize.Add( size );
									}
								}
							}
							else if ( th == Type.GetType("System.Int16")
									|| th == Type.GetType("System.Int32")
									|| th == Type.GetType("System.Int64") )
							{
								_aColumnsPKey.Add( sName );
								_abColumnsPKeyText.Add( false );
								if ( !bIsReadOnly )
								{
									_aColumnsResult.Add( sName );
									_abColumnsTextResult.Add( false );
								}
							}
							else if ( th == Type.GetType("System.Decimal")
									|| th == Type.GetType("System.Double")
									|| th == Type.GetType("System.Single") )
							{
								if ( !bIsReadOnly )
								{
									_aColumnsResult.Add( sName );
									_abColumnsTextResult.Add( false );
								}
							}
						}
						rTableSchema.Close();
					}
				}
			}
			catch
			{
				SetRequiredComment();
				return false;
			}

			SetRequiredComment();
			return true;
		}


		/// <summary>
		/// Can be called with nothing open, because every part is guarded by a null check. The
		/// reader is closed before its connection. Exceptions from Close are ignored, but Dispose
		/// still runs and the field is still nulled. _eThisType, _sFile and the column lists are
		/// left as they were.
		/// </summary>
		internal void Close()
		{
			if ( myConnection != null )
			{
				if ( myReader != null )
				{
					try
					{
						myReader.Close();
					}
					catch { }
					myReader.Dispose();
					myReader = null;
				}

				try
				{
					myConnection.Close();
				}
				catch { }
				myConnection.Dispose();
				myConnection = null;
			}

			if ( myWriteConnection != null )
			{
				try
				{
					myWriteConnection.Close();
				}
				catch { }
				myWriteConnection.Dispose();
				myWriteConnection = null;
			}

			System.GC.Collect();
			SetRequiredComment();
		}


		/// <summary>
		/// Combines a row-selection test on the error column with non-null tests on the location
		/// columns. For example, CalculateAllBut with value "OK", error column Err and pushpin
		/// columns S and E yields " WHERE  ( ltrim(rtrim([Err])) &lt;&gt;'OK' OR  [Err] IS NULL)
		/// AND [S] IS NOT NULL  AND  [E] IS NOT NULL". CalculateAllBut with an empty value selects
		/// only rows whose error column is not null. Street addresses add no non-null test, and if
		/// nothing applies an empty string is returned.
		/// </summary>
		private string ConstructWhereClause()
		{
			// Which rows to calculate
			string sWhereClausePartB = "";
			if ( myPM.RowSelectionMode == RowSelectionModeEnum.CalculateAllBut )
			{
				if ( myPM.RowSelectionValue.Length > 0 )
					sWhereClausePartB =
						" ( ltrim(rtrim([" + myPM.ColumnError + "])) <>'"
						+ DoubleUpQuotes( myPM.RowSelectionValue )
						+ "' OR  [" + myPM.ColumnError + "] IS NULL) ";
				else
					sWhereClausePartB = " [" + myPM.ColumnError + "] IS NOT NULL ";
			}
			else if ( myPM.RowSelectionMode == RowSelectionModeEnum.CalculateSpecific )
			{
				if ( myPM.RowSelectionValue.Length > 0 )
					sWhereClausePartB =
						" ltrim(rtrim([" + myPM.ColumnError + "])) ='"
						+ DoubleUpQuotes( myPM.RowSelectionValue )
						+ "' ";
				else
					sWhereClausePartB = " [" + myPM.ColumnError + "] IS NULL ";
			}

			// Which columns are required?
			string sWhereClausePartC = sWhereClausePartB;

			if ( myPM.LocationType == LocationTypeEnum.Pushpins )
			{
				if ( sWhereClausePartB.Length > 0 )
					sWhereClausePartB = sWhereClausePartB + " AND ";
				sWhereClausePartC = sWhereClausePartB + "["
					+ myPM.ColumnStart_Pushpin + "] IS NOT NULL  AND  ["
					+ myPM.ColumnEnd_Pushpin + "] IS NOT NULL";
			}
			else if ( myPM.LocationType == LocationTypeEnum.Coordinates )
			{
				if ( sWhereClausePartB.Length > 0 )
					sWhereClausePartB = sWhereClausePartB + " AND ";
				sWhereClausePartC = sWhereClausePartB + "["
					+ myPM.ColumnStart_Longitude + "] IS NOT NULL  AND  ["
					+ myPM.ColumnStart_Latitude + "] IS NOT NULL AND ["
					+ myPM.ColumnEnd_Longitude + "] IS NOT NULL  AND  ["
					+ myPM.ColumnEnd_Latitude + "] IS NOT NULL";
			}

			if ( sWhereClausePartC.Length > 0 )
				return " WHERE " + sWhereClausePartC;
			return "";
		}


		/// <summary>
		/// Every select is DISTINCT. The pushpin form has no key column, so rows sharing a start
		/// and end pair come back once, and the matching update later writes to all of them. In the
		/// street form, each unset column produces "[], ", which the Replace removes. With only
		/// start city C and end city D set, the result is "DISTINCT [C], [D],  [key] ".
		/// </summary>
		private string ConstructRequiredColumns()
		{
			string sCols = "";
			if ( myPM.LocationType == LocationTypeEnum.Pushpins )
			{
				sCols = "DISTINCT [" + myPM.ColumnStart_Pushpin
						+ "], [" + myPM.ColumnEnd_Pushpin + "] ";
			}
			else if ( myPM.LocationType == LocationTypeEnum.Coordinates )
			{
				sCols = "DISTINCT [" + myPM.ColumnStart_Longitude
						+ "], [" + myPM.ColumnStart_Latitude
						+ "],  [" + myPM.ColumnEnd_Longitude
						+ "], [" + myPM.ColumnEnd_Latitude
						+ "],  [" + myPM.Column_PKey + "] ";
			}
			else if ( myPM.LocationType == LocationTypeEnum.StreetAddress )
			{
				sCols = "DISTINCT ";
				sCols += "[" + myPM.ColumnStart_Street + "], ";
				sCols += "[" + myPM.ColumnStart_City + "], ";
				sCols += "[" + myPM.ColumnStart_OtherCity + "], ";
				sCols += "[" + myPM.ColumnStart_Postcode + "], ";
				sCols += "[" + myPM.ColumnStart_Region + "], ";
				sCols += "[" + myPM.ColumnStart_Country + "], ";
					
				sCols += "[" + myPM.ColumnEnd_Street + "], ";
				sCols += "[" + myPM.ColumnEnd_City + "], ";
				sCols += "[" + myPM.ColumnEnd_OtherCity + "], ";
				sCols += "[" + myPM.ColumnEnd_Postcode + "], ";
				sCols += "[" + myPM.ColumnEnd_Region + "], ";
				sCols += "[" + myPM.ColumnEnd_Country + "], ";

				sCols = sCols.Replace( "[], ", "" ) + " [" + myPM.Column_PKey + "] ";
			}
			return sCols;
		}


		/// <summary>
		/// Resets the counters, then reopens the source, which also closes any earlier reader,
		/// without clearing the chosen table. It then counts the matching rows and leaves a reader
		/// open on myConnection for FetchNextWorkUnit.
		/// </summary>
		internal bool OpenForProcessing()
		{
			_nRowsWritten = 0;
			_nTotalRows = 0;
			_nRowsSkipped = 0;

			// Open again, using this new WHERE clause
			if ( !Open( _eThisType, _sFile, false ) )
				return false;

			if ( myConnection.State == ConnectionState.Broken || myConnection.State == ConnectionState.Closed )
				return false;

			if ( _sTable.Length == 0 )
				return false;

			string sWhereClause = ConstructWhereClause();

			try
			{
				// Count
				IDbCommand cCountRows = CreateDBCommand();
				// The count uses the same WHERE clause but no DISTINCT, so it counts table rows
				// rather than distinct pairs. That matches RowsWritten, which adds the rows
				// affected by each update.
				cCountRows.CommandText = "SELECT COUNT(*) FROM [" + _sTable + "] " + sWhereClause;
				_nTotalRows = (int) cCountRows.ExecuteScalar();

				cCountRows = CreateDBCommand();
				cCountRows.CommandText = "SELECT " + ConstructRequiredColumns() + " FROM [" + _sTable + "]" + sWhereClause;
				myReader = cCountRows.ExecuteReader();
			}
			catch
			{
				SetRequiredComment();
				return false;
			}

			SetRequiredComment();
			return true;
		}


		/// <summary>
		/// Reopens using the source, file and table stored in ParameterModel. The result is the
		/// readiness flag, so a source that opens but is not fully configured still returns false.
		/// </summary>
		internal bool AttemptToOpenEverything()
		{
			if ( !Open( myPM.DataSource, myPM.DataSourceFile, false ) )
				return false;
			
			if ( !GetColumnLists( myPM.Table ) )
				return false;

			SetRequiredComment();
			return _bReady;
		}



		/// <summary>
		/// A read-once flag: the first read after an Open returns true, and later reads return
		/// false until the next Open.
		/// </summary>
		internal bool TableListChanged
		{
			get
			{
				if ( _bTablesUpdated )
				{
					_bTablesUpdated = false;
					return true;
				}
				return false;
			}
		}

		internal int NumberOfTables
		{
			get
			{
				if ( _sListOfTables == null )
					return 0;
				return _sListOfTables.Length;
			}
		}

		/// <summary>
		/// An index outside the list, or an empty list, gives null rather than an exception.
		/// </summary>
		internal string GetTable( int iTable )
		{
			if ( _sListOfTables == null )
				return null;
			if ( iTable >= _sListOfTables.Length )
				return null;
			if ( iTable < 0 )
				return null;
			return _sListOfTables[ iTable ];
		}

		internal int NumberOfAvailableTypes
		{
			get
			{
				return _numAvailableTypes;
			}
		}

		/// <summary>
		/// e is a position from 0 to NumberOfAvailableTypes - 1, not an enum value. The helpers
		/// below map the type at that position through the static tables.
		/// </summary>
		internal DataSourceEnum GetAvailableType( int e )
		{
			return _eaAvailableTypes[ e ];
		}

		internal string GetAvailableName( int e )
		{
			return DataSourceNames[ (int) _eaAvailableTypes[ e ] ];
		}

		internal string GetAvailableFilter( int e )
		{
			return DataSourceFilters[ (int) _eaAvailableTypes[ e ] ];
		}

		internal string GetAvailableDlgTitle( int e )
		{
			return DataSourceDlgTitles[ (int) _eaAvailableTypes[ e ] ];
		}

		/// <summary>
		/// Reverse lookup for the positional helpers, returning -1 when the type was not found
		/// installed.
		/// </summary>
		internal int FindIndexForType( DataSourceEnum e )
		{
			for ( int i = 0; i < _numAvailableTypes; i++ )
			{
				if ( _eaAvailableTypes[ i ] == e )
					return i;
			}
			return -1;
		}


		/// <summary>
		/// Static, so it can be called without an instance. It applies the same test as IsExcel.
		/// </summary>
		internal static bool OptionalHeader( DataSourceEnum e )
		{
			return ( e == DataSourceEnum.ExcelXLS || e == DataSourceEnum.ExcelXLSX );
		}


		internal ArrayList AvailableLocationColumns
		{
			get
			{
				return _aColumnsLocation;
			}
		}

		/// <summary>
		/// Returns the same list as AvailableResultColumns, which holds writable text and numeric
		/// columns.
		/// </summary>
		internal ArrayList AvailableNumLocationColumns
		{
			get
			{
				return _aColumnsResult;
			}
		}

		internal ArrayList AvailableResultColumns
		{
			get
			{
				return _aColumnsResult;
			}
		}

		internal ArrayList AvailableErrorColumns
		{
			get
			{
				return _aColumnsError;
			}
		}

		internal ArrayList AvailablePKeyColumns
		{
			get
			{
				return _aColumnsPKey;
			}
		}



		internal int RowsWritten
		{
			get
			{
				return _nRowsWritten;
			}
		}

		internal int TotalInputRows
		{
			get
			{
				return _nTotalRows;
			}
		}

		internal int RowsSkipped
		{
			get
			{
				return _nRowsSkipped;
			}
		}

		/// <summary>
		/// Written rows rather than fetched rows are subtracted, because both counts are measured
		/// in table rows.
		/// </summary>
		internal int RowsRemaining
		{
			get
			{
				return _nTotalRows - _nRowsWritten;
			}
		}


		/// <summary>
		/// A file-based source with a table gives, for example, "&lt;type name&gt;; P;\nTable: T".
		/// When the type is set but no file is, the file part is replaced by a "not set" note.
		/// </summary>
		internal string DatabaseDescription
		{
			get
			{
				if ( _eThisType == DataSourceEnum.Unknown )
					return "(not set)";

				string sDesc = DataSourceNames[ (int) _eThisType ];
				if ( _sFile.Length == 0 )
					return sDesc + "; Database/file not set";
				sDesc = sDesc + "; " + _sFile;
				if ( _sTable.Length > 0 )
					sDesc = sDesc + ";\nTable: " + _sTable;
				return sDesc;
			}
		}

		internal string StillRequiredComment
		{
			get
			{
				return _sRequiredComment;
			}
		}

		internal bool ReadyToProcess
		{
			get
			{
				return _bReady;
			}
		}




		/// <summary>
		/// Returns true when there is a problem and puts the message in req_comment. Membership is
		/// tested against the result list, which holds only writable text and numeric columns. The
		/// out flag tells whether the found column is text. An empty name and a name missing from
		/// the table get different messages.
		/// </summary>
		private bool CheckColumnExistsAndIsNumeric( string fld, string lbl, out bool isText, out string req_comment )
		{
			req_comment = "";
			isText = false;
			if ( fld.Length == 0 )
				req_comment = "You must select a database column for your " + lbl + ".";
			else
			{
				int i = _aColumnsResult.IndexOf( fld );
				if ( i == -1 )
					req_comment = "You must select a new database column for your " + lbl + ".";
				else
					isText = (bool)(_abColumnsTextResult[ i ]);
			}
			return ( req_comment.Length > 0 );
		}

		/// <summary>
		/// Returns true when a location setting is missing or invalid, leaving the message in
		/// required_comment. Checks stop at the first problem except where noted below.
		/// </summary>
		private bool CheckLocationColumns( out string required_comment )
		{
			required_comment = "";
			if ( myPM.LocationType == LocationTypeEnum.Pushpins )
			{
				if ( myPM.ColumnStart_Pushpin.Length == 0 )
					required_comment = "You must select a database column for your start locations.";
				else if ( myPM.ColumnEnd_Pushpin.Length == 0 )
					required_comment = "You must select a database column for your end locations.";
				else if ( !_aColumnsLocation.Contains( myPM.ColumnStart_Pushpin ) )
					required_comment = "You must select a new database column for your start locations.";
				else if ( !_aColumnsLocation.Contains( myPM.ColumnEnd_Pushpin ) )
					required_comment = "You must select a new database column for your end locations.";
			}

			else if ( myPM.LocationType == LocationTypeEnum.Coordinates )
			{
				// The coordinate and street forms need a key column because their updates find
				// rows by key.
				int i = _aColumnsPKey.IndexOf( myPM.Column_PKey );
				if ( i == -1 )
				{
					required_comment = "You must select a column for your primary key.";
					return true;
				}
				_bPKeyIsText = (bool)(_abColumnsPKeyText[ i ]);
				
				// The order of these checks decides which missing coordinate column the user is
				// told about first.
				if ( CheckColumnExistsAndIsNumeric( myPM.ColumnStart_Latitude, "start latitude", out _bLatStIsText, out required_comment ) )
					return true;
				if ( CheckColumnExistsAndIsNumeric( myPM.ColumnStart_Longitude, "start longitude", out _bLngStIsText, out required_comment ) )
					return true;
				if ( CheckColumnExistsAndIsNumeric( myPM.ColumnEnd_Latitude, "end latitude", out _bLatEnIsText, out required_comment ) )
					return true;
				if ( CheckColumnExistsAndIsNumeric( myPM.ColumnEnd_Longitude, "end longitude", out _bLngEnIsText, out required_comment ) )
					return true;
			}

			else if ( myPM.LocationType == LocationTypeEnum.StreetAddress )
			{
				// Each end needs at least one of city, region or postcode. If the key column is
				// also missing, the key message below overwrites this one and is the one returned.
				if ( myPM.ColumnStart_City.Length + myPM.ColumnStart_Region.Length + myPM.ColumnStart_Postcode.Length == 0 )
					required_comment = "You must select some database columns for the start city, region, or postcode.";
				else if ( myPM.ColumnEnd_City.Length + myPM.ColumnEnd_Region.Length + myPM.ColumnEnd_Postcode.Length == 0 )
					required_comment = "You must select some database columns for the end city, region, or postcode.";

				int i = _aColumnsPKey.IndexOf( myPM.Column_PKey );
				if ( i == -1 )
				{
					required_comment = "You must select a column for your primary key.";
					return true;
				}
				_bPKeyIsText = (bool)(_abColumnsPKeyText[ i ]);
				
				if ( required_comment.Length > 0 )
					return true;

				// Reports only the first street-address column that is set but not among the text
				// location candidates. Postcodes are left out of this chain and checked next
				// against the result list.
				if ( myPM.ColumnStart_Street.Length != 0 && !_aColumnsLocation.Contains( myPM.ColumnStart_Street ) )
					required_comment = "You must select a new database column for your start street address.";
				else if ( myPM.ColumnStart_City.Length != 0 && !_aColumnsLocation.Contains( myPM.ColumnStart_City ) )
					required_comment = "You must select a new database column for your start city.";
				else if ( myPM.ColumnStart_OtherCity.Length != 0 && !_aColumnsLocation.Contains( myPM.ColumnStart_OtherCity ) )
					required_comment = "You must select a new database column for your start other city.";
				else if ( myPM.ColumnStart_Region.Length != 0 && !_aColumnsLocation.Contains( myPM.ColumnStart_Region ) )
					required_comment = "You must select a new database column for your start region.";

				else if ( myPM.ColumnEnd_Street.Length != 0 && !_aColumnsLocation.Contains( myPM.ColumnEnd_Street ) )
					required_comment = "You must select a new database column for your end street address.";
				else if ( myPM.ColumnEnd_City.Length != 0 && !_aColumnsLocation.Contains( myPM.ColumnEnd_City ) )
					required_comment = "You must select a new database column for your end city.";
				else if ( myPM.ColumnEnd_OtherCity.Length != 0 && !_aColumnsLocation.Contains( myPM.ColumnEnd_OtherCity ) )
					required_comment = "You must select a new database column for your end other city.";
				else if ( myPM.ColumnEnd_Region.Length != 0 && !_aColumnsLocation.Contains( myPM.ColumnEnd_Region ) )
					required_comment = "You must select a new database column for your end region.";
				
				if ( required_comment.Length > 0 )
					return true;

				// Postcode must be numerical
				if ( myPM.ColumnStart_Postcode.Length > 0 &&
						CheckColumnExistsAndIsNumeric( myPM.ColumnStart_Postcode, "start postcode", out _bZipStIsText, out required_comment ) )
					return true;
				if ( myPM.ColumnEnd_Postcode.Length > 0 &&
						CheckColumnExistsAndIsNumeric( myPM.ColumnEnd_Postcode, "end postcode", out _bZipEnIsText, out required_comment ) )
					return true;
			}

			else
				required_comment = "You must set a location type for the start and end locations.";

			// The only caller passes _sRequiredComment itself as the out argument, so
			// required_comment and this field are the same variable and this reads the message
			// just written.
			return ( _sRequiredComment.Length > 0 );
		}




		/// <summary>
		/// Runs its checks in a fixed order and stops at the first failure, which sets the message
		/// shown to the user. _bReady becomes true only when every check passes. As a side effect
		/// it records the text flags and error column size that SaveCompletedWorkUnit depends on.
		/// Open does not clear the column lists, so when called from Open it validates against the
		/// lists from the last GetColumnLists.
		/// </summary>
		private void SetRequiredComment()
		{
			_bReady = false;

			if ( _eThisType == DataSourceEnum.Unknown )
			{
				_sRequiredComment = "You must select an input data source.";
				return;
			}

			if ( _sFile.Length == 0 )
			{
				_sRequiredComment = "You must select an input database.";
				return;
			}
			
			if ( _sTable.Length == 0 )
			{
				_sRequiredComment = "You must select a table in the database.";
				return;
			}

			if ( CheckLocationColumns( out _sRequiredComment ) )
				return;

			// The result columns must match the result parameters
			if ( !myPM.DistanceRequested && !myPM.TimeRequested && !myPM.CostRequested && !myPM.ErrorRequested )
			{
				_sRequiredComment = "You must select some work (distance, time, cost, or error) to calculate.";
				return;
			}

			if ( myPM.DistanceRequested )
			{
				int i = _aColumnsResult.IndexOf( myPM.ColumnDistance );
				if ( i == -1 )
				{
					_sRequiredComment = "You must select a new database column for your distance results.";
					return;
				}
				_bDistanceIsText = (bool)(_abColumnsTextResult[ i ]);
			}
			if ( myPM.TimeRequested )
			{
				int i = _aColumnsResult.IndexOf( myPM.ColumnTime );
				if ( i == -1 )
				{
					_sRequiredComment = "You must select a new database column for your time results.";
					return;
				}
				_bTimeIsText = (bool)(_abColumnsTextResult[ i ]);
			}
			if ( myPM.CostRequested )
			{
				int i = _aColumnsResult.IndexOf( myPM.ColumnCost );
				if ( i == -1 )
				{
					_sRequiredComment = "You must select a new database column for your cost results.";
					return;
				}
				_bCostIsText = (bool)(_abColumnsTextResult[ i ]);
			}
			if ( myPM.ErrorRequested )
			{
				// The error column must be a writable text column of at least 4 characters,
				// because only those appear in the error list.
				int i = _aColumnsError.IndexOf( myPM.ColumnError );
				if ( i == -1 )
				{
					_sRequiredComment = "You must select a new database column for your error results.";
					return;
				}
				_nErrorFieldSize = (int)(_anColumnsErrorSize[ i ]);
			}


			_bReady = true;
			_sRequiredComment = "All database parameters appear to be set.";
		}




		// ODBC ERROR
		private bool _bHaveODBCError;
		/// <summary>
		/// Filled from the first ODBC error of the most recent failed ODBC open.
		/// </summary>
		private string _sODBCErrorCode;
		private string _sODBCErrorMessage;
		internal bool HaveODBCError
		{
			get
			{
				return _bHaveODBCError;
			}
		}
		/// <summary>
		/// Does nothing unless the last Open recorded an ODBC error.
		/// </summary>
		internal void DisplayODBCError()
		{
			// Display details of the error to the user via a message box
			if ( _bHaveODBCError )
				MessageBox.Show(
					"The ODBC database open operation produced the following error:\n" +
					"ODBC Code: " + _sODBCErrorCode + "\nMessage: " + _sODBCErrorMessage,
					"MPMileage: ODBC Open Error",
					MessageBoxButtons.OK, MessageBoxIcon.Information );
		}





		// ROW WORK

		private IDataReader myReader;

		/// <summary>
		/// Advances the reader until a row yields a WorkUnit not marked SkipResult, and returns
		/// that unit. A null return means the rows are exhausted, the reader was never opened, or a
		/// read failed after a message box was shown. In each of these cases the reader is closed.
		/// </summary>
		internal WorkUnit FetchNextWorkUnit()
		{
			if ( myReader == null )
				return null;

			try
			{
				while ( myReader.Read() )
				{
					WorkUnit w = new WorkUnit( myReader, myPM );
					if ( !( w.SkipResult ) )
						return w;
				}
			}
			catch ( Exception e )
			{
				MessageBox.Show(
					"There was a fatal error when trying to read from the database." +
					" No further data will be read.\n\nError Message:" + e.Message,
					"MPMileage: Fatal Database Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error );
			}

			try
			{
				myReader.Close();
			}
			catch
			{
			}

			return null;
		}


		/// <summary>
		/// Pushpin rows are matched by their start and end pin names, so every row with that pair
		/// is updated, in line with the DISTINCT select. Other forms match on the key column and
		/// quote it only when it is text. A text key O'Brien becomes [key]='O''Brien'.
		/// </summary>
		internal string CreateUpdateWhereClause( WorkUnit wu, ParameterModel pm )
		{
			string sWClause = "";
			if ( myPM.LocationType == LocationTypeEnum.Pushpins )
			{
				sWClause = " WHERE [" + myPM.ColumnStart_Pushpin + "]='" + DoubleUpQuotes( wu.StartLocation.PinName ) +
						"' AND [" + myPM.ColumnEnd_Pushpin + "]='" + DoubleUpQuotes( wu.EndLocation.PinName ) + "'";
			}
			else
			{
				if ( _bPKeyIsText )
					sWClause = " WHERE [" + myPM.Column_PKey + "]='" + DoubleUpQuotes( wu.PKey ) + "'";
				else
					sWClause = " WHERE [" + myPM.Column_PKey + "]=" + wu.PKey;					
			}
			return sWClause;
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal: "it's" becomes
		/// "it''s".
		/// </summary>
		private string DoubleUpQuotes( string st )
		{
			return st.Replace( "'", "''" );
		}

		/// <summary>
		/// Returns true only when the update fails, which tells the caller to stop all processing.
		/// An incomplete unit returns false without writing anything.
		/// </summary>
		internal bool SaveCompletedWorkUnit( WorkUnit wu )
		{
			if ( !wu.Completed )
				return false;

			IDbCommand cUpdate = CreateWriteDBCommand();

			string strUpdate = "UPDATE [" + _sTable + "] SET ";

			// The fields update only if requested
			bool bNeedsComma = true;
			if ( myPM.DistanceRequested )
			{
				if ( _bDistanceIsText )
					strUpdate = strUpdate + "[" + myPM.ColumnDistance + "]='" + wu.Distance + "'";
				else
					strUpdate = strUpdate + "[" + myPM.ColumnDistance + "]=" + wu.Distance;
				bNeedsComma = false;
			}
			if ( myPM.TimeRequested )
			{
				if ( !bNeedsComma )
					strUpdate = strUpdate + ", ";
				if ( _bTimeIsText )
					strUpdate = strUpdate + "[" + myPM.ColumnTime + "]='" + wu.Time + "'";
				else
					strUpdate = strUpdate + "[" + myPM.ColumnTime + "]=" + wu.Time;
				bNeedsComma = false;
			}
			if ( myPM.CostRequested )
			{
				if ( !bNeedsComma )
					strUpdate = strUpdate + ", ";
				if ( _bCostIsText )
					strUpdate = strUpdate + "[" + myPM.ColumnCost + "]='" + wu.Cost + "'";
				else
					strUpdate = strUpdate + "[" + myPM.ColumnCost + "]=" + wu.Cost;
				bNeedsComma = false;
			}
			if ( myPM.ErrorRequested )
			{
				string sError;
				// Cut to the column size recorded during validation. With size 10, a 14-character
				// label keeps its first 10 characters.
				if ( wu.ErrorLabel.Length > _nErrorFieldSize )
					sError = wu.ErrorLabel.Substring( 0, _nErrorFieldSize );
				else
					sError = wu.ErrorLabel;

				if ( !bNeedsComma )
					strUpdate = strUpdate + ", ";
				strUpdate = strUpdate + "[" + myPM.ColumnError + "]='" + DoubleUpQuotes( sError ) + "'";
				bNeedsComma = false;
			}

			// Which row
			strUpdate = strUpdate + CreateUpdateWhereClause( wu, myPM );

			cUpdate.CommandText = strUpdate;
			try
			{
				// Adds the number of rows the update affected, so one pushpin pair shared by three
				// rows adds 3. A unit marked SkipResult also adds its rows to RowsSkipped.
				int i = cUpdate.ExecuteNonQuery();
				cUpdate.Dispose();
				_nRowsWritten += i;
				if ( wu.SkipResult )
					_nRowsSkipped += i;
			}
			catch ( Exception e )
			{
				MessageBox.Show(
					"There was a fatal error when trying to update the database." +
					" All processing will stop.\n\nError Message:" + e.Message,
					"MPMileage: Fatal Database Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error );
				return true;	// Error - STOP!
			}
			return false;
		}
	}
}
