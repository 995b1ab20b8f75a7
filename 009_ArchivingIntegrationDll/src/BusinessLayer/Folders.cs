/*
 * Runs the folder stored procedures listed in StoreProcedures, passing the chosen member's name
 * with the connection, transaction, debug flag and user id to BusinessBase.Run, and returns its
 * DataTable.
 */
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's Folders: its stored procedures.</summary>
    public static partial class Folders
    {
        /// <summary>
        /// Member names are sent verbatim as procedure names, so renaming one changes which
        /// procedure runs.
        /// </summary>
        public enum StoreProcedures
        {
            Folder_Select,
            Select,
            _SP_Institution_Folders_GetById
        }

        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return BusinessBase.Run(con, sp.ToString(), null, debug, trans, userId, values);
        }

        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, string whereText, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return BusinessBase.Run(con, sp.ToString(), whereText, debug, trans, userId, values);
        }
    }
}
