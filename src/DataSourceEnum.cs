/*
 * Numbered kinds of data source: the Excel and Access file formats and three ODBC connection
 * styles.
 */
namespace MPMileage {
    internal enum DataSourceEnum
    {
        Unknown    = 0,
        ExcelXLS   = 1,
        ExcelXLSX  = 2,
        AccessMDB  = 3,
        AccessACCDB= 4,
        ODBC       = 5,
        ODBCFile   = 6,
        ODBCSystem = 7
    }
}
