/*
 * Maps a row of the Annotations_New table onto read/write properties that BusinessBase inserts by
 * reflection. It runs the table's stored procedure through BusinessBase.Run under the enum
 * member's name.
 */
using System;
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's Annotations_New: its stored procedures and its row.</summary>
    public partial class Annotations_New : BusinessBase
    {
        public Annotations_New(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        /// <summary>
        /// No property is named Id, so BusinessBase finds no key: Save always writes an INSERT, and
        /// Delete returns false without touching the table.
        /// </summary>
        public string Annotaiontext { get; set; }

        public DateTime Entrydate { get; set; }

        public int Entryuserid { get; set; }

        public int Fileid { get; set; }

        public enum StoreProcedures
        {
            GetData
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
