/*
 * Maps a DocumentFieldsValues row (Id key and four int columns) for insert, update, delete and
 * load through BusinessBase's reflection. It also runs the table's stored procedures by enum name.
 */
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's DocumentFieldsValues: its stored procedures and its row.</summary>
    public partial class DocumentFieldsValues : BusinessBase
    {
        public DocumentFieldsValues(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        /// <summary>
        /// Selects the row whose Id equals id inside trans. If no row matches, only Id is set and
        /// the other columns stay 0, so a later Save updates a row that does not exist.
        /// </summary>
        public DocumentFieldsValues(int id, ELNONO_Connection con, bool debug, int userId, ELNONO_Transaction trans) : base(id, con, debug, userId, trans)
        {
        }

        /// <summary>
        /// Id is the key BusinessBase looks for by default: Save inserts when it is 0 and reads the
        /// new identity back into it; otherwise it updates the row with this Id.
        /// </summary>
        public int Id { get; set; }

        public int Classid { get; set; }

        public int Documentid { get; set; }

        public int Fieldid { get; set; }

        public int Valueid { get; set; }

        public enum StoreProcedures
        {
            Edit_DocumentFieldsValues,
            GetFieldUniqueValueByLastFileInClass,
            Get_DocumentFieldValue_ID,
            _SP_Document_Field_Values_GetValuesIDsForFile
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
