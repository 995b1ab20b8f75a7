// Stands in for the Pervasive PSQL engine's OLE DB and ODBC providers: the connection, command,
// parameter, data reader and transaction behind the System.Data.OleDb and System.Data.Odbc types
// of OleDb.cs and Odbc.cs, running each statement on the SQLite file that PosDatabase picks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace Pervasive
{
    internal abstract class PvConnection : DbConnection
    {
        string connectionString = "";
        ConnectionState state = ConnectionState.Closed;
        internal SqliteConnection Inner;
        // Close and a command's (or its reader's) calls on Inner from another thread wait for each other.
        internal readonly object Sync = new object();

        protected PvConnection(string connectionString) { this.connectionString = connectionString ?? ""; }

        /// <summary>The server of the connection string (ServerName for ODBC, Location for OLE DB).</summary>
        protected abstract string ServerOf(Dictionary<string, string> keys);
        /// <summary>The database of the connection string (DSN for ODBC, Data Source for OLE DB).</summary>
        protected abstract string DatabaseOf(Dictionary<string, string> keys);
        internal abstract PvTransaction MakeTransaction(SqliteTransaction inner);
        internal abstract PvCommand MakeCommand();

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (state != ConnectionState.Closed) throw new InvalidOperationException("The connection is open.");
                connectionString = value ?? "";
            }
        }
        public override string Database { get { return DatabaseOf(PosDatabase.ParseConnectionString(connectionString)) ?? ""; } }
        public override string DataSource { get { return ServerOf(PosDatabase.ParseConnectionString(connectionString)) ?? ""; } }
        /// <summary>
        /// This gives "SQLite " plus the SQLite version, or just "SQLite " while closed, whereas an
        /// OleDb connection throws InvalidOperationException when asked for ServerVersion while
        /// closed.
        /// </summary>
        public override string ServerVersion { get { return "SQLite " + (Inner != null ? Inner.ServerVersion : ""); } }
        public override ConnectionState State { get { return state; } }

        public override void Open()
        {
            if (state != ConnectionState.Closed) throw new InvalidOperationException("The connection is already open.");
            var keys = PosDatabase.ParseConnectionString(connectionString);
            Inner = PosDatabase.Open(ServerOf(keys), DatabaseOf(keys));
            state = ConnectionState.Open;
        }

        public override void Close()
        {
            lock (Sync)
            {
                if (Inner != null)
                {
                    Inner.Close();
                    Inner.Dispose();
                    Inner = null;
                }
                state = ConnectionState.Closed;
            }
        }

        /// <summary>
        /// ChangeDatabase always throws NotSupportedException in this stub, whereas the OleDb and
        /// Odbc connections switch database where the driver allows it.
        /// </summary>
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (state != ConnectionState.Open) throw new InvalidOperationException("BeginTransaction requires an open connection.");
            // A deferred transaction takes the write lock at its first write, so that the parts'
            // second connections to the same database can still read meanwhile.
            return MakeTransaction(Inner.BeginTransaction(true));
        }

        protected override DbCommand CreateDbCommand()
        {
            PvCommand cmd = MakeCommand();
            cmd.Connection = this;
            return cmd;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    internal abstract class PvTransaction : DbTransaction
    {
        readonly PvConnection connection;
        internal SqliteTransaction Inner;
        bool done;

        protected PvTransaction(PvConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return done ? null : connection; } }
        /// <summary>
        /// The level passed to BeginTransaction is ignored and this always reports Serializable,
        /// whereas the OleDb and Odbc transactions report the level they were begun with.
        /// </summary>
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.Serializable; } }

        public override void Commit()
        {
            if (done) throw new InvalidOperationException("The transaction has completed.");
            Inner.Commit();
            done = true;
        }

        public override void Rollback()
        {
            if (done) throw new InvalidOperationException("The transaction has completed.");
            Inner.Rollback();
            done = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !done)
            {
                try { Inner.Rollback(); } catch (Exception) { }
                done = true;
            }
            base.Dispose(disposing);
        }
    }

    internal class PvParameter : DbParameter
    {
        object value;
        public PvParameter() { }
        public PvParameter(string name, object value) { ParameterName = name; this.value = value; }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get { return value; } set { this.value = value; } }
        public override void ResetDbType() { DbType = DbType.Object; }
    }

    internal abstract class PvParameterCollection : DbParameterCollection
    {
        internal readonly List<PvParameter> Items = new List<PvParameter>();

        public override int Count { get { return Items.Count; } }
        public override object SyncRoot { get { return ((ICollection)Items).SyncRoot; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }

        public override int Add(object value) { Items.Add((PvParameter)value); return Items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { Items.Clear(); }
        public override bool Contains(object value) { return Items.Contains(value as PvParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
        public override int IndexOf(object value) { return Items.IndexOf(value as PvParameter); }
        public override int IndexOf(string parameterName)
        {
            return Items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }
        public override void Insert(int index, object value) { Items.Insert(index, (PvParameter)value); }
        public override void Remove(object value) { Items.Remove(value as PvParameter); }
        public override void RemoveAt(int index) { Items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return Items[index]; }
        protected override DbParameter GetParameter(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i < 0) throw new IndexOutOfRangeException(parameterName);
            return Items[i];
        }
        protected override void SetParameter(int index, DbParameter value) { Items[index] = (PvParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value)
        {
            int i = IndexOf(parameterName);
            if (i < 0) throw new IndexOutOfRangeException(parameterName);
            Items[i] = (PvParameter)value;
        }
    }

    internal abstract class PvCommand : DbCommand
    {
        PvConnection connection;
        PvTransaction transaction;
        readonly PvParameterCollection parameters;

        protected PvCommand(PvParameterCollection parameters) { this.parameters = parameters; }

        internal abstract PvDataReader MakeReader(SqliteDataReader inner, CommandBehavior behavior);
        internal abstract PvParameter MakeParameter();

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (PvConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get { return transaction; } set { transaction = (PvTransaction)value; } }

        /// <summary>
        /// Cancel and Prepare do nothing here, whereas the OleDb and Odbc commands pass them to the
        /// provider, which can stop a running command or prepare the statement.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return MakeParameter(); }
        object Sync { get { return connection != null ? connection.Sync : this; } }

        SqliteCommand Build(string method)
        {
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException(method + " requires an open and available Connection.");
            int placeholders;
            string sql = PosDatabase.Translate(CommandText ?? "", out placeholders);
            if (placeholders > parameters.Count)
                throw new InvalidOperationException("No value given for one or more required parameters.");
            var cmd = new SqliteCommand(sql, connection.Inner);
            // There is no check that a command on a connection with a pending transaction has that
            // transaction set, so the statement just runs on the connection, whereas OleDbCommand
            // throws InvalidOperationException in that case.
            if (transaction != null && transaction.Inner != null && transaction.Connection != null)
                cmd.Transaction = transaction.Inner;
            // Only each parameter's Value is bound, by position, as @p0, @p1 and so on. Direction,
            // DbType, Size and CommandTimeout are never used, so an output parameter is never
            // filled and no statement times out, unlike the OleDb and Odbc commands.
            for (int i = 0; i < placeholders; i++)
                cmd.Parameters.Add(new SqliteParameter("@p" + i, PosDatabase.ToSqlite(parameters.Items[i].Value)));
            return cmd;
        }

        public override int ExecuteNonQuery()
        {
            lock (Sync)
                using (SqliteCommand cmd = Build("ExecuteNonQuery"))
                    return cmd.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default))
                return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            lock (Sync)
            {
                SqliteCommand cmd = Build("ExecuteReader");
                SqliteDataReader inner = cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
                PvDataReader reader = MakeReader(inner, behavior);
                reader.Command = cmd;
                reader.Connection = connection;
                return reader;
            }
        }
    }

    internal abstract class PvDataReader : DbDataReader
    {
        readonly SqliteDataReader inner;
        readonly CommandBehavior behavior;
        internal SqliteCommand Command;
        internal PvConnection Connection;

        protected PvDataReader(SqliteDataReader inner, CommandBehavior behavior)
        {
            this.inner = inner;
            this.behavior = behavior;
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read() { lock (Connection.Sync) return inner.Read(); }
        public override bool NextResult() { lock (Connection.Sync) return inner.NextResult(); }

        public override void Close()
        {
            lock (Connection.Sync)
            {
                if (inner.IsClosed) return;
                inner.Close();
                if (Command != null) Command.Dispose();
                if ((behavior & CommandBehavior.CloseConnection) != 0 && Connection != null)
                    Connection.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override Type GetFieldType(int ordinal) { return inner.GetFieldType(ordinal); }
        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }

        /// <summary>
        /// The column's value as its declared type gives it (DATE columns as DateTime); a value
        /// that does not fit the declared type comes back as the text it holds.
        /// </summary>
        public override object GetValue(int ordinal)
        {
            lock (Connection.Sync)
            {
                try { return inner.GetValue(ordinal); }
                catch (FormatException) { return inner.GetString(ordinal); }
            }
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        /// <summary>
        /// The typed getters convert whatever the column holds through Convert, so GetInt32 on a
        /// text column holding "12" gives 12, whereas the OleDb and Odbc readers throw
        /// InvalidCastException when the column is not of that type.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override Guid GetGuid(int ordinal) { return new Guid(GetString(ordinal)); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture); }
        /// <summary>
        /// GetString likewise returns any non-null value as text in the current culture, such as a
        /// number column's 3.5, whereas the OleDb reader throws InvalidCastException for a column
        /// that is not text.
        /// </summary>
        public override string GetString(int ordinal)
        {
            object v = GetValue(ordinal);
            if (v is DBNull) throw new InvalidCastException("The column holds no value.");
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }
    }
}
