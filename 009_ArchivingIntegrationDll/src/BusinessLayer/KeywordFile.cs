/*
 * Holds one keyword-to-file pairing by ids and runs the keyword-file stored procedures through the
 * inherited BusinessBase.Run.
 */
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's KeywordFile: its stored procedures and its row.</summary>
    public partial class KeywordFile : BusinessBase
    {
        public KeywordFile(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        /// <summary>
        /// Unlike the first constructor, this one forwards an id and a transaction to the matching
        /// BusinessBase constructor; it does not set the Id property itself.
        /// </summary>
        public KeywordFile(int id, ELNONO_Connection con, bool debug, int userId, ELNONO_Transaction trans) : base(id, con, debug, userId, trans)
        {
        }

        public int Id { get; set; }

        public int Fileid { get; set; }

        public int Keywordid { get; set; }

        public enum StoreProcedures
        {
            Check_Document,
            _SP_Keyword_Files_Get_All_Keywords_For_File
        }

        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return Run(con, sp.ToString(), null, debug, trans, userId, values);
        }

        /// <summary>
        /// Adds a whereText for Run; passing null here behaves exactly as the first overload.
        /// </summary>
        public static DataTable GetData(ELNONO_Connection con, StoreProcedures sp, string whereText, bool debug, ELNONO_Transaction trans, int userId, params object[] values)
        {
            return Run(con, sp.ToString(), whereText, debug, trans, userId, values);
        }
    }
}
