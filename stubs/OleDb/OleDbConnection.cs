// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb), working over SQLite through
// Mono.Data.Sqlite. The "Access database" named by Data Source is a SQLite file; when it is
// missing it is created from the schema script beside it (same name, extension .sql).
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        static readonly object createLock = new object();

        internal SqliteConnection Inner;

        static OleDbConnection()
        {
            JetSql.RegisterFunctions();
        }

        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public void Open()
        {
            if (Inner != null)
                throw new InvalidOperationException("The connection is already open.");
            string path = DataSourcePath(ConnectionString);
            EnsureDatabase(path);
            var c = new SqliteConnection(SqliteConnectionString(path));
            c.Open();
            Inner = c;
        }

        public void Close()
        {
            if (Inner != null)
            {
                Inner.Dispose();
                Inner = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        static string SqliteConnectionString(string path)
        {
            var b = new SqliteConnectionStringBuilder();
            b.DataSource = path;
            return b.ToString();
        }

        // "Provider=...;Data Source=<path>", where <path> may start with |DataDirectory|.
        static string DataSourcePath(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            var b = new DbConnectionStringBuilder();
            b.ConnectionString = connectionString;
            object value;
            if (!b.TryGetValue("Data Source", out value) || string.IsNullOrEmpty(value as string))
                throw new ArgumentException("The connection string has no Data Source.");
            string path = ((string)value).Replace('\\', Path.DirectorySeparatorChar);
            const string token = "|DataDirectory|";
            if (path.StartsWith(token, StringComparison.OrdinalIgnoreCase))
                path = Path.Combine(DataDirectory(), path.Substring(token.Length).TrimStart('/', '\\'));
            return Path.GetFullPath(path);
        }

        // ASP.NET (also Mono's) sets DataDirectory to <site>/App_Data; elsewhere use the App_Data
        // folder of the site root the program runs from (its bin folder's parent).
        static string DataDirectory()
        {
            string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
            if (!string.IsNullOrEmpty(dir))
                return dir;
            string root = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            if (string.Equals(Path.GetFileName(root), "bin", StringComparison.OrdinalIgnoreCase))
                root = Path.GetDirectoryName(root);
            return Path.Combine(root, "App_Data");
        }

        // Builds the database in a temporary file and moves it into place, so that no request
        // (of this process or another) ever opens a half-made database.
        static void EnsureDatabase(string path)
        {
            if (File.Exists(path))
                return;
            lock (createLock)
            {
                if (File.Exists(path))
                    return;
                string script = Path.ChangeExtension(path, ".sql");
                if (!File.Exists(script))
                    throw new FileNotFoundException("Database file not found, and no schema script to create it from.", path);
                string tmp = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
                try
                {
                    using (var c = new SqliteConnection(SqliteConnectionString(tmp)))
                    {
                        c.Open();
                        using (SqliteTransaction tx = c.BeginTransaction())
                        {
                            foreach (string statement in JetSql.SplitScript(File.ReadAllText(script)))
                            {
                                using (var cmd = c.CreateCommand())
                                {
                                    cmd.Transaction = tx;
                                    cmd.CommandText = JetSql.Translate(statement, null);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            tx.Commit();
                        }
                    }
                    try
                    {
                        File.Move(tmp, path);
                    }
                    catch (IOException)
                    {
                        // Another process got there first.
                        if (!File.Exists(path))
                            throw;
                    }
                }
                finally
                {
                    if (File.Exists(tmp))
                        File.Delete(tmp);
                }
            }
        }
    }
}
