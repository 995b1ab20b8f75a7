// Stands in for the Pervasive PSQL ODBC driver (DSN=<database>;ServerName=<server>) that the
// campaign part (005) reaches through System.Data.Odbc. Mono has no Pervasive driver, so these
// source types shadow the framework's (warning CS0436) and run on SQLite (see PosDatabase.cs). The database file is
// <folder>/<ServerName>/<DSN>.db.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;
using Pervasive;

namespace System.Data.Odbc
{
    internal sealed class OdbcConnection : PvConnection
    {
        public OdbcConnection() : base("") { }
        public OdbcConnection(string connectionString) : base(connectionString) { }

        protected override string ServerOf(Dictionary<string, string> keys)
        {
            string v; return keys.TryGetValue("servername", out v) ? v : "";
        }
        protected override string DatabaseOf(Dictionary<string, string> keys)
        {
            string v; return keys.TryGetValue("dsn", out v) ? v : "";
        }
        internal override PvTransaction MakeTransaction(SqliteTransaction inner) { return new OdbcTransaction(this, inner); }
        internal override PvCommand MakeCommand() { return new OdbcCommand(); }

        public new OdbcTransaction BeginTransaction() { return (OdbcTransaction)BeginDbTransaction(IsolationLevel.Unspecified); }
        public new OdbcTransaction BeginTransaction(IsolationLevel isolationLevel) { return (OdbcTransaction)BeginDbTransaction(isolationLevel); }
        public new OdbcCommand CreateCommand() { return (OdbcCommand)CreateDbCommand(); }
    }

    internal sealed class OdbcTransaction : PvTransaction
    {
        internal OdbcTransaction(OdbcConnection connection, SqliteTransaction inner) : base(connection, inner) { }
        public new OdbcConnection Connection { get { return (OdbcConnection)DbConnection; } }
    }

    internal sealed class OdbcParameter : PvParameter
    {
        public OdbcParameter() { }
        public OdbcParameter(string name, object value) : base(name, value) { }
    }

    internal sealed class OdbcParameterCollection : PvParameterCollection
    {
        /// <summary>
        /// The parameter is added with no checks: a null, or one already held by another
        /// collection, goes in here, where the framework's OdbcParameterCollection throws
        /// ArgumentNullException or ArgumentException.
        /// </summary>
        public OdbcParameter Add(OdbcParameter value) { Items.Add(value); return value; }
        public OdbcParameter AddWithValue(string parameterName, object value) { return Add(new OdbcParameter(parameterName, value)); }
        /// <summary>
        /// A null array fails in the loop with NullReferenceException and null elements are added,
        /// where the framework's AddRange throws ArgumentNullException.
        /// </summary>
        public void AddRange(OdbcParameter[] values) { foreach (OdbcParameter p in values) Items.Add(p); }
        public new OdbcParameter this[int index] { get { return (OdbcParameter)Items[index]; } set { Items[index] = value; } }
        public new OdbcParameter this[string name] { get { return (OdbcParameter)GetParameter(name); } set { SetParameter(name, value); } }
    }

    internal sealed class OdbcCommand : PvCommand
    {
        public OdbcCommand() : base(new OdbcParameterCollection()) { }
        public OdbcCommand(string cmdText) : this() { CommandText = cmdText; }
        public OdbcCommand(string cmdText, OdbcConnection connection) : this(cmdText) { Connection = connection; }
        public OdbcCommand(string cmdText, OdbcConnection connection, OdbcTransaction transaction) : this(cmdText, connection) { Transaction = transaction; }

        internal override PvDataReader MakeReader(SqliteDataReader inner, CommandBehavior behavior) { return new OdbcDataReader(inner, behavior); }
        internal override PvParameter MakeParameter() { return new OdbcParameter(); }

        public new OdbcConnection Connection { get { return (OdbcConnection)DbConnection; } set { DbConnection = value; } }
        public new OdbcTransaction Transaction { get { return (OdbcTransaction)DbTransaction; } set { DbTransaction = value; } }
        public new OdbcParameterCollection Parameters { get { return (OdbcParameterCollection)DbParameterCollection; } }
        public new OdbcDataReader ExecuteReader() { return (OdbcDataReader)ExecuteDbDataReader(CommandBehavior.Default); }
        public new OdbcDataReader ExecuteReader(CommandBehavior behavior) { return (OdbcDataReader)ExecuteDbDataReader(behavior); }
    }

    internal sealed class OdbcDataReader : PvDataReader
    {
        internal OdbcDataReader(SqliteDataReader inner, CommandBehavior behavior) : base(inner, behavior) { }
    }
}
