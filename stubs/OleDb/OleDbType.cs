// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb), working over SQLite through
// Mono.Data.Sqlite. Only the members this project uses are present.
namespace System.Data.OleDb
{
    // Values as in System.Data.OleDb.OleDbType.
    public enum OleDbType
    {
        Integer = 3,
        Date = 7,
        Boolean = 11,
        VarChar = 200
    }
}
