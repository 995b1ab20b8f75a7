using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's Files: its stored procedures and its row.</summary>
    public partial class Files : BusinessBase
    {
        public Files(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        public enum StoreProcedures
        {
            CheckDuplicatedDocName,
            Filter_By_ID,
            GetFileDataForView,
            GetFileInfoById,
            GetLastInsertedFileInClass,
            SelectForMobile,
            StoredProcedure0,
            StoredProcedure18,
            StoredProcedure31,
            StoredProcedure35,
            _SP_Document_Get_DocByID,
            sp_GetPathFileByID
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
