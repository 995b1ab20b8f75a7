/*
 * Maps an EmailAddresses row (Id key and the address text) for BusinessBase's reflection-based
 * Save and Delete, and runs its stored procedure by enum name.
 */
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's EmailAddresses: its stored procedures and its row.</summary>
    public partial class EmailAddresses : BusinessBase
    {
        public EmailAddresses(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        /// <summary>
        /// As the key, Id is left out of the column list: 0 makes Save insert and take the new
        /// identity, while any other value makes it update that row.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// A null address is sent as DBNull.
        /// </summary>
        public string Emailaddress { get; set; }

        public enum StoreProcedures
        {
            sp_GetData
        }

        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return Run(con, sp.ToString(), null, debug, trans, userId, values);
        }

        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, string whereText, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return Run(con, sp.ToString(), whereText, debug, trans, userId, values);
        }
    }
}
