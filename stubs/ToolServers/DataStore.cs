// The data file behind a replacement: a DataSet of fixed tables kept as plain XML (one element
// per row, one child per column), read again whenever the file changes and written back after
// a change. Queries that callers send as SQL WHERE text run on an in-memory SQLite copy.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace ToolServers
{
    public class DataStore
    {
        private readonly string file;
        private readonly Func<DataSet> schema;
        private DateTime loaded = DateTime.MinValue;
        public DataSet Data { get; private set; }

        public DataStore(string file, Func<DataSet> schema)
        {
            this.file = file;
            this.schema = schema;
            lock (typeof(DataStore))
                if (!leftRegistered)
                {
                    SqliteFunction.RegisterFunction(typeof(LeftFunction));
                    leftRegistered = true;
                }
        }

        private static bool leftRegistered;

        /// <summary>Reads the file again if it changed since the last read; a missing file is empty data.</summary>
        public DataSet Load()
        {
            DateTime stamp = File.Exists(file) ? File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
            if (Data == null || stamp != loaded)
            {
                DataSet ds = schema();
                if (File.Exists(file))
                    ds.ReadXml(file, XmlReadMode.IgnoreSchema);
                ds.AcceptChanges();
                Data = ds;
                loaded = stamp;
            }
            return Data;
        }

        public void Save()
        {
            Data.AcceptChanges();
            Data.WriteXml(file, XmlWriteMode.IgnoreSchema);
            loaded = File.GetLastWriteTimeUtc(file);
        }

        public int NextId(string table, string column)
        {
            DataTable t = Load().Tables[table];
            return t.Rows.Count == 0 ? 1 : t.Rows.Cast<DataRow>().Max(r => Convert.ToInt32(r[column])) + 1;
        }

        /// <summary>
        /// Runs "SELECT columns FROM from WHERE where" on a copy of the data. Dates are kept as
        /// 'yyyy-MM-dd HH:mm:ss'; a date written 'MM/dd/yyyy[ HH:mm:ss]' in the WHERE text is read
        /// as SQL Server reads it beside a datetime column, and LEFT(text, n) works as there.
        /// </summary>
        public DataTable Query(string columns, string from, string where, string resultName)
        {
            where = Regex.Replace(where ?? "1=1", @"'(\d{1,2})/(\d{1,2})/(\d{4})( \d{1,2}:\d{2}:\d{2})?'", m =>
            {
                DateTime d = DateTime.ParseExact(m.Value.Trim('\''), new[] { "M/d/yyyy", "M/d/yyyy H:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            });
            // LEFT is a keyword in SQLite (LEFT JOIN), so the function goes by another name there.
            where = Regex.Replace(where, @"\bLEFT\s*\(", "SQLSERVER_LEFT(", RegexOptions.IgnoreCase);
            using (SqliteConnection conn = new SqliteConnection("Data Source=:memory:"))
            {
                conn.Open();
                foreach (DataTable t in Load().Tables)
                    Copy(conn, t);
                using (SqliteCommand cmd = new SqliteCommand("SELECT " + columns + " FROM " + from + " WHERE " + where, conn))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    DataTable result = new DataTable(resultName);
                    result.Load(reader);
                    return result;
                }
            }
        }

        private static void Copy(SqliteConnection conn, DataTable t)
        {
            string cols = string.Join(", ", t.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            using (SqliteCommand create = new SqliteCommand("CREATE TABLE " + t.TableName + " (" + cols + ")", conn))
                create.ExecuteNonQuery();
            string names = string.Join(", ", t.Columns.Cast<DataColumn>().Select(c => "@" + c.ColumnName));
            foreach (DataRow row in t.Rows)
                using (SqliteCommand insert = new SqliteCommand("INSERT INTO " + t.TableName + " VALUES (" + names + ")", conn))
                {
                    foreach (DataColumn c in t.Columns)
                    {
                        object v = row[c];
                        if (v is DateTime) v = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        insert.Parameters.AddWithValue("@" + c.ColumnName, v);
                    }
                    insert.ExecuteNonQuery();
                }
        }

        public static DataTable Table(string name, params string[] columns)
        {
            DataTable t = new DataTable(name);
            foreach (string c in columns)
            {
                string[] p = c.Split(':');
                t.Columns.Add(p[0], p.Length == 1 ? typeof(string) : p[1] == "int" ? typeof(int) : p[1] == "double" ? typeof(double) : typeof(DateTime));
            }
            return t;
        }

        [SqliteFunction(Name = "SQLSERVER_LEFT", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class LeftFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                string s = Convert.ToString(args[0]);
                int n = Convert.ToInt32(args[1]);
                return s.Length <= n ? s : s.Substring(0, n);
            }
        }
    }
}
