// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb), working over SQLite through
// Mono.Data.Sqlite. Only the members this project uses are present.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public sealed class OleDbParameter
    {
        public OleDbParameter() { }

        public OleDbParameter(string name, OleDbType dbType)
        {
            ParameterName = name;
            OleDbType = dbType;
        }

        public OleDbParameter(string name, OleDbType dbType, int size) : this(name, dbType)
        {
            Size = size;
        }

        public string ParameterName { get; set; }
        public OleDbType OleDbType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }

    // Bound by position, as OLE DB does: the names play no part.
    public sealed class OleDbParameterCollection : List<OleDbParameter>
    {
    }
}
