// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb), working over SQLite through
// Mono.Data.Sqlite. Fill builds the table from the command's reader, so a DataSet holds the same
// typed values as an OleDbDataReader.
namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter() { }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbCommand SelectCommand { get; set; }

        // Opens the connection when it is closed and closes it again afterwards, as the real one does.
        public int Fill(DataSet dataSet, string srcTable)
        {
            OleDbConnection c = SelectCommand.Connection;
            bool open = c.State == ConnectionState.Open;
            if (!open)
                c.Open();
            try
            {
                using (OleDbDataReader r = SelectCommand.ExecuteReader())
                {
                    var table = new DataTable(srcTable);
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        string name = r.GetName(i);
                        for (int k = 1; table.Columns.Contains(name); k++)
                            name = r.GetName(i) + k;
                        table.Columns.Add(name, r.GetFieldType(i));
                    }
                    var values = new object[r.FieldCount];
                    while (r.Read())
                    {
                        r.GetValues(values);
                        table.Rows.Add(values);
                    }
                    table.AcceptChanges();
                    dataSet.Tables.Add(table);
                    return table.Rows.Count;
                }
            }
            finally
            {
                if (!open)
                    c.Close();
            }
        }

        public void Dispose()
        {
        }
    }
}
