/*
 * Saves a newly imported document and its attachments to the archive. Scans go to SaveScan and
 * other moods to SaveOtherMoods. Before writing, it checks required attachments, required fields,
 * class, folder and folder write permission. It then inserts keywords, the extension, the file
 * record, field values, keyword links, annotations and attachment records inside one transaction
 * on _con, logging each insert and queueing media files for conversion. For the file-system
 * storage methods it then encrypts, and for some types compresses, the files into a shared folder
 * or through a web service, and deletes what it wrote if any step fails. A single flag collects
 * every success or failure: while it stays true the transaction commits and the form resets and
 * closes, otherwise it rolls back.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using ArchivingIntegrationDll.clacess_filesysem;
using Telerik.WinControls.UI;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;

namespace ArchivingIntegrationDll.ImportAndExport
{
    partial class ImportDoc : Form
    {
        /// <summary>
        /// Runs the whole save for the import form. The wait cursor set first is restored at the
        /// end on every path except the scan branch, which restores it itself before returning.
        /// Nothing is returned: callers read IntegSaveSuccess, IntegSaveFileID and DialogResult.
        /// Once the inserts have started, DialogResult is set to OK on both commit and rollback, so
        /// IntegSaveSuccess is what tells the two apart.
        /// </summary>
        private void save()
        {
            this.Cursor = Cursors.WaitCursor;
            // The media player is stopped and closed before any file is read or written. Any
            // exception from the player is swallowed so that it cannot stop the save.
            try
            {
                if (WM_Player.Ctlcontrols != null)
                {
                    WM_Player.Ctlcontrols.stop();
                    WM_Player.close();
                }
            }
            catch { }

            // In attachment insert mode the attachments menu handler runs first, with null sender
            // and event arguments, before any check reads dt_Attaches or the field lists.
            if (this.InsertMode == insertMode.Attachment)
            {
                tsmi_attaches_Click(null, null);
            }


            // Only mood 1 is handled in this method; every other value is passed to
            // SaveOtherMoods. Within mood 1, scanMode 1 hands the entire save to SaveScan and
            // returns at once, so none of the validation or transaction code below runs for scans.
            if (mood == 1)
            {
                if (scanMode == 1)
                {
                    SaveScan();
                    this.Cursor = Cursors.Default;
                    return;
                }
                try
                {
                    // Ending the grid edit has to come before the required-field checks below, so
                    // that an edit still open in rgv_addField is finished first.
                    this.rgv_addField.EndEdit();//the value editor always take the latest value

                    Util.WriteLog("inside import-save");
                    // ReturnDocsIDs receives the ID of each attachment record that saves, in row
                    // order. The storage and cleanup loops in the finally block pair entry i with
                    // row i of dt_Attaches to find that attachment's paths and extension.
                    ArrayList ReturnDocsIDs = new ArrayList();
                    // The validation failures below close _con. A second save attempt on the same
                    // form therefore comes through here and reopens the connection before the
                    // transaction is started.
                    if (_con.State != ConnectionState.Open)
                    {
                        Util.WriteLog("before reopen connection");
                        _con.Open(); Util.WriteLog("after reopen connection");
                    }

                    // Attach_Flag must be 1 for anything to be written. Any other value skips
                    // straight to the message in the final else, and no transaction is opened.
                    if (Attach_Flag == 1) //Documnet has attachements
                    {
                        // One transaction covers every insert in this method. The same trans is
                        // assigned to each business object and passed to each lookup. The single
                        // commit on success, or the rollback on any failure, therefore applies to
                        // the file, its field values, keywords, annotations, attachments, log rows
                        // and pending-file entries together.
                        ELNONO_DB_Classes.ELNONO_Transaction trans = _con.BeginTransaction();
                        // flag is the one success indicator for the whole save. Each failed check,
                        // failed Save, false result or caught exception sets it to false, and its
                        // final value decides between commit and rollback.
                        Boolean flag = true;
                        int AttachValueId;
                        // fileIDL stays 0 until the main file record saves, then holds its
                        // generated ID. Field values, keyword links, attachment records and the
                        // stored file names are all keyed by it.
                        int fileIDL = 0;

                        // Required-attachment check: a row whose Requried column is true but whose
                        // AttachName is empty stops the save. Only the first such row shows a
                        // message, then the loop breaks. flageismessageshown is set so that the
                        // generic failure message at the end is not shown on top of this one.
                        for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dt_Attaches.Rows[i]["Requried"]) && dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                            {
                                ArchiveMessageBox.Show("لم تتم عملية الحفظ ،  الرجاء التاكد من المرفقات");
                                flag = false;
                                flageismessageshown = 1;
                                break;
                            }
                        }

                        //should not allow to save without required fields
                        int indexField = 0;
                        // fieldsNotEntered starts true and is set false by each validation failure
                        // below, together with flag; the file record is built only while it is
                        // still true. rslt carries the result of the latest insert or log call.
                        Boolean fieldsNotEntered = true;
                        Boolean rslt = false;
                        if (flag)
                        {
                            //checks valid edited value not empty
                            if (FieldsValues.Count > 0)
                            {

                                // For each added field, its position in FieldID is looked up,
                                // because Required is aligned with FieldID and not with
                                // AddedFieldID. Example: AddedFieldID [7, 3] and FieldID [3, 7]
                                // give indexField 1 for i = 0 and 0 for i = 1. When no match is
                                // found, indexField keeps the value from the previous iteration,
                                // starting at 0.
                                for (int i = 0; i < AddedFieldID.Count; i++)
                                {
                                    // AddedFieldID and FieldID entries are compared through their
                                    // text form, so each entry must hold text that parses as an
                                    // integer or the conversion throws.
                                    int ii = Convert.ToInt32(AddedFieldID[i].ToString());
                                    for (int j = 0; j < FieldID.Count; j++)
                                    {
                                        if (int.Parse(FieldID[j].ToString()) == ii)
                                        {
                                            indexField = j;
                                            break;
                                        }
                                    }


                                    // Required holds values compared as the text "True". A
                                    // required field fails when FieldsValues has no entry at its
                                    // position i, or that entry is null or empty. The first
                                    // failure shows a message, closes the connection and ends the
                                    // loop.
                                    if (Required[indexField].ToString().Equals("True"))
                                    {
                                        //values are referenced by the index, not by the field id
                                        if (!FieldsValues.Contains(i) || string.IsNullOrEmpty(FieldsValues[i].ToString()))
                                        {
                                            fieldsNotEntered = false;
                                            flag = false;
                                            ArchiveMessageBox.Show("الرجاء التاكد من تعبئة كافة الحقول الاجبارية");
                                            flageismessageshown = 1;
                                            _con.Close();
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (AddedFieldID.Count > 0)
                            {
                                // This branch runs only when FieldsValues is empty, so Contains(i)
                                // is false for every i and the first required field found always
                                // fails the save. With no required fields the save goes on, and
                                // every field is later stored with the empty value.
                                for (int i = 0; i < AddedFieldID.Count; i++)
                                {
                                    int ii = Convert.ToInt32(AddedFieldID[i].ToString());
                                    for (int j = 0; j < FieldID.Count; j++)
                                    {
                                        if (int.Parse(FieldID[j].ToString()) == ii)
                                        {
                                            indexField = j;
                                            break;
                                        }
                                    }

                                    if (Required[indexField].ToString().Equals("True"))
                                    {
                                        if (!FieldsValues.Contains(i))
                                        {
                                            fieldsNotEntered = false;
                                            flag = false;
                                            ArchiveMessageBox.Show("الرجاء التاكد من تعبئة كافة الحقول الاجبارية");
                                            flageismessageshown = 1;
                                            _con.Close();
                                            break;
                                        }
                                    }
                                }
                            }

                            // The class is checked before the folder, so a form missing both shows
                            // only the class message. An ID of 0 for either means none was chosen.
                            if (flag)
                            {
                                if (classId == 0)
                                {
                                    fieldsNotEntered = false;
                                    flag = false;
                                    ArchiveMessageBox.Show("الرجاء اختيار تصنيف الوثيقة");
                                    flageismessageshown = 1;
                                    _con.Close();
                                }
                                else if (folderId == 0)
                                {
                                    fieldsNotEntered = false;
                                    flag = false;
                                    ArchiveMessageBox.Show("الرجاء تحديد مجلد الحفظ");
                                    flageismessageshown = 1;
                                    _con.Close();
                                }
                                else
                                {
                                    Util.WriteLog("1400");
                                    // Write permission: the permitted-folders query for the
                                    // current user and folderId runs inside the transaction. An
                                    // empty result blocks the save unless loginUserRoleIndex is 0,
                                    // in which case the check is bypassed whatever the query
                                    // returns.
                                    if (BusinessLayer.FoldersPermissions.GetData(_con, BusinessLayer.FoldersPermissions.StoreProcedures.usp_getpermittedFolders, Util.Debug, trans, Util.UserId, Util.UserId, folderId).Rows.Count <= 0 && Util.loginUserRoleIndex != 0)
                                    {
                                        fieldsNotEntered = false;
                                        flag = false;
                                        ArchiveMessageBox.Show("ليس لديك صلاحية للكتابة على هذا المجلد");
                                        flageismessageshown = 1;
                                        _con.Close();
                                    }
                                }
                            }
                        }
                        // Everything from here to the final commit or rollback runs only when
                        // every validation above passed.
                        if (flag)
                        {
                            try
                            {
                                Util.WriteLog("1432");
                                // The server clock, not the local one, dates the new records. The
                                // first column of the last row is parsed and passed through
                                // convert_time.Converter, and that one value is used for every
                                // date on the file and its attachments. An empty result makes the
                                // index -1 and throws, which the catch below turns into a
                                // rollback.
                                dtTime = BusinessLayer.Messages.GetData(_con, BusinessLayer.Messages.StoreProcedures.usp_getDateTimeFromServer, Util.Debug, trans, Util.UserId);
                                int count = dtTime.Rows.Count;
                                DateTime date = Convert.ToDateTime(dtTime.Rows[count - 1][0].ToString());
                                date = convert_time.Converter(date);
                                Util.WriteLog("1443");
                                // Each business object shares _con and is given trans before any
                                // Save, so its insert joins the open transaction. obj_doc_specific
                                // and obj_doc_extension are reused for every value and extension
                                // insert below, so their properties are overwritten on each use.
                                BusinessLayer.Files obj_doc = new BusinessLayer.Files(_con, Util.Debug, Util.UserId);
                                obj_doc.trans = trans;
                                Util.WriteLog("1446");
                                BusinessLayer.DocumentFieldsValues obj_doc_values = new BusinessLayer.DocumentFieldsValues(_con, Util.Debug, Util.UserId);
                                obj_doc_values.trans = trans;
                                Util.WriteLog("1449");
                                BusinessLayer.KeywordFile obj_keywordFile = new BusinessLayer.KeywordFile(_con, Util.Debug, Util.UserId);
                                obj_keywordFile.trans = trans;
                                Util.WriteLog("1452");
                                BusinessLayer.Keywords obj_keyword = new BusinessLayer.Keywords(_con, Util.Debug, Util.UserId);
                                obj_keyword.trans = trans;
                                Util.WriteLog("1455");
                                BusinessLayer.FilesExtentions obj_doc_extension = new BusinessLayer.FilesExtentions(_con, Util.Debug, Util.UserId);
                                obj_doc_extension.trans = trans;
                                Util.WriteLog("1458");
                                BusinessLayer.FieldsUniqueValues obj_doc_specific = new BusinessLayer.FieldsUniqueValues(_con, Util.Debug, Util.UserId);
                                obj_doc_specific.trans = trans;

                                //Save any newly added Keywords
                                for (int i = 0; i < Keywords.Count; i++)
                                {
                                    Util.WriteLog("1465");
                                    // Keywords are resolved to IDs by their text. An existing
                                    // keyword's ID is reused; otherwise the keyword is saved and
                                    // looked up again by the same text to get the new ID. If the
                                    // second lookup finds nothing, that keyword is not linked to
                                    // the file. A failed keyword Save only clears flag: the loop
                                    // and the file save continue, and the rollback at the end
                                    // discards them.
                                    dtKeyword = BusinessLayer.Keywords.GetData(_con, BusinessLayer.Keywords.StoreProcedures.usp_getKeywordID, Util.Debug, trans, Util.UserId, Keywords[i].ToString());
                                    if (dtKeyword.Rows.Count > 0)
                                    {
                                        KeywordsID.Add(dtKeyword.Rows[0]["ID"].ToString());
                                    }
                                    else
                                    {
                                        obj_keyword.Keyword = Keywords[i].ToString();
                                        if (!obj_keyword.Save()) 
                                        { 
                                            flag = false; 
                                        }
                                        Util.WriteLog("1478");
                                        dtKeyword = BusinessLayer.Keywords.GetData(_con, BusinessLayer.Keywords.StoreProcedures.usp_getKeywordID, Util.Debug, trans, Util.UserId, Keywords[i].ToString());
                                        if (dtKeyword.Rows.Count > 0)
                                        {
                                            KeywordsID.Add(dtKeyword.Rows[0]["ID"].ToString());
                                        }
                                    }
                                }

                                int extID = 0;
                                /******************** Pull the ID of the extenion ********************************/
                                Util.WriteLog("1489");
                                // The extension ID uses the same lookup-then-insert pattern. The
                                // first lookup passes extension as it is and the second passes it
                                // lowercased. If neither finds a row, extID stays 0 and is written
                                // as the file's extension ID.
                                DataTable dtExt = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.usp_getExtension, Util.Debug, trans, Util.UserId, extension);
                                if (dtExt.Rows.Count > 0)
                                {
                                    extID = Convert.ToInt32(dtExt.Rows[0]["ID"].ToString());
                                }
                                else
                                {
                                    obj_doc_extension.Extention = extension;
                                    if (!obj_doc_extension.Save()) { flag = false; }
                                    Util.WriteLog("1502");
                                    dtExt = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.usp_getExtension, Util.Debug, trans, Util.UserId, extension.ToLower());
                                    if (dtExt.Rows.Count > 0)
                                    {
                                        extID = Convert.ToInt32(dtExt.Rows[0]["ID"].ToString());
                                    }
                                }
                                // The file record is built and saved only while validation passed.
                                // The dependent inserts further down also need rslt to be true.
                                if (fieldsNotEntered)
                                {

                                    //Save New file
                                    Util.WriteLog("1514");
                                    // CheckIfCustom on the extension picks DocType. File documents
                                    // take their size and content from FinalPDFName. Custom
                                    // documents take them from FinalCustomName when FileType is
                                    // Custom, or from FinalMediaName for audio and video. A Custom
                                    // DocType with any other FileType leaves Size and content
                                    // unset.
                                    if (Util.CheckIfCustom(extension))
                                    {
                                        DocType = DocTypes.Custom;
                                    }
                                    else
                                    {
                                        DocType = DocTypes.File;
                                    }

                                    // A new document starts at version 1 with status "1" and is
                                    // not checked out, deleted or exported. Every date field,
                                    // including the deletion and export dates, receives the same
                                    // server date, and both paths receive folderName. Doctype
                                    // stores the FileType name as text.
                                    obj_doc.Filename = txt_docName.Text;
                                    obj_doc.Fileext = extID;
                                    obj_doc.Parentfolderid = folderId;
                                    obj_doc.Classid = classId;
                                    obj_doc.Entryuserid = Util.UserId;
                                    obj_doc.Modifyuserid = Util.UserId;
                                    obj_doc.Entrydate = date;
                                    obj_doc.Modifydate = date;
                                    obj_doc.Fileversionno = 1;
                                    obj_doc.Fileversiondate = date;
                                    obj_doc.Checkedout = false;
                                    obj_doc.Currentpath = folderName;
                                    obj_doc.Originalpath = folderName;
                                    obj_doc.Documentstatus = "1";
                                    obj_doc.Documentstatusdate = date;
                                    obj_doc.Deleted = false;
                                    obj_doc.Deletiondate = date;
                                    obj_doc.Exported = false;
                                    obj_doc.Exporteddate = date;
                                    obj_doc.Description = rtbx_docDesc.Text;
                                    obj_doc.Doctype = FileType.ToString();

                                    GC.Collect();
                                    GC.WaitForFullGCComplete();
                                    if (DocType == DocTypes.File)
                                    {
                                        obj_doc.Size = Util.GetDocumentSizeInKB(FinalPDFName);
                                    }
                                    else if (DocType == DocTypes.Custom)
                                    {
                                        if (FileType == FileAttType.Custom)
                                        {
                                            obj_doc.Size = Util.GetDocumentSizeInKB(FinalCustomName);
                                        }
                                        else if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                        {
                                            obj_doc.Size = Util.GetDocumentSizeInKB(FinalMediaName);
                                        }
                                    }

                                    //*** Db Storage ***//
                                    if (Util.StorageMethod.Equals("DataBase"))
                                    {
                                        // With DataBase storage the file bytes go into the record
                                        // itself before it is saved. File documents always get the
                                        // PDF, and the original from FilePath is added only when
                                        // CheckIfFIle accepts the extension. Custom documents
                                        // store only the original. For the file-system methods
                                        // these stay unset, and the files are written in the
                                        // finally block once the IDs used to name them exist.
                                        Util.WriteLog("database storage");
                                        if (DocType == DocTypes.File)
                                        {
                                            obj_doc.Pdfversion = Load_File(FinalPDFName);
                                            Util.WriteLog("pdf saved");

                                            if (CheckIfFIle(extension))
                                            {
                                                obj_doc.Originalversion = Load_File(FilePath);
                                            }
                                        }
                                        else if (DocType == DocTypes.Custom)
                                        {
                                            if (FileType == FileAttType.Custom)
                                            {
                                                obj_doc.Originalversion = Load_File(FinalCustomName);
                                            }
                                            else if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                            {
                                                obj_doc.Originalversion = Load_File(FinalMediaName);
                                            }
                                        }
                                    }
                                    try
                                    {
                                        Util.WriteLog("1577");
                                        // Save fills obj_doc.Fileid, which is copied to fileIDL
                                        // and IntegSaveFileID. rslt is then replaced by the log
                                        // result, so a file that saves but cannot be logged still
                                        // fails the whole save.
                                        if (!obj_doc.Save()) { flag = false; rslt = false; }
                                        else
                                        {
                                            fileIDL = obj_doc.Fileid;
                                            rslt = true;
                                            IntegSaveFileID = obj_doc.Fileid;//Report the Entry ID 3rd party app
                                            //Log Transactions-------------------------
                                            rslt = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.ادخال, Util.TransTypeAr.ملف_رئيسي, fileIDL, "");
                                            if (rslt)
                                            {
                                                // Media conversion queueing runs only when the main
                                                // file and its log entry succeeded and
                                                // IsConvertMediaFiles returns true. Audio is queued
                                                // unless CheckIfwebSupportExtension accepts its
                                                // extension. Video is always queued when
                                                // ConvertVideoOnlyNWFlag is false; when it is true,
                                                // only extensions that check rejects are queued.
                                                // Queued files go in under the kind "MainFile", and
                                                // isTherePendingFIles records that something was
                                                // queued.
                                                if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                                {
                                                    //add media files to PendingFiles_tbl
                                                    if (Util.IsConvertMediaFiles(_con, trans))
                                                    {
                                                        if (FileType == FileAttType.Audio)
                                                        {
                                                            if (!CheckIfwebSupportExtension(extension)) // if drive support play no need to convert
                                                            {
                                                                rslt = Util.AddToPendingFiles(obj_doc.Fileid, "MainFile", _con, trans);
                                                                isTherePendingFIles = true;
                                                            }
                                                        }
                                                        else//if video
                                                        {
                                                            if (!ConvertVideoOnlyNWFlag(trans))//convert all videos
                                                            {
                                                                rslt = Util.AddToPendingFiles(obj_doc.Fileid, "MainFile", _con, trans);
                                                                isTherePendingFIles = true;
                                                            }
                                                            else if (ConvertVideoOnlyNWFlag(trans) && !CheckIfwebSupportExtension(extension))//convert only Non-Web videos
                                                            {
                                                                rslt = Util.AddToPendingFiles(obj_doc.Fileid, "MainFile", _con, trans);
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
                                        // An exception from the file save, its log entry or the
                                        // media queueing clears flag and rslt, goes to the log and
                                        // the exception table, and is shown in full. Because rslt
                                        // is now false, the field, keyword, annotation and
                                        // attachment inserts below are skipped.
                                        flag = false;
                                        rslt = false;
                                        Util.WriteLog(ex.ToString());
                                        Util.LogException(ex, _con);
                                        MessageBox.Show(ex.ToString());
                                    }
                                    if (!rslt)
                                    {
                                        flag = false;
                                    }
                                    // The dependent records need the new file ID, so they are
                                    // written only when the file and its log entry succeeded.
                                    if (rslt)
                                    {
                                        DataTable dtFV;
                                        int FieldValueId = 0;
                                        //Save New Added Specific Values in FieldValues
                                        for (int i = 0; i < AddedFieldID.Count; i++)
                                        {

                                            // Field values are stored once per distinct text and
                                            // shared between fields. usp_GetFieldValues finds an
                                            // existing value row by its text; otherwise a new one
                                            // is saved. FieldsValuesIDsFrmDB maps each added field
                                            // ID, as a string, to its value ID. Example: two
                                            // fields both entered as "A" map to the same value ID.
                                            // A field with no entry at position i is mapped to the
                                            // value row whose text is empty, which is created once
                                            // if missing.
                                            if (FieldsValues.ContainsKey(i))
                                            {
                                                Util.WriteLog("1616");
                                                dtFV = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.usp_GetFieldValues, Util.Debug, trans, Util.UserId, FieldsValues[i].ToString());
                                                if (dtFV.Rows.Count > 0)
                                                {
                                                    FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = dtFV.Rows[0]["ID"].ToString();
                                                }
                                                else
                                                {
                                                    //Save new added Values
                                                    obj_doc_specific.Value = FieldsValues[i].ToString();
                                                    if (!obj_doc_specific.Save()) { flag = false; }
                                                    // The ID from Save is stored first, then replaced by
                                                    // the ID that the follow-up lookup returns, if that
                                                    // lookup finds a row.
                                                    FieldValueId = obj_doc_specific.Id;
                                                    FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = FieldValueId.ToString();
                                                    Util.WriteLog("1629");
                                                    dtFV = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.usp_GetFieldValues, Util.Debug, trans, Util.UserId, FieldsValues[i].ToString());
                                                    if (dtFV.Rows.Count > 0)
                                                    {
                                                        FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = dtFV.Rows[0]["ID"].ToString();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Util.WriteLog("1640");
                                                dtFV = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.usp_GetFieldValues, Util.Debug, trans, Util.UserId, "");
                                                if (dtFV.Rows.Count > 0)
                                                {
                                                    FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = dtFV.Rows[0]["ID"].ToString();
                                                }
                                                else
                                                {
                                                    //Save new added Values
                                                    obj_doc_specific.Value = "";
                                                    if (!obj_doc_specific.Save()) { flag = false; }
                                                    Util.WriteLog("1650");
                                                    dtFV = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.usp_GetFieldValues, Util.Debug, trans, Util.UserId, "");
                                                    if (dtFV.Rows.Count > 0)
                                                    {
                                                        FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = dtFV.Rows[0]["ID"].ToString();
                                                    }
                                                }
                                            }
                                        }

                                        // Save detail of document 
                                        for (int i = 0; i < AddedFieldID.Count; i++)
                                        {
                                            // One document field value row is written per added
                                            // field. It links fileIDL, classId, the field and the
                                            // value ID from the map built above. Each row is
                                            // logged under the field-value transaction type, using
                                            // the Id set by its Save.
                                            obj_doc_values.Documentid = fileIDL;
                                            obj_doc_values.Classid = classId;
                                            obj_doc_values.Fieldid = Convert.ToInt32(AddedFieldID[i].ToString());
                                            obj_doc_values.Valueid = Convert.ToInt32(FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()].ToString());
                                            Util.WriteLog("1667");
                                            if (!obj_doc_values.Save()) { flag = false; }
                                            rslt = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.ادخال, Util.TransTypeAr.قيمة_حقل, obj_doc_values.Id, "");
                                        }
                                        //save Keywords
                                        for (int i = 0; i < KeywordsID.Count; i++)
                                        {
                                            // Each collected keyword ID is linked to the new file.
                                            // obj_keywordFile is reused, so only its two IDs
                                            // change between saves.
                                            obj_keywordFile.Fileid = fileIDL;
                                            obj_keywordFile.Keywordid = Convert.ToInt32(KeywordsID[i].ToString());
                                            Util.WriteLog("1678");
                                            if (!obj_keywordFile.Save()) { flag = false; }
                                        }
                                        // Save  Draws as Annotaions
                                        flag &= SaveAnnotaions(trans, obj_doc.Fileid);
                                        //save Attachements
                                        for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                                        {
                                            // Attachment rows are saved one by one, each with its
                                            // own FilesAttachments object. AttachDoctype comes
                                            // from CheckIfCustom on the row's extension, while
                                            // Doctype is copied from the row's DocType text. A row
                                            // with an empty AttachName still gets a record; with
                                            // DataBase storage its content fields are set to null.
                                            int extIDA = 0;
                                            Util.WriteLog("1693");
                                            string extensionAttach = dt_Attaches.Rows[i]["Extention"].ToString();
                                            string doctype = dt_Attaches.Rows[i]["DocType"].ToString();
                                            if (Util.CheckIfCustom(extensionAttach))
                                            {
                                                AttachDoctype = DocTypes.Custom;
                                            }
                                            else
                                            {
                                                AttachDoctype = DocTypes.File;
                                            }
                                            
                                            /******************** Pull the ID of the extension ********************************/
                                            DataTable dtA = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.usp_getExtension, Util.Debug, trans, Util.UserId, dt_Attaches.Rows[i]["Extention"].ToString());
                                            // The extension ID lookup repeats the main-file
                                            // pattern for each attachment, lowercasing only on the
                                            // second lookup. extIDA stays 0 if neither lookup
                                            // finds a row.
                                            if (dtA.Rows.Count > 0)
                                            {
                                                extIDA = Convert.ToInt32(dtA.Rows[0]["ID"].ToString());
                                            }
                                            else
                                            {
                                                obj_doc_extension.Extention = dt_Attaches.Rows[i]["Extention"].ToString();
                                                if (!obj_doc_extension.Save()) { flag = false; }
                                                Util.WriteLog("1706");
                                                dtA = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.usp_getExtension, Util.Debug, trans, Util.UserId, dt_Attaches.Rows[i]["Extention"].ToString().ToLower());
                                                if (dtA.Rows.Count > 0)
                                                {
                                                    extIDA = Convert.ToInt32(dtA.Rows[0]["ID"].ToString());
                                                }
                                            }
                                            Util.WriteLog("1714");
                                            BusinessLayer.FilesAttachments Attach = new BusinessLayer.FilesAttachments(_con, Util.Debug, Util.UserId);
                                            Attach.trans = trans;
                                            Attach.Fileid = fileIDL;
                                            // Attachments share the main file's server date and
                                            // user, and point to it through fileIDL. AttachID is
                                            // copied from the row.
                                            Attach.Entrydate = date;
                                            Attach.Entryuserid = Util.UserId;
                                            Attach.Modifydate = date;
                                            Attach.Modifyuserid = Util.UserId;
                                            Attach.Attachext = extIDA;
                                            Attach.Attachname = dt_Attaches.Rows[i]["AttachName"].ToString();
                                            Attach.Attachid = Convert.ToInt32(dt_Attaches.Rows[i]["AttachID"]);
                                            Attach.Deleted = false;
                                            Attach.Doctype = doctype;

                                            //*** Data base storage ***//
                                            if (Util.StorageMethod.Equals("DataBase"))
                                            {
                                                Util.WriteLog("data base storage attachments");

                                                if (!dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                                                {
                                                    // With DataBase storage, a File-type attachment
                                                    // stores its PDF from PdfPath and, when CheckIfFIle
                                                    // accepts its extension, its original from OrgPath.
                                                    // A Custom attachment stores only the original.
                                                    if (AttachDoctype == DocTypes.File)
                                                    {
                                                        Attach.Pdfversion = Load_File(dt_Attaches.Rows[i]["PdfPath"].ToString());
                                                        Util.WriteLog("pdf attach saved");
                                                        if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()))
                                                        {
                                                            Attach.Originalversion = Load_File(dt_Attaches.Rows[i]["OrgPath"].ToString());
                                                        }
                                                    }
                                                    else if (AttachDoctype == DocTypes.Custom)
                                                    {
                                                        Attach.Originalversion = Load_File(dt_Attaches.Rows[i]["OrgPath"].ToString());
                                                    }

                                                }
                                                else
                                                {
                                                    Attach.Avdversion = null;
                                                    Attach.Pdfversion = null;
                                                    Attach.Originalversion = null;
                                                }
                                            }
                                            Util.WriteLog("1752");
                                            // A failed attachment Save clears flag but the loop
                                            // goes on, and that attachment's ID is not added to
                                            // ReturnDocsIDs. Each saved attachment is logged, then
                                            // queued for media conversion under the kind
                                            // "Attachment". The rules are the same as for the main
                                            // file, but here they are keyed on the row's DocType
                                            // text "Audio" or "Video".
                                            if (!Attach.Save())
                                            {
                                                flag = false;
                                            }
                                            else
                                            {
                                                AttachValueId = Attach.Id;
                                                ReturnDocsIDs.Add(AttachValueId);
                                                rslt = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.ادخال, Util.TransTypeAr.مرفق, Attach.Id, "");
                                                if (rslt)
                                                {
                                                    if (doctype.Equals("Audio") || doctype.Equals("Video"))
                                                    {
                                                        //add media files to PendingFiles_tbl
                                                        if (Util.IsConvertMediaFiles(_con, trans))
                                                        {
                                                            if (doctype.Equals("Audio"))
                                                            {
                                                                if (!CheckIfwebSupportExtension(dt_Attaches.Rows[i]["Extention"].ToString())) // if drive support play no need to convert
                                                                {
                                                                    rslt = Util.AddToPendingFiles(Attach.Id, "Attachment", _con, trans);
                                                                    isTherePendingFIles = true;
                                                                }
                                                            }
                                                            else//if video
                                                            {
                                                                if (!ConvertVideoOnlyNWFlag(trans))//convert all videos
                                                                {
                                                                    rslt = Util.AddToPendingFiles(Attach.Id, "Attachment", _con, trans);
                                                                    isTherePendingFIles = true;
                                                                }
                                                                else if (ConvertVideoOnlyNWFlag(trans) && !CheckIfwebSupportExtension(dt_Attaches.Rows[i]["Extention"].ToString()))//convert only Non-Web videos
                                                                {
                                                                    rslt = Util.AddToPendingFiles(Attach.Id, "Attachment", _con, trans);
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
                                if (isIntegThirdApp)
                                {
                                    // In third-party integration mode SaveIntegDoc runs only
                                    // while flag is still true, and a failure there clears flag.
                                    flag = flag && SaveIntegDoc(obj_doc.Fileid, integTaskID, ThAppUserID, integMasterKey, IntegSubKey, trans);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception from the inserts above is logged and shown, and it
                                // clears flag. The finally block then takes the rollback path.
                                Util.WriteLog(ex.ToString());
                                Util.LogException(ex, _con);
                                flag = false;
                                MessageBox.Show(ex.ToString());
                            }
                            finally
                            {

                                // The finally block runs whether the inserts finished or threw.
                                // Files are written to file-system storage only while flag is
                                // still true, and the commit or rollback comes after that. The
                                // files therefore exist before the database changes become
                                // permanent, and they are removed again if writing any of them
                                // fails.
                                if (flag)
                                {
                                    String path = "";
                                    // timesuffix from GetTempName is appended to several temporary
                                    // file names in outputFolder, which keeps those names apart
                                    // between saves.
                                    String timesuffix = GetTempName();
                                    // With DataBase storage the content is already in the records
                                    // and this block is skipped. Otherwise the root path is read
                                    // from the application setting with key 4.
                                    if (!Util.StorageMethod.Equals("DataBase"))
                                    {
                                        DataTable dtSettingStorage = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.usp_getAppSttingsPathStore, Util.Debug, trans, Util.UserId, 4);
                                        // An empty settings table leaves path empty, and the
                                        // Rows.Count check below then clears flag.
                                        path = dtSettingStorage.Rows.Count > 0 ? dtSettingStorage.Rows[0]["Value"].ToString() : "";
                                        // In the nested calls below, the result of Encryption is
                                        // the input of CompressFile, and the result of
                                        // CompressFile or Encryption is what Set uploads.
                                        // Encryption writes either straight to the target or to a
                                        // temporary name in outputFolder, depending on whether a
                                        // compression or upload step follows.
                                        EncryptionDycription obj_Encryption = new EncryptionDycription();
                                        CompressionDecompression obj_Compression = new CompressionDecompression();
                                        WSAccessores obj_Accessores = new WSAccessores();
                                        try
                                        {
                                            if (dtSettingStorage.Rows.Count > 0)
                                            {
                                                //**** File system storage ****//
                                                if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                {
                                                    if (DocType == DocTypes.File)////Store pdf and orginal if needed (word or excel)
                                                    {
                                                        obj_Encryption.Encryption(FinalPDFName, System.IO.Path.Combine(path, "SmartStorage", "Docs", fileIDL + ".pdf"));
                                                        if (CheckIfFIle(extension) && !extension.Equals(".pdf")) //Can be .doc or .xls
                                                        {
                                                            obj_Compression.CompressFile(obj_Encryption.Encryption(FilePath, Path.Combine(outputFolder, System.IO.Path.GetFileName("Enc_" + Util.UserId + "_" + fileIDL) + extension)), Path.Combine(path, "SmartStorage", "Docs", fileIDL + extension));
                                                        }
                                                    }
                                                    else if (DocType == DocTypes.Custom)//Store custom file
                                                    {
                                                        // Custom documents: Custom files are encrypted and
                                                        // then compressed, while audio and video are
                                                        // encrypted straight to the target with no
                                                        // compression.
                                                        if (FileType == FileAttType.Custom)
                                                        {
                                                            obj_Compression.CompressFile(obj_Encryption.Encryption(FilePath, Path.Combine(outputFolder, System.IO.Path.GetFileName("Enc_" + Util.UserId + "_" + fileIDL) + extension)), Path.Combine(path, "SmartStorage", "Docs", fileIDL + extension));
                                                        }
                                                        else if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                                        {
                                                            obj_Encryption.Encryption(FilePath, Path.Combine(path, "SmartStorage", "Docs", fileIDL + extension));
                                                        }
                                                    }

                                                }
                                                //**** Web service storage ****//
                                                else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                {
                                                    // The web service layout uses the same relative
                                                    // names under SmartStorage, except that compressed
                                                    // originals get .gz appended. Temporary names join
                                                    // their parts without separators. Example: UserId 5,
                                                    // file ID 42 and suffix S give Enc_542S.pdf in
                                                    // outputFolder, and Set uploads that file as
                                                    // SmartStorage\Docs\42.pdf.
                                                    if (DocType == DocTypes.File)////Store pdf and orginal if exist (word or excel)
                                                    {
                                                        obj_Accessores.Set(Path.Combine("SmartStorage", "Docs", fileIDL + ".pdf"), obj_Encryption.Encryption(FinalPDFName, Path.Combine(outputFolder, "Enc_" + Util.UserId.ToString() + fileIDL + timesuffix + ".pdf")));
                                                        if (CheckIfFIle(extension) && !extension.Equals(".pdf")) //Can be .doc or .xls
                                                        {
                                                            // Compression writes
                                                            // Comp_<user><fileID><suffix><extension> into
                                                            // outputFolder, and that file is uploaded as
                                                            // Docs\<fileID><extension>.gz.
                                                            obj_Accessores.Set(Path.Combine("SmartStorage", "Docs", fileIDL + extension + ".gz"), obj_Compression.CompressFile(obj_Encryption.Encryption(FilePath, Path.Combine(outputFolder, System.IO.Path.GetFileName("Enc_" + Util.UserId + "_" + fileIDL) + extension)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + fileIDL + timesuffix + extension)));
                                                        }
                                                    }
                                                    else if (DocType == DocTypes.Custom)//Store custom file
                                                    {
                                                        if (FileType == FileAttType.Custom)
                                                        {
                                                            obj_Accessores.Set(Path.Combine("SmartStorage", "Docs", fileIDL + extension + ".gz"), obj_Compression.CompressFile(obj_Encryption.Encryption(FilePath, Path.Combine(outputFolder, System.IO.Path.GetFileName("Enc_" + Util.UserId + "_" + fileIDL) + extension)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + fileIDL + timesuffix + extension)));
                                                        }
                                                        else if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                                        {
                                                            obj_Accessores.Set(Path.Combine("SmartStorage", "Docs", fileIDL + extension), obj_Encryption.Encryption(FilePath, Path.Combine(outputFolder, System.IO.Path.GetFileName("Enc_" + Util.UserId + "_" + fileIDL) + extension)));
                                                        }
                                                        
                                                    }
                                                }
                                                // Attachments are written by position:
                                                // ReturnDocsIDs[i] is paired with dt_Attaches row i.
                                                // orgExt is updated only for rows whose extension
                                                // CheckIfFIle accepts and is not .pdf; otherwise it
                                                // keeps the value from an earlier row.
                                                int attachID = 0;
                                                string orgExt = "";
                                                for (int i = 0; i < ReturnDocsIDs.Count; i++)
                                                {
                                                    attachID = Convert.ToInt32(ReturnDocsIDs[i]);
                                                    string doctype = dt_Attaches.Rows[i]["DocType"].ToString();
                                                    if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()) && !dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                    {
                                                        orgExt = dt_Attaches.Rows[i]["Extention"].ToString();
                                                    }

                                                    string extensionAttach = dt_Attaches.Rows[i]["Extention"].ToString();
                                                    if (Util.CheckIfCustom(extensionAttach))
                                                    {
                                                        AttachDoctype = DocTypes.Custom;
                                                    }
                                                    else
                                                    {
                                                        AttachDoctype = DocTypes.File;
                                                    }
                                                    try
                                                    {
                                                        // Only rows with a name are written, and only while
                                                        // storage settings were found. File-type attachments
                                                        // also need a PdfPath, and new accessor, encryption
                                                        // and compression objects are created for each one.
                                                        // The PDF goes to
                                                        // SmartStorage\Attachments\<attachID>.pdf and a
                                                        // non-PDF original to <attachID><orgExt>, with .gz
                                                        // added for the web service.
                                                        if (dtSettingStorage.Rows.Count > 0 && dt_Attaches.Rows[i]["AttachName"].ToString() != "")
                                                        {
                                                            if (dt_Attaches.Rows[i]["PdfPath"].ToString() != "" && AttachDoctype == DocTypes.File)
                                                            {
                                                                //to constantly release the blocked object
                                                                obj_Accessores = new WSAccessores();
                                                                obj_Encryption = new EncryptionDycription();
                                                                obj_Compression = new CompressionDecompression();

                                                                //**** File system storage ****//
                                                                if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                                {
                                                                    obj_Encryption.Encryption(dt_Attaches.Rows[i]["PdfPath"].ToString(), Path.Combine(path, "SmartStorage", "Attachments", attachID + ".pdf"));
                                                                    if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()) && !dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                                    {
                                                                        obj_Compression.CompressFile(obj_Encryption.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, System.IO.Path.GetFileName("Enc_" + Util.UserId + "_" + attachID) + timesuffix + orgExt)), Path.Combine(path, "SmartStorage", "Attachments", attachID + orgExt));
                                                                    }
                                                                }
                                                                //**** Web service storage ****//
                                                                else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                                {
                                                                    obj_Accessores.Set(Path.Combine("SmartStorage", "Attachments", attachID + ".pdf"), obj_Encryption.Encryption(dt_Attaches.Rows[i]["PdfPath"].ToString(), Path.Combine(outputFolder, "Enc_" + Util.UserId.ToString() + attachID + timesuffix + ".pdf")));
                                                                    if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()) && !dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                                    {
                                                                        obj_Accessores.Set(Path.Combine("SmartStorage", "Attachments", attachID + orgExt + ".gz"), obj_Compression.CompressFile(obj_Encryption.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, System.IO.Path.GetFileName("Enc_" + Util.UserId + "_" + attachID) + timesuffix + orgExt)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + attachID + timesuffix + orgExt)));
                                                                    }
                                                                }
                                                            }
                                                            else if (AttachDoctype == DocTypes.Custom)
                                                            {
                                                                // Custom attachments branch on the row's DocType
                                                                // text compared against the FileAttType names.
                                                                // Custom files are encrypted and compressed, while
                                                                // audio and video are only encrypted. Both are named
                                                                // <attachID><extension> under Attachments.
                                                                if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                                {
                                                                    if (doctype == FileAttType.Custom.ToString())
                                                                    {
                                                                        obj_Compression.CompressFile(obj_Encryption.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, System.IO.Path.GetFileName("Enc_" + Util.UserId + "_" + attachID) + timesuffix + extensionAttach)), Path.Combine(path, "SmartStorage", "Attachments", attachID + extensionAttach)); 
                                                                    }
                                                                    else if (doctype == FileAttType.Audio.ToString() || doctype == FileAttType.Video.ToString())
                                                                    {
                                                                        obj_Encryption.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(path, "SmartStorage", "Attachments", attachID + extensionAttach));
                                                                    }

                                                                }
                                                                else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                                {
                                                                    if (doctype == FileAttType.Custom.ToString())
                                                                    {
                                                                        obj_Accessores.Set(Path.Combine("SmartStorage", "Attachments", attachID + extensionAttach + ".gz"), obj_Compression.CompressFile(obj_Encryption.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, System.IO.Path.GetFileName("Enc_" + Util.UserId + "_" + attachID) + timesuffix + extensionAttach)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + attachID + timesuffix + extensionAttach))); 
                                                                    }
                                                                    else if (doctype == FileAttType.Audio.ToString() || doctype == FileAttType.Video.ToString())
                                                                    {
                                                                        obj_Accessores.Set(Path.Combine("SmartStorage", "Attachments", attachID + extensionAttach), obj_Encryption.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, System.IO.Path.GetFileName("Enc_" + Util.UserId + "_" + attachID) + timesuffix + extensionAttach)));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // An exception for one attachment clears flag and is
                                                        // shown, but the loop continues with the next row.
                                                        // The cleanup in the finally block then removes what
                                                        // was written.
                                                        flag = false;
                                                        Util.LogException(ex, _con);
                                                        MessageBox.Show(ex.ToString());
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                flag = false;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            flag = false;
                                            Util.LogException(ex, _con);
                                            MessageBox.Show(ex.ToString());
                                        }
                                        finally
                                        {
                                            // When any storage step failed, these names are
                                            // removed where present, for the main file under Docs
                                            // and for each saved attachment under Attachments:
                                            // <id>.pdf, <id>.avd.gz and <id><extension>.gz.
                                            // Shared-folder cleanup uses File.Exists and
                                            // File.Delete. Web service cleanup uses IfExist and
                                            // DeleteFile on the last accessor object.
                                            if (!flag)
                                            {
                                                if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                {
                                                    if (System.IO.File.Exists(System.IO.Path.Combine(path, "SmartStorage", "Docs", fileIDL + ".pdf")))
                                                    {
                                                        System.IO.File.Delete(System.IO.Path.Combine(path, "SmartStorage", "Docs", fileIDL + ".pdf"));
                                                    }
                                                    if (System.IO.File.Exists(System.IO.Path.Combine(path, "SmartStorage", "Docs", fileIDL + ".avd.gz")))
                                                    {
                                                        System.IO.File.Delete(System.IO.Path.Combine(path, "SmartStorage", "Docs", fileIDL + ".avd.gz"));
                                                    }
                                                    if (System.IO.File.Exists(System.IO.Path.Combine(path, "SmartStorage", "Docs", fileIDL + extension + ".gz")))
                                                    {
                                                        System.IO.File.Delete(System.IO.Path.Combine(path, "SmartStorage", "Docs", fileIDL + extension + ".gz"));
                                                    }

                                                    for (int i = 0; i < ReturnDocsIDs.Count; i++)
                                                    {
                                                        int attachID = Convert.ToInt32(ReturnDocsIDs[i]);
                                                        string extensionTemp = dt_Attaches.Rows[i]["Extention"].ToString();
                                                        if (System.IO.File.Exists(System.IO.Path.Combine(path, "SmartStorage", "Attachments", attachID + ".pdf")))
                                                        {
                                                            System.IO.File.Delete(System.IO.Path.Combine(path, "SmartStorage", "Attachments", attachID + ".pdf"));
                                                        }
                                                        if (System.IO.File.Exists(System.IO.Path.Combine(path, "SmartStorage", "Attachments", attachID + ".avd.gz")))
                                                        {
                                                            System.IO.File.Delete(System.IO.Path.Combine(path, "SmartStorage", "Attachments", attachID + ".avd.gz"));
                                                        }
                                                        if (System.IO.File.Exists(System.IO.Path.Combine(path, "SmartStorage", "Attachments", attachID + extensionTemp + ".gz")))
                                                        {
                                                            System.IO.File.Delete(System.IO.Path.Combine(path, "SmartStorage", "Attachments", attachID + extensionTemp + ".gz"));
                                                        }
                                                    }
                                                }
                                                else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                {
                                                    if (obj_Accessores.IfExist(Path.Combine("SmartStorage", "Docs", fileIDL + ".pdf")))
                                                    {
                                                        obj_Accessores.DeleteFile(Path.Combine("SmartStorage", "Docs", fileIDL + ".pdf"));
                                                    }
                                                    if (obj_Accessores.IfExist(Path.Combine("SmartStorage", "Docs", fileIDL + ".avd.gz")))
                                                    {
                                                        obj_Accessores.DeleteFile(Path.Combine("SmartStorage", "Docs", fileIDL + ".avd.gz"));
                                                    }
                                                    if (obj_Accessores.IfExist(Path.Combine("SmartStorage", "Docs", fileIDL + extension + ".gz")))
                                                    {
                                                        obj_Accessores.DeleteFile(Path.Combine("SmartStorage", "Docs", fileIDL + extension + ".gz"));
                                                    }
                                                    for (int i = 0; i < ReturnDocsIDs.Count; i++)
                                                    {
                                                        int attachID = Convert.ToInt32(ReturnDocsIDs[i]);
                                                        string extensionTemp = dt_Attaches.Rows[i]["Extention"].ToString();
                                                        if (obj_Accessores.IfExist(Path.Combine("SmartStorage", "Attachments", attachID + ".pdf")))
                                                        {
                                                            obj_Accessores.DeleteFile(Path.Combine("SmartStorage", "Attachments", attachID + ".pdf"));
                                                        }
                                                        if (obj_Accessores.IfExist(Path.Combine("SmartStorage", "Attachments", attachID + ".avd.gz")))
                                                        {
                                                            obj_Accessores.DeleteFile(Path.Combine("SmartStorage", "Attachments", attachID + ".avd.gz"));
                                                        }
                                                        if (obj_Accessores.IfExist(Path.Combine("SmartStorage", "Attachments", attachID + extensionTemp + ".gz")))
                                                        {
                                                            obj_Accessores.DeleteFile(Path.Combine("SmartStorage", "Attachments", attachID + extensionTemp + ".gz"));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The commit happens only after the file-system writes
                                    // succeeded, or straight away for DataBase storage. The form
                                    // then reports success to its caller through IntegSaveSuccess
                                    // and DialogResult, and deletes its document folders before
                                    // resetting.
                                    if (flag)
                                    {
                                        trans.Commit();
                                        ArchiveMessageBox.Show("تم انشاء الوثيقة بنجاح");
                                        this.tsmi_Save.Enabled = false;
                                        IntegSaveSuccess = true;
                                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                                        DeleteDocFolders();

                                        // KeywordsID is cleared after every commit, whichever
                                        // reset follows, because the keyword loop appends to it
                                        // without clearing it first.
                                        KeywordsID.Clear();
                                        // With ckb_empty checked, every value tied to the saved
                                        // document is cleared so that another one can be entered.
                                        // This covers the grids, suggestions, OCR and field
                                        // values, the value-ID map, keyword lists, file names,
                                        // description and attachment rows. Attachment definitions
                                        // and the default document name are then reloaded for the
                                        // same classId.
                                        if (this.ckb_empty.Checked)
                                        {
                                            ClearAllFields();
                                            radGridView1.Rows.Clear();
                                            RestetControls();
                                            int i = 0;

                                            flageisclearing = 1;
                                            SugestedValues.Clear();
                                            serial = 0;
                                            IsNewVersionAttach.Clear();
                                            IsNewAttach.Clear();

                                            if (this.InsertMode != insertMode.Attachment)
                                            {
                                                // Each field row is reset, and SugestedValues is
                                                // rebuilt with exactly one entry per grid row, in
                                                // row order. "None" is added when GetSugestedValue
                                                // returns an empty string. Row i is taken to match
                                                // FieldID[i] and IsSugested[i].
                                                foreach (GridViewRowInfo row in rgv_addField.Rows)
                                                {
                                                    flageisclearing = 1;
                                                    row.Cells["GetSuggested"].Value = "اقتراح";
                                                    IsSugested[i] = false;

                                                    flageisclearing = 1;
                                                    row.Cells["sugested"].Value = "";
                                                    flageisclearing = 1;
                                                    row.Cells["Value"].Value = "";

                                                    string sugest = GetSugestedValue(Convert.ToInt32(FieldID[i]));
                                                    if (sugest.Equals("")) //i use the none here because if there is no suggestin i must remove the combo from the cell and add the value
                                                    {
                                                        SugestedValues.Add("None");
                                                    }
                                                    else
                                                    {
                                                        SugestedValues.Add(sugest);
                                                    }
                                                    i++;
                                                }
                                                rgv_addField.Columns["sugested"].IsVisible = false;
                                            }

                                            flageisclearing = 0;
                                            OCRFieldsValues.Clear();//each time the files is clear the previous OCR values must be removed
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
                                            GetClassAttach();
                                            DeleteCreatedFolder();

                                            GetFileClassNaming(classId);
                                            //Added for fileclass naming to append defaulr nam to the file
                                            GetDocumentName();
                                        }
                                        else
                                        {
                                            // Without ckb_empty the reset is lighter: suggestion
                                            // cells and attachment rows are cleared. The Value
                                            // cells, FieldsValues, FieldsValuesIDsFrmDB, Keywords,
                                            // the description and the temporary file names are
                                            // kept.
                                            ClearAllFields();
                                            int i = 0;

                                            flageisclearing = 1;
                                            SugestedValues.Clear();
                                            if (this.InsertMode != insertMode.Attachment)
                                            {
                                                foreach (GridViewRowInfo row in rgv_addField.Rows)
                                                {
                                                    flageisclearing = 1;
                                                    row.Cells["GetSuggested"].Value = "اقتراح";
                                                    IsSugested[i] = false;

                                                    flageisclearing = 1;
                                                    row.Cells["sugested"].Value = "";

                                                    //If Suggested is Null if will add none
                                                    string sugest = GetSugestedValue(Convert.ToInt32(FieldID[i]));
                                                    if (sugest.Equals(""))
                                                    {
                                                        SugestedValues.Add("None");
                                                    }
                                                    else
                                                    {
                                                        SugestedValues.Add(sugest);
                                                    }
                                                    i++;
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
                                        // Both reset branches end by closing the form.
                                        this.Close();
                                    }
                                    else
                                    {

                                        // Rollback after a storage failure: IntegSaveFileID goes
                                        // back to 0 even though a file ID was generated.
                                        // DialogResult is still OK, and the storage error message
                                        // is always shown.
                                        trans.Rollback();
                                        IntegSaveSuccess = false;
                                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                                        IntegSaveFileID = 0;
                                        ArchiveMessageBox.Show("حدث خطأ اثناء التخزين ، الرجاء مراجعة طاقم الدعم الفني");

                                    }
                                }
                                else
                                {
                                    // Rollback after an insert failure. The generic message is
                                    // shown only when no specific message was shown earlier.
                                    // DialogResult is OK here too, so callers check
                                    // IntegSaveSuccess to see the outcome.
                                    trans.Rollback();
                                    IntegSaveFileID = 0;
                                    IntegSaveSuccess = false;
                                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                                    if (flageismessageshown == 0)
                                    {
                                        ArchiveMessageBox.Show("حدث خطأ اثناء حفظ الوثيقة");
                                    }
                                }

                            }
                        }
                        else if (_con.State == ConnectionState.Open)
                        {
                            // Validation failed, and the transaction is rolled back only if the
                            // connection is still open. That is the case after the attachment
                            // check, but not after the checks that closed _con.
                            trans.Rollback();
                        }
                    }
                    else
                    {
                        ArchiveMessageBox.Show("الرجاء ارفاق وثيقة");
                    }
                }
                catch (Exception ex)
                {
                    // This catch covers the steps outside the inner try, such as reopening the
                    // connection, starting the transaction and the validation queries. It logs and
                    // shows the exception but does not roll the transaction back.
                    Util.WriteLog(ex.ToString());
                    Util.LogException(ex, _con);
                    MessageBox.Show(ex.ToString());
                }
            }
            else
            {
                // Any mood other than 1 is saved by SaveOtherMoods. The cursor reset that follows
                // applies to that path as well.
                SaveOtherMoods();

            }
            this.Cursor = Cursors.Default;
        }

    }
}
