/*
 * Fills the form's attachment table dt_Attaches for the document DocID. It reads the document's
 * stored attachment rows and looks up each row's type name, Required flag, extension text, and
 * entry and modify user names. It then brings each attachment's content to local files according
 * to Util.StorageMethod: in database mode it writes the OriginalVersion and PDFVersion blobs into
 * OutPutFolder_Attach; in shared-folder mode it extracts files under a configured root from their
 * .gz form and passes them through Dycription into ProcessFolder; in web-service mode it fetches
 * them through the accessor first. Each added row carries the resulting local paths. Placeholder
 * rows for the attachment slots defined for the document come last, and tsmi_attaches is enabled
 * when either query returns rows.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BusinessLayer;
using ELNONO_DB_Classes;
using Telerik.WinControls.UI;
using ArchivingIntegrationDll.clacess_filesysem;


namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {
        /// <summary>
        /// Adds one dt_Attaches row per stored attachment of DocID, then one placeholder row per
        /// attachment slot defined for it. It relies on form state set elsewhere: _con and DocID
        /// for the queries, mood for the e-mail list, and the folder fields OutPutFolder_Attach,
        /// InputFolder_Attach and ProcessFolder for every path it writes. Nothing is returned. All
        /// results go into dt_Attaches, Dt_EmailPrepare, AttachmentsOriginal, AttachmentsPDF, the
        /// per-row flag collections and the enabled state of tsmi_attaches.
        /// </summary>
        public void GetClassAttach_NEW()
        {
            // Only the two content lists are reset here; dt_Attaches and Dt_EmailPrepare are added
            // to without being cleared in this method. In database mode these lists receive
            // entries in row order, and every unnamed row adds a null to each of them.
            AttachmentsOriginal.Clear();
            AttachmentsPDF.Clear();

            #region get from table ClassAttachments

            // These locals are declared once outside the row loop and overwritten for each row, so
            // every Rows.Add call below reads whatever the current row has assigned to them.
            int ID = 0;
            int AttachID = 0;
            int AttachExt = 0;
            int EntryUserID = 0;
            int ModifyUserID = 0;
            int AttachTypeID = 0;
            string AttachName = "";
            string AttachExtention = "";
            string AttachType = "";
            string EntryUser = "";
            string ModifyUser = "";
            bool _Required = false;
            bool _IsDeleted = false;

            string sDocType = "";

            byte[] TempImage = new byte[10];

            // Keeps the extension text found for the current row. The media branches switch
            // AttachExtention to ".mp4" and use this copy either to restore the stored extension
            // or to report it in the row.
            string AttachExtentionOld = "";

            // Reads the stored attachments of the document. Each row supplies the ids, name,
            // extension id, user ids, Deleted flag and DocType used below, and in database mode
            // also the OriginalVersion and PDFVersion blobs.
            DataTable dt = FilesAttachments.GetData(_con, FilesAttachments.StoreProcedures.Attachments_GetDataBy_DocID, Util.Debug, null, Util.UserId, DocID);
            if (dt.Rows.Count > 0)
            {
                // The menu item is enabled as soon as one stored attachment exists. When the
                // result is empty, the else branch disables it, but the slot query at the end can
                // enable it again.
                tsmi_attaches.Enabled = true;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // CreateFolder runs at the start of every row and again before each file write
                    // below. Every path built afterwards points into OutPutFolder_Attach or
                    // ProcessFolder.
                    CreateFolder();

                    // Grows the per-row flag collections only while they hold fewer entries than
                    // there are rows. A repeated call with the same row count therefore adds
                    // nothing, and AttachNameModified and AttachRotationModified, keyed by the row
                    // index i, each get that key once. For example, a first call with 3 rows adds
                    // indexes 0, 1 and 2, and a second call with 3 rows skips all four adds.
                    if (IsNewAttach.Count < dt.Rows.Count)
                    {
                        IsNewAttach.Add(false);
                        IsNewVersionAttach.Add(false);
                        AttachNameModified.Add(i, false);
                        AttachRotationModified.Add(i, false);
                    }

                    // Convert.ToInt32 throws on DBNull, so ID, AttachID, AttachExt, EntryUserID
                    // and ModifyUserID must hold values in every row.
                    ID = System.Convert.ToInt32(dt.Rows[i]["ID"]);
                    AttachID = System.Convert.ToInt32(dt.Rows[i]["AttachID"]);
                    AttachExt = System.Convert.ToInt32(dt.Rows[i]["AttachExt"]);
                    EntryUserID = System.Convert.ToInt32(dt.Rows[i]["EntryUserID"]);
                    ModifyUserID = System.Convert.ToInt32(dt.Rows[i]["ModifyUserID"]);

                    AttachName = dt.Rows[i]["AttachName"].ToString();
                    // The Deleted value is converted through its string form. DBNull becomes an
                    // empty string, which Convert.ToBoolean rejects with a FormatException, so
                    // this column must also hold a value.
                    _IsDeleted = System.Convert.ToBoolean(dt.Rows[i]["Deleted"].ToString());

                    // A null or empty DocType counts as a plain file: DBNull.ToString() yields an
                    // empty string, which is replaced by the name of DocTypes.File.
                    sDocType = dt.Rows[i]["DocType"].ToString();
                    if (sDocType == "")
                    {
                        sDocType = DocTypes.File.ToString();
                    }
                    // A row without a name is flagged as new at index i. Such rows skip every
                    // storage branch and get the path-less row added at the end of the loop body.
                    if (string.IsNullOrEmpty(AttachName))
                    {
                        IsNewAttach[i] = true;
                    }

                    string EntryDate = dt.Rows[i]["EntryDate"].ToString();
                    string ModifyDate = dt.Rows[i]["ModifyDate"].ToString();

                    // Looks up the attachment slot by AttachID to get its type id and Required
                    // flag. Convert.ToBoolean on a DBNull Required value throws, so a returned
                    // slot row must carry that flag.
                    DataTable dt_CA = ClassAttachments.GetData(_con, ClassAttachments.StoreProcedures.ClassAttach_GetData_ByID, Util.Debug, null, Util.UserId, AttachID);
                    if (dt_CA.Rows.Count > 0)
                    {
                        AttachTypeID = System.Convert.ToInt32(dt_CA.Rows[0]["TypeID"]);
                        if (Convert.ToBoolean(dt_CA.Rows[0]["Required"]))
                        {
                            _Required = true;
                        }
                        else
                        {
                            _Required = false;
                        }
                    }
                    // Turns the type id into the display name that goes into the third column of
                    // the row.
                    DataTable dt_AT = AttachmentsTypes.GetData(_con, AttachmentsTypes.StoreProcedures.AttTypes_GetDataByID, Util.Debug, null, Util.UserId, AttachTypeID);
                    if (dt_AT.Rows.Count > 0)
                    {
                        AttachType = dt_AT.Rows[0]["TypeName"].ToString();
                    }

                    // Resolves the numeric AttachExt into the extension text. That text is
                    // appended directly to names with no separator, so ".docx" with ID 45 makes
                    // the compressed source name 45.docx.gz.
                    DataTable dt_AE = FilesExtentions.GetData(_con, FilesExtentions.StoreProcedures.filesextension_GetDataBy_ID, Util.Debug, null, Util.UserId, AttachExt);
                    if (dt_AE.Rows.Count > 0)
                    {
                        AttachExtention = dt_AE.Rows[0]["Extention"].ToString();
                        AttachExtentionOld = AttachExtention;
                    }
                    // Builds "First Last" display names for the entry and modify users. dt_UA is
                    // reused for the second lookup.
                    DataTable dt_UA = Users.GetData(_con, Users.StoreProcedures.Users_GetDataBy_UserID, Util.Debug, null, Util.UserId, EntryUserID);
                    if (dt_UA.Rows.Count > 0)
                    {
                        EntryUser = dt_UA.Rows[0]["FirstName"].ToString() + " " + dt_UA.Rows[0]["LastName"].ToString();
                    }
                    dt_UA = Users.GetData(_con, Users.StoreProcedures.Users_GetDataBy_UserID, Util.Debug, null, Util.UserId, ModifyUserID);
                    if (dt_UA.Rows.Count > 0)
                    {
                        ModifyUser = dt_UA.Rows[0]["FirstName"].ToString() + " " + dt_UA.Rows[0]["LastName"].ToString();
                    }

                    // Only named attachments reach the storage branches. Unnamed ones go to the
                    // else at the end of this block.
                    if (!string.IsNullOrEmpty(AttachName))
                    {
                        // When mood is 4, the attachment is also listed in the e-mail preparation
                        // table with its full file name, a fixed label and its ID. AttachName
                        // "Report" with ".pdf" gives "Report.pdf".
                        if (mood == 4)
                        {
                            Dt_EmailPrepare.Rows.Add(AttachName + AttachExtention, "مرفق", ID);
                        }

                        // Util.StorageMethod selects where content comes from. "DataBase" reads
                        // blobs from the current row. Any other value goes to the file-system
                        // branch, which handles "File System-Shared Folder" and "File System-Web
                        // Service" and adds no row for any other value.
                        if (Util.StorageMethod.Equals("DataBase"))
                        {
                            // Doc types contained in Files take the PDF-rendition path. All other
                            // doc types split into Audio/Video and a generic branch.
                            if (Files.Contains(sDocType))
                            {
                                // Without a PDFVersion blob, the row gets empty strings for all
                                // three paths and both folders, and neither content list gets an
                                // entry for this row.
                                if (dt.Rows[i]["PDFVersion"].Equals(DBNull.Value))
                                {
                                    #region 1.2.3.4
                                    // Column order for every dt_Attaches row: ID, AttachID, type
                                    // name, Required, name, extension id, extension text, entry
                                    // user, modify user, three paths, input folder, output folder,
                                    // Deleted and DocType. The branches differ only in the path
                                    // and folder values and in which extension text they pass.
                                    dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, "", "", "", "", "", _IsDeleted, sDocType);
                                    #endregion
                                }
                                else
                                {
                                    // Both blobs are read as objects; only PDFVersion is known to
                                    // be non-null at this point.
                                    object OriginalVersion = dt.Rows[i]["OriginalVersion"];
                                    object PDFVersion = dt.Rows[i]["PDFVersion"];
                                    // The PDF blob is cast to byte[] and handed to CreatePDF with
                                    // the user id text. The cast holds because the DBNull case was
                                    // handled above. The first two paths of the row point to
                                    // OutPutFolder_Attach files named by user id: for user 7 these
                                    // are 7.avd and 7.pdf.
                                    CreatePDF((byte[])PDFVersion, Util.UserId.ToString());

                                    // Both objects are added even when OriginalVersion is DBNull,
                                    // so in this branch the two lists gain one entry each.
                                    AttachmentsOriginal.Add(OriginalVersion);
                                    AttachmentsPDF.Add(PDFVersion);

                                    // With no original blob, the row still gets the avd and pdf
                                    // paths and both folders, but an empty third path.
                                    if (OriginalVersion.Equals(DBNull.Value))
                                    {
                                        dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser,
                                        Path.Combine(OutPutFolder_Attach, Util.UserId + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId + ".pdf"),
                                        "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                    }
                                    else
                                    {
                                        // The original bytes are written under the user id, not
                                        // the attachment id. User 7 with ".docx" writes
                                        // OutPutFolder_Attach\7.docx, replacing any existing file
                                        // of that name, and that path becomes the third path of
                                        // the row.
                                        File.WriteAllBytes(Path.Combine(OutPutFolder_Attach, Util.UserId + AttachExtention), (byte[])OriginalVersion);

                                        dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser,
                                        Path.Combine(OutPutFolder_Attach, Util.UserId + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId + ".pdf"),
                                        Path.Combine(OutPutFolder_Attach, Util.UserId + AttachExtention), InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                    }
                                }
                            }
                            else
                            {
                                // Audio and Video doc types in database mode. PlayConvertedMedia
                                // decides whether the PDFVersion blob, whose bytes are written
                                // with ".mp4" here, or the OriginalVersion blob is tried first.
                                if (sDocType == FileAttType.Audio.ToString() || sDocType == FileAttType.Video.ToString())
                                {
                                    #region Audio and Video Type
                                    if (PlayConvertedMedia())
                                    {
                                        // From here on, AttachExtention names the written file,
                                        // while the extension column of the row gets
                                        // AttachExtentionOld. The row therefore reports the stored
                                        // extension even when an .mp4 file is produced.
                                        AttachExtention = ".mp4";

                                        object PDFVersion = dt.Rows[i]["PDFVersion"];
                                        CreateFolder();

                                        // With no converted blob, the original is used instead.
                                        // Its file is named with the stored extension, and
                                        // AttachExtention is switched back to that extension.
                                        if (PDFVersion.Equals(DBNull.Value))
                                        {
                                            object OriginalVersion = dt.Rows[i]["OriginalVersion"];
                                            AttachmentsOriginal.Add(OriginalVersion);

                                            CreateFolder();
                                            // Neither blob is present: the row keeps the avd and
                                            // pdf paths but has an empty third path.
                                            if (OriginalVersion.Equals(DBNull.Value))
                                            {
                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser,
                                                Path.Combine(OutPutFolder_Attach, Util.UserId + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId + ".pdf"),
                                                "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                            else
                                            {
                                                AttachExtention = AttachExtentionOld;
                                                // Media files are named by AttachID followed
                                                // directly by the user id. AttachID 12, user 7 and
                                                // ".avi" give 127.avi in OutPutFolder_Attach.
                                                File.WriteAllBytes(Path.Combine(OutPutFolder_Attach, AttachID + Util.UserId.ToString() + AttachExtentionOld), (byte[])OriginalVersion);

                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser,
                                                Path.Combine(OutPutFolder_Attach, Util.UserId + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId + ".pdf"),
                                                Path.Combine(OutPutFolder_Attach, AttachID + Util.UserId.ToString() + AttachExtentionOld), InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                        }
                                        else
                                        {
                                            // The converted blob is written as .mp4; for AttachID
                                            // 12 and user 7 that is 127.mp4, and this path is the
                                            // third path of the row.
                                            File.WriteAllBytes(Path.Combine(OutPutFolder_Attach, AttachID + Util.UserId.ToString() + AttachExtention), (byte[])PDFVersion);

                                            dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser,
                                            Path.Combine(OutPutFolder_Attach, Util.UserId + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId + ".pdf"),
                                            Path.Combine(OutPutFolder_Attach, AttachID + Util.UserId.ToString() + AttachExtention), InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                        }
                                    }
                                    else
                                    {
                                        // With converted playback off, the original is tried
                                        // first, and the converted blob is used only when
                                        // OriginalVersion is DBNull.
                                        object OriginalVersion = dt.Rows[i]["OriginalVersion"];
                                        AttachmentsOriginal.Add(OriginalVersion);

                                        CreateFolder();
                                        if (OriginalVersion.Equals(DBNull.Value))
                                        {
                                            // The fallback file is named .mp4, while the row still
                                            // reports the stored extension.
                                            AttachExtention = ".mp4";

                                            object PDFVersion = dt.Rows[i]["PDFVersion"];
                                            CreateFolder();
                                            if (PDFVersion.Equals(DBNull.Value))
                                            {
                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser,
                                                Path.Combine(OutPutFolder_Attach, Util.UserId + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId + ".pdf"),
                                                "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                            else
                                            {
                                                // Writes the converted bytes as AttachID, user id
                                                // and ".mp4", for example 127.mp4.
                                                File.WriteAllBytes(Path.Combine(OutPutFolder_Attach, AttachID + Util.UserId.ToString() + AttachExtention), (byte[])PDFVersion);

                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser,
                                                Path.Combine(OutPutFolder_Attach, Util.UserId + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId + ".pdf"),
                                                Path.Combine(OutPutFolder_Attach, AttachID + Util.UserId.ToString() + AttachExtention), InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                        }
                                        else
                                        {
                                            // The original is present: it is written with
                                            // AttachExtention, which in this branch still holds
                                            // the extension from the lookup, for example 127.avi.
                                            File.WriteAllBytes(Path.Combine(OutPutFolder_Attach, AttachID + Util.UserId.ToString() + AttachExtention), (byte[])OriginalVersion);

                                            dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser,
                                            Path.Combine(OutPutFolder_Attach, Util.UserId + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId + ".pdf"),
                                            Path.Combine(OutPutFolder_Attach, AttachID + Util.UserId.ToString() + AttachExtention), InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                        }
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region Other Extention
                                    // Any other doc type in database mode writes OriginalVersion,
                                    // when present, under AttachID plus user id with the stored
                                    // extension. No PDF blob is read in this branch.
                                    object OriginalVersion = dt.Rows[i]["OriginalVersion"];
                                    AttachmentsOriginal.Add(OriginalVersion);

                                    CreateFolder();
                                    if (OriginalVersion.Equals(DBNull.Value))
                                    {
                                        dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser,
                                        Path.Combine(OutPutFolder_Attach, Util.UserId + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId + ".pdf"),
                                        "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                    }
                                    else
                                    {
                                        // AttachID 12, user 7 and ".xlsx" give
                                        // OutPutFolder_Attach\127.xlsx, which becomes the third
                                        // path of the row.
                                        File.WriteAllBytes(Path.Combine(OutPutFolder_Attach, AttachID + Util.UserId.ToString() + AttachExtention), (byte[])OriginalVersion);

                                        dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser,
                                        Path.Combine(OutPutFolder_Attach, Util.UserId + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId + ".pdf"),
                                        Path.Combine(OutPutFolder_Attach, AttachID + Util.UserId.ToString() + AttachExtention), InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                    }
                                    #endregion
                                }
                            }
                        }
                        else
                        {
                            // These three paths start empty for each row. In both file-system
                            // modes the first path is never filled, and the second is filled only
                            // for Files doc types.
                            string filePath = "";
                            string filePathDyc = "";
                            string filePathExt = "";

                            // The string results of _WA.Get, _CD.Extract and _ED.Dycription are
                            // used as file paths and chained into the next call, so each step
                            // reads the file that the previous step produced.
                            WSAccessores _WA = new WSAccessores();
                            CompressionDecompression _CD = new CompressionDecompression();
                            EncryptionDycription _ED = new EncryptionDycription();

                            // Reads the app setting selected by 4; its Value column is the storage
                            // root used to build source paths. Without that setting row, no
                            // dt_Attaches row is added for this attachment in either file-system
                            // mode.
                            DataTable dt_sharedFolder = AppSettings.GetData(_con, AppSettings.StoreProcedures.appsettings_GetDataBy_Name, Util.Debug, null, Util.UserId, 4);
                            if (dt_sharedFolder.Rows.Count > 0)
                            {
                                string _WSPath = dt_sharedFolder.Rows[0]["Value"].ToString();
                                if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                {
                                    #region File System-Shared Folder
                                    if (Files.Contains(sDocType))
                                    {
                                        // For Files types, the PDF rendition is looked for at
                                        // root\SmartStorage\Attachments\{ID}.pdf. Without it, the
                                        // row gets no paths or folders, even if a compressed
                                        // original exists.
                                        if (System.IO.File.Exists(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID.ToString() + ".pdf")))
                                        {

                                            CreateFolder();
                                            // The PDF is run through Dycription into ProcessFolder
                                            // as dyc_{ID}_{user}.pdf (for ID 45 and user 7,
                                            // dyc_45_7.pdf), and the returned path becomes the
                                            // second path of the row.
                                            filePathDyc = _ED.Dycription(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID.ToString() + ".pdf"),
                                                                         Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + ".pdf"));
                                            // The original is stored as {ID}{extension}.gz. It is
                                            // first extracted to Ext_45_7.docx, and that result is
                                            // run through Dycription to dyc_45_7.docx. Extraction
                                            // therefore has to come before Dycription, and the
                                            // final path is the third path of the row.
                                            if (System.IO.File.Exists(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID.ToString() + AttachExtention + ".gz")))
                                            {
                                                filePathExt = _ED.Dycription(
                                                _CD.Extract(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID.ToString() + AttachExtention) + ".gz",
                                                Path.Combine(ProcessFolder, "Ext_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention)),
                                                Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));

                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                            else
                                            {
                                                // PDF present but no compressed original: only the
                                                // second path is filled.
                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, filePath, filePathDyc, "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                        }
                                        else
                                        {
                                            // No PDF was found. Unlike the Custom and media
                                            // fallbacks, this row also leaves both folder columns
                                            // empty.
                                            dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, "", "", "", "", "", _IsDeleted, sDocType);
                                        }
                                    }
                                    else
                                    {
                                        // Custom doc types have only the compressed original. It
                                        // is processed the same way as a Files original, and the
                                        // first two paths stay empty.
                                        if (sDocType == DocTypes.Custom.ToString())
                                        {
                                            if (System.IO.File.Exists(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID.ToString() + AttachExtention + ".gz")))
                                            {
                                                CreateFolder();
                                                filePathDyc = "";
                                                filePath = "";
                                                // For ID 45, user 7 and ".dwg", the chain is
                                                // 45.dwg.gz, then Ext_45_7.dwg, then dyc_45_7.dwg.
                                                filePathExt = _ED.Dycription(_CD.Extract(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID.ToString() + AttachExtention) + ".gz",
                                                Path.Combine(ProcessFolder, "Ext_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention)),
                                                Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));
                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                            else
                                            {
                                                // No .gz file: the row keeps the folders but has no
                                                // paths.
                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, "", "", "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                        }
                                        else if (sDocType == FileAttType.Audio.ToString() || sDocType == FileAttType.Video.ToString())
                                        {
                                            #region Type Audio and Video

                                            // This first value is replaced in both branches below
                                            // before any existence check.
                                            string originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtention);
                                            if (PlayConvertedMedia())
                                            {
                                                // In this branch the decrypted output ends in ".mp4",
                                                // unless the fallback finds the file under the
                                                // stored extension.
                                                AttachExtention = ".mp4";
                                                // Candidates are tried in order: {ID}.mp4,
                                                // {ID}_.mp4, then {ID} with the stored extension;
                                                // for ID 45 and ".avi" that is 45.mp4, 45_.mp4,
                                                // 45.avi. The first one that exists is run through
                                                // Dycription into ProcessFolder as Dyc_{ID}_{user}
                                                // plus the current AttachExtention.
                                                originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtention);
                                                if (System.IO.File.Exists(originalfilepath))
                                                {
                                                    CreateFolder();
                                                    filePathDyc = "";
                                                    filePath = "";
                                                    filePathExt = _ED.Dycription(originalfilepath, Path.Combine(ProcessFolder, "Dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));
                                                    dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                }
                                                else
                                                {
                                                    AttachExtention = ".mp4";
                                                    // Second candidate, with an underscore before the
                                                    // extension: 45_.mp4 for ID 45.
                                                    originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + "_" + AttachExtention);
                                                    if (System.IO.File.Exists(originalfilepath))
                                                    {
                                                        CreateFolder();
                                                        filePathDyc = "";
                                                        filePath = "";
                                                        filePathExt = _ED.Dycription(originalfilepath, Path.Combine(ProcessFolder, "Dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));
                                                        dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                    }
                                                    else
                                                    {
                                                        // The last candidate uses the stored extension, and
                                                        // AttachExtention is switched back so the output
                                                        // name matches it, for example Dyc_45_7.avi.
                                                        originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtentionOld);
                                                        AttachExtention = AttachExtentionOld;
                                                        if (System.IO.File.Exists(originalfilepath))
                                                        {
                                                            CreateFolder();
                                                            filePathDyc = "";
                                                            filePath = "";
                                                            filePathExt = _ED.Dycription(originalfilepath, Path.Combine(ProcessFolder, "Dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));
                                                            dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                        }
                                                        else
                                                        {
                                                            // No candidate exists: the row keeps its folders and
                                                            // stored extension but has no paths.
                                                            dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, "", "", "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // With converted playback off, the order is
                                                // reversed: the stored extension first, then
                                                // {ID}.mp4, then {ID}_.mp4. Every output in this
                                                // branch is named with AttachExtention, which has
                                                // not been switched to .mp4 here, whichever
                                                // candidate matched.
                                                originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtentionOld);
                                                if (System.IO.File.Exists(originalfilepath))
                                                {
                                                    CreateFolder();
                                                    filePathDyc = "";
                                                    filePath = "";
                                                    filePathExt = _ED.Dycription(originalfilepath, Path.Combine(ProcessFolder, "Dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));
                                                    dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);

                                                }
                                                else if (System.IO.File.Exists(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + ".mp4")))
                                                {
                                                    // Second candidate in this order: the plain .mp4
                                                    // file, for example 45.mp4.
                                                    CreateFolder();
                                                    filePathDyc = "";
                                                    filePath = "";
                                                    filePathExt = _ED.Dycription(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + ".mp4"), Path.Combine(ProcessFolder, "Dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));
                                                    dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);

                                                }
                                                else if (System.IO.File.Exists(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + "_.mp4")))
                                                {
                                                    // Third candidate: 45_.mp4 for ID 45.
                                                    CreateFolder();
                                                    filePathDyc = "";
                                                    filePath = "";
                                                    filePathExt = _ED.Dycription(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + "_.mp4"), Path.Combine(ProcessFolder, "Dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));
                                                    dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);

                                                }
                                                else
                                                {
                                                    // None of the three candidates exists: no paths,
                                                    // folders kept.
                                                    dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, "", "", "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                }
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            // Doc types outside Files, Custom, Audio and Video get
                                            // a path-less row with empty folder columns.
                                            dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, "", "", "", "", "", _IsDeleted, sDocType);
                                        }
                                    }
                                    #endregion
                                }
                                else if (Util.StorageMethod.Equals("File System-Web Service"))
                                {
                                    #region File System-Web Service
                                    // In web-service mode, each source is first checked with
                                    // IfExist and fetched with Get into a Temp_ file in
                                    // ProcessFolder. The path Get returns then goes through the
                                    // same extract and Dycription steps as in shared-folder mode.
                                    if (Files.Contains(sDocType))
                                    {
                                        // For ID 45 this path is SmartStorage\Attachments\45.pdf,
                                        // built without the storage root.
                                        string originalfilepath = Path.Combine("SmartStorage", "Attachments", ID + ".pdf");
                                        if (_WA.IfExist(originalfilepath))
                                        {
                                            CreateFolder();
                                            // The PDF is fetched to Temp_{user}{ID}.pdf and then
                                            // run through Dycription to dyc_{ID}_{user}.pdf. For
                                            // user 7 and ID 45 these are Temp_745.pdf and
                                            // dyc_45_7.pdf.
                                            filePathDyc = _ED.Dycription(
                                            _WA.Get(originalfilepath,
                                            Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID.ToString() + ".pdf")),
                                            Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + ".pdf"));

                                            // This check and the download below go through the
                                            // web service.
                                            originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtention + ".gz");
                                            if (_WA.IfExist(originalfilepath))
                                            {
                                                // The original goes through fetching, extraction and
                                                // Dycription in that order. For ID 45, user 7 and
                                                // ".docx" the files are Temp_745.docx, Ext_45_7.docx
                                                // and dyc_45_7.docx.
                                                filePathExt = _ED.Dycription(
                                                _CD.Extract(_WA.Get(Path.Combine(_WSPath,
                                                                    "SmartStorage", "Attachments", ID + AttachExtention + ".gz"),
                                                    Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID.ToString() + AttachExtention)),
                                                    Path.Combine(ProcessFolder, "Ext_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention)),
                                                    Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));

                                                // Web-service rows for Files types pass
                                                // AttachExtentionOld, which equals AttachExtention
                                                // here because this branch never changes it.
                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                            else
                                            {
                                                // PDF fetched but no compressed original on the
                                                // service: only the second path is set.
                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                        }
                                        else
                                        {
                                            // No PDF on the service: no paths and no folders.
                                            dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, "", "", "", "", "", _IsDeleted, sDocType);
                                        }
                                    }
                                    else
                                    {
                                        if (sDocType == DocTypes.Custom.ToString())
                                        {
                                            // Custom types in web-service mode have only the
                                            // compressed original. It is fetched, extracted and
                                            // run through Dycription like the Files original.
                                            string originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtention + ".gz");
                                            if (_WA.IfExist(originalfilepath))
                                            {
                                                CreateFolder();
                                                filePathExt = _ED.Dycription(
                                                _CD.Extract(_WA.Get(Path.Combine(_WSPath,
                                                                    "SmartStorage", "Attachments", ID + AttachExtention + ".gz"),
                                                    Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID.ToString() + AttachExtention)),
                                                    Path.Combine(ProcessFolder, "Ext_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention)),
                                                    Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));

                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                            else
                                            {
                                                // No .gz on the service: the row keeps the folders
                                                // and has no paths.
                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, "", "", "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                            }
                                        }
                                        else if (sDocType == FileAttType.Audio.ToString() || sDocType == FileAttType.Video.ToString())
                                        {
                                            #region Type Audio and Video

                                            // This first value is overwritten in both branches
                                            // below.
                                            string originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtention);
                                            if (PlayConvertedMedia())
                                            {
                                                // Same candidate order as the shared-folder media
                                                // branch: {ID}.mp4, {ID}_.mp4, then the stored
                                                // extension. Each is fetched to a Temp_ file and
                                                // then run through Dycription into a dyc_ file.
                                                AttachExtention = ".mp4";
                                                originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtention);
                                                if (_WA.IfExist(originalfilepath))
                                                {
                                                    CreateFolder();
                                                    filePathExt = _ED.Dycription(_WA.Get(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtention),
                                                    Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID.ToString() + AttachExtention)),
                                                    Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));

                                                    dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                }
                                                else
                                                {
                                                    AttachExtention = ".mp4";
                                                    originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + "_" + AttachExtention);
                                                    // Second candidate: 45_.mp4 for ID 45, fetched to
                                                    // Temp_745.mp4 for user 7.
                                                    if (_WA.IfExist(originalfilepath))
                                                    {
                                                        CreateFolder();
                                                        filePathExt = _ED.Dycription(_WA.Get(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + "_" + AttachExtention),
                                                        Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID.ToString() + AttachExtention)),
                                                        Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtention));

                                                        dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                    }
                                                    else
                                                    {
                                                        // The stored-extension candidate names its temp and
                                                        // output files with AttachExtentionOld.
                                                        // AttachExtention stays ".mp4", and that is the
                                                        // extension the no-file row below reports.
                                                        originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtentionOld);
                                                        if (_WA.IfExist(originalfilepath))
                                                        {
                                                            CreateFolder();
                                                            filePathExt = _ED.Dycription(_WA.Get(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtentionOld),
                                                            Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID.ToString() + AttachExtentionOld)),
                                                            Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtentionOld));

                                                            dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                        }
                                                        else
                                                        {
                                                            dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, "", "", "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // With converted playback off, the stored extension
                                                // is tried first, then {ID}.mp4, then {ID}_.mp4.
                                                // Each output keeps the candidate's own suffix, for
                                                // example dyc_45_7_.mp4 for the last.
                                                originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtentionOld);
                                                if (_WA.IfExist(originalfilepath))
                                                {
                                                    CreateFolder();
                                                    filePathExt = _ED.Dycription(_WA.Get(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtentionOld),
                                                    Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID.ToString() + AttachExtentionOld)),
                                                    Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtentionOld));

                                                    dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                }
                                                else
                                                {
                                                    originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtentionOld);
                                                    if (_WA.IfExist(originalfilepath))
                                                    {
                                                        CreateFolder();
                                                        filePathExt = _ED.Dycription(_WA.Get(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + AttachExtentionOld),
                                                        Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID.ToString() + AttachExtentionOld)),
                                                        Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + AttachExtentionOld));

                                                        dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                    }
                                                    else
                                                    {
                                                        // Plain .mp4 candidate: Temp_745.mp4 and
                                                        // dyc_45_7.mp4 for ID 45 and user 7.
                                                        originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + ".mp4");
                                                        if (_WA.IfExist(originalfilepath))
                                                        {
                                                            CreateFolder();
                                                            filePathExt = _ED.Dycription(_WA.Get(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + ".mp4"),
                                                            Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID.ToString() + ".mp4")),
                                                            Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + ".mp4"));

                                                            dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                        }
                                                        else
                                                        {
                                                            // Last candidate, 45_.mp4 for ID 45; its temp file
                                                            // is Temp_745_.mp4 for user 7.
                                                            originalfilepath = Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + "_.mp4");
                                                            if (_WA.IfExist(originalfilepath))
                                                            {
                                                                CreateFolder();
                                                                filePathExt = _ED.Dycription(_WA.Get(Path.Combine(_WSPath, "SmartStorage", "Attachments", ID + "_.mp4"),
                                                                Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID.ToString() + "_.mp4")),
                                                                Path.Combine(ProcessFolder, "dyc_" + ID.ToString() + "_" + Util.UserId.ToString() + "_.mp4"));

                                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtentionOld, EntryUser, ModifyUser, filePath, filePathDyc, filePathExt, InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                            }
                                                            else
                                                            {
                                                                // No candidate found: no paths, folders kept.
                                                                dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, "", "", "", InputFolder_Attach, OutPutFolder_Attach, _IsDeleted, sDocType);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            // Doc types that are neither files, Custom nor media
                                            // get a row with no paths, in web-service mode as on
                                            // the shared folder.
                                            dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, "", "", "", "", "", _IsDeleted, sDocType);
                                        }
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                    else
                    {
                        // Unnamed attachments get a row with no paths or folders in every storage
                        // mode. They also add a null to both content lists.
                        dt_Attaches.Rows.Add(ID, AttachID, AttachType, _Required, AttachName, AttachExt, AttachExtention, EntryUser, ModifyUser, "", "", "", "", "", _IsDeleted, sDocType);
                        AttachmentsOriginal.Add(null);
                        AttachmentsPDF.Add(null);
                    }
                }
            }
            else
            {
                tsmi_attaches.Enabled = false;
            }

            // Second pass over the attachment slots defined for the document. Each slot adds a
            // placeholder row after all stored-attachment rows; 2 stored attachments and 3 slots
            // give 5 rows.
            DataTable t = ClassAttachments.GetData(_con, ClassAttachments.StoreProcedures.ClassAttach_GetData_ByDocID, Util.Debug, null, Util.UserId, DocID);
            if (t.Rows.Count > 0)
            {
                // Any slot enables tsmi_attaches, even when the first query found nothing.
                tsmi_attaches.Enabled = true;
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    // Here ID is the slot id and goes into the AttachID column. Required is
                    // converted directly from the column, so it must not be DBNull.
                    AttachID = System.Convert.ToInt32(t.Rows[i]["ID"]);
                    _Required = System.Convert.ToBoolean(t.Rows[i]["Required"]);

                    int AttachType_ID = System.Convert.ToInt32(t.Rows[i]["TypeID"]);

                    // Looks up the type name the same way as the first pass.
                    DataTable dt2 = AttachmentsTypes.GetData(_con, AttachmentsTypes.StoreProcedures.AttTypes_GetDataByID, Util.Debug, null, Util.UserId, AttachType_ID);
                    if (dt2.Rows.Count > 0)
                    {
                        AttachType = dt2.Rows[0]["TypeName"].ToString();
                    }
                    // ID 0 and an empty name mark the row as a slot with no stored content. Its
                    // Deleted and DocType columns take the current values of _IsDeleted and
                    // sDocType.
                    dt_Attaches.Rows.Add(0, AttachID, AttachType, _Required, "", "", "", "", "", "", "", "", "", "", _IsDeleted, sDocType);
                }
            }
            #endregion
        }
    }
}
