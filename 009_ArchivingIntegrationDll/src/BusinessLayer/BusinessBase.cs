using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>
    /// Base of the business classes: runs a stored procedure of the archive database with the values
    /// given (in the order of the procedure's parameters), and writes an entity's row to the table of
    /// the class's name.
    /// </summary>
    public abstract class BusinessBase
    {
        protected ELNONO_Connection _con;
        protected bool _debug;
        protected int _userId;

        /// <summary>The transaction the entity's writes take part in (null: none).</summary>
        public ELNONO_Transaction trans;

        protected BusinessBase(ELNONO_Connection con, bool debug, int userId)
        {
            _con = con;
            _debug = debug;
            _userId = userId;
        }

        /// <summary>An entity loaded from its row (the row with this key), in the transaction given.</summary>
        protected BusinessBase(int id, ELNONO_Connection con, bool debug, int userId, ELNONO_Transaction trans)
            : this(con, debug, userId)
        {
            this.trans = trans;
            PropertyInfo key = KeyProperty();
            key.SetValue(this, id, null);
            using (SqlCommand cmd = con.CreateCommand("SELECT * FROM [" + TableName + "] WHERE [" + key.Name + "] = @" + key.Name + ";", trans))
            {
                cmd.Parameters.AddWithValue("@" + key.Name, id);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (!reader.Read())
                        return;
                    foreach (PropertyInfo p in Columns())
                    {
                        int i;
                        try
                        {
                            i = reader.GetOrdinal(p.Name);
                        }
                        catch (IndexOutOfRangeException)
                        {
                            continue;
                        }
                        if (!reader.IsDBNull(i))
                            p.SetValue(this, Convert.ChangeType(reader.GetValue(i), p.PropertyType), null);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the stored procedure and returns its first result set. The values fill the
        /// procedure's parameters in order (missing ones are NULL); whereText, when given, is the
        /// procedure's condition (SQL text), its first parameter.
        /// </summary>
        protected internal static DataTable Run(ELNONO_Connection con, string procedure, string whereText, bool debug,
            ELNONO_Transaction trans, int userId, object[] values)
        {
            if (debug)
                ArchivingIntegrationDll.Util.WriteLog("SP " + procedure + " user " + userId);
            values = values ?? new object[0];
            if (!string.IsNullOrEmpty(whereText))
                values = new object[] { whereText }.Concat(values).ToArray();
            using (SqlCommand cmd = con.CreateCommand(procedure, trans))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                SqlCommandBuilder.DeriveParameters(cmd);
                int i = 0;
                foreach (SqlParameter p in cmd.Parameters)
                {
                    if (p.Direction == ParameterDirection.ReturnValue)
                        continue;
                    p.Value = i < values.Length && values[i] != null ? values[i] : DBNull.Value;
                    i++;
                }
                DataTable dt = new DataTable();
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    da.Fill(dt);
                return dt;
            }
        }

        /// <summary>The key column (an identity): Id unless the class names another.</summary>
        protected virtual string KeyName
        {
            get { return "Id"; }
        }

        /// <summary>The key property, or null when the class has none (its rows are only inserted).</summary>
        private PropertyInfo KeyProperty()
        {
            return Columns().FirstOrDefault(p => p.Name == KeyName);
        }

        private PropertyInfo[] Columns()
        {
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => p.CanRead && p.CanWrite).ToArray();
        }

        protected virtual string TableName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Writes the entity's row: an insert when its key is 0 (the new key is read back), else an
        /// update of the row with that key.
        /// </summary>
        public virtual bool Save()
        {
            try
            {
                PropertyInfo key = KeyProperty();
                List<PropertyInfo> cols = Columns().Where(p => p != key).ToList();
                object keyValue = key == null ? null : key.GetValue(this, null);
                bool insert = key == null || Convert.ToInt64(keyValue ?? 0) == 0;
                string sql;
                if (insert)
                    sql = "INSERT INTO [" + TableName + "] (" + string.Join(", ", cols.Select(c => "[" + c.Name + "]")) +
                          ") VALUES (" + string.Join(", ", cols.Select(c => "@" + c.Name)) + "); SELECT CAST(SCOPE_IDENTITY() AS int);";
                else
                    sql = "UPDATE [" + TableName + "] SET " + string.Join(", ", cols.Select(c => "[" + c.Name + "] = @" + c.Name)) +
                          " WHERE [" + key.Name + "] = @" + key.Name + ";";
                using (SqlCommand cmd = _con.CreateCommand(sql, trans))
                {
                    foreach (PropertyInfo c in cols)
                        if (c.PropertyType == typeof(byte[]))
                            cmd.Parameters.Add("@" + c.Name, SqlDbType.VarBinary, -1).Value = c.GetValue(this, null) ?? DBNull.Value;
                        else
                            cmd.Parameters.AddWithValue("@" + c.Name, c.GetValue(this, null) ?? DBNull.Value);
                    if (insert)
                    {
                        object id = cmd.ExecuteScalar();
                        if (key != null && id != null && id != DBNull.Value)
                            key.SetValue(this, Convert.ChangeType(id, key.PropertyType), null);
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@" + key.Name, keyValue);
                        cmd.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                ArchivingIntegrationDll.Util.AddExtolog(e);
                return false;
            }
        }

        /// <summary>Deletes the entity's row (the row with its key).</summary>
        public virtual bool Delete()
        {
            try
            {
                PropertyInfo key = KeyProperty();
                if (key == null)
                    return false;
                using (SqlCommand cmd = _con.CreateCommand("DELETE FROM [" + TableName + "] WHERE [" + key.Name + "] = @" + key.Name + ";", trans))
                {
                    cmd.Parameters.AddWithValue("@" + key.Name, key.GetValue(this, null));
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e)
            {
                ArchivingIntegrationDll.Util.AddExtolog(e);
                return false;
            }
        }
    }
}
