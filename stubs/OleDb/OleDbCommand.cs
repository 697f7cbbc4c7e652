// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb), working over SQLite through
// Mono.Data.Sqlite. The command text is Jet SQL; JetSql turns it into SQLite SQL.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { }

        public OleDbCommand(string commandText)
        {
            CommandText = commandText;
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build("ExecuteNonQuery"))
                return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (OleDbDataReader r = ExecuteReader())
                return r.Read() ? r.GetValue(0) : null;
        }

        public OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        // The rows are read at once, so the SQLite statement holds no lock after this returns;
        // with CloseConnection the reader closes the connection when it is closed.
        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            using (SqliteCommand cmd = Build("ExecuteReader"))
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                var reader = new OleDbDataReader(r);
                if ((behavior & CommandBehavior.CloseConnection) != 0)
                    reader.ConnectionToClose = Connection;
                return reader;
            }
        }

        public void Dispose()
        {
        }

        // Markers bind by position: the n-th distinct @name in the text takes Parameters[n].
        SqliteCommand Build(string method)
        {
            if (string.IsNullOrEmpty(CommandText))
                throw new InvalidOperationException(method + ": CommandText property has not been initialized");
            if (Connection == null || Connection.Inner == null)
                throw new InvalidOperationException(method + " requires an open and available Connection.");
            var names = new List<string>();
            SqliteCommand cmd = Connection.Inner.CreateCommand();
            cmd.CommandText = JetSql.Translate(CommandText, names);
            if (names.Count > parameters.Count)
                throw new InvalidOperationException("No value given for one or more required parameters.");
            for (int i = 0; i < names.Count; i++)
            {
                var p = new SqliteParameter();
                p.ParameterName = "@p" + i;
                p.Value = JetSql.ToStorage(parameters[i].Value, parameters[i].OleDbType);
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
    }
}
