// Stand-in for the Jet engine's SQL dialect: turns the Jet SQL the database library writes into SQLite's.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Jet.OleDb
{
    internal static class JetSql
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        // #dates#, "strings", True/False, TOP n, DELETE *, and ? (or ?n) parameters as @p1, @p2 ...
        public static string Translate(string sql)
        {
            StringBuilder sb = new StringBuilder();
            int param = 0;
            string prev = "", limit = null;
            bool ddl = Regex.IsMatch(sql, @"^\s*(CREATE|ALTER)\s", RegexOptions.IgnoreCase);
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '#')
                {
                    int end = i + 1;
                    for (; end < sql.Length; end++)
                    {
                        if (sql[end] != c) continue;
                        if (c != '#' && end + 1 < sql.Length && sql[end + 1] == c) { end++; continue; }
                        break;
                    }
                    if (end >= sql.Length) throw new FormatException("Unterminated " + c + " in SQL: " + sql);
                    string body = sql.Substring(i + 1, end - i - 1);
                    if (c == '#')
                        body = DateTime.Parse(body, CultureInfo.InvariantCulture).ToString(DateFormat);
                    else if (c == '"')
                        body = body.Replace("\"\"", "\"").Replace("'", "''");
                    sb.Append('\'').Append(body).Append('\'');
                    i = end;
                    prev = "";
                }
                else if (c == '?')
                {
                    int n = 0;
                    while (i + 1 < sql.Length && char.IsDigit(sql[i + 1])) n = n * 10 + (sql[++i] - '0');
                    sb.Append("@p").Append(n > 0 ? n : ++param);
                    prev = "";
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    int end = i;
                    while (end < sql.Length && (char.IsLetterOrDigit(sql[end]) || sql[end] == '_')) end++;
                    string word = sql.Substring(i, end - i), up = word.ToUpperInvariant();
                    Match top = Regex.Match(sql.Substring(end), @"^\s+(\d+)");
                    // Jet's TOP n also returns the rows tied with the nth under ORDER BY, while
                    // the LIMIT it becomes here stops at exactly n rows.
                    if (up == "TOP" && prev == "SELECT" && top.Success)
                    {
                        limit = top.Groups[1].Value;
                        end += top.Length;
                    }
                    else if (up == "TRUE" || up == "FALSE") sb.Append(up == "TRUE" ? "1" : "0");
                    else if (up == "INTEGER" && ddl) sb.Append("INT");  // Jet's Integer is a Long (Int32)
                    else sb.Append(word);
                    prev = up;
                    i = end - 1;
                }
                else if (c == '*' && prev == "DELETE")
                {
                    prev = "";
                }
                else
                {
                    if (c == ';' && limit != null) { sb.Append(" LIMIT ").Append(limit); limit = null; }
                    if (!char.IsWhiteSpace(c)) prev = "";
                    sb.Append(c);
                }
            }
            if (limit != null) sb.Append(" LIMIT ").Append(limit);
            return sb.ToString();
        }

        // A parameter value as SQLite stores it (dates as text that sorts in time order)
        public static object Value(object v)
        {
            if (v == null) return DBNull.Value;
            if (v is DateTime) return ((DateTime)v).ToString(DateFormat, CultureInfo.InvariantCulture);
            return v;
        }
        public static bool IsDate(string s)
        {
            DateTime dt;
            return DateTime.TryParseExact(s, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
        }
        public static DateTime Date(string s)
        {
            return DateTime.ParseExact(s, DateFormat, CultureInfo.InvariantCulture);
        }

        // Jet's ALTER TABLE ... ADD CONSTRAINT (SQLite has none: the table is made anew with it)
        // and ADD COLUMN ... NOT NULL (SQLite needs a default for the rows already there)
        public static bool AlterTable(OleDbConnection conn, string sql)
        {
            Match m = Regex.Match(sql, @"^\s*ALTER\s+TABLE\s+(\w+)\s+ADD\s+(CONSTRAINT\s+.*?);?\s*$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success)
            {
                string table = m.Groups[1].Value;
                string ddl = (string)Run(conn, "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @t;", true, table);
                ddl = ddl.Substring(0, ddl.LastIndexOf(')')) + ", " + m.Groups[2].Value + ")";
                Run(conn, "ALTER TABLE " + table + " RENAME TO " + table + "_old;", false);
                Run(conn, ddl, false);
                Run(conn, "INSERT INTO " + table + " SELECT * FROM " + table + "_old;", false);
                Run(conn, "DROP TABLE " + table + "_old;", false);
                return true;
            }
            m = Regex.Match(sql, @"^\s*ALTER\s+TABLE\s+\w+\s+ADD\s+COLUMN\s+\w+\s+(\w+).*NOT\s+NULL", RegexOptions.IgnoreCase);
            if (m.Success && !Regex.IsMatch(sql, @"\sDEFAULT\s", RegexOptions.IgnoreCase))
            {
                string def = m.Groups[1].Value.ToUpperInvariant().Contains("CHAR") ? "''" : "0";
                Run(conn, Translate(sql.TrimEnd(' ', ';') + " DEFAULT " + def + ";"), false);
                return true;
            }
            return false;
        }
        private static object Run(OleDbConnection conn, string sql, bool scalar, string table = null)
        {
            using (SqliteCommand c = conn.Sqlite.CreateCommand())
            {
                c.Transaction = conn.Active;
                c.CommandText = sql;
                c.Parameters.AddWithValue("@t", table);
                return scalar ? c.ExecuteScalar() : c.ExecuteNonQuery();
            }
        }
    }
}
