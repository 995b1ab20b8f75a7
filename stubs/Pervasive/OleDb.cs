// Stands in for the Pervasive PSQL OLE DB provider (Provider=PervasiveOLEDB) that the cashier
// part (007) reaches through System.Data.OleDb. Mono has no OLE DB, so these source types shadow
// the framework's (warning CS0436) and run on SQLite (see PosDatabase.cs). The database file is
// <folder>/<Location>/<Data Source>.db.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;
using Pervasive;

namespace System.Data.OleDb
{
    internal sealed class OleDbConnection : PvConnection
    {
        public OleDbConnection() : base("") { }
        public OleDbConnection(string connectionString) : base(connectionString) { }

        protected override string ServerOf(Dictionary<string, string> keys)
        {
            string v; return keys.TryGetValue("location", out v) ? v : "";
        }
        protected override string DatabaseOf(Dictionary<string, string> keys)
        {
            string v; return keys.TryGetValue("data source", out v) ? v : "";
        }
        internal override PvTransaction MakeTransaction(SqliteTransaction inner) { return new OleDbTransaction(this, inner); }
        internal override PvCommand MakeCommand() { return new OleDbCommand(); }

        public new OleDbTransaction BeginTransaction() { return (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified); }
        public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel) { return (OleDbTransaction)BeginDbTransaction(isolationLevel); }
        public new OleDbCommand CreateCommand() { return (OleDbCommand)CreateDbCommand(); }
    }

    internal sealed class OleDbTransaction : PvTransaction
    {
        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner) : base(connection, inner) { }
        public new OleDbConnection Connection { get { return (OleDbConnection)DbConnection; } }
    }

    internal sealed class OleDbParameter : PvParameter
    {
        public OleDbParameter() { }
        public OleDbParameter(string name, object value) : base(name, value) { }
    }

    internal sealed class OleDbParameterCollection : PvParameterCollection
    {
        /// <summary>
        /// The parameter is added with no checks: a null, or one already held by another
        /// collection, goes in here, where the framework's OleDbParameterCollection throws
        /// ArgumentNullException or ArgumentException.
        /// </summary>
        public OleDbParameter Add(OleDbParameter value) { Items.Add(value); return value; }
        public OleDbParameter AddWithValue(string parameterName, object value) { return Add(new OleDbParameter(parameterName, value)); }
        /// <summary>
        /// A null array fails in the loop with NullReferenceException and null elements are added,
        /// where the framework's AddRange throws ArgumentNullException.
        /// </summary>
        public void AddRange(OleDbParameter[] values) { foreach (OleDbParameter p in values) Items.Add(p); }
        public new OleDbParameter this[int index] { get { return (OleDbParameter)Items[index]; } set { Items[index] = value; } }
        public new OleDbParameter this[string name] { get { return (OleDbParameter)GetParameter(name); } set { SetParameter(name, value); } }
    }

    internal sealed class OleDbCommand : PvCommand
    {
        public OleDbCommand() : base(new OleDbParameterCollection()) { }
        public OleDbCommand(string cmdText) : this() { CommandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) : this(cmdText) { Connection = connection; }
        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection) { Transaction = transaction; }

        internal override PvDataReader MakeReader(SqliteDataReader inner, CommandBehavior behavior) { return new OleDbDataReader(inner, behavior); }
        internal override PvParameter MakeParameter() { return new OleDbParameter(); }

        public new OleDbConnection Connection { get { return (OleDbConnection)DbConnection; } set { DbConnection = value; } }
        public new OleDbTransaction Transaction { get { return (OleDbTransaction)DbTransaction; } set { DbTransaction = value; } }
        public new OleDbParameterCollection Parameters { get { return (OleDbParameterCollection)DbParameterCollection; } }
        public new OleDbDataReader ExecuteReader() { return (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default); }
        public new OleDbDataReader ExecuteReader(CommandBehavior behavior) { return (OleDbDataReader)ExecuteDbDataReader(behavior); }
    }

    internal sealed class OleDbDataReader : PvDataReader
    {
        internal OleDbDataReader(SqliteDataReader inner, CommandBehavior behavior) : base(inner, behavior) { }
    }

    internal sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
    }
}
