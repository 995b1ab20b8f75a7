/*
 * Runs the user stored procedures listed in StoreProcedures through BusinessBase.Run, sending the
 * chosen member's name and the caller's values, and returns Run's DataTable.
 */
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's Users: its stored procedures.</summary>
    public static partial class Users
    {
        /// <summary>
        /// Seven names with mixed prefixes and case; each is sent exactly as written, so a member
        /// must match its procedure's name.
        /// </summary>
        public enum StoreProcedures
        {
            GetUserInfobyID,
            GetUserNameFromID_Var,
            StoredProcedure21,
            Users_GetDataBy_UserID,
            _SP_Archiving_GetUserNameByID,
            sp_Users_Select_UserDetails,
            sp_Users_Select_Username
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
