/*
 * Names the stored procedures for file extensions and runs the chosen one through
 * BusinessBase.Run, returning the DataTable it gives. An instance holds one extension text and
 * hands its connection, debug flag and user id to BusinessBase.
 */
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's FilesExtentions: its stored procedures and its row.</summary>
    public partial class FilesExtentions : BusinessBase
    {
        public FilesExtentions(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        public string Extention { get; set; }

        public enum StoreProcedures
        {
            DoesExtentionExist,
            FilesExtention_Select,
            GetByID,
            GetExtentionByName,
            GetExtentionsInfobyID,
            Get_Extention_ByID,
            _SP_Extintions_Get_ExtByID,
            filesextension_GetDataBy_ID,
            getSP_CompareExtention,
            sp_GetData,
            usp_getExtension
        }

        /// <summary>
        /// Sends sp.ToString(), the enum member's exact name (GetByID gives "GetByID"), as the
        /// procedure name with a null whereText; values go through unchanged.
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
