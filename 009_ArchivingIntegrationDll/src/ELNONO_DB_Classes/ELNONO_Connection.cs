using System;
using System.Data;
using System.Data.SqlClient;

namespace ELNONO_DB_Classes
{
    /// <summary>
    /// The archive database connection (SQL Server). The part's data layer; the code also names it
    /// ISCO_Connection, and those callers use this class.
    /// </summary>
    public class ELNONO_Connection
    {
        private readonly SqlConnection _connection;

        public ELNONO_Connection(string connectionString)
        {
            _connection = new SqlConnection(connectionString);
        }

        public SqlConnection Connection
        {
            get { return _connection; }
        }

        public ConnectionState State
        {
            get { return _connection.State; }
        }

        public void Open()
        {
            if (_connection.State != ConnectionState.Open)
                _connection.Open();
        }

        public void Close()
        {
            _connection.Close();
        }

        public ELNONO_Transaction BeginTransaction()
        {
            Open();
            return new ELNONO_Transaction(_connection.BeginTransaction());
        }

        /// <summary>A command on this connection, enlisted in the transaction when one is given.</summary>
        public SqlCommand CreateCommand(string commandText, ELNONO_Transaction trans)
        {
            Open();
            SqlCommand cmd = _connection.CreateCommand();
            cmd.CommandText = commandText;
            if (trans != null)
                cmd.Transaction = trans.Transaction;
            return cmd;
        }
    }

    /// <summary>A transaction on an <see cref="ELNONO_Connection"/> (also named ISCO_Transaction).</summary>
    public class ELNONO_Transaction
    {
        public ELNONO_Transaction(SqlTransaction transaction)
        {
            Transaction = transaction;
        }

        public SqlTransaction Transaction { get; private set; }

        public void Commit()
        {
            Transaction.Commit();
        }

        public void Rollback()
        {
            Transaction.Rollback();
        }
    }
}
