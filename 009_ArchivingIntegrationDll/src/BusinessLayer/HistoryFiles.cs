/*
 * Holds one archived file history record as settable properties and runs the history-file stored
 * procedures through the inherited BusinessBase.Run. The constructor only hands the connection,
 * debug flag and user id to BusinessBase. GetData is static, so reading data needs no instance,
 * and nothing here fills the properties.
 */
using System;
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's HistoryFiles: its stored procedures and its row.</summary>
    public partial class HistoryFiles : BusinessBase
    {
        public HistoryFiles(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        public int Id { get; set; }

        public int Attachid { get; set; }

        public bool Checkedout { get; set; }

        public int Classid { get; set; }

        public string Currentpath { get; set; }

        public bool Deleted { get; set; }

        /// <summary>
        /// DateTime properties are non-nullable, so an unset date reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime Deletiondate { get; set; }

        public string Description { get; set; }

        public string Doctype { get; set; }

        public string Documentstatus { get; set; }

        public DateTime Documentstatusdate { get; set; }

        public DateTime Entrydate { get; set; }

        public int Entryuserid { get; set; }

        public bool Exported { get; set; }

        public DateTime Exporteddate { get; set; }

        public int Fileext { get; set; }

        public int Fileid { get; set; }

        public string Filename { get; set; }

        public DateTime Fileversiondate { get; set; }

        public int Fileversionno { get; set; }

        public DateTime Modifydate { get; set; }

        public int Modifyuserid { get; set; }

        public string Originalpath { get; set; }

        /// <summary>
        /// Raw bytes of the stored file; null until assigned, as is Pdfversion.
        /// </summary>
        public byte[] Originalversion { get; set; }

        public int Parentfolderid { get; set; }

        public byte[] Pdfversion { get; set; }

        public double Size { get; set; }

        public enum StoreProcedures
        {
            GetByID,
            /// <summary>
            /// This member shares the name GetData with the methods, so StoreProcedures.GetData
            /// sends the text "GetData" as a procedure name; it has no link to the methods
            /// themselves.
            /// </summary>
            GetData,
            GetHistoryFileByID,
            GetHistoryFileInfobyID,
            HistoryFile_Select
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
