/*
 * Saves an imported document and its attachments in one database transaction, then copies the
 * encrypted files into the configured storage. tsb_Save_Click prepares the UI and sends scanned
 * images to SaveScan and other moods to SaveOtherMoods. Otherwise it checks required attachments,
 * mandatory fields, class, folder and folder write permission, then inserts keywords, the
 * extension, the file row, field values, keyword links, annotations and attachment rows through
 * business objects that share _con and Trans. When storage is not the database, files then go to a
 * shared folder or a web service. AttachROK carries success through every step, and its final
 * value chooses between Commit with a form reset and Rollback with removal of stored files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Data.SqlClient;
using System.Data.OleDb;
using ELNONO_DB_Classes;
using Telerik.WinControls;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Telerik.WinControls.UI;
using RotateFlipType = System.Drawing.RotateFlipType;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.GZip;
using System.Data;
using System.Drawing.Imaging;
using ArchivingIntegrationDll.clacess_filesysem;

namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : System.Windows.Forms.Form
    {
        /// <summary>
        /// A path reaches the final lines that set SaveIsFinished and restore the cursor unless
        /// SaveScan, SaveOtherMoods or tsmi_attaches_Click throws out of it. IntegSaveSuccess and
        /// IntegSaveFileID are set on the commit and rollback branches inside the storage finally
        /// block. They tell a caller whether the document was committed and under which file id.
        /// </summary>
        public void tsb_Save_Click(object sender, EventArgs e)
        {
            // The progress bar is reset and shown, and the background worker is started before any
            // saving begins. The save itself then runs on the calling thread alongside the worker,
            // and the wait cursor stays until the last line of the method.
            SaveProgBar.Value = 0;
            SaveProgBar.Visible = true;
            panel4.Visible = true;
            _SaveWorker.RunWorkerAsync();
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Stops and closes the embedded player before anything is saved. Any exception
                // from the player is swallowed, so a failure there never blocks the save.
                if (WM_Player.Ctlcontrols != null)
                {
                    WM_Player.Ctlcontrols.stop();
                    WM_Player.close();
                }
            }
            catch
            {
            }
            // In attachment insert mode, the attachments menu handler is invoked with null sender
            // and arguments before any saving path is chosen.
            if (InsertMode == insertMode.Attachment)
            {
                tsmi_attaches_Click(null, null);
            }
            // mood 1 with scanMode 1 sends the scanned image to SaveScan. mood 1 with any other
            // scanMode takes the transactional document path below, and any other mood goes to
            // SaveOtherMoods. For example, mood 1 with scanMode 0 reaches the document path.
            if (mood == 1)//if normal
            {
                if (scanMode == 1)//if image mode
                {
                    SaveScan();//Save Scanned Image
                }
                else//if it's a normal Document
                {
                    // Trans stays null until BeginTransaction runs. The outer catch relies on this
                    // to tell whether there is a transaction to roll back.
                    ELNONO_Transaction Trans = null;
                    try
                    {
                        // Ends any cell edit still open in the field grid before validation reads
                        // the field values.
                        rgv_addField.EndEdit();
                        Util.WriteLog("inside import-save");
                        List<int> AttachmentsIdToMoveLater = new List<int>();
                        //Checking if clasification has attach
                        if (_con.State != ConnectionState.Open)// إذا لم يكن مفتوح
                        {
                            // Every validation failure below calls _con.Close(), so an earlier
                            // failed save can leave the connection closed. It is reopened here
                            // before the transaction starts.
                            Util.WriteLog("before reopen connection");
                            _con.Open();
                            Util.WriteLog("after reopen connection"); // افتح التوصيل
                        }
                        // Attach_Flag must be 1 for the document path to run. Any other value
                        // skips straight to the prompt asking the user to attach a document, and
                        // that prompt is suppressed in Silent mode.
                        if (Attach_Flag == 1)
                        {
                            //Making sure attachments are not empty if Attach is required


                            foreach (GridViewRowInfo productRow in rgv_addField.Rows)
                            {
                            }
                            // The transaction begins before validation because the folder
                            // permission query already runs inside it. Every later query and
                            // business object receives Trans, so all inserts are committed or
                            // rolled back together.
                            Trans = _con.BeginTransaction();
                            // AttachROK is the one success flag for the whole save. It starts
                            // true, and later steps either set it false or AND their own result
                            // into it, so once cleared it stays cleared. DocID stays 0 until the
                            // file row is saved.
                            bool AttachROK = true;
                            int DocID = 0;
                            {
                                // Rows of dt_Attaches are checked in order. The first row that is
                                // marked required but has an empty AttachName stops the loop,
                                // clears AttachROK and records that a message was shown.
                                for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                                {
                                    // Convert.ToBoolean reads the Requried column. A DBNull there
                                    // would throw into the outer catch, which rolls back the
                                    // transaction begun just above.
                                    if (Convert.ToBoolean(dt_Attaches.Rows[i]["Requried"]) && dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                                    {
                                        if (!SaveMood.Equals("Silent"))
                                            ArchiveMessageBox.Show("لم تتم عملية الحفظ ،  الرجاء التاكد من المرفقات");
                                        AttachROK = false;
                                        // Setting flageismessageshown to 1 stops the generic
                                        // failure message at the end from appearing after this
                                        // specific one. It is set even in Silent mode, where
                                        // neither message is shown.
                                        flageismessageshown = 1;
                                        break;
                                    }
                                }
                            }
                            //Testing Mandatory Custom Fields
                            int p = 0;
                            // fieldsValid and AttachROK are cleared together on every validation
                            // failure below. Row-write failures later clear only AttachROK, so
                            // fieldsValid still lets the document row be attempted. stepSucceeded
                            // holds the result of the most recent database step once the file row
                            // is saved.
                            bool fieldsValid = true;
                            bool stepSucceeded = false;
                            if (AttachROK)
                            {
                                // Mandatory-field checks walk AddedFieldID by position i. When
                                // FieldsValues has entries, a required field passes only if
                                // FieldsValues holds key i with a non-empty value. When
                                // FieldsValues is empty, the second branch fails on the first
                                // required field, because no key can be present.
                                if (FieldsValues.Count > 0)
                                {
                                    // For each added field, its id is parsed from AddedFieldID[i]
                                    // and searched for in FieldID to find position p, which then
                                    // indexes Required. If no entry of FieldID matches, p keeps
                                    // the value from the previous field, or 0 on the first field.
                                    for (int i = 0; i < AddedFieldID.Count; i++)
                                    {
                                        int FieldID = Convert.ToInt32(AddedFieldID[i].ToString());
                                        for (int j = 0; j < this.FieldID.Count; j++)
                                        {
                                            if (int.Parse(this.FieldID[j].ToString()) == FieldID)
                                            {
                                                p = j;
                                                break;
                                            }
                                        }

                                        // A field counts as required only when the string form of
                                        // Required[p] is exactly "True". A boolean true prints as
                                        // "True", so bool entries match.
                                        if (Required[p].ToString().Equals("True"))
                                        {
                                            // Example: AddedFieldID holds ids 12 and 15, both
                                            // required, and FieldsValues holds only key 0 with
                                            // "A". Field 12 at i = 0 passes, but field 15 at i = 1
                                            // fails, which shows the mandatory-fields message,
                                            // closes the connection and ends the loop.
                                            if (!(FieldsValues.Contains(i) && !string.IsNullOrEmpty(FieldsValues[i].ToString())))
                                            {
                                                fieldsValid = false;
                                                AttachROK = false;
                                                if (!SaveMood.Equals("Silent"))
                                                    ArchiveMessageBox.Show("الرجاء التاكد من تعبئة كافة الحقول الاجبارية");
                                                flageismessageshown = 1;
                                                // After this Close, the branch near the end that
                                                // rolls back only while the connection is open
                                                // leaves Trans alone.
                                                _con.Close();
                                                break;
                                            }
                                        }
                                    }
                                }
                                else if (AddedFieldID.Count > 0)
                                {
                                    for (int i = 0; i < AddedFieldID.Count; i++)
                                    {
                                        int FieldID = Convert.ToInt32(AddedFieldID[i].ToString());
                                        for (int j = 0; j < this.FieldID.Count; j++)
                                        {
                                            if (int.Parse(this.FieldID[j].ToString()) == FieldID)
                                            {
                                                p = j;
                                                break;
                                            }
                                        }
                                        // Same position lookup as above, for the case where
                                        // FieldsValues is empty. Only the presence of key i is
                                        // checked here, which cannot succeed while the collection
                                        // is empty, so the first required field ends validation.
                                        if (Required[p].ToString().Equals("True"))
                                        {

                                            if (!FieldsValues.Contains(i))
                                            {
                                                fieldsValid = false;
                                                AttachROK = false;
                                                if (!SaveMood.Equals("Silent"))
                                                    ArchiveMessageBox.Show("الرجاء التاكد من تعبئة كافة الحقول الاجبارية");
                                                flageismessageshown = 1;
                                                _con.Close();
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (AttachROK)
                                {
                                    // Class and folder are checked only after the fields pass. A
                                    // classId of 0 is reported first, then a folderId of 0, and
                                    // the permission query runs only when both are set.
                                    if (classId == 0)
                                    {
                                        fieldsValid = false;
                                        AttachROK = false;
                                        if (!SaveMood.Equals("Silent"))
                                            ArchiveMessageBox.Show("الرجاء اختيار تصنيف الوثيقة");
                                        flageismessageshown = 1;
                                        _con.Close();
                                    }
                                    else if (folderId == 0)
                                    {
                                        fieldsValid = false;
                                        AttachROK = false;
                                        if (!SaveMood.Equals("Silent"))
                                            ArchiveMessageBox.Show("الرجاء تحديد مجلد الحفظ");
                                        flageismessageshown = 1;
                                        _con.Close();
                                    }
                                    else
                                    {
                                        Util.WriteLog("1400");
                                        // Fetches the user's permission rows for the target folder
                                        // inside the transaction, passing Util.UserId for both
                                        // user arguments.
                                        DataTable result = BusinessLayer.FoldersPermissions.GetData(_con, BusinessLayer.FoldersPermissions.StoreProcedures.getSP_foldersPermissions
                                        , Util.Debug, Trans, Util.UserId, Util.UserId, folderId);
                                        // Having no permission rows blocks the save unless
                                        // loginUserRoleIndex is 0. Example: role index 2 with zero
                                        // rows is refused, while role index 0 with zero rows
                                        // continues.
                                        if (result.Rows.Count <= 0 && Util.loginUserRoleIndex != 0)
                                        {
                                            fieldsValid = false;
                                            AttachROK = false;
                                            if (!SaveMood.Equals("Silent"))
                                                ArchiveMessageBox.Show("ليس لديك صلاحية للكتابة على هذا المجلد");
                                            flageismessageshown = 1;
                                            _con.Close();
                                        }

                                    }
                                }

                            }
                            //End Mandotary
                            if (AttachROK)
                            {
                                // Everything from here to the end of the try writes rows inside
                                // Trans. An exception clears AttachROK in the catch, and the
                                // finally then either stores files and commits or rolls back.
                                try
                                {
                                    Util.WriteLog("1432");
                                    // The server date and time come from the last row, first
                                    // column, and pass through convert_time.Converter. That one
                                    // value fills every entry, modify, version, status, deletion
                                    // and export date on the document and its attachments.
                                    dtTime = BusinessLayer.Messages.GetData(_con, BusinessLayer.Messages.StoreProcedures.getServerDateTime
                                      , Util.Debug, Trans, Util.UserId);
                                    int rowsNumber = dtTime.Rows.Count;
                                    // Example: with two result rows, the value in row 1, column 0
                                    // is used. An empty result makes rowsNumber 0, and the index
                                    // -1 throws into the catch below, which leads to a rollback.
                                    DateTime dateTime = Convert.ToDateTime(dtTime.Rows[rowsNumber - 1][0].ToString());
                                    dateTime = convert_time.Converter(dateTime);
                                    Util.WriteLog("1443");
                                    // The business objects share _con and Trans, so their saves
                                    // join the same transaction. Several of them are reused for
                                    // many rows by changing their properties between Save calls.
                                    BusinessLayer.Files Bus_Doc = new BusinessLayer.Files(_con, Util.Debug, Util.UserId);
                                    Bus_Doc.trans = Trans;
                                    Util.WriteLog("1446");
                                    BusinessLayer.DocumentFieldsValues Bus_DocField = new BusinessLayer.DocumentFieldsValues(_con, Util.Debug, Util.UserId);
                                    Bus_DocField.trans = Trans;
                                    Util.WriteLog("1449");
                                    BusinessLayer.KeywordFile Bus_DocKeyWord = new BusinessLayer.KeywordFile(_con, Util.Debug, Util.UserId);
                                    Bus_DocKeyWord.trans = Trans;
                                    Util.WriteLog("1452");
                                    BusinessLayer.Keywords Bus_Keywords = new BusinessLayer.Keywords(_con, Util.Debug, Util.UserId);
                                    Bus_Keywords.trans = Trans;
                                    Util.WriteLog("1455");
                                    BusinessLayer.FilesExtentions Bus_Extention = new BusinessLayer.FilesExtentions(_con, Util.Debug, Util.UserId);
                                    Bus_Extention.trans = Trans;
                                    Util.WriteLog("1458");
                                    BusinessLayer.FieldsUniqueValues Bus_FieldValue = new BusinessLayer.FieldsUniqueValues(_con, Util.Debug, Util.UserId);
                                    Bus_FieldValue.trans = Trans;
                                    //insert all keywords in the keywords table, and save Ids in KeywordsID ArrayList
                                    for (int i = 0; i < Keywords.Count; i++)
                                    {
                                        // Each entry of Keywords is found or inserted. An existing
                                        // word's ID comes from the lookup; otherwise the word is
                                        // saved and looked up again to get its new ID. The ID
                                        // string is appended to KeywordsID, which is linked to the
                                        // document later. If the second lookup returns no row,
                                        // that keyword gets no link.
                                        Util.WriteLog("1465");
                                        dtKeyword = BusinessLayer.Keywords.GetData(_con, BusinessLayer.Keywords.StoreProcedures.getSP_CompareKeywordWord
                                     , Util.Debug, Trans, Util.UserId, Keywords[i].ToString());
                                        if (dtKeyword.Rows.Count > 0)
                                        {
                                            KeywordsID.Add(dtKeyword.Rows[0]["ID"].ToString());
                                        }
                                        else
                                        {
                                            Bus_Keywords.Keyword = Keywords[i].ToString();
                                            // A failed keyword save clears AttachROK, but the loop
                                            // goes on, so every keyword is tried. The final
                                            // rollback undoes any that were inserted.
                                            if (!Bus_Keywords.Save())
                                            {
                                                AttachROK = false;
                                            }
                                            Util.WriteLog("1478");
                                            dtKeyword = BusinessLayer.Keywords.GetData(_con, BusinessLayer.Keywords.StoreProcedures.getSP_CompareKeywordWord
                                      , Util.Debug, Trans, Util.UserId, Keywords[i].ToString());
                                            if (dtKeyword.Rows.Count > 0)
                                            {
                                                KeywordsID.Add(dtKeyword.Rows[0]["ID"].ToString());
                                            }
                                        }
                                    }
                                    //insert file extention in Extentions table if not exist - save file extention id in Extention varialble

                                    int Extention = 0;
                                    Util.WriteLog("1489");
                                    // The main file's extension is found or inserted the same way.
                                    // The first lookup uses extension as given; the lookup after
                                    // an insert uses it lowercased, so for ".PDF" the second
                                    // search is for ".pdf". Extention stays 0 if neither lookup
                                    // returns a row.
                                    DataTable dt_Ext = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.getSP_CompareExtention
                                      , Util.Debug, Trans, Util.UserId, extension);
                                    if (dt_Ext.Rows.Count > 0)
                                    {
                                        Extention = Convert.ToInt32(dt_Ext.Rows[0]["ID"].ToString());
                                    }
                                    else
                                    {
                                        Bus_Extention.Extention = extension;
                                        if (!Bus_Extention.Save())
                                        {
                                            AttachROK = false;
                                        }
                                        Util.WriteLog("1502");
                                        dt_Ext = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.getSP_CompareExtention
                                 , Util.Debug, Trans, Util.UserId, extension.ToLower());
                                        if (dt_Ext.Rows.Count > 0)
                                        {
                                            Extention = Convert.ToInt32(dt_Ext.Rows[0]["ID"].ToString());
                                        }
                                    }
                                    // fieldsValid is cleared only by validation, so a keyword or
                                    // extension failure above does not stop the document row from
                                    // being attempted. The rollback at the end undoes it in that
                                    // case.
                                    if (fieldsValid)
                                    {
                                        //insert new file
                                        Util.WriteLog("1514");

                                        // Util.CheckIfCustom on the extension picks
                                        // DocTypes.Custom or DocTypes.File. DocType then decides
                                        // which prepared file supplies the size and, for database
                                        // storage, the stored content.
                                        if (Util.CheckIfCustom(extension))
                                        {
                                            DocType = DocTypes.Custom;
                                        }
                                        else
                                        {
                                            DocType = DocTypes.File;
                                        }
                                        // The name and description come straight from the form's
                                        // text boxes, and the row is placed in folderId under
                                        // classId.
                                        Bus_Doc.Filename = txt_docName.Text;
                                        Bus_Doc.Fileext = Extention;
                                        Bus_Doc.Parentfolderid = folderId;
                                        Bus_Doc.Classid = classId;
                                        Bus_Doc.Entryuserid = Util.UserId;
                                        Bus_Doc.Modifyuserid = Util.UserId;
                                        Bus_Doc.Entrydate = dateTime;
                                        Bus_Doc.Modifydate = dateTime;
                                        // The version number starts at 1, and the file is not
                                        // checked out, deleted or exported. The current and
                                        // original paths are both folderName, and the deletion and
                                        // export dates are filled with the save time even though
                                        // those flags are false.
                                        Bus_Doc.Fileversionno = 1;
                                        Bus_Doc.Fileversiondate = dateTime;
                                        Bus_Doc.Checkedout = false;
                                        Bus_Doc.Currentpath = folderName;
                                        Bus_Doc.Originalpath = folderName;
                                        Bus_Doc.Documentstatus = "1";
                                        Bus_Doc.Documentstatusdate = dateTime;
                                        Bus_Doc.Deleted = false;
                                        Bus_Doc.Deletiondate = dateTime;
                                        Bus_Doc.Exported = false;
                                        Bus_Doc.Exporteddate = dateTime;
                                        Bus_Doc.Description = rtbx_docDesc.Text;
                                        // Doctype stores the member name of FileType, such as
                                        // "Audio" or "Video". The attachment code below compares
                                        // its DocType column with FileAttType names in the same
                                        // form.
                                        Bus_Doc.Doctype = FileType.ToString();

                                        GC.Collect();
                                        GC.WaitForFullGCComplete();

                                        // Size is read from the prepared output: FinalPDFName for
                                        // ordinary files, FinalCustomName for custom types and
                                        // FinalMediaName for audio or video. A custom extension
                                        // with any other FileType leaves Size unset.
                                        if (DocType == DocTypes.File)
                                        {
                                            Bus_Doc.Size = Util.GetDocumentSizeInKB(FinalPDFName);
                                        }
                                        else if (DocType == DocTypes.Custom)
                                        {
                                            if (FileType == FileAttType.Custom)
                                                Bus_Doc.Size = Util.GetDocumentSizeInKB(FinalCustomName);
                                            else if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                                Bus_Doc.Size = Util.GetDocumentSizeInKB(FinalMediaName);
                                        }
                                        // Only database storage loads file content into the row.
                                        // Files put the PDF in Pdfversion, and the source at
                                        // FilePath in Originalversion when CheckIfFIle accepts the
                                        // extension. Custom, audio and video put the prepared file
                                        // in Originalversion. Other storage methods copy files
                                        // later, in the finally block.
                                        if (Util.StorageMethod.Equals("DataBase"))
                                        {
                                            Util.WriteLog("database storage");

                                            if (DocType == DocTypes.File)
                                            {
                                                Bus_Doc.Pdfversion = Load_File(FinalPDFName);
                                                Util.WriteLog("pdf saved");
                                                if (CheckIfFIle(extension))
                                                {
                                                    Bus_Doc.Originalversion = Load_File(FilePath);
                                                }
                                            }
                                            else if (DocType == DocTypes.Custom)
                                            {
                                                if (FileType == FileAttType.Custom)
                                                    Bus_Doc.Originalversion = Load_File(FinalCustomName);
                                                else if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                                    Bus_Doc.Originalversion = Load_File(FinalMediaName);
                                            }
                                        }
                                        try
                                        {
                                            Util.WriteLog("1577");
                                            // A false return or an exception from the document
                                            // save clears both flags. Everything that needs DocID
                                            // is then skipped.
                                            if (!Bus_Doc.Save())
                                            {
                                                AttachROK = false;
                                                stepSucceeded = false;
                                            }
                                            else
                                            {
                                                // Fileid is the id assigned by the save.
                                                // IntegSaveFileID exposes it to integration callers
                                                // and is reset to 0 if the save later rolls back.
                                                DocID = Bus_Doc.Fileid;
                                                stepSucceeded = true;
                                                IntegSaveFileID = Bus_Doc.Fileid;
                                                // stepSucceeded now reflects the audit log write. If
                                                // logging fails, field values and attachments are
                                                // skipped, and AttachROK is cleared.
                                                stepSucceeded = Util.AddToLogFile(_con, Trans, Util.UserId, Util.GetTimeFromServer(_con, Trans), Util.OperationAr.ادخال, Util.TransTypeAr.ملف_رئيسي, DocID, "");
                                                if (stepSucceeded)
                                                {

                                                    // Media files are queued for conversion only while
                                                    // Util.IsConvertMediaFiles is on. Audio is queued
                                                    // only if CheckIfwebSupportExtension rejects its
                                                    // extension. Video is queued unless
                                                    // ConvertVideoOnlyNWFlag is set and the extension is
                                                    // web-supported.
                                                    if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                                    {
                                                        if (Util.IsConvertMediaFiles(_con, Trans))
                                                        {
                                                            if (FileType == FileAttType.Audio)
                                                            {
                                                                if ((!CheckIfwebSupportExtension(extension)))
                                                                {
                                                                    stepSucceeded = Util.AddToPendingFiles(Bus_Doc.Fileid, "MainFile", _con, Trans);
                                                                    // isTherePendingFIles is set whenever a queue
                                                                    // attempt is made, whether or not AddToPendingFiles
                                                                    // succeeds. That result goes to stepSucceeded
                                                                    // instead.
                                                                    isTherePendingFIles = true;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Example: with the flag set and a web-supported
                                                                // extension, both halves are false and nothing is
                                                                // queued. With the flag clear, the first half is
                                                                // true whatever the extension.
                                                                // ConvertVideoOnlyNWFlag may be called twice here
                                                                // with the same transaction.
                                                                if (!ConvertVideoOnlyNWFlag(Trans) || (ConvertVideoOnlyNWFlag(Trans) && !CheckIfwebSupportExtension(extension)))
                                                                {
                                                                    stepSucceeded = Util.AddToPendingFiles(Bus_Doc.Fileid, "MainFile", _con, Trans);
                                                                    isTherePendingFIles = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            AttachROK = false;
                                            stepSucceeded = false;
                                            Util.WriteLog(ex.ToString());
                                            Util.LogException(ex, _con);
                                            if (!SaveMood.Equals("Silent"))
                                                System.Windows.Forms.MessageBox.Show(ex.ToString());
                                        }

                                        // A failure of the save, the log entry or the pending-file
                                        // queue clears AttachROK here. With stepSucceeded false,
                                        // the field values, keywords, annotations and attachments
                                        // are not written at all.
                                        if (!stepSucceeded)
                                        {
                                            AttachROK = false;
                                        }
                                        if (stepSucceeded)
                                        {
                                            // Two passes run over AddedFieldID. The first maps
                                            // each field to a value id in FieldsValuesIDsFrmDB,
                                            // keyed by the field id as a string. The second writes
                                            // one document-field row per field using that map.
                                            DataTable DtFieldValID;
                                            int id = 0;
                                            for (int i = 0; i < AddedFieldID.Count; i++)
                                            {
                                                // A field with an entry in FieldsValues at position
                                                // i uses that text. A field without one falls to the
                                                // else branch and is linked to the value row for the
                                                // empty string, so every added field gets a value
                                                // row even when left blank.
                                                if (FieldsValues.ContainsKey(i))
                                                {
                                                    Util.WriteLog("1616");
                                                    // Value rows are shared: an identical existing value
                                                    // is reused by its ID, and otherwise a new one is
                                                    // saved. Example: if the value "A-17" already exists
                                                    // with ID 40, field 12 maps "12" to "40" without an
                                                    // insert.
                                                    DtFieldValID = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.getSP_CompareFields
                                              , Util.Debug, Trans, Util.UserId, FieldsValues[i].ToString());
                                                    if (DtFieldValID.Rows.Count > 0)
                                                    {
                                                        FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = DtFieldValID.Rows[0]["ID"].ToString();
                                                    }
                                                    else
                                                    {
                                                        Bus_FieldValue.Value = FieldsValues[i].ToString();
                                                        if (!Bus_FieldValue.Save())
                                                        {
                                                            AttachROK = false;
                                                        }
                                                        // After an insert, Bus_FieldValue.Id is stored
                                                        // first. It is then replaced by the ID from a fresh
                                                        // lookup when that lookup finds the row.
                                                        id = Bus_FieldValue.Id;
                                                        FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = id.ToString();
                                                        Util.WriteLog("1629");
                                                        DtFieldValID = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.getSP_CompareFields
                                                  , Util.Debug, Trans, Util.UserId, FieldsValues[i].ToString());
                                                        if (DtFieldValID.Rows.Count > 0)
                                                        {
                                                            FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = DtFieldValID.Rows[0]["ID"].ToString();
                                                        }
                                                    }

                                                }
                                                else
                                                {
                                                    Util.WriteLog("1640");
                                                    DtFieldValID = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.getSP_CompareFields
                                       , Util.Debug, Trans, Util.UserId, "");
                                                    if (DtFieldValID.Rows.Count > 0)
                                                    {
                                                        FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = DtFieldValID.Rows[0]["ID"].ToString();
                                                    }
                                                    else
                                                    {
                                                        Bus_FieldValue.Value = "";
                                                        if (!Bus_FieldValue.Save())
                                                        {
                                                            AttachROK = false;
                                                        }
                                                        Util.WriteLog("1650");
                                                        DtFieldValID = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.getSP_CompareFields
                                                 , Util.Debug, Trans, Util.UserId, "");
                                                        if (DtFieldValID.Rows.Count > 0)
                                                        {
                                                            FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = DtFieldValID.Rows[0]["ID"].ToString();
                                                        }
                                                    }
                                                }
                                            }

                                            for (int i = 0; i < AddedFieldID.Count; i++)
                                            {

                                                Bus_DocField.Documentid = DocID;
                                                Bus_DocField.Classid = classId;
                                                Bus_DocField.Fieldid = Convert.ToInt32(AddedFieldID[i].ToString());
                                                // Valueid is parsed from the map filled in the first
                                                // pass, so every field id in AddedFieldID must have
                                                // an entry there. A missing or non-numeric entry
                                                // throws into the outer catch, which leads to a
                                                // rollback.
                                                Bus_DocField.Valueid = Convert.ToInt32(FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()].ToString());
                                                Util.WriteLog("1667");
                                                if (!Bus_DocField.Save())
                                                {
                                                    AttachROK = false;
                                                }
                                                // Each saved document-field row gets its own audit
                                                // log entry, keyed by Bus_DocField.Id.
                                                stepSucceeded = Util.AddToLogFile(_con, Trans, Util.UserId, Util.GetTimeFromServer(_con, Trans), Util.OperationAr.ادخال, Util.TransTypeAr.قيمة_حقل, Bus_DocField.Id, "");
                                            }

                                            // Links the document to every collected keyword ID.
                                            // KeywordsID is a form field that grows with each
                                            // lookup, which is why it is cleared after a
                                            // successful commit.
                                            for (int i = 0; i < KeywordsID.Count; i++)
                                            {
                                                Bus_DocKeyWord.Fileid = DocID;
                                                Bus_DocKeyWord.Keywordid = Convert.ToInt32(KeywordsID[i].ToString());
                                                Util.WriteLog("1678");
                                                if (!Bus_DocKeyWord.Save())
                                                {
                                                    AttachROK = false;
                                                }
                                            }

                                            // The annotations result is combined with AttachROK, so
                                            // an earlier keyword or field-value failure is kept.
                                            AttachROK = SaveAnnotaions(Trans, Bus_Doc.Fileid) && AttachROK;

                                            // One attachment row is written per dt_Attaches row,
                                            // in row order, including rows with an empty
                                            // AttachName. Each successful save appends its Id to
                                            // AttachmentsIdToMoveLater, and the file-copy and
                                            // clean-up loops later pair those positions with
                                            // dt_Attaches rows by index.
                                            for (int j = 0; j < dt_Attaches.Rows.Count; j++)
                                            {
                                                int Extension = 0;
                                                Util.WriteLog("1693");
                                                // Inside this loop, this local extension hides the
                                                // form field of the same name. It holds the
                                                // attachment's own extension from the Extention
                                                // column.
                                                string extension = dt_Attaches.Rows[j]["Extention"].ToString();
                                                string doctype = dt_Attaches.Rows[j]["DocType"].ToString();

                                                // AttachDoctype is a form-level field overwritten
                                                // for each row. It picks PDF plus original (File) or
                                                // original only (Custom) for the content and file
                                                // copies below.
                                                if (Util.CheckIfCustom(extension))
                                                {
                                                    AttachDoctype = DocTypes.Custom;
                                                }
                                                else
                                                {
                                                    AttachDoctype = DocTypes.File;
                                                }

                                                // Found or inserted like the main extension, with
                                                // the lowercased form used only in the lookup after
                                                // an insert. Extension stays 0 if no row is found.
                                                DataTable dt = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.getSP_CompareExtention
                                          , Util.Debug, Trans, Util.UserId, dt_Attaches.Rows[j]["Extention"].ToString());
                                                if (dt.Rows.Count > 0)
                                                {
                                                    Extension = Convert.ToInt32(dt.Rows[0]["ID"].ToString());
                                                }
                                                else
                                                {
                                                    Bus_Extention.Extention = dt_Attaches.Rows[j]["Extention"].ToString();
                                                    if (!Bus_Extention.Save())
                                                    {
                                                        AttachROK = false;
                                                    }
                                                    Util.WriteLog("1706");
                                                    dt = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.getSP_CompareExtention
                                 , Util.Debug, Trans, Util.UserId, dt_Attaches.Rows[j]["Extention"].ToString().ToLower());
                                                    if (dt.Rows.Count > 0)
                                                    {
                                                        Extension = Convert.ToInt32(dt.Rows[0]["ID"].ToString());
                                                    }
                                                }
                                                Util.WriteLog("1714");
                                                // A new FilesAttachments object is made for each
                                                // row, so no content or id from the previous
                                                // attachment carries over. The row is tied to the
                                                // document through DocID.
                                                BusinessLayer.FilesAttachments Bus_Attach = new BusinessLayer.FilesAttachments(_con, Util.Debug, Util.UserId);
                                                Bus_Attach.trans = Trans;
                                                Bus_Attach.Fileid = DocID;
                                                Bus_Attach.Entrydate = dateTime;
                                                Bus_Attach.Entryuserid = Util.UserId;
                                                Bus_Attach.Modifydate = dateTime;
                                                Bus_Attach.Modifyuserid = Util.UserId;
                                                Bus_Attach.Attachext = Extension;
                                                Bus_Attach.Attachname = dt_Attaches.Rows[j]["AttachName"].ToString();
                                                // AttachID is converted from the row's AttachID
                                                // column. A null or non-numeric value throws into
                                                // the outer catch.
                                                Bus_Attach.Attachid = Convert.ToInt32(dt_Attaches.Rows[j]["AttachID"]);
                                                Bus_Attach.Deleted = false;
                                                Bus_Attach.Doctype = doctype;


                                                // Database storage loads attachment content into the
                                                // row. File types get the PDF from PdfPath and, when
                                                // CheckIfFIle accepts the extension, the original
                                                // from OrgPath. Custom types get only the original
                                                // from OrgPath.
                                                if (Util.StorageMethod.Equals("DataBase"))
                                                {
                                                    Util.WriteLog("data base storage attachments");
                                                    if (!dt_Attaches.Rows[j]["AttachName"].ToString().Equals(""))
                                                    {
                                                        if (AttachDoctype == DocTypes.File)
                                                        {
                                                            Bus_Attach.Pdfversion = Load_File(dt_Attaches.Rows[j]["PdfPath"].ToString());
                                                            Util.WriteLog("pdf attach saved");
                                                            if (CheckIfFIle(dt_Attaches.Rows[j]["Extention"].ToString()))
                                                            {
                                                                Bus_Attach.Originalversion = Load_File(dt_Attaches.Rows[j]["OrgPath"].ToString());
                                                            }
                                                        }
                                                        else if (AttachDoctype == DocTypes.Custom)
                                                        {
                                                            Bus_Attach.Originalversion = Load_File(dt_Attaches.Rows[j]["OrgPath"].ToString());
                                                        }

                                                    }
                                                    else
                                                    {
                                                        // A row without an attached file is saved with all
                                                        // three content properties null, so the attachment
                                                        // row exists with no content.
                                                        Bus_Attach.Avdversion = null;
                                                        Bus_Attach.Pdfversion = null;
                                                        Bus_Attach.Originalversion = null;
                                                    }
                                                }
                                                Util.WriteLog("1752");
                                                // On success, the new attachment Id is recorded for
                                                // the later file copy and then logged. Audio and
                                                // video attachments follow the same conversion-queue
                                                // rule as the main file, using the DocType column
                                                // text "Audio" or "Video".
                                                if (!Bus_Attach.Save())
                                                {
                                                    AttachROK = false;
                                                }
                                                else
                                                {

                                                    AttachmentsIdToMoveLater.Add(Bus_Attach.Id);
                                                    stepSucceeded = Util.AddToLogFile(_con, Trans, Util.UserId, Util.GetTimeFromServer(_con, Trans), Util.OperationAr.ادخال, Util.TransTypeAr.مرفق, Bus_Attach.Id, "");
                                                    if (stepSucceeded)
                                                    {
                                                        if (doctype.Equals("Audio") || doctype.Equals("Video"))
                                                        {
                                                            if (Util.IsConvertMediaFiles(_con, Trans))
                                                            {
                                                                if (doctype.Equals("Audio"))
                                                                {
                                                                    if ((!CheckIfwebSupportExtension(dt_Attaches.Rows[j]["Extention"].ToString())))
                                                                    {
                                                                        stepSucceeded = Util.AddToPendingFiles(Bus_Attach.Id, "Attachment", _con, Trans);
                                                                        isTherePendingFIles = true;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // The same video rule as the main file applies here:
                                                                    // the row is queued unless ConvertVideoOnlyNWFlag is
                                                                    // set and the row's extension is web-supported.
                                                                    if (!ConvertVideoOnlyNWFlag(Trans) || (ConvertVideoOnlyNWFlag(Trans) && !CheckIfwebSupportExtension(dt_Attaches.Rows[j]["Extention"].ToString())))
                                                                    {
                                                                        stepSucceeded = Util.AddToPendingFiles(Bus_Attach.Id, "Attachment", _con, Trans);
                                                                        isTherePendingFIles = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Third-party integration runs only when the earlier steps
                                    // succeeded, and its result is combined with AttachROK.
                                    if (isIntegThirdApp)
                                    {
                                        AttachROK = AttachROK && SaveIntegDoc(Bus_Doc.Fileid, integTaskID, ThAppUserID, integMasterKey, IntegSubKey, Trans);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception from the row writes lands here. With AttachROK
                                    // cleared, the finally below skips file storage and rolls the
                                    // transaction back.
                                    Util.WriteLog(ex.ToString());
                                    Util.LogException(ex, _con);
                                    AttachROK = false;
                                    if (!SaveMood.Equals("Silent"))
                                        System.Windows.Forms.MessageBox.Show(ex.ToString());
                                }
                                finally
                                {
                                    // The finally runs after both success and failure. With
                                    // AttachROK set, it stores files for non-database storage and
                                    // then commits or rolls back depending on whether storage also
                                    // succeeded. Otherwise it rolls back at once.
                                    if (AttachROK)
                                    {
                                        string PrimaryPath = "";
                                        // TempFileName from GetTempName is appended to the local
                                        // temporary names used for the web-service uploads and for
                                        // attachment encryption.
                                        string TempFileName = GetTempName();
                                        DataTable dt;
                                        if (!Util.StorageMethod.Equals("DataBase"))
                                        {
                                            // Setting 4 supplies the storage root PrimaryPath from
                                            // its first row. Shared-folder storage writes under
                                            // PrimaryPath, while web-service storage passes only
                                            // relative SmartStorage paths to the accessor.
                                            dt = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.getSP_Setting
                                        , Util.Debug, Trans, Util.UserId, 4);
                                            PrimaryPath = dt.Rows[0]["Value"].ToString();
                                            EncryptionDycription _EncryptionDycription = new EncryptionDycription();
                                            CompressionDecompression _CompressionDecompression = new CompressionDecompression();
                                            WSAccessores accessor = new WSAccessores();
                                            try
                                            {
                                                if (dt.Rows.Count > 0)
                                                {
                                                    // Shared-folder storage encrypts the document PDF
                                                    // straight to SmartStorage\Docs\{DocID}.pdf. A
                                                    // non-PDF original is first encrypted to a temporary
                                                    // file in outputFolder and then compressed to
                                                    // SmartStorage\Docs\{DocID}{extension}.
                                                    if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                    {
                                                        if (DocType == DocTypes.File)
                                                        {
                                                            _EncryptionDycription.Encryption(FinalPDFName, Path.Combine(PrimaryPath, "SmartStorage", "Docs", DocID.ToString() + ".pdf"));


                                                            if (CheckIfFIle(extension))
                                                            {
                                                                // For a source whose extension is exactly ".pdf", no
                                                                // separate original is stored, since the PDF copy
                                                                // already holds it.
                                                                if (!extension.Equals(".pdf"))
                                                                {
                                                                    // Example: user 3, DocID 57 and ".docx" give the
                                                                    // temporary file outputFolder\Enc_3_57.docx and the
                                                                    // target SmartStorage\Docs\57.docx under
                                                                    // PrimaryPath. The return value of Encryption is
                                                                    // used as the file to compress.
                                                                    _CompressionDecompression.CompressFile(_EncryptionDycription.Encryption(FilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + extension)), Path.Combine(PrimaryPath, "SmartStorage", "Docs", DocID.ToString() + extension));
                                                                }
                                                            }
                                                        }
                                                        else if (DocType == DocTypes.Custom)
                                                        {
                                                            // Custom types are encrypted and then compressed
                                                            // like file originals. Audio and video are only
                                                            // encrypted, straight into the Docs folder, with no
                                                            // compression step.
                                                            if (FileType == FileAttType.Custom)
                                                                _CompressionDecompression.CompressFile(_EncryptionDycription.Encryption(FilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + extension)), Path.Combine(PrimaryPath, "SmartStorage", "Docs", DocID.ToString() + extension));
                                                            else if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                                                _EncryptionDycription.Encryption(FilePath, Path.Combine(PrimaryPath, "SmartStorage", "Docs", DocID.ToString() + extension));
                                                        }
                                                    }
                                                    else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                    {
                                                        // Web-service storage encrypts each file to a
                                                        // temporary name in outputFolder and uploads it with
                                                        // accessor.Set under a relative SmartStorage path.
                                                        // The return value of Encryption, or of
                                                        // CompressFile, is what gets uploaded.
                                                        if (DocType == DocTypes.File)
                                                        {
                                                            // Example: user 3 and DocID 57 give a temporary name
                                                            // of Enc_357 followed by TempFileName and .pdf,
                                                            // which is uploaded as SmartStorage\Docs\57.pdf.
                                                            accessor.Set(Path.Combine("SmartStorage", "Docs", DocID.ToString() + ".pdf"), _EncryptionDycription.Encryption(FinalPDFName, Path.Combine(outputFolder, "Enc_" + Util.UserId.ToString() + DocID.ToString() + TempFileName + ".pdf")));
                                                            if (CheckIfFIle(extension))
                                                            {
                                                                if (!extension.Equals(".pdf"))
                                                                {
                                                                    // The compressed original is uploaded as
                                                                    // {DocID}{extension}.gz. For DocID 57, user 3 and
                                                                    // ".docx", that is SmartStorage\Docs\57.docx.gz,
                                                                    // built from the temporary files Enc_3_57.docx and
                                                                    // Comp_357 plus TempFileName plus .docx.
                                                                    accessor.Set(Path.Combine("SmartStorage", "Docs", DocID.ToString() + extension + ".gz"), _CompressionDecompression.CompressFile(_EncryptionDycription.Encryption(FilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + extension)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + DocID.ToString() + TempFileName + extension)));
                                                                }
                                                            }
                                                        }
                                                        else if (DocType == DocTypes.Custom)
                                                        {
                                                            // Custom uploads are compressed and named with a .gz
                                                            // suffix. Audio and video are uploaded encrypted
                                                            // under {DocID}{extension}, without .gz.
                                                            if (FileType == FileAttType.Custom)
                                                                accessor.Set(Path.Combine("SmartStorage", "Docs", DocID.ToString() + extension + ".gz"), _CompressionDecompression.CompressFile(_EncryptionDycription.Encryption(FilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + extension)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + DocID.ToString() + TempFileName + extension)));
                                                            else if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                                                accessor.Set(Path.Combine("SmartStorage", "Docs", DocID.ToString() + extension), _EncryptionDycription.Encryption(FilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + extension)));
                                                        }
                                                    }
                                                    // Attachment files are copied after the main
                                                    // document. With AttachROK still set, every
                                                    // attachment row saved, so position x in
                                                    // AttachmentsIdToMoveLater belongs to row x of
                                                    // dt_Attaches.
                                                    int AttachID = 0;
                                                    // zipext is set only for a file-type row with a
                                                    // non-PDF extension and is not reset between rows.
                                                    // Every place it is read sits under those same two
                                                    // conditions for the current row, so there it holds
                                                    // that row's extension.
                                                    string zipext = "";
                                                    for (int x = 0; x < AttachmentsIdToMoveLater.Count; x++)
                                                    {
                                                        AttachID = Convert.ToInt32(AttachmentsIdToMoveLater[x]);
                                                        string doctype = dt_Attaches.Rows[x]["DocType"].ToString();
                                                        if (CheckIfFIle(dt_Attaches.Rows[x]["Extention"].ToString()))
                                                        {
                                                            if (!dt_Attaches.Rows[x]["Extention"].ToString().Equals(".pdf"))
                                                            {
                                                                zipext = dt_Attaches.Rows[x]["Extention"].ToString();
                                                            }
                                                        }
                                                        string extension = dt_Attaches.Rows[x]["Extention"].ToString();

                                                        if (Util.CheckIfCustom(extension))
                                                        {
                                                            AttachDoctype = DocTypes.Custom;
                                                        }
                                                        else
                                                        {
                                                            AttachDoctype = DocTypes.File;
                                                        }
                                                        try
                                                        {
                                                            // Only rows with an AttachName are copied. File-type
                                                            // rows also need a PdfPath, while custom rows copy
                                                            // OrgPath. Each copy failure is caught for its row,
                                                            // clears AttachROK and lets the loop move on to the
                                                            // next row.
                                                            if (dt.Rows.Count > 0 && dt_Attaches.Rows[x]["AttachName"].ToString() != "")
                                                            {
                                                                if (dt_Attaches.Rows[x]["PdfPath"].ToString() != "" && AttachDoctype == DocTypes.File)
                                                                {
                                                                    // Fresh accessor, encryption and compression objects
                                                                    // are created for each file-type attachment. Custom
                                                                    // attachments use whichever objects were assigned
                                                                    // last.
                                                                    accessor = new WSAccessores();
                                                                    _EncryptionDycription = new EncryptionDycription();
                                                                    _CompressionDecompression = new CompressionDecompression();
                                                                    if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                                    {
                                                                        // In a shared folder, the attachment PDF goes to
                                                                        // SmartStorage\Attachments\{AttachID}.pdf, and a
                                                                        // non-PDF original is compressed to
                                                                        // {AttachID}{zipext}. Example: AttachID 90, user 3
                                                                        // and ".xlsx" give the temporary Enc_3_90 plus
                                                                        // TempFileName plus .xlsx, and the target
                                                                        // Attachments\90.xlsx.
                                                                        _EncryptionDycription.Encryption(dt_Attaches.Rows[x]["PdfPath"].ToString(), Path.Combine(PrimaryPath, "SmartStorage", "Attachments", AttachID.ToString() + ".pdf"));
                                                                        if (CheckIfFIle(dt_Attaches.Rows[x]["Extention"].ToString()))
                                                                        {
                                                                            if (!dt_Attaches.Rows[x]["Extention"].ToString().Equals(".pdf"))
                                                                            {
                                                                                _CompressionDecompression.CompressFile(_EncryptionDycription.Encryption(dt_Attaches.Rows[x]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + AttachID.ToString()) + TempFileName + zipext)), Path.Combine(PrimaryPath, "SmartStorage", "Attachments", AttachID.ToString() + zipext));
                                                                            }
                                                                        }
                                                                    }
                                                                    else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                                    {
                                                                        // Through the web service, the PDF is uploaded as
                                                                        // Attachments\{AttachID}.pdf and the compressed
                                                                        // original as Attachments\{AttachID}{zipext}.gz. For
                                                                        // example, AttachID 90 with ".xlsx" becomes
                                                                        // 90.xlsx.gz.
                                                                        accessor.Set(Path.Combine("SmartStorage", "Attachments", AttachID.ToString() + ".pdf"), _EncryptionDycription.Encryption(dt_Attaches.Rows[x]["PdfPath"].ToString(), Path.Combine(outputFolder, "Enc_" + Util.UserId.ToString() + AttachID.ToString() + TempFileName + ".pdf")));
                                                                        if (CheckIfFIle(dt_Attaches.Rows[x]["Extention"].ToString()))
                                                                        {
                                                                            if (!dt_Attaches.Rows[x]["Extention"].ToString().Equals(".pdf"))
                                                                            {
                                                                                accessor.Set(Path.Combine("SmartStorage", "Attachments", AttachID.ToString() + zipext + ".gz"), _CompressionDecompression.CompressFile(_EncryptionDycription.Encryption(dt_Attaches.Rows[x]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + AttachID.ToString()) + TempFileName + zipext)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + AttachID.ToString() + TempFileName + zipext)));
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                else if (AttachDoctype == DocTypes.Custom)
                                                                {
                                                                    // Custom attachments are sorted by their DocType
                                                                    // column text. The FileAttType.Custom name is
                                                                    // encrypted and compressed, the Audio or Video names
                                                                    // are only encrypted, and any other text stores
                                                                    // nothing for the row.
                                                                    if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                                    {
                                                                        if (doctype == FileAttType.Custom.ToString())
                                                                        {
                                                                            _CompressionDecompression.CompressFile(_EncryptionDycription.Encryption(dt_Attaches.Rows[x]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + AttachID.ToString()) + TempFileName + extension)), Path.Combine(PrimaryPath, "SmartStorage", "Attachments", AttachID.ToString() + extension));
                                                                        }
                                                                        else if (doctype == FileAttType.Audio.ToString() || doctype == FileAttType.Video.ToString())
                                                                        {
                                                                            _EncryptionDycription.Encryption(dt_Attaches.Rows[x]["OrgPath"].ToString(), Path.Combine(PrimaryPath, "SmartStorage", "Attachments", AttachID.ToString() + extension));
                                                                        }
                                                                    }
                                                                    else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                                    {
                                                                        if (doctype == FileAttType.Custom.ToString())
                                                                        {
                                                                            // Custom web-service uploads get a .gz suffix after
                                                                            // the extension. Audio and video uploads keep the
                                                                            // plain {AttachID}{extension} name.
                                                                            accessor.Set(Path.Combine("SmartStorage", "Attachments", AttachID.ToString() + extension + ".gz"), _CompressionDecompression.CompressFile(_EncryptionDycription.Encryption(dt_Attaches.Rows[x]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + AttachID.ToString()) + TempFileName + extension)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + AttachID.ToString() + TempFileName + extension)));
                                                                        }
                                                                        else if (doctype == FileAttType.Audio.ToString() || doctype == FileAttType.Video.ToString())
                                                                        {
                                                                            accessor.Set(Path.Combine("SmartStorage", "Attachments", AttachID.ToString() + extension), _EncryptionDycription.Encryption(dt_Attaches.Rows[x]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + AttachID.ToString()) + TempFileName + extension)));
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            AttachROK = false;
                                                            Util.LogException(ex, _con);
                                                            if (!SaveMood.Equals("Silent"))
                                                                System.Windows.Forms.MessageBox.Show(ex.ToString());
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // With no row for setting 4, nothing is copied and
                                                    // the save counts as failed.
                                                    AttachROK = false;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                AttachROK = false;
                                                Util.LogException(ex, _con);
                                                if (!SaveMood.Equals("Silent"))
                                                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                                            }
                                            finally
                                            {
                                                // When storage failed, candidate files for the
                                                // document and each saved attachment are removed
                                                // from the chosen storage: {id}.pdf, {id}.avd.gz and
                                                // {id} plus extension plus .gz. Each is deleted only
                                                // if it exists, and the rollback below then removes
                                                // the rows.
                                                if (!AttachROK)
                                                {
                                                    /*error in file storing, delete any files that are stored*/
                                                    if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                    {
                                                        if (File.Exists(Path.Combine(PrimaryPath, "SmartStorage", "Docs", DocID.ToString() + ".pdf")))
                                                        {
                                                            File.Delete(Path.Combine(PrimaryPath, "SmartStorage", "Docs", DocID.ToString() + ".pdf"));
                                                        }
                                                        if (File.Exists(Path.Combine(PrimaryPath, "SmartStorage", "Docs", DocID.ToString() + ".avd.gz")))
                                                        {
                                                            File.Delete(Path.Combine(PrimaryPath, "SmartStorage", "Docs", DocID.ToString() + ".avd.gz"));
                                                        }
                                                        // Here extension is the form field holding the main
                                                        // document's extension, not the attachment loop
                                                        // variable.
                                                        if (File.Exists(Path.Combine(PrimaryPath, "SmartStorage", "Docs", DocID.ToString() + extension + ".gz")))
                                                        {
                                                            File.Delete(Path.Combine(PrimaryPath, "SmartStorage", "Docs", DocID.ToString() + extension + ".gz"));
                                                        }
                                                        // Attachments are cleaned by id. The extension for
                                                        // each comes from row x of dt_Attaches.
                                                        for (int x = 0; x < AttachmentsIdToMoveLater.Count; x++)
                                                        {
                                                            int AttachID = Convert.ToInt32(AttachmentsIdToMoveLater[x]);
                                                            string ext = dt_Attaches.Rows[x]["Extention"].ToString();
                                                            if (File.Exists(Path.Combine(PrimaryPath, "SmartStorage", "Attachments", AttachID.ToString() + ".pdf")))
                                                            {
                                                                File.Delete(Path.Combine(PrimaryPath, "SmartStorage", "Attachments", AttachID.ToString() + ".pdf"));
                                                            }
                                                            if (File.Exists(Path.Combine(PrimaryPath, "SmartStorage", "Attachments", AttachID.ToString() + ".avd.gz")))
                                                            {
                                                                File.Delete(Path.Combine(PrimaryPath, "SmartStorage", "Attachments", AttachID.ToString() + ".avd.gz"));
                                                            }
                                                            if (File.Exists(Path.Combine(PrimaryPath, "SmartStorage", "Attachments", AttachID.ToString() + ext + ".gz")))
                                                            {
                                                                File.Delete(Path.Combine(PrimaryPath, "SmartStorage", "Attachments", AttachID.ToString() + ext + ".gz"));
                                                            }
                                                        }
                                                    }
                                                    else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                    {
                                                        // The web-service branch checks and deletes the same
                                                        // relative names through accessor, which holds the
                                                        // object assigned last above.
                                                        if (accessor.IfExist(Path.Combine("SmartStorage", "Docs", DocID.ToString() + ".pdf")))
                                                        {
                                                            accessor.DeleteFile(Path.Combine("SmartStorage", "Docs", DocID.ToString() + ".pdf"));
                                                        }
                                                        if (accessor.IfExist(Path.Combine("SmartStorage", "Docs", DocID.ToString() + ".avd.gz")))
                                                        {
                                                            accessor.DeleteFile(Path.Combine("SmartStorage", "Docs", DocID.ToString() + ".avd.gz"));
                                                        }
                                                        if (accessor.IfExist(Path.Combine("SmartStorage", "Docs", DocID.ToString() + extension + ".gz")))
                                                        {
                                                            accessor.DeleteFile(Path.Combine("SmartStorage", "Docs", DocID.ToString() + extension + ".gz"));
                                                        }
                                                        for (int x = 0; x < AttachmentsIdToMoveLater.Count; x++)
                                                        {
                                                            int AttachID = Convert.ToInt32(AttachmentsIdToMoveLater[x]);
                                                            string ext = dt_Attaches.Rows[x]["Extention"].ToString();
                                                            if (accessor.IfExist(Path.Combine("SmartStorage", "Attachments", AttachID.ToString() + ".pdf")))
                                                            {
                                                                accessor.DeleteFile(Path.Combine("SmartStorage", "Attachments", AttachID.ToString() + ".pdf"));
                                                            }
                                                            if (accessor.IfExist(Path.Combine("SmartStorage", "Attachments", AttachID.ToString() + ".avd.gz")))
                                                            {
                                                                accessor.DeleteFile(Path.Combine("SmartStorage", "Attachments", AttachID.ToString() + ".avd.gz"));
                                                            }
                                                            if (accessor.IfExist(Path.Combine("SmartStorage", "Attachments", AttachID.ToString() + ext + ".gz")))
                                                            {
                                                                accessor.DeleteFile(Path.Combine("SmartStorage", "Attachments", AttachID.ToString() + ext + ".gz"));
                                                            }
                                                        }
                                                    }

                                                }
                                            }

                                        }



                                        // Commit happens only when both the row writes and file
                                        // storage succeeded. For database storage the file step is
                                        // skipped, so AttachROK from the row writes alone decides.
                                        if (AttachROK)
                                        {
                                            Trans.Commit();
                                            if (!SaveMood.Equals("Silent"))
                                                ArchiveMessageBox.Show("تم انشاء الوثيقة بنجاح");
                                            // After the commit, the save button is disabled,
                                            // IntegSaveSuccess reports success and the document's
                                            // working folders are deleted. KeywordsID is emptied
                                            // so the next save does not link these keywords again.
                                            tsmi_Save.Enabled = false;
                                            IntegSaveSuccess = true;
                                            DeleteDocFolders();
                                            //clear KeyWords
                                            KeywordsID.Clear();
                                            // With ckb_empty checked, the form is reset fully:
                                            // grid values, suggestion state, serial, attachment
                                            // flags, description, file names, field-value maps and
                                            // keywords. Unchecked keeps the grid's Value cells,
                                            // FieldsValues and the description, and resets only
                                            // suggestions, attachments and naming.
                                            if (ckb_empty.Checked)
                                            {
                                                ClearAllFields();
                                                radGridView1.Rows.Clear();
                                                RestetControls();
                                                // count1 walks the grid rows in step with FieldID,
                                                // IsSugested and SugestedValues, so row n of
                                                // rgv_addField must match entry n of FieldID.
                                                int count1 = 0;
                                                flageisclearing = 1;
                                                SugestedValues.Clear();
                                                serial = 0; //emptying the serial number so we get different control each time
                                                IsNewVersionAttach.Clear();
                                                IsNewAttach.Clear();
                                                if (InsertMode != insertMode.Attachment)
                                                {
                                                    // flageisclearing is set to 1 before each cell write
                                                    // and back to 0 after the loop. The writes restore
                                                    // the suggestion button text, empty the suggestion
                                                    // and empty the Value cell.
                                                    foreach (GridViewRowInfo productRow in rgv_addField.Rows)
                                                    {
                                                        flageisclearing = 1;
                                                        productRow.Cells["GetSuggested"].Value = "اقتراح";
                                                        IsSugested[count1] = false;
                                                        flageisclearing = 1;
                                                        productRow.Cells["sugested"].Value = "";
                                                        flageisclearing = 1;
                                                        productRow.Cells["Value"].Value = "";
                                                        // SugestedValues is rebuilt in row order. A field
                                                        // with no suggestion stores "None", so positions
                                                        // stay aligned with the grid rows.
                                                        string sug = GetSugestedValue(Convert.ToInt32(FieldID[count1]));
                                                        if (sug.Equals(""))
                                                        {
                                                            SugestedValues.Add("None");
                                                        }
                                                        else
                                                        {
                                                            SugestedValues.Add(sug);
                                                        }
                                                        count1++;
                                                    }
                                                    // The suggestion column is hidden again once every
                                                    // row has been reset.
                                                    rgv_addField.Columns["sugested"].IsVisible = false;
                                                }
                                                flageisclearing = 0;

                                                OCRFieldsValues.Clear();
                                                FieldsValues.Clear();
                                                OCRFieldsValues.Clear();
                                                FieldsValuesIDsFrmDB.Clear();
                                                sugestedIndex = 0;
                                                rtbx_docDesc.Text = "";
                                                fieldValue = "";
                                                extension = "";
                                                TempMainFileName = "";
                                                FinalPDFName = "";
                                                FinalMediaName = "";
                                                Attach_Flag = 0;
                                                radGridView1.Rows.Clear();
                                                FieldsValuesIDsFrmDB.Clear();
                                                Keywords.Clear();
                                                KeywordsID.Clear();
                                                if (dt_Attaches.Rows.Count > 0)
                                                {
                                                    dt_Attaches.Rows.Clear();
                                                }
                                                // After clearing, the attachment list, the created
                                                // folder, the class naming and the document name are
                                                // reloaded for the same classId.
                                                GetClassAttach();
                                                DeleteCreatedFolder();
                                                GetFileClassNaming(classId);
                                                GetDocumentName();
                                            }
                                            else
                                            {
                                                // This partial reset refreshes suggestions as above
                                                // but leaves each row's Value cell untouched, so
                                                // entered field values stay in the grid.
                                                ClearAllFields();
                                                int count2 = 0;
                                                flageisclearing = 1;
                                                SugestedValues.Clear();
                                                if (InsertMode != insertMode.Attachment)
                                                {
                                                    foreach (GridViewRowInfo productRow in rgv_addField.Rows)
                                                    {
                                                        flageisclearing = 1;
                                                        productRow.Cells["GetSuggested"].Value = "اقتراح";
                                                        IsSugested[count2] = false;
                                                        flageisclearing = 1;
                                                        productRow.Cells["sugested"].Value = "";
                                                        // Suggestions are fetched again per field id, in the
                                                        // same order as the grid rows.
                                                        string sug = GetSugestedValue(Convert.ToInt32(FieldID[count2]));
                                                        if (sug.Equals(""))
                                                        {
                                                            SugestedValues.Add("None");
                                                        }
                                                        else
                                                        {
                                                            SugestedValues.Add(sug);
                                                        }
                                                        count2++;
                                                    }
                                                    rgv_addField.Columns["sugested"].IsVisible = false;
                                                }
                                                flageisclearing = 0;
                                                sugestedIndex = 0;
                                                fieldValue = "";
                                                extension = "";
                                                Attach_Flag = 0;
                                                dt_Attaches.Rows.Clear();
                                                GetClassAttach();
                                                DeleteCreatedFolder();
                                                GetFileClassNaming(classId);
                                                GetDocumentName();
                                            }
                                            // Both reset branches end with DialogResult OK and
                                            // Close, so the form closes after every committed
                                            // save, whatever the checkbox state.
                                            DialogResult = DialogResult.OK;
                                            Close();
                                        }
                                        else
                                        {
                                            // The row writes succeeded but storage failed. The
                                            // rollback removes the document and attachment rows
                                            // whose files were just deleted, and IntegSaveFileID
                                            // is reset to 0.
                                            Trans.Rollback();
                                            IntegSaveSuccess = false;
                                            // DialogResult is set to OK even on this failure, and
                                            // the form is not closed explicitly.
                                            DialogResult = DialogResult.OK;
                                            IntegSaveFileID = 0;
                                            if (!SaveMood.Equals("Silent"))
                                                ArchiveMessageBox.Show("حدث خطأ اثناء التخزين ، الرجاء مراجعة طاقم الدعم الفني");
                                        }
                                    }
                                    else
                                    {
                                        // A row write failed or threw, so the transaction is
                                        // rolled back and the integration outputs are reset.
                                        Trans.Rollback();
                                        IntegSaveFileID = 0;
                                        IntegSaveSuccess = false;
                                        DialogResult = DialogResult.OK;
                                        // The generic error appears only if no specific message
                                        // was shown earlier and the save is not Silent.
                                        if (flageismessageshown == 0 && !SaveMood.Equals("Silent"))
                                            ArchiveMessageBox.Show("حدث خطأ اثناء حفظ الوثيقة");
                                    }
                                }
                            }
                            else if (_con.State == ConnectionState.Open)
                            {
                                // Validation failed. Failures that closed the connection need no
                                // rollback here, but the required-attachment failure leaves it
                                // open, so its transaction is rolled back explicitly.
                                Trans.Rollback();
                            }
                        }
                        else if (!SaveMood.Equals("Silent"))
                            ArchiveMessageBox.Show("الرجاء ارفاق وثيقة");
                    }
                    catch (Exception ex)
                    {
                        // Exceptions outside the inner handlers are logged and shown, and an
                        // open transaction is rolled back here.
                        if (Trans != null && _con.State == ConnectionState.Open)
                        {
                            // The rollback is guarded because the transaction may already be
                            // finished, for example when the exception came from the form reset
                            // after Commit. A second failure here is ignored, so the original
                            // exception is still logged.
                            try
                            {
                                Trans.Rollback();
                            }
                            catch
                            {
                            }
                        }
                        Util.WriteLog(ex.ToString());
                        Util.LogException(ex, _con);
                        if (!SaveMood.Equals("Silent"))
                            System.Windows.Forms.MessageBox.Show(ex.ToString());
                    }
                }
            }
            else
            {
                SaveOtherMoods();
            }

            // SaveIsFinished is set on every path that returns normally, including validation
            // failures, SaveScan and SaveOtherMoods. It marks that the attempt ended, not that it
            // succeeded; IntegSaveSuccess holds the outcome for the document path.
            SaveIsFinished = true;
            this.Cursor = Cursors.Default;
        }

    }
}
