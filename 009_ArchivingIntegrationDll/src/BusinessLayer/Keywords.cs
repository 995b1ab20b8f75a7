/*
 * Holds one keyword and its id, and runs the keyword stored procedures by passing the chosen enum
 * member's name, for example "GetKeywordByName", to the inherited Run.
 */
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's Keywords: its stored procedures and its row.</summary>
    public partial class Keywords : BusinessBase
    {
        public Keywords(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        public int Id { get; set; }

        public string Keyword { get; set; }

        public enum StoreProcedures
        {
            Check_Keyword,
            GetKeywordByName,
            _SP_keword_GetByID,
            getSP_CompareKeywordWord,
            usp_getKeywordID
        }

        /// <summary>
        /// Returns Run's DataTable directly; any exception Run throws reaches the caller, since
        /// nothing here catches it.
        /// </summary>
        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return Run(con, sp.ToString(), null, debug, trans, userId, values);
        }

        /// <summary>
        /// The whereText overload; all other arguments pass through unchanged.
        /// </summary>
        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, string whereText, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return Run(con, sp.ToString(), whereText, debug, trans, userId, values);
        }
    }
}
