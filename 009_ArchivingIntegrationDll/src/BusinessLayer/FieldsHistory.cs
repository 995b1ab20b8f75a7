/*
 * Maps a FieldsHistory row (document, field, value ids, user, version and modification date) for
 * BusinessBase to insert. It runs the history lookup procedure by enum name.
 */
using System;
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's FieldsHistory: its stored procedures and its row.</summary>
    public partial class FieldsHistory : BusinessBase
    {
        /// <summary>
        /// With no Id property there is no key, so Save always inserts and never updates, and
        /// Delete returns false.
        /// </summary>
        public FieldsHistory(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        public int Documentfieldvalueid { get; set; }

        public int Documentid { get; set; }

        public int Fieldid { get; set; }

        public int Fieldvalueid { get; set; }

        /// <summary>
        /// A DateTime left unset is sent as DateTime.MinValue, not NULL, because the property is
        /// not nullable.
        /// </summary>
        public DateTime Modificationdate { get; set; }

        public int Userid { get; set; }

        public int Versionnumber { get; set; }

        public enum StoreProcedures
        {
            GetFieldsHistoryByDocumentIDAndFieldID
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
