// Stands in for the Pervasive PSQL engine that the cashier (007) and campaign (005) parts reach
// through its OLE DB and ODBC providers. No Pervasive engine or driver exists here, so this file
// and the OleDb/Odbc files beside it are compiled into those parts and hand the work on to SQLite
// (Mono.Data.Sqlite on the system's libsqlite3). The server and database names of a connection
// string pick the file <folder>/<server>/<database>.db; the folder comes from the environment
// variable POS_DB_FOLDER (default: ~/.local/share/PosDatabase). A database that does not exist is
// created from the schema that ships with the cashier part (007_CashierDLL/Database/schema.sql,
// embedded as the resource "Pervasive.schema.sql"). The Pervasive SQL the parts send and SQLite
// lacks (TOP n, IF, UCASE, CURDATE, LEFT, positional ? parameters) is translated here.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Pervasive
{
    internal static class PosDatabase
    {
        public const string FolderVariable = "POS_DB_FOLDER";
        const string SchemaResource = "Pervasive.schema.sql";
        static readonly object createLock = new object();

        static PosDatabase()
        {
            SqliteFunction.RegisterFunction(typeof(PvLeft));
            SqliteFunction.RegisterFunction(typeof(PvRight));
            SqliteFunction.RegisterFunction(typeof(PvTruncate));
        }

        public static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(FolderVariable);
                if (string.IsNullOrWhiteSpace(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PosDatabase");
                return folder;
            }
        }

        /// <summary>Reads the key/value pairs of a connection string (keys lower case, trimmed).</summary>
        public static Dictionary<string, string> ParseConnectionString(string connectionString)
        {
            var result = new Dictionary<string, string>();
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq <= 0) continue;
                result[part.Substring(0, eq).Trim().ToLowerInvariant()] = part.Substring(eq + 1).Trim();
            }
            return result;
        }

        static string Clean(string name, string empty)
        {
            name = (name ?? "").Trim();
            if (name == "") return empty;
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name.Replace('\\', '_').Replace('/', '_').Replace(':', '_');
        }

        public static string FilePath(string server, string database)
        {
            return Path.Combine(Path.Combine(Folder, Clean(server, "localhost")), Clean(database, "data") + ".db");
        }

        /// <summary>Opens the SQLite file for a server and database, creating it from the schema first.</summary>
        public static SqliteConnection Open(string server, string database)
        {
            string path = FilePath(server, database);
            lock (createLock)
            {
                if (!File.Exists(path))
                    Create(path);
            }
            var con = new SqliteConnection("Data Source=" + path + ";Version=3;Journal Mode=WAL");
            con.Open();
            using (var cmd = new SqliteCommand("PRAGMA busy_timeout=10000", con))
                cmd.ExecuteNonQuery();
            return con;
        }

        static void Create(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            string temp = path + ".new";
            if (File.Exists(temp)) File.Delete(temp);
            string schema;
            using (Stream s = typeof(PosDatabase).Assembly.GetManifestResourceStream(SchemaResource))
            {
                if (s == null) throw new InvalidOperationException("The POS database schema (" + SchemaResource + ") is not embedded in " + typeof(PosDatabase).Assembly.GetName().Name);
                using (var r = new StreamReader(s, Encoding.UTF8)) schema = r.ReadToEnd();
            }
            // Pervasive pads CHAR values with blanks and compares them without the trailing ones.
            schema = Regex.Replace(schema, @"\bTEXT\b", "TEXT COLLATE RTRIM");
            using (var con = new SqliteConnection("Data Source=" + temp + ";Version=3"))
            {
                con.Open();
                using (var tran = con.BeginTransaction())
                using (var cmd = new SqliteCommand(schema, con, tran))
                {
                    cmd.ExecuteNonQuery();
                    tran.Commit();
                }
                using (var cmd = new SqliteCommand("PRAGMA journal_mode=WAL", con))
                    cmd.ExecuteNonQuery();
            }
            File.Move(temp, path);
        }

        static readonly Regex topRegex = new Regex(@"^(\s*select\s+(?:distinct\s+)?)top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        static readonly Regex[] functionFrom =
        {
            new Regex(@"\bif\s*\(", RegexOptions.IgnoreCase),
            new Regex(@"\bucase\s*\(", RegexOptions.IgnoreCase),
            new Regex(@"\blcase\s*\(", RegexOptions.IgnoreCase),
            new Regex(@"\bcurdate\s*\(\s*\)", RegexOptions.IgnoreCase),
            new Regex(@"\bcurtime\s*\(\s*\)", RegexOptions.IgnoreCase),
            new Regex(@"\bnow\s*\(\s*\)", RegexOptions.IgnoreCase),
            new Regex(@"\bleft\s*\(", RegexOptions.IgnoreCase),
            new Regex(@"\bright\s*\(", RegexOptions.IgnoreCase),
        };
        static readonly string[] functionTo =
        {
            "iif(", "upper(", "lower(", "date('now','localtime')", "time('now','localtime')",
            "datetime('now','localtime')", "pv_left(", "pv_right(",
        };

        /// <summary>
        /// Turns a Pervasive statement into SQLite's: outside quoted text and names, TOP n becomes
        /// LIMIT n, the functions SQLite lacks get theirs, and each ? becomes @p0, @p1, ... in order.
        /// </summary>
        public static string Translate(string sql, out int placeholders)
        {
            placeholders = 0;
            var sb = new StringBuilder();
            string limit = null;
            int i = 0;
            bool first = true;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    int j = i + 1;
                    while (j < sql.Length)
                    {
                        if (sql[j] == c)
                        {
                            if (j + 1 < sql.Length && sql[j + 1] == c) { j += 2; continue; }
                            break;
                        }
                        j++;
                    }
                    j = Math.Min(j + 1, sql.Length);
                    sb.Append(sql, i, j - i);
                    i = j;
                    continue;
                }
                int k = i;
                while (k < sql.Length && sql[k] != '\'' && sql[k] != '"') k++;
                string code = sql.Substring(i, k - i);
                if (first)
                {
                    Match m = topRegex.Match(code);
                    if (m.Success)
                    {
                        limit = m.Groups[2].Value;
                        code = m.Groups[1].Value + code.Substring(m.Length);
                    }
                }
                for (int f = 0; f < functionFrom.Length; f++)
                    code = functionFrom[f].Replace(code, functionTo[f]);
                var part = new StringBuilder();
                foreach (char ch in code)
                {
                    if (ch == '?') part.Append("@p").Append(placeholders++);
                    else part.Append(ch);
                }
                sb.Append(part);
                first = false;
                i = k;
            }
            if (limit != null)
            {
                string text = sb.ToString().TrimEnd();
                bool semi = text.EndsWith(";");
                if (semi) text = text.Substring(0, text.Length - 1);
                return text + " LIMIT " + limit + (semi ? ";" : "");
            }
            return sb.ToString();
        }

        /// <summary>A parameter value as SQLite should store it (dates as the parts write them).</summary>
        public static object ToSqlite(object value)
        {
            if (value == null || value == DBNull.Value) return DBNull.Value;
            if (value is DateTime)
            {
                DateTime d = (DateTime)value;
                return d.TimeOfDay == TimeSpan.Zero ? d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                                                   : d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is TimeSpan) return ((TimeSpan)value).ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1 : 0;
            if (value is decimal || value is float) return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (value is char) return value.ToString();
            if (value is Enum) return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            return value;
        }
    }

    [SqliteFunction(Name = "pv_left", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class PvLeft : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return DBNull.Value;
            string s = Convert.ToString(args[0], CultureInfo.InvariantCulture);
            int n = Math.Max(0, Convert.ToInt32(args[1], CultureInfo.InvariantCulture));
            return n >= s.Length ? s : s.Substring(0, n);
        }
    }

    [SqliteFunction(Name = "pv_right", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class PvRight : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return DBNull.Value;
            string s = Convert.ToString(args[0], CultureInfo.InvariantCulture);
            int n = Math.Max(0, Convert.ToInt32(args[1], CultureInfo.InvariantCulture));
            return n >= s.Length ? s : s.Substring(s.Length - n);
        }
    }

    [SqliteFunction(Name = "truncate", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class PvTruncate : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return DBNull.Value;
            double x = Convert.ToDouble(args[0], CultureInfo.InvariantCulture);
            double p = Math.Pow(10, Convert.ToInt32(args[1], CultureInfo.InvariantCulture));
            return Math.Truncate(x * p) / p;
        }
    }
}
