using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's FilesAttachments: its stored procedures and its row.</summary>
    public partial class FilesAttachments : BusinessBase
    {
        public FilesAttachments(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        public enum StoreProcedures
        {
            Attachments_GetDataBy_DocID,
            Edit_FilesAttachments,
            FilesAttachments_SelectByRowID,
            GetAttachmentsInfobyiD,
            GetByID,
            GetFilesAttachInfo,
            GetFilesAttachInfo_By_iD,
            Select_ByID,
            spFilesAttachments_GetByFileIDandEmpID,
            sp_GetByID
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
