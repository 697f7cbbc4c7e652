// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb), working over SQLite through
// Mono.Data.Sqlite. JetSql turns the Jet SQL the project sends into SQLite SQL:
//   @name markers      -> @p0, @p1, ... by order of first appearance (a repeated name is one value)
//   select top N       -> ... LIMIT N at the end of that select (also in sub-selects)
//   True / False       -> 1 / 0 (BIT columns hold 0/1)
//   #date#             -> 'yyyy-MM-dd HH:mm:ss' (the form dates are stored in, so they sort as text)
//   "text"             -> 'text' (Jet string literal)
//   now(), dateadd()   -> SQLite functions registered here
//   CREATE TABLE       -> text columns COLLATE NOCASE (Jet compares text case-insensitively),
//                         COUNTER -> INTEGER (rowid), DEFAULT Now() -> DEFAULT (now())
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        // SQLite binds registered functions to a connection when it opens.
        public static void RegisterFunctions()
        {
            SqliteFunction.RegisterFunction(typeof(NowFunction));
            SqliteFunction.RegisterFunction(typeof(DateAddFunction));
        }

        public static string FormatDate(DateTime d)
        {
            return d.ToString(d.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff",
                CultureInfo.InvariantCulture);
        }

        // A parameter value as stored: null -> NULL, DateTime -> sortable text, bool -> 1/0.
        public static object ToStorage(object value, OleDbType type)
        {
            if (value == null || value == DBNull.Value)
                return DBNull.Value;
            if (value is DateTime)
                return FormatDate((DateTime)value);
            if (value is bool)
                return (bool)value ? 1 : 0;
            DateTime d;
            if (type == OleDbType.Date && value is string
                && DateTime.TryParse((string)value, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                return FormatDate(d);
            return value;
        }

        // Splits a script on ';' outside quotes and brackets; drops "--" comment lines and empty statements.
        public static List<string> SplitScript(string script)
        {
            var list = new List<string>();
            var sb = new StringBuilder();
            char quote = '\0';
            foreach (string line in script.Replace("\r", "").Split('\n'))
            {
                if (quote == '\0' && line.TrimStart().StartsWith("--"))
                    continue;
                foreach (char c in line)
                {
                    if (quote != '\0')
                    {
                        if (c == quote)
                            quote = '\0';
                    }
                    else if (c == '\'' || c == '"')
                        quote = c;
                    else if (c == '[')
                        quote = ']';
                    else if (c == ';')
                    {
                        Add(list, sb);
                        continue;
                    }
                    sb.Append(c);
                }
                sb.Append('\n');
            }
            Add(list, sb);
            return list;
        }

        static void Add(List<string> list, StringBuilder sb)
        {
            string s = sb.ToString().Trim();
            if (s.Length > 0)
                list.Add(s);
            sb.Length = 0;
        }

        static bool IsWordStart(char c) { return char.IsLetter(c) || c == '_'; }
        static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_'; }

        // Translates one Jet statement. names receives the distinct @markers, in order.
        public static string Translate(string sql, List<string> names)
        {
            if (names == null)
                names = new List<string>();
            sql = sql.Trim().TrimEnd(';');
            var sb = new StringBuilder(sql.Length + 16);
            var limits = new Dictionary<int, string>();
            int depth = 0, i = 0, n = sql.Length;
            string prev = null; // the last word, while only blanks follow it
            while (i < n)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '[')
                {
                    char end = c == '[' ? ']' : c;
                    int j = i + 1;
                    while (j < n)
                    {
                        if (sql[j] == end)
                        {
                            if (end != ']' && j + 1 < n && sql[j + 1] == end)
                            {
                                j += 2;
                                continue;
                            }
                            break;
                        }
                        j++;
                    }
                    j = Math.Min(j + 1, n);
                    if (c == '"')
                    {
                        string text = sql.Substring(i + 1, Math.Max(0, j - i - 2)).Replace("\"\"", "\"");
                        sb.Append('\'').Append(text.Replace("'", "''")).Append('\'');
                    }
                    else
                        sb.Append(sql, i, j - i);
                    i = j;
                    prev = null;
                    continue;
                }
                if (c == '#')
                {
                    int j = sql.IndexOf('#', i + 1);
                    DateTime d;
                    if (j > i && DateTime.TryParse(sql.Substring(i + 1, j - i - 1), CultureInfo.InvariantCulture,
                        DateTimeStyles.None, out d))
                    {
                        sb.Append('\'').Append(FormatDate(d)).Append('\'');
                        i = j + 1;
                        prev = null;
                        continue;
                    }
                }
                if (c == '@' && i + 1 < n && IsWordChar(sql[i + 1]))
                {
                    int j = i + 1;
                    while (j < n && IsWordChar(sql[j]))
                        j++;
                    string name = sql.Substring(i, j - i);
                    int k = names.FindIndex(x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
                    if (k < 0)
                    {
                        k = names.Count;
                        names.Add(name);
                    }
                    sb.Append("@p").Append(k);
                    i = j;
                    prev = null;
                    continue;
                }
                if (char.IsDigit(c))
                {
                    int j = i;
                    while (j < n && IsWordChar(sql[j]))
                        j++;
                    sb.Append(sql, i, j - i);
                    i = j;
                    prev = null;
                    continue;
                }
                if (IsWordStart(c))
                {
                    int j = i;
                    while (j < n && IsWordChar(sql[j]))
                        j++;
                    string word = sql.Substring(i, j - i);
                    string lower = word.ToLowerInvariant();
                    int after = j;
                    while (after < n && char.IsWhiteSpace(sql[after]))
                        after++;
                    // This stub turns TOP N into LIMIT N, which returns exactly N rows, whereas
                    // Jet's TOP also returns rows tied with the last one on the ORDER BY columns.
                    // TOP N PERCENT is not handled either: the number becomes a row limit and
                    // PERCENT stays in the text, while Jet returns that share of the rows.
                    if (lower == "top" && (prev == "select" || prev == "distinct") && after < n && char.IsDigit(sql[after]))
                    {
                        int k = after;
                        while (k < n && char.IsDigit(sql[k]))
                            k++;
                        limits[depth] = sql.Substring(after, k - after);
                        i = k;
                        continue;
                    }
                    if ((lower == "true" || lower == "false") && (after >= n || sql[after] != '('))
                        sb.Append(lower == "true" ? "1" : "0");
                    else
                        sb.Append(word);
                    i = j;
                    prev = lower;
                    continue;
                }
                if (c == '(')
                    depth++;
                else if (c == ')')
                {
                    string limit;
                    if (limits.TryGetValue(depth, out limit))
                    {
                        sb.Append(" LIMIT ").Append(limit);
                        limits.Remove(depth);
                    }
                    depth--;
                }
                if (!char.IsWhiteSpace(c))
                    prev = null;
                sb.Append(c);
                i++;
            }
            string top;
            if (limits.TryGetValue(0, out top))
                sb.Append(" LIMIT ").Append(top);
            string result = sb.ToString();
            if (Regex.IsMatch(result, @"^\s*create\s+table\b", RegexOptions.IgnoreCase))
            {
                result = Regex.Replace(result, @"\b(VARCHAR\s*\(\s*\d+\s*\)|VARCHAR|LONGTEXT|TEXT|MEMO)(?=\s*[,)\s])",
                    "$1 COLLATE NOCASE", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"\bCOUNTER\b", "INTEGER", RegexOptions.IgnoreCase);
                result = Regex.Replace(result, @"\bDEFAULT\s+(\w+\s*\(\s*\))", "DEFAULT ($1)", RegexOptions.IgnoreCase);
            }
            return result;
        }

        static DateTime ToDate(object value)
        {
            if (value is DateTime)
                return (DateTime)value;
            return DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        // Jet Now(): local time, whole seconds.
        [SqliteFunction(Name = "now", Arguments = 0, FuncType = FunctionType.Scalar)]
        sealed class NowFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                DateTime now = DateTime.Now;
                return FormatDate(now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond)));
            }
        }

        // Jet DateAdd(interval, number, date).
        [SqliteFunction(Name = "dateadd", Arguments = 3, FuncType = FunctionType.Scalar)]
        sealed class DateAddFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] == DBNull.Value || args[1] == null || args[1] == DBNull.Value
                    || args[2] == null || args[2] == DBNull.Value)
                    return DBNull.Value;
                DateTime d = ToDate(args[2]);
                int k = (int)Math.Round(Convert.ToDouble(args[1], CultureInfo.InvariantCulture));
                switch (Convert.ToString(args[0], CultureInfo.InvariantCulture).ToLowerInvariant())
                {
                    case "yyyy": d = d.AddYears(k); break;
                    case "q": d = d.AddMonths(3 * k); break;
                    case "m": d = d.AddMonths(k); break;
                    case "y":
                    case "d":
                    case "w": d = d.AddDays(k); break;
                    case "ww": d = d.AddDays(7 * k); break;
                    case "h": d = d.AddHours(k); break;
                    case "n": d = d.AddMinutes(k); break;
                    case "s": d = d.AddSeconds(k); break;
                    default: throw new ArgumentException("Invalid procedure call: DateAdd interval " + args[0]);
                }
                return FormatDate(d);
            }
        }
    }
}
