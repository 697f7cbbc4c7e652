// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb), working over SQLite through
// Mono.Data.Sqlite. Values come typed as Jet gives them: Int32 for INTEGER columns and counts,
// Boolean for BIT, DateTime for DATETIME, String for text.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        readonly string[] names;
        readonly Type[] types;
        readonly List<object[]> rows = new List<object[]>();
        readonly int recordsAffected;
        int position = -1;
        bool closed;

        internal OleDbConnection ConnectionToClose;

        internal OleDbDataReader(SqliteDataReader r)
        {
            int n = r.FieldCount;
            names = new string[n];
            types = new Type[n];
            for (int i = 0; i < n; i++)
            {
                names[i] = r.GetName(i);
                // A declared column type fixes the field type; an expression takes its values' type.
                if (!string.IsNullOrEmpty(r.GetDataTypeName(i)))
                    types[i] = JetType(r.GetFieldType(i));
            }
            // This stub reads every row into memory when the reader is built, unlike the real
            // OleDbDataReader, which fetches rows as Read advances.
            while (r.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    object v = r.IsDBNull(i) ? DBNull.Value : r.GetValue(i);
                    if (v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue)
                        v = (int)(long)v;
                    if (types[i] == null && v != DBNull.Value)
                        types[i] = v.GetType();
                    row[i] = v;
                }
                rows.Add(row);
            }
            for (int i = 0; i < n; i++)
                if (types[i] == null)
                    types[i] = typeof(object);
            recordsAffected = r.RecordsAffected;
        }

        static Type JetType(Type t)
        {
            return t == typeof(long) ? typeof(int) : t;
        }

        object[] Row
        {
            get
            {
                if (closed || position < 0 || position >= rows.Count)
                    throw new InvalidOperationException("No data exists for the row/column.");
                return rows[position];
            }
        }

        public override bool Read()
        {
            if (closed)
                throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
            if (position < rows.Count)
                position++;
            return position < rows.Count;
        }

        public override void Close()
        {
            if (closed)
                return;
            closed = true;
            if (ConnectionToClose != null)
                ConnectionToClose.Close();
        }

        public override bool NextResult() { return false; }
        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return names.Length; } }
        public override bool HasRows { get { return rows.Count > 0; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return recordsAffected; } }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override string GetName(int ordinal) { return names[ordinal]; }
        public override Type GetFieldType(int ordinal) { return types[ordinal]; }
        /// <summary>
        /// In this stub this gives the .NET type name, such as Int32, whereas the real reader
        /// returns the OLE DB type name, such as DBTYPE_I4.
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return types[ordinal].Name; }

        public override int GetOrdinal(string name)
        {
            int i = Array.IndexOf(names, name);
            if (i < 0)
                i = Array.FindIndex(names, x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0)
                throw new IndexOutOfRangeException(name);
            return i;
        }

        public override object GetValue(int ordinal) { return Row[ordinal]; }

        public override int GetValues(object[] values)
        {
            object[] row = Row;
            int n = Math.Min(values.Length, row.Length);
            Array.Copy(row, values, n);
            return n;
        }

        public override bool IsDBNull(int ordinal) { return Row[ordinal] == DBNull.Value; }

        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(Row[ordinal], CultureInfo.InvariantCulture); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(Row[ordinal], CultureInfo.InvariantCulture); }
        public override char GetChar(int ordinal) { return Convert.ToChar(Row[ordinal], CultureInfo.InvariantCulture); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(Row[ordinal], CultureInfo.InvariantCulture); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(Row[ordinal], CultureInfo.InvariantCulture); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(Row[ordinal], CultureInfo.InvariantCulture); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(Row[ordinal], CultureInfo.InvariantCulture); }
        public override Guid GetGuid(int ordinal) { return (Guid)Row[ordinal]; }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(Row[ordinal], CultureInfo.InvariantCulture); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(Row[ordinal], CultureInfo.InvariantCulture); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(Row[ordinal], CultureInfo.InvariantCulture); }
        public override string GetString(int ordinal) { return (string)Row[ordinal]; }

        /// <summary>
        /// GetBytes and GetChars always throw in this stub, whereas the real reader copies binary
        /// or text column data into the buffer.
        /// </summary>
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            throw new NotSupportedException();
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            throw new NotSupportedException();
        }

        // Lets a Repeater or DataBinder.Eval bind to the reader.
        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }
    }
}
