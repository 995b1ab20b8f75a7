/*
 * Holds one integration document record (file, task, master and sub keys, user ids, entry date) as
 * plain properties and runs its stored procedures through the inherited Run.
 */
using System;
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's IntegrationDocuments: its stored procedures and its row.</summary>
    public partial class IntegrationDocuments : BusinessBase
    {
        /// <summary>
        /// Only forwards its arguments to BusinessBase; the properties keep their defaults (0,
        /// null, DateTime.MinValue) until a caller sets them.
        /// </summary>
        public IntegrationDocuments(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        public int Archivingtpuserid { get; set; }

        public DateTime Entrydate { get; set; }

        public int Fileid { get; set; }

        public string Masterkey { get; set; }

        public string Subkey { get; set; }

        public int Taskid { get; set; }

        public int Thirdpartyappuserid { get; set; }

        public enum StoreProcedures
        {
            Get_IntegrationDocuments,
            StoredProcedure1
        }

        /// <summary>
        /// The inherited static Run is called unqualified here because the class derives from
        /// BusinessBase.
        /// </summary>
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
