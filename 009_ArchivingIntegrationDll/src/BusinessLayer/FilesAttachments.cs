/*
 * Maps a FilesAttachments row with key Id, binary versions and audit columns onto BusinessBase's
 * reflection-based load, Save and Delete. It runs its stored procedures by enum name.
 */
using System;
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

        /// <summary>
        /// Loads the row whose Id equals id within trans; if none matches, only Id is set.
        /// </summary>
        public FilesAttachments(int id, ELNONO_Connection con, bool debug, int userId, ELNONO_Transaction trans) : base(id, con, debug, userId, trans)
        {
        }

        /// <summary>
        /// Id, not Attachid or Fileid, is the key: 0 means insert and take the new identity, and
        /// any other value means update that row.
        /// </summary>
        public int Id { get; set; }

        public int Attachext { get; set; }

        public int Attachid { get; set; }

        public string Attachname { get; set; }

        /// <summary>
        /// Sent as a VarBinary(max) parameter like the other byte[] columns.
        /// </summary>
        public byte[] Avdversion { get; set; }

        public bool Deleted { get; set; }

        public string Doctype { get; set; }

        public DateTime Entrydate { get; set; }

        public int Entryuserid { get; set; }

        /// <summary>
        /// Fileid is an ordinary column here, written on every insert and update.
        /// </summary>
        public int Fileid { get; set; }

        public DateTime Modifydate { get; set; }

        public int Modifyuserid { get; set; }

        public byte[] Originalversion { get; set; }

        public byte[] Pdfversion { get; set; }

        /// <summary>
        /// Member names are sent verbatim as procedure names, so GetByID and sp_GetByID are
        /// different procedures.
        /// </summary>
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
