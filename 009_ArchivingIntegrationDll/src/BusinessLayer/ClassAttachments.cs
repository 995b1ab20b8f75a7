/*
 * Runs the ClassAttachments stored procedures by enum name through BusinessBase.Run, which derives
 * their parameters from the database and returns the first result set.
 */
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's ClassAttachments: its stored procedures.</summary>
    public static partial class ClassAttachments
    {
        public enum StoreProcedures
        {
            ClassAttach_GetData_ByDocID,
            ClassAttach_GetData_ByID,
            ClassAttachment_SelectByClassID,
            GetClassAttachmentsInfobyID
        }

        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            // Values are matched by position, not by name: values (7) on a procedure with @id and
            // @flag set @id = 7 and @flag = NULL.
            return BusinessBase.Run(con, sp.ToString(), null, debug, trans, userId, values);
        }

        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, string whereText, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return BusinessBase.Run(con, sp.ToString(), whereText, debug, trans, userId, values);
        }
    }
}
