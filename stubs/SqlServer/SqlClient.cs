// Stands in for SQL Server: the System.Data.SqlClient members the program calls, handing the work on to SQLite.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    /// <summary>
    /// "Server=folder;Database=name;User Id=..;Password =.." opens the SQLite file folder/name.db; a file that
    /// doesn't exist yet is made from db/OBSAVEX.sql beside the program. User Id and Password are not used.
    /// </summary>
    public class SqlConnection : IDisposable
    {
        internal SqliteConnection Sqlite;
        string server = "", database = "";

        /// <summary>
        /// SqlClient throws ArgumentException for a part without '=' or for a keyword it does not
        /// know. This constructor skips such parts and keeps only Server and Database, with the
        /// last occurrence of each winning.
        /// </summary>
        public SqlConnection(string connectionString)
        {
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = part.Substring(0, eq).Trim().ToLowerInvariant();
                if (key == "server")
                    server = part.Substring(eq + 1).Trim();
                else if (key == "database")
                    database = part.Substring(eq + 1).Trim();
            }
        }

        public void Open()
        {
            if (server == "" || database == "")
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            string file = Path.Combine(server, database + ".db");
            string schema = null;
            if (!File.Exists(file))
                schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", "OBSAVEX.sql"));
            Sqlite = new SqliteConnection("Data Source=" + file);
            Sqlite.Open();
            if (schema == null)
                return;
            try
            {
                using (SqliteCommand cmd = new SqliteCommand(TSql.Schema(schema), Sqlite))
                    cmd.ExecuteNonQuery();
            }
            catch
            {
                Close();
                File.Delete(file);
                throw;
            }
        }

        public void Close()
        {
            if (Sqlite != null)
                Sqlite.Dispose();
            Sqlite = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class SqlParameterCollection
    {
        internal List<KeyValuePair<string, object>> Values = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// SqlClient's AddWithValue returns the SqlParameter it adds, and a parameter whose value
        /// is null is reported by the server as not supplied. Here nothing is returned, and null is
        /// stored as DBNull.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            // Dates are kept as the text GETDATE() gives, so they compare with it.
            if (value is DateTime)
                value = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            Values.Add(new KeyValuePair<string, object>(parameterName, value ?? DBNull.Value));
        }
    }

    public class SqlCommand
    {
        readonly string text;
        readonly SqlConnection connection;
        readonly SqlParameterCollection parameters = new SqlParameterCollection();

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            text = cmdText;
            this.connection = connection;
        }

        public SqlParameterCollection Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// SqlClient returns -1 when nothing in the batch is an INSERT, UPDATE or DELETE. Here that
        /// case gives 0, because changes starts at 0 and each count is clamped at 0.
        /// </summary>
        public int ExecuteNonQuery()
        {
            int changes;
            TSql.Run(connection, text, parameters, null, out changes);
            return changes;
        }

        public object ExecuteScalar()
        {
            int changes;
            return TSql.Run(connection, text, parameters, null, out changes);
        }
    }

    public class SqlDataAdapter
    {
        readonly string text;
        readonly SqlConnection connection;

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            text = selectCommandText;
            connection = selectConnection;
        }

        /// <summary>
        /// Unlike DbDataAdapter.Fill, this does not open a closed connection for the call. It also
        /// returns the table's whole row count rather than the number of rows this call added.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            int changes;
            TSql.Run(connection, text, new SqlParameterCollection(), dataTable, out changes);
            return dataTable.Rows.Count;
        }
    }

    /// <summary>Runs T-SQL on SQLite, rewriting what the program sends into SQLite's.</summary>
    static class TSql
    {
        const RegexOptions I = RegexOptions.IgnoreCase;

        /// <summary>
        /// Runs the statements in turn. The first that gives rows fills fill, if given, and its first value is
        /// returned; changes is the sum of the rows the others changed.
        /// </summary>
        internal static object Run(SqlConnection conn, string tsql, SqlParameterCollection ps, DataTable fill, out int changes)
        {
            object first = null;
            bool read = false;
            changes = 0;
            foreach (string[] st in Translate(tsql))
            {
                string sql = st[0];
                // SqlClient sends the whole batch for the server to run. Here each statement runs
                // on its own, and an IF EXISTS is settled by a separate SELECT EXISTS query before
                // one of its branches runs.
                if (st.Length == 3)
                {
                    using (SqliteCommand exists = Command(conn, "SELECT EXISTS (" + st[0] + ")", ps))
                        sql = Convert.ToInt64(exists.ExecuteScalar()) == 1 ? st[1] : st[2];
                    if (sql.Trim() == "")
                        continue;
                }
                bool query = Regex.IsMatch(sql, @"^\s*(SELECT|WITH)\b", I);
                using (SqliteCommand cmd = Command(conn, sql, ps))
                {
                    if (read || !query)
                        changes += Math.Max(0, cmd.ExecuteNonQuery());
                    else if (fill != null)
                        new SqliteDataAdapter(cmd).Fill(fill);
                    else
                        first = cmd.ExecuteScalar();
                }
                read = read || query;
            }
            return first;
        }

        static SqliteCommand Command(SqlConnection conn, string sql, SqlParameterCollection ps)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn.Sqlite);
            foreach (KeyValuePair<string, object> p in ps.Values)
                if (Regex.IsMatch(sql, Regex.Escape(p.Key) + @"\b"))
                    cmd.Parameters.Add(new SqliteParameter(p.Key, p.Value));
            return cmd;
        }

        /// <summary>
        /// Splits T-SQL at its semicolons into SQLite statements. "IF EXISTS (q) a ELSE b" comes back as {q, a, b}.
        /// </summary>
        internal static List<string[]> Translate(string tsql)
        {
            // Quoted literals are set aside as \u0001n\u0002 while the rest is rewritten.
            List<string> literals = new List<string>();
            string text = Regex.Replace(tsql, "'(?:[^']|'')*'", m =>
            {
                literals.Add(DateLiteral(m.Value));
                return "\u0001" + (literals.Count - 1) + "\u0002";
            });

            List<string[]> statements = new List<string[]>();
            foreach (string s in text.Split(';'))
            {
                if (s.Trim() == "")
                    continue;
                Match m = Regex.Match(s, @"^\s*IF\s+EXISTS\s*\(", I);
                if (!m.Success)
                {
                    statements.Add(new[] { Rewrite(s, literals) });
                    continue;
                }
                int close = Close(s, m.Length - 1);
                string rest = s.Substring(close + 1);
                int otherwise = Else(rest);
                statements.Add(new[]
                {
                    Rewrite(s.Substring(m.Length, close - m.Length), literals),
                    Rewrite(otherwise < 0 ? rest : rest.Substring(0, otherwise), literals),
                    otherwise < 0 ? "" : Rewrite(rest.Substring(otherwise + 4), literals)
                });
            }
            return statements;
        }

        static string Rewrite(string s, List<string> literals)
        {
            // + beside a literal or a CONVERT to VARCHAR joins text.
            for (int i = s.IndexOf('+'); i >= 0; i = s.IndexOf('+', i + 1))
            {
                string left = s.Substring(0, i).TrimEnd(), right = s.Substring(i + 1).TrimStart();
                if (left.EndsWith("\u0002") || right.StartsWith("\u0001") || EndsWithVarchar(left)
                    || Regex.IsMatch(right, @"^CONVERT\s*\(\s*N?VARCHAR\b", I))
                {
                    s = s.Substring(0, i) + "||" + s.Substring(i + 1);
                    i++;
                }
            }

            // CONVERT, innermost (last) first.
            MatchCollection converts;
            while ((converts = Regex.Matches(s, @"\bCONVERT\s*\(", I)).Count > 0)
            {
                Match m = converts[converts.Count - 1];
                int close = Close(s, m.Index + m.Length - 1);
                List<string> args = Args(s.Substring(m.Index + m.Length, close - m.Index - m.Length));
                s = s.Substring(0, m.Index) + ConvertTo(args) + s.Substring(close + 1);
            }

            s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", I);
            s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", I);
            s = Regex.Replace(s, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", I);
            s = Regex.Replace(s, @"\bDELETE\s+(?!FROM\b)", "DELETE FROM ", I);

            // SELECT TOP n ... -> SELECT ... LIMIT n, at the end of the SELECT's own brackets.
            Match top;
            while ((top = Regex.Match(s, @"\bSELECT\s+TOP\s+(\d+)\s", I)).Success)
            {
                int end = top.Index, depth = 0;
                for (; end < s.Length; end++)
                {
                    if (s[end] == '(')
                        depth++;
                    else if (s[end] == ')' && --depth < 0)
                        break;
                }
                s = s.Substring(0, end) + " LIMIT " + top.Groups[1].Value + s.Substring(end);
                s = s.Substring(0, top.Index) + "SELECT " + s.Substring(top.Index + top.Length);
            }

            return Regex.Replace(s, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
        }

        static string ConvertTo(List<string> args)
        {
            string type = args[0].Trim().ToUpperInvariant(), x = args[1];
            if (type == "INT")
                return "CAST(" + x + " AS INTEGER)";
            if (type == "DATE")
                return "date(" + x + ")";
            Match varchar = Regex.Match(type, @"^N?VARCHAR\s*(\(\s*(\d+)\s*\))?$");
            string style = args.Count > 2 ? args[2].Trim() : "";
            // SQL Server accepts many more CONVERT target types and styles. This stub throws
            // NotSupportedException for anything but INT, DATE, and VARCHAR or NVARCHAR with no
            // style or with style 103, 108 or 121.
            if (!varchar.Success || (style != "" && style != "103" && style != "108" && style != "121"))
                throw new NotSupportedException("CONVERT(" + string.Join(",", args) + ")");
            string result = style == "103" ? "strftime('%d/%m/%Y', " + x + ")"
                : style == "108" ? "strftime('%H:%M:%S', " + x + ")"
                : style == "121" ? "strftime('%Y-%m-%d %H:%M:%f', " + x + ")"
                : "CAST(" + x + " AS TEXT)";
            return varchar.Groups[2].Success ? "substr(" + result + ", 1, " + varchar.Groups[2].Value + ")" : result;
        }

        // True when s ends with a CONVERT(VARCHAR...) call.
        static bool EndsWithVarchar(string s)
        {
            if (!s.EndsWith(")"))
                return false;
            int depth = 0;
            for (int j = s.Length - 1; j >= 0; j--)
            {
                if (s[j] == ')')
                    depth++;
                else if (s[j] == '(' && --depth == 0)
                    return Regex.IsMatch(s.Substring(0, j), @"\bCONVERT\s*$", I) && Regex.IsMatch(s.Substring(j + 1), @"^\s*N?VARCHAR\b", I);
            }
            return false;
        }

        // The index of the ')' that closes the '(' at open.
        static int Close(string s, int open)
        {
            int depth = 0;
            for (int j = open; j < s.Length; j++)
            {
                if (s[j] == '(')
                    depth++;
                else if (s[j] == ')' && --depth == 0)
                    return j;
            }
            throw new InvalidOperationException("Unclosed bracket in: " + s);
        }

        // The index of the ELSE of an IF, outside brackets and CASE ... END; -1 when there is none.
        static int Else(string s)
        {
            int depth = 0, cases = 0;
            foreach (Match m in Regex.Matches(s, @"\(|\)|\b(CASE|END|ELSE)\b", I))
            {
                string w = m.Value.ToUpperInvariant();
                if (w == "(")
                    depth++;
                else if (w == ")")
                    depth--;
                else if (w == "CASE")
                    cases++;
                else if (w == "END")
                    cases--;
                else if (depth == 0 && cases == 0)
                    return m.Index;
            }
            return -1;
        }

        // The arguments of a call, split at the commas outside brackets.
        static List<string> Args(string s)
        {
            List<string> args = new List<string>();
            int depth = 0, start = 0;
            for (int j = 0; j < s.Length; j++)
            {
                if (s[j] == '(')
                    depth++;
                else if (s[j] == ')')
                    depth--;
                else if (s[j] == ',' && depth == 0)
                {
                    args.Add(s.Substring(start, j - start));
                    start = j + 1;
                }
            }
            args.Add(s.Substring(start));
            return args;
        }

        // A month/day/year literal, as SQL Server reads it for a DATETIME, in SQLite's date text.
        static string DateLiteral(string literal)
        {
            DateTime d;
            string[] forms = { "M/d/yyyy", "M/d/yyyy H:mm", "M/d/yyyy H:mm:ss" };
            if (DateTime.TryParseExact(literal.Substring(1, literal.Length - 2), forms, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            return literal;
        }

        /// <summary>
        /// The schema in SQLite's words: identity keys become AUTOINCREMENT keys, and triggers give each ROWVERSION
        /// column a new number from a counter on every insert and update, and turn 'True'/'False' in a BIT into 1/0.
        /// </summary>
        internal static string Schema(string tsql)
        {
            StringBuilder sb = new StringBuilder("CREATE TABLE Row_Version (Last INTEGER);\nINSERT INTO Row_Version VALUES (0);\n");
            foreach (string st in tsql.Split(';'))
            {
                string s = Regex.Replace(st, @"\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY\b", "INTEGER PRIMARY KEY AUTOINCREMENT", I);
                sb.Append(Regex.Replace(s, @"\bROWVERSION\b", "INTEGER", I)).Append(";\n");
                Match table = Regex.Match(st, @"\bCREATE\s+TABLE\s+(\w+)", I);
                List<string> sets = new List<string>();
                foreach (Match c in Regex.Matches(st, @"(\w+)\s+(ROWVERSION|BIT)\b", I))
                {
                    string col = c.Groups[1].Value;
                    sets.Add(c.Groups[2].Value.ToUpperInvariant() == "BIT"
                        ? col + " = CASE UPPER(" + col + ") WHEN 'TRUE' THEN 1 WHEN 'FALSE' THEN 0 ELSE " + col + " END"
                        : col + " = (SELECT Last FROM Row_Version)");
                }
                if (!table.Success || sets.Count == 0)
                    continue;
                foreach (string when in new[] { "INSERT", "UPDATE" })
                    sb.AppendFormat("CREATE TRIGGER {0}_{1} AFTER {1} ON {0} BEGIN UPDATE Row_Version SET Last = Last + 1; UPDATE {0} SET {2} WHERE rowid = NEW.rowid; END;\n",
                        table.Groups[1].Value, when, string.Join(", ", sets));
            }
            return sb.ToString();
        }
    }
}
