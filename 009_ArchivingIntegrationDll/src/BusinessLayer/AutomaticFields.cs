/*
 * Runs the AutomaticFields stored procedures through BusinessBase.Run, passing the enum member's
 * name as the procedure and the values as its parameters.
 */
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's AutomaticFields: its stored procedures.</summary>
    public static partial class AutomaticFields
    {
        public enum StoreProcedures
        {
            GetSubFieldsIdsByFieldId,
            _SP_AutomaticFields_GetSubItems
        }

        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            // With debug true, Run first writes the procedure name and userId to the log; userId
            // is used only there.
            return BusinessBase.Run(con, sp.ToString(), null, debug, trans, userId, values);
        }

        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, string whereText, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return BusinessBase.Run(con, sp.ToString(), whereText, debug, trans, userId, values);
        }
    }
}
