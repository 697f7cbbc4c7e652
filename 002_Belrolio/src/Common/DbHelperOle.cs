/*
 * Runs OleDb commands against the database named by the ConnectionString app setting. ExecuteSql,
 * GetSingle and Query each open and dispose their own connection; ExecuteReader hands the open
 * connection to the reader it returns. Every path goes through PrepareCommand, which opens the
 * connection and attaches the parameters, and then clears the parameter collection.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;

namespace Belrolio.Common
{
    /// <summary>
    /// OleDb data access helper: one connection per call; parameters bind by position.
    /// </summary>
    public abstract class DbHelperOle
    {
        // Public so that tests can point it at another database.
        public static string connectionString = ConfigurationManager.AppSettings["ConnectionString"];

        /// <summary>max(FieldName) of TableName, 0 when the table is empty.</summary>
        public static int GetMaxID(string FieldName, string TableName)
        {
            // FieldName and TableName go into the SQL as text, not as parameters; an empty table
            // yields NULL, which GetSingle turns into null and this method into 0.
            object obj = GetSingle("select max(" + FieldName + ") from " + TableName);
            return obj == null ? 0 : int.Parse(obj.ToString());
        }

        /// <summary>True when the count the query returns is above 0.</summary>
        public static bool Exists(string strSql, params OleDbParameter[] cmdParms)
        {
            object obj = GetSingle(strSql, cmdParms);
            // The query must return a number, such as a count(*); a non-numeric scalar makes
            // int.Parse throw.
            return obj != null && int.Parse(obj.ToString()) > 0;
        }

        public static int ExecuteSql(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            using (OleDbCommand cmd = new OleDbCommand(SQLString, connection))
            {
                PrepareCommand(cmd, connection, cmdParms);
                int rows = cmd.ExecuteNonQuery();
                // Clearing detaches the caller's parameters, because an OleDbParameter can belong
                // to only one collection; reusing one in another command would otherwise throw.
                cmd.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>The first column of the first row; null for no row and for DBNull.</summary>
        public static object GetSingle(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            using (OleDbCommand cmd = new OleDbCommand(SQLString, connection))
            {
                PrepareCommand(cmd, connection, cmdParms);
                object obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return obj == null || obj == DBNull.Value ? null : obj;
            }
        }

        /// <summary>The reader owns its connection: closing the reader closes it.</summary>
        public static OleDbDataReader ExecuteReader(string SQLString, params OleDbParameter[] cmdParms)
        {
            OleDbConnection connection = new OleDbConnection(connectionString);
            OleDbCommand cmd = new OleDbCommand(SQLString, connection);
            try
            {
                PrepareCommand(cmd, connection, cmdParms);
                // CloseConnection ties the connection's life to the reader, so callers must close
                // or dispose the reader; if anything fails first, the catch closes the connection,
                // since no reader exists yet to do it.
                OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                connection.Close();
                throw;
            }
        }

        public static DataSet Query(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            using (OleDbCommand cmd = new OleDbCommand(SQLString, connection))
            using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
            {
                PrepareCommand(cmd, connection, cmdParms);
                DataSet ds = new DataSet();
                // PrepareCommand has already opened the connection, so Fill leaves it open and the
                // using block closes it; the rows land in a table named "ds", reachable as
                // Tables[0].
                da.Fill(ds, "ds");
                cmd.Parameters.Clear();
                return ds;
            }
        }

        private static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, OleDbParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            if (cmdParms == null)
                return;
            foreach (OleDbParameter parm in cmdParms)
            {
                // OleDb treats a null Value as a parameter not supplied, so nulls are sent as
                // DBNull, which stores a database NULL.
                if (parm.Value == null)
                    parm.Value = DBNull.Value;
                cmd.Parameters.Add(parm);
            }
        }
    }
}
