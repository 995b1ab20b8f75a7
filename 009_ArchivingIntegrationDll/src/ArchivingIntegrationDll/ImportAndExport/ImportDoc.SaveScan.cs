/*
 * Saves the scanned document shown in the form as a new archive entry, with its field values,
 * keywords and attachments. A chain of checks guarded by aflag runs first: required attachments,
 * required fields, a chosen class and folder, and write permission on that folder. Each failed
 * check shows a message unless SaveMood is "Silent". One transaction on _con is then opened and
 * flage tracks every step: keyword, extension and shared value rows are found or created, then the
 * main file row, its field-value and keyword links, one row per attachment and, for third-party
 * integration, the integration record are saved. Unless storage is "DataBase", the main PDF and
 * the attachments are then encrypted, and some originals compressed, into the shared folder or web
 * service under their IDs. The transaction commits only if flage is still true after all of this,
 * and the form is then reset and closed; otherwise it rolls back and the storage names for this
 * save are checked and deleted.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using Telerik.WinControls.UI;
using ELNONO_DB_Classes;
using ArchivingIntegrationDll.clacess_filesysem;
using System.IO;

namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {
        /// <summary>
        /// Returns nothing. Once a transaction has been started, the outcome is left in
        /// IntegSaveSuccess, with IntegSaveFileID and DialogResult also set on success. A save
        /// stopped by validation only shows a message, or nothing in "Silent" mode, and leaves
        /// IntegSaveSuccess unchanged. The method reads many form-level collections (AddedFieldID,
        /// FieldID, Required, FieldsValues, Keywords, dt_Attaches) and resets most of them after a
        /// successful commit, so calling it twice without refilling the form sees the cleared
        /// state.
        /// </summary>
        private void SaveScan()
        {
            // filename is the path of the finished main PDF on local disk. It is read for its
            // size, for its bytes under database storage, and as the source of the encrypted copy
            // under file storage.
            string filename = "";
            filename = FinalPDFName;
            // extension names the main file's type for the extension lookup. The same local
            // variable is overwritten later, in the failure cleanup, with each attachment's
            // extension.
            string extension = ".pdf";
            try
            {
                // Ends any edit still open in the field grid before the field values and required
                // flags are checked.
                rgv_addField.EndEdit();
                // Holds the ID of each attachment row saved in this call, in dt_Attaches row
                // order. The storage loop and the failure cleanup both walk this list and pair
                // entry i with row i of dt_Attaches.
                System.Collections.ArrayList integratedFilesIDs = new System.Collections.ArrayList();
                // The same connection serves every read, the transaction and the log writes below,
                // so it is reopened here if it is not already open.
                if (_con.State != ConnectionState.Open)
                {
                    _con = Util.OpenConnection();
                }
                dtTime = BusinessLayer.Messages.GetData(_con, BusinessLayer.Messages.StoreProcedures.GetTimeFromServer, Util.Debug, null, Util.UserId, new object[] { });
                // If the server-time query returns no rows, lastRow is 0 and the read below uses
                // index -1. That throws into the outer catch before any transaction exists, so
                // nothing is saved. With one row, row 0 is read.
                int lastRow = dtTime.Rows.Count;
                // The server's clock is used rather than the local one, so every timestamp on the
                // new rows comes from one source. The value is read from the last row returned and
                // then passed through convert_time.Converter.
                DateTime dTime = Convert.ToDateTime(dtTime.Rows[lastRow - 1][0].ToString());
                dTime = convert_time.Converter(dTime);


                // index is declared outside the field loop, so its value carries over from one
                // added field to the next whenever no FieldID entry matches.
                int index = 0;

                // aflag stays true only while every validation passes. Each later check, and the
                // transactional save, runs only if it is still true.
                Boolean aflag = true;
                // logWritten is set true only once the main file row and its log entry are both
                // saved. It is the gate for storing field-value and keyword links.
                Boolean logWritten = false;
               

                // Only the first required attachment row with an empty AttachName is reported, and
                // the loop stops there. In "Silent" mode the save fails without any message.
                for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                {
                    // An attachment slot is required when its "Requried" column converts to true.
                    // A slot counts as missing when its AttachName is the empty string.
                    if (Convert.ToBoolean(dt_Attaches.Rows[i]["Requried"]))
                    {
                        if (dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                        {
                            aflag = false;

                            // Both branches stop the loop at the first missing attachment; the
                            // non-silent branch shows a message before doing so.
                            if (SaveMood.Equals("Silent"))
                            {
                                break;
                            }
                            else
                            {
                                ArchiveMessageBox.Show("لم تتم عملية الحفظ، الرجاء التاكد من  ارفاق كل المستندات المطلوبة");
                            }
                           

                            break;
                        }
                    }
                }

                if (aflag)
                {
                    if (FieldsValues.Count > 0)
                    {
                        // Example: AddedFieldID = [12, 7] and FieldID = [7, 12, 30]. For i = 0 the
                        // field ID 12 matches j = 1, so index = 1 and Required[1] is checked; if
                        // it is "True", FieldsValues must contain key 0.
                        for (int i = 0; i < AddedFieldID.Count; i++)
                        {
                            int addedFldId = Convert.ToInt32(AddedFieldID[i].ToString());
                            for (int j = 0; j < FieldID.Count; j++)
                            {
                                if (FieldID[j].ToString().Equals(addedFldId.ToString()))
                                {
                                    index = j;
                                    break;
                                }
                            }
                            // index is set only when a match is found in FieldID. Required and
                            // FieldID must therefore stay in the same order.
                            if (Required[index].ToString().Equals("True"))
                            {
                                // FieldsValues is keyed by the row position i in AddedFieldID, not
                                // by field ID. The required flag, however, is read from Required
                                // at the position where that field ID sits in FieldID.
                                if (!FieldsValues.Contains(i))
                                {
                                    // The first required field without a value ends the loop, so
                                    // at most one message is shown.
                                    aflag = false;

                                    if (SaveMood.Equals("Silent"))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        ArchiveMessageBox.Show("الرجاء التاكد من تعبئة كافة الحقول الاجبارية");
                                    }
                                   

                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no values entered at all, any added field counts as missing,
                        // whether or not it is marked required.
                        if (AddedFieldID.Count > 0)
                        {
                            // This branch fails the save whenever any field was added and no value
                            // at all was entered. No loop runs here, so nothing needs to break.
                            aflag = false;
                            if (!SaveMood.Equals("Silent"))
                            {
                                ArchiveMessageBox.Show("الرجاء التاكد من تعبئة كافة الحقول الاجبارية");
                            }
                            
                        }
                    }
                }

                //check class
                if (aflag)
                {
                    // A classId of 0 means no document class has been chosen. The folder and
                    // permission checks run only once a class is set.
                    if (classId == 0)
                    {
                        aflag = false;
                        if (!SaveMood.Equals("Silent"))
                        {
                            ArchiveMessageBox.Show("الرجاء اختيار تصنيف الوثيقة");
                        }

                        
                    }
                    else
                    {
                        //check folder
                        if (folderId == 0)
                        {
                            aflag = false;

                            if (!SaveMood.Equals("Silent"))
                            {
                                ArchiveMessageBox.Show("الرجاء تحديد مجلد الحفظ");
                            }
                            
                        }
                        else
                        {
                            // Permission rows are fetched for the current user and the chosen
                            // folder. Only their count is examined here, not their contents.
                            DataTable folderpermissions = BusinessLayer.FoldersPermissions.GetData(_con, BusinessLayer.FoldersPermissions.StoreProcedures.GetFolderUserPermissions, Util.Debug, null, Util.UserId, new object[] { Util.UserId, folderId });
                            // A user whose role index is 0 may write to the folder even with no
                            // permission rows. Every other role needs at least one row.
                            if ((folderpermissions.Rows.Count <= 0) && Util.loginUserRoleIndex != 0)
                            {
                                aflag = false;

                                if (!SaveMood.Equals("Silent"))
                                {
                                    ArchiveMessageBox.Show("ليس لديك صلاحيات للكتابة على هذا المجلد");
                                }

                               
                            }
                        }
                    }

                   
                }

                if (aflag)
                {
                    dt = BusinessLayer.Files.GetData(_con, BusinessLayer.Files.StoreProcedures.CheckDuplicatedDocName, Util.Debug, null, Util.UserId, new object[] { txt_docName.Text, folderId, false });
                    int rowsCount = dt.Rows.Count;
                }



                // This block is reached only when every validation passed. From here on flage, not
                // aflag, records success.
                if (aflag)
                {
                    // Every business object below is given this transaction, so a rollback undoes
                    // the keywords, extensions, values, files and attachments together.
                    ELNONO_Transaction trans = _con.BeginTransaction();
                    // flage starts true and is set false by any failed Save or failed log write.
                    // Setting it does not leave the try block, so the later steps still run. The
                    // finally block below uses it to choose between storage writes plus commit,
                    // and rollback.
                    bool flage = true;

                    // for main file
                    int doc_id = 0;


                    try
                    {
                        // Each business object shares the transaction. Keywords, FilesExtentions,
                        // FieldsUniqueValues and DocumentFieldsValues instances are reused across
                        // iterations by resetting their properties before each Save. Attachments
                        // get a fresh instance per row.
                        BusinessLayer.Files __Files = new BusinessLayer.Files(_con, Util.Debug, Util.UserId);
                        __Files.trans = trans;

                        BusinessLayer.DocumentFieldsValues __DocumentFieldsValues = new BusinessLayer.DocumentFieldsValues(_con, Util.Debug, Util.UserId);
                        __DocumentFieldsValues.trans = trans;


                        BusinessLayer.KeywordFile __KeywordFile = new BusinessLayer.KeywordFile(_con, Util.Debug, Util.UserId);
                        __KeywordFile.trans = trans;

                        BusinessLayer.Keywords keyword = new BusinessLayer.Keywords(_con, Util.Debug, Util.UserId);
                        keyword.trans = trans;

                        BusinessLayer.FilesExtentions extention = new BusinessLayer.FilesExtentions(_con, Util.Debug, Util.UserId);
                        extention.trans = trans;

                        BusinessLayer.FieldsUniqueValues uniqueValuesForFields = new BusinessLayer.FieldsUniqueValues(_con, Util.Debug, Util.UserId);
                        uniqueValuesForFields.trans = trans;

                        // save keywords

                        for (int i = 0; i < Keywords.Count; i++)
                        {
                            // Lookup-or-insert: an existing keyword is reused. A new one is saved
                            // and then read back inside the same transaction to get its ID.
                            dtKeyword = BusinessLayer.Keywords.GetData(_con, BusinessLayer.Keywords.StoreProcedures.GetKeywordByName, Util.Debug, trans, Util.UserId, new object[] { Keywords[i].ToString() });
                            // KeywordsID receives one ID string for each keyword found or created.
                            // If a new keyword's Save fails and the read-back finds no row, that
                            // keyword adds no ID and gets no link later.
                            if (dtKeyword.Rows.Count > 0)
                            {
                                KeywordsID.Add(dtKeyword.Rows[0]["ID"].ToString());
                            }
                            else
                            {
                                keyword.Keyword = Keywords[i].ToString();
                                if (!keyword.Save())
                                {
                                    flage = false;
                                }
                                dtKeyword = BusinessLayer.Keywords.GetData(_con, BusinessLayer.Keywords.StoreProcedures.GetKeywordByName, Util.Debug, trans, Util.UserId, new object[] { Keywords[i].ToString() });
                                if (dtKeyword.Rows.Count > 0)
                                {
                                    KeywordsID.Add(dtKeyword.Rows[0]["ID"].ToString());
                                }
                            }
                        }

                        // main PDF Extention
                        int extentionmain = 0;
                        // The extension row for ".pdf" is found or created the same way, and its
                        // ID is stored on the main file row.
                        DataTable extmain = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.GetExtentionByName, Util.Debug, trans, Util.UserId, new object[] { extension });
                        if (extmain.Rows.Count > 0)
                        {
                            // extentionmain stays 0 when both the lookup and the read-back after
                            // saving find no row, and 0 is then written as the file's extension
                            // ID.
                            extentionmain = Convert.ToInt32(extmain.Rows[0]["ID"].ToString());
                        }
                        else
                        {
                            extention.Extention = extension;
                            if (!extention.Save())
                            {
                                flage = false;
                            }
                            extmain = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.GetExtentionByName, Util.Debug, trans, Util.UserId, new object[] { extension });
                            if (extmain.Rows.Count > 0)
                            {
                                extentionmain = Convert.ToInt32(extmain.Rows[0]["ID"].ToString());
                            }
                        }

                        // files table
                        __Files.Filename = txt_docName.Text;
                        // The file row's dates all take the same server time dTime, including the
                        // deletion and export dates, while their flags are set false.
                        __Files.Fileext = extentionmain;
                        __Files.Parentfolderid = folderId;
                        __Files.Classid = classId;
                        __Files.Entryuserid = Util.UserId;
                        __Files.Modifyuserid = Util.UserId;
                        __Files.Entrydate = dTime;
                        __Files.Modifydate = dTime;
                        // A new document starts at version 1, not checked out, with status "1" and
                        // its current path equal to its original folder name.
                        __Files.Fileversionno = 1;
                        __Files.Fileversiondate = dTime;
                        __Files.Checkedout = false;
                        __Files.Currentpath = folderName;
                        __Files.Originalpath = folderName;
                        __Files.Documentstatus = "1";
                        __Files.Documentstatusdate = dTime;
                        __Files.Deleted = false;
                        __Files.Deletiondate = dTime;
                        __Files.Exported = false;
                        __Files.Exporteddate = dTime;
                        __Files.Description = rtbx_docDesc.Text;
                        // Doctype stores the name of the PDF member of FileAttType as text.
                        __Files.Doctype = FileAttType.PDF.ToString();
                        // With database storage the PDF bytes go into the file row. Any other
                        // method writes the file after all rows are saved, named by doc_id.
                        if (Util.StorageMethod.Equals("DataBase"))
                        {
                            // Under database storage, Load_File's result for the main PDF path is
                            // kept in the row's Pdfversion.
                            __Files.Pdfversion = Load_File(filename);
                        }
                        // The size is taken from the file on disk under every storage method.
                        __Files.Size = Util.GetDocumentSizeInKB(filename);
                        // A failed main-file Save leaves logWritten false. The value links and
                        // keyword links are then skipped, but the attachment rows are still
                        // attempted; flage is already false, so everything is rolled back.
                        if (!__Files.Save())
                        {
                            flage = false;
                        }
                        else
                        {
                            logWritten = true;
                            // doc_id becomes the key that the field-value links, keyword links,
                            // attachment rows and storage file names all use.
                            doc_id = __Files.Fileid;
                            // logWritten takes the result of the log write. If logging fails, the
                            // field values and keywords are not stored, and the save fails.
                            logWritten = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.ادخال, Util.TransTypeAr.ملف_رئيسي, doc_id, "");
                            if (!logWritten)
                            {
                                flage = false;
                            }
                           
                            // IntegSaveFileID exposes the new file ID to the integration caller.
                            // It is set even if the log write just above failed.
                            IntegSaveFileID = __Files.Fileid;
                        }


                        // This block runs only when the main file row and its log entry were both
                        // saved.
                        if (logWritten)
                        {
                            // unique values
                            DataTable uniqueValueRows;

                            // The first pass resolves a value ID for every added field into
                            // FieldsValuesIDsFrmDB, keyed by the field ID as text. The second pass
                            // below writes one link per field. Example: AddedFieldID = [12, 7]
                            // with FieldsValues = {0: "A"}: field 12 gets the ID of value "A", and
                            // field 7 gets the ID of the empty-string value.
                            for (int i = 0; i < AddedFieldID.Count; i++)
                            {

                                // get the ids of the value or create new one
                                if (FieldsValues.ContainsKey(i))
                                {
                                    // Field values are shared rows looked up by text. Two
                                    // documents with the same value point to the same value ID.
                                    uniqueValueRows = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.GetIDByValue, Util.Debug, trans, Util.UserId, new object[] { FieldsValues[i].ToString() });
                                    if (uniqueValueRows.Rows.Count > 0)
                                    {
                                        // If the same field ID appears twice in AddedFieldID, the
                                        // later value ID overwrites the earlier one in this map.
                                        FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = uniqueValueRows.Rows[0]["ID"].ToString();
                                    }
                                    else
                                    {
                                        // The new value is saved in the transaction, so the
                                        // read-back below can see it before the commit.
                                        uniqueValuesForFields.Value = FieldsValues[i].ToString();
                                        if (!uniqueValuesForFields.Save())
                                        {
                                            flage = false;
                                        }

                                        // The in-memory Id is a first guess. It is replaced just
                                        // below by the ID read back from the database when that
                                        // lookup finds a row.
                                        FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = uniqueValuesForFields.Id;


                                        uniqueValueRows = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.GetIDByValue, Util.Debug, trans, Util.UserId, new object[] { FieldsValues[i].ToString() });
                                        if (uniqueValueRows.Rows.Count > 0)
                                        {
                                            FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = uniqueValueRows.Rows[0]["ID"].ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    // A field with no entered value is linked to the shared value
                                    // row whose text is the empty string. This way every added
                                    // field gets a value ID.
                                    uniqueValueRows = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.GetIDByValue, Util.Debug, trans, Util.UserId, new object[] { "" });
                                    if (uniqueValueRows.Rows.Count > 0)
                                    {
                                        FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = uniqueValueRows.Rows[0]["ID"].ToString();
                                    }
                                    else
                                    {
                                        // The empty-string value row is created on first need in
                                        // the same way as a typed value: saved, then read back for
                                        // its ID.
                                        uniqueValuesForFields.Value = "";
                                        if (!uniqueValuesForFields.Save())
                                        {
                                            flage = false;
                                        }

                                        FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = uniqueValuesForFields.Id;


                                        uniqueValueRows = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.GetIDByValue, Util.Debug, trans, Util.UserId, new object[] { "" });
                                        if (uniqueValueRows.Rows.Count > 0)
                                        {
                                            FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = uniqueValueRows.Rows[0]["ID"].ToString();
                                        }
                                    }
                                }

                            }

                            // save the added fields values in the database
                            for (int i = 0; i < AddedFieldID.Count; i++)
                            {
                                // A single DocumentFieldsValues instance writes every link;
                                // Documentid and Classid are the same for all of them, and only
                                // Fieldid and Valueid change.
                                __DocumentFieldsValues.Documentid = doc_id;
                                __DocumentFieldsValues.Classid = classId;
                                __DocumentFieldsValues.Fieldid = Convert.ToInt32(AddedFieldID[i].ToString());
                                // This relies on the loop above having filled FieldsValuesIDsFrmDB
                                // for every added field ID.
                                __DocumentFieldsValues.Valueid = Convert.ToInt32(FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()].ToString());
                                // A failed link save marks the whole document as failed, but the
                                // loop goes on to the remaining fields.
                                if (!__DocumentFieldsValues.Save())
                                {
                                    flage = false;
                                }

                                // logWritten is overwritten on each pass, so only the last log
                                // result remains. It is not read again in this method.
                                logWritten = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.ادخال, Util.TransTypeAr.قيمة_حقل, __DocumentFieldsValues.Id, "");
                            }

                            // save the keywords in the database
                            for (int i = 0; i < KeywordsID.Count; i++)
                            {
                                // Each keyword ID collected earlier is linked to the new document.
                                // No log entry is written for these links.
                                __KeywordFile.Fileid = doc_id;
                                __KeywordFile.Keywordid = Convert.ToInt32(KeywordsID[i].ToString());
                                if (!__KeywordFile.Save())
                                {
                                    flage = false;
                                }
                            }
                        }



                        //for attachments
                        for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                        {
                            // extattach stays 0 when the extension row cannot be found or created.
                            int extattach = 0;
                               // The WriteLog calls with fixed text only mark progress through
                               // this loop in the log.
                               Util.WriteLog("1693");
                            // attach extention
                            string ext = dt_Attaches.Rows[i]["Extention"].ToString();
                            string doctAttach = dt_Attaches.Rows[i]["DocType"].ToString();
                            // Custom extensions keep only an original copy. Other files keep a PDF
                            // copy and, when CheckIfFIle accepts the extension, the original too.
                            if (Util.CheckIfCustom(ext))
                            {
                                // AttachDoctype is a form-level field. It holds the last row's
                                // type after this loop, which is why the storage loop works it out
                                // again for each row.
                                AttachDoctype = DocTypes.Custom;
                            }
                            else
                            {
                                AttachDoctype = DocTypes.File;
                            }



                            // The attachment's extension row is found, or created and read back,
                            // in the same way as the main ".pdf" extension.
                            DataTable extab = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.GetExtentionByName, Util.Debug, trans, Util.UserId, new object[] { dt_Attaches.Rows[i]["Extention"].ToString() });
                            if (extab.Rows.Count > 0)
                            {
                                extattach = Convert.ToInt32(extab.Rows[0]["ID"].ToString());
                            }
                            else
                            {
                                extention.Extention = dt_Attaches.Rows[i]["Extention"].ToString();
                                if (!extention.Save())
                                {
                                    flage = false;
                                }
                                Util.WriteLog("1706");
                                // The first lookup uses the extension as given. This re-read after
                                // saving uses its lower-case form, so mixed-case extensions only
                                // find a row if the stored form matches.
                                extab = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.GetExtentionByName, Util.Debug, trans, Util.UserId, new object[] { dt_Attaches.Rows[i]["Extention"].ToString().ToLower() });
                                if (extab.Rows.Count > 0)
                                {
                                    extattach = Convert.ToInt32(extab.Rows[0]["ID"].ToString());
                                }
                            }
                            Util.WriteLog("1714"); 
                            // File Attachment
                            BusinessLayer.FilesAttachments __FilesAttachments = new BusinessLayer.FilesAttachments(_con, Util.Debug, Util.UserId);
                            __FilesAttachments.trans = trans;
                            __FilesAttachments.Fileid = doc_id;
                            __FilesAttachments.Entrydate = dTime;
                            __FilesAttachments.Entryuserid = Util.UserId;
                            __FilesAttachments.Modifydate = dTime;
                            __FilesAttachments.Modifyuserid = Util.UserId;
                            __FilesAttachments.Attachext = extattach;
                            __FilesAttachments.Attachname = dt_Attaches.Rows[i]["AttachName"].ToString();
                            // AttachID comes straight from the row. A null or non-numeric value
                            // throws, which the catch below turns into a rollback.
                            __FilesAttachments.Attachid = Convert.ToInt32(dt_Attaches.Rows[i]["AttachID"]);
                            __FilesAttachments.Deleted = false;
                            __FilesAttachments.Doctype = doctAttach;


                            // Under file-system storage no binary version is set on the row; the
                            // files are written to storage later, named by attachment ID.
                            if (Util.StorageMethod.Equals("DataBase"))
                            {
                                Util.WriteLog("data base storage attachments");
                                // An attachment slot with no file still gets a row, with all
                                // binary versions set to null.
                                if (!dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                                {
                                  
                                    if (AttachDoctype == DocTypes.File)
                                    {
                                        // A file-type attachment always gets its PDF bytes from
                                        // PdfPath. Its OrgPath bytes are added only when
                                        // CheckIfFIle accepts the extension.
                                        __FilesAttachments.Pdfversion = Load_File(dt_Attaches.Rows[i]["PdfPath"].ToString());
                                        Util.WriteLog("pdf attach saved");
                                        if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()))
                                        {
                                            __FilesAttachments.Originalversion = Load_File(dt_Attaches.Rows[i]["OrgPath"].ToString());
                                        }
                                    }
                                    else if (AttachDoctype == DocTypes.Custom)
                                    {
                                        __FilesAttachments.Originalversion = Load_File(dt_Attaches.Rows[i]["OrgPath"].ToString());
                                    }
                                }
                                else
                                {
                                    __FilesAttachments.Avdversion = null;
                                    __FilesAttachments.Pdfversion = null;
                                    __FilesAttachments.Originalversion = null;
                                }
                            }
                            Util.WriteLog("1752");
                            // A failed Save leaves this attachment out of integratedFilesIDs. The
                            // loop still continues, and flage forces a rollback.
                            if (!__FilesAttachments.Save())
                            {
                                flage = false;
                            }
                            else
                            {
                                // Only attachments whose row saved are added here. Files are
                                // written only when flage is still true, which means every row
                                // saved. Position i in this list then matches row i of
                                // dt_Attaches, as the later loops assume.
                                integratedFilesIDs.Add(__FilesAttachments.Id);
                                // The attachment's log result is stored in logWritten but does not
                                // change flage.
                                logWritten = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.ادخال, Util.TransTypeAr.مرفق, __FilesAttachments.Id, "");
                            }
                        }
                        
                        // SaveIntegDoc receives the main file ID and the same transaction, so the
                        // integration record commits or rolls back together with the document.
                        if (isIntegThirdApp)
                        {
                            // The integration save result is combined with flage, so a false from an
                            // earlier step is kept.
                            flage = SaveIntegDoc(__Files.Fileid, integTaskID, ThAppUserID, integMasterKey, IntegSubKey, trans) && flage;
                        }


                    }
                    catch (Exception exp)
                    {
                        // An exception stops the remaining database steps at once. The finally
                        // block still runs and, with flage false, goes straight to the rollback
                        // branch.
                        flage = false;
                        Util.LogException(exp,_con);
                        if (!SaveMood.Equals("Silent"))
                        {
                            MessageBox.Show(exp.ToString());
                        }
                    }
                    finally
                    {
                        // Files are written to storage after the rows are saved but before the
                        // commit. A failed write still rolls the whole document back, and the
                        // finally block removes any files already written.
                        if (flage)
                        {
                           

                            // Commit and rollback both sit in this finally block, so one of them
                            // runs whether or not an exception was thrown above.
                            string storageFolder = "";
                            // A random part is added to every temporary file name so that repeated
                            // or parallel saves do not clash in outputFolder.
                            string rand = GetTempName();
                            // Under "DataBase" storage nothing is written to disk here; the bytes
                            // are already in the rows, and control passes directly to the commit.
                            if (!Util.StorageMethod.Equals("DataBase"))
                            {

                                // The application setting with ID 4 supplies the root folder under
                                // which the SmartStorage tree is created.
                                DataTable strgPath = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.GetAppSettingByID, Util.Debug, trans, Util.UserId, new object[] { 4 });
                                // An empty storageFolder is used only when no setting row exists,
                                // and that case fails the save below.
                                storageFolder = strgPath.Rows.Count > 0 ? strgPath.Rows[0]["Value"].ToString() : "";
                                // One encryption, compression and web-service helper is created
                                // for the main PDF and the cleanup. Each stored attachment gets
                                // fresh helpers further down.
                                EncryptionDycription enc = new EncryptionDycription();
                                CompressionDecompression compress = new CompressionDecompression();
                                WSAccessores ws = new WSAccessores();
                                try
                                {

                                    if (strgPath.Rows.Count > 0)
                                    {

                                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                        {
                                            // A main PDF that is missing on disk is skipped
                                            // silently; the save can still commit without a stored
                                            // copy.
                                            if (File.Exists(filename))
                                            {
                                                // The shared-folder copy is written directly under
                                                // Docs, named by doc_id. For example, document 120
                                                // becomes Docs\120.pdf.
                                                enc.Encryption(filename, Path.Combine(storageFolder, "SmartStorage", "Docs", doc_id.ToString() + ".pdf"));
                                            }
                                        }
                                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                                        {
                                            if (File.Exists(filename))
                                            {
                                                // For the web service the PDF is first encrypted
                                                // into a temporary file and then uploaded. For user
                                                // 7, document 120 and random part "ab", the
                                                // temporary name is Enc_7120ab.pdf.
                                                ws.Set(Path.Combine("SmartStorage", "Docs", doc_id.ToString() + ".pdf"), enc.Encryption(filename, Path.Combine(outputFolder,"Enc_"+Util.UserId.ToString()+doc_id.ToString()+rand+".pdf")));
                                            }
                                        }
                                        // file_id holds the attachment's database ID, which
                                        // becomes its storage file name.
                                        int file_id = 0;
                                        //save the encrypted attachments in the storage
                                        for (int i = 0; i < integratedFilesIDs.Count; i++)
                                        {
                                            file_id = Convert.ToInt32(integratedFilesIDs[i]);
                                            // dtype is the DocType column text. It decides how a
                                            // custom attachment is stored: compressed for Custom,
                                            // and encrypted, or compressed for the web service,
                                            // for Audio and Video.
                                            string dtype = dt_Attaches.Rows[i]["DocType"].ToString();
                                            //for custom
                                            string ext_ = dt_Attaches.Rows[i]["Extention"].ToString();
                                            if (Util.CheckIfCustom(ext_))
                                            {
                                                AttachDoctype = DocTypes.Custom;
                                            }
                                            else
                                            {
                                                AttachDoctype = DocTypes.File;
                                            }
                                            // A failure on one attachment sets flage false, but
                                            // the loop moves on, so later attachments may still be
                                            // written before the cleanup runs.
                                            try
                                            {
                                                // Attachment slots with no file, which still
                                                // received a database row, write nothing to storage.
                                                if (strgPath.Rows.Count > 0 && dt_Attaches.Rows[i]["AttachName"].ToString() != "")
                                                {
                                                    if (dt_Attaches.Rows[i]["PdfPath"].ToString() != "" && AttachDoctype == DocTypes.File)
                                                    {

                                                        // Fresh helper instances are made for every
                                                        // attachment written through this branch.
                                                        ws = new WSAccessores();
                                                        enc = new EncryptionDycription();
                                                        compress = new CompressionDecompression();
                                                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                        {
                                                            // For attachment 45 this writes Attachments\45.pdf
                                                            // under the storage folder.
                                                            enc.Encryption(dt_Attaches.Rows[i]["PdfPath"].ToString(), Path.Combine(storageFolder, "SmartStorage", "Attachments", file_id.ToString() + ".pdf"));
                                                            // The original is stored as well only when it is a
                                                            // file type and is not already a PDF. Otherwise the
                                                            // PDF copy alone represents it.
                                                            if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()) && !dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                            {
                                                                // The original is encrypted into a temporary file
                                                                // first, then compressed into the storage folder
                                                                // under the attachment ID.
                                                                compress.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + file_id.ToString()) +rand+ext_)), Path.Combine(storageFolder, "SmartStorage", "Attachments", file_id.ToString() + ext_));
                                                            }
                                                        }
                                                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                        {
                                                            ws.Set(Path.Combine("SmartStorage", "Attachments", file_id.ToString() + ".pdf"), enc.Encryption(dt_Attaches.Rows[i]["PdfPath"].ToString(), Path.Combine(outputFolder, "Enc_" + Util.UserId.ToString()+ file_id.ToString() +rand+".pdf")));
                                                            if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()) && !dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                            {
                                                                // Uploaded originals get ".gz" appended, and the
                                                                // cleanup below looks for names with the same
                                                                // suffix.
                                                                ws.Set(Path.Combine("SmartStorage", "Attachments", file_id.ToString() + ext_ + ".gz"), compress.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + file_id.ToString()) + rand+ext_)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + file_id.ToString() +rand+ ext_)));
                                                            }
                                                        }
                                                    }
                                                    else if (AttachDoctype == DocTypes.Custom)
                                                    {

                                                        // A custom attachment whose dtype is neither Custom,
                                                        // Audio nor Video writes nothing to storage.
                                                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                        {
                                                            //for key indexing
                                                            if (dtype == FileAttType.Custom.ToString() )
                                                            {
                                                                // The encrypted temporary copy is compressed
                                                                // straight into the storage folder under the
                                                                // attachment ID plus its original extension.
                                                                compress.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + file_id.ToString()) + rand+ext_)), Path.Combine(storageFolder, "SmartStorage", "Attachments", file_id.ToString() + ext_));
                                                            }
                                                            //for encrypting binary formats
                                                            else if (dtype == FileAttType.Audio.ToString() || dtype == FileAttType.Video.ToString())
                                                            {
                                                                // On the shared folder, audio and video originals
                                                                // are only encrypted, not compressed, and stored
                                                                // under the attachment ID plus their own extension.
                                                                enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(storageFolder, "SmartStorage", "Attachments", file_id.ToString() + ext_));
                                                            }

                                                        }
                                                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                        {
                                                            if (dtype == FileAttType.Custom.ToString())
                                                            {
                                                                ws.Set(Path.Combine("SmartStorage", "Attachments", file_id.ToString() + ext_ + ".gz"), compress.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + file_id.ToString()) +rand+ext_)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + file_id.ToString() +rand+ ext_)));
                                                            }
                                                            //for encrypting binary formats
                                                            else if (dtype == FileAttType.Audio.ToString() || dtype == FileAttType.Video.ToString())
                                                            {
                                                                // Through the web service, audio and video go
                                                                // through the same encrypt, compress and ".gz"
                                                                // upload as Custom attachments.
                                                                ws.Set(Path.Combine("SmartStorage", "Attachments", file_id.ToString() + ext_ + ".gz"), compress.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + file_id.ToString())+rand + ext_)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + file_id.ToString() +rand+ ext_)));
                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                            catch (Exception exc)
                                            {
                                                // The exception is logged and, unless silent, shown.
                                                // The storage loop then continues.
                                                flage = false;
                                                Util.LogException(exc,_con);
                                                if (!SaveMood.Equals("Silent"))
                                                {
                                                    MessageBox.Show(exc.ToString());
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no storage setting row, the save fails and the
                                        // transaction is rolled back.
                                        flage = false;
                                    }
                                }
                                catch (Exception exp)
                                {
                                    // Failures outside the per-attachment handler, such as the
                                    // settings read or the main PDF write, are logged twice: as
                                    // text and through LogException.
                                    Util.WriteLog(exp.ToString());   
                                    Util.LogException(exp, _con);
                                    flage = false;
                                    if (!SaveMood.Equals("Silent"))
                                    {
                                        MessageBox.Show(exp.ToString());
                                    }
                                }
                                finally
                                {
                                   
                                        // On failure every file this save may have written is
                                        // removed: the main PDF, a compressed main copy, and each
                                        // attachment's PDF and compressed original. Missing files
                                        // are skipped.
                                        if (!flage)
                                        {
                                            // Cleanup runs only for the two file-system methods.
                                            // It uses the same storageFolder, doc_id and
                                            // attachment IDs that the writes used.
                                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                            {
                                                if (File.Exists(Path.Combine(storageFolder, "SmartStorage", "Docs", doc_id.ToString() + ".pdf")))
                                                {
                                                    File.Delete(Path.Combine(storageFolder, "SmartStorage", "Docs", doc_id.ToString() + ".pdf"));
                                                }
                                                if (File.Exists(Path.Combine(storageFolder, "SmartStorage", "Docs", doc_id.ToString() + this.extension + ".gz")))
                                                {
                                                    File.Delete(Path.Combine(storageFolder, "SmartStorage", "Docs", doc_id.ToString() + this.extension + ".gz"));
                                                }
                                                // Only attachments whose rows were saved are listed,
                                                // so a slot whose Save failed has no storage name to
                                                // clean.
                                                for (int i = 0; i < integratedFilesIDs.Count; i++)
                                                {
                                                    int at_id = Convert.ToInt32(integratedFilesIDs[i]);
                                                    // The method's extension variable is reused here to
                                                    // build each attachment's ".gz" name. The main
                                                    // document names use this.extension instead.
                                                    extension = dt_Attaches.Rows[i]["Extention"].ToString();
                                                    if (File.Exists(Path.Combine(storageFolder, "SmartStorage", "Attachments", at_id.ToString() + ".pdf")))
                                                    {
                                                        File.Delete(Path.Combine(storageFolder, "SmartStorage", "Attachments", at_id.ToString() + ".pdf"));
                                                    }
                                                    if (File.Exists(Path.Combine(storageFolder, "SmartStorage", "Attachments", at_id.ToString() + extension + ".gz")))
                                                    {
                                                        File.Delete(Path.Combine(storageFolder, "SmartStorage", "Attachments", at_id.ToString() + extension + ".gz"));
                                                    }
                                                }

                                            }
                                            else if (Util.StorageMethod.Equals("File System-Web Service"))
                                            {
                                                // The web-service cleanup checks the same names as
                                                // the shared-folder cleanup, each through IfExist
                                                // before deleting.
                                                if (ws.IfExist(Path.Combine("SmartStorage", "Docs", doc_id.ToString() + ".pdf")))
                                                {
                                                    // Each web-service delete happens only after IfExist
                                                    // reports the name, so absent names are not passed
                                                    // to DeleteFile.
                                                    ws.DeleteFile(Path.Combine("SmartStorage", "Docs", doc_id.ToString() + ".pdf"));
                                                }
                                                if (ws.IfExist(Path.Combine("SmartStorage", "Docs", doc_id.ToString() + this.extension + ".gz")))
                                                {
                                                    ws.DeleteFile(Path.Combine("SmartStorage", "Docs", doc_id.ToString() + this.extension + ".gz"));
                                                }
                                                for (int i = 0; i < integratedFilesIDs.Count; i++)
                                                {
                                                    int at_id = Convert.ToInt32(integratedFilesIDs[i]);
                                                    extension = dt_Attaches.Rows[i]["Extention"].ToString();
                                                    if (ws.IfExist(Path.Combine("SmartStorage", "Attachments", at_id.ToString() + ".pdf")))
                                                    {
                                                        ws.DeleteFile(Path.Combine("SmartStorage", "Attachments", at_id.ToString() + ".pdf"));
                                                    }
                                                    if (ws.IfExist(Path.Combine("SmartStorage", "Attachments", at_id.ToString() + extension + ".gz")))
                                                    {
                                                        ws.DeleteFile(Path.Combine("SmartStorage", "Attachments", at_id.ToString() + extension + ".gz"));
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            
                            // Reaching here with flage true means the rows saved and no storage
                            // step failed.
                            if (flage)
                            {
                                // The commit happens only after the rows and all storage writes
                                // have succeeded.
                                trans.Commit();

                                if (!SaveMood.Equals("Silent"))
                                {
                                    // The success message is shown before the form is reset and
                                    // closed.
                                    ArchiveMessageBox.Show("تم انشاء الوثيقة بنجاح");
                                }
                                
                                // IntegSaveSuccess tells the integration caller that the document
                                // is committed.
                                IntegSaveSuccess = true;
                                // When the form was opened with ShowDialog, this becomes the
                                // dialog's result.
                                DialogResult = DialogResult.OK;
                                // When ckb_empty is checked, the entered values, keywords and
                                // attachments are cleared for a new document. Otherwise class,
                                // folder and grid values are kept and only the suggestions and
                                // attachments are reset.
                                if (ckb_empty.Checked)
                                {
                                    FreeVariables();
                                  
                                    // The document name is seeded with the class name and " - " so
                                    // the user can type the rest, and the class and folder boxes
                                    // are refilled from the kept values.
                                    ClearAllFields();
                                    TempMainFileName = "";
                                    RestetControls();
                                    txt_docName.Text = ClassName + " - ";
                                    tbx_className.Text = ClassName;
                                    txt_folderName.Text = folderName;

                                    // This local sugestedIndex hides the form field of the same
                                    // name. The field is reset separately after the loop.
                                    int sugestedIndex = 0;
                                    SugestedValues.Clear();
                                    foreach (GridViewRowInfo item in rgv_addField.Rows)
                                    {
                                        // flageisclearing is set before each cell write in this
                                        // loop and returned to 0 once the loop ends.
                                        flageisclearing = 1;
                                        item.Cells["GetSuggested"].Value = "اقتراح";
                                        // IsSugested is indexed by grid row position, so it must
                                        // have at least as many entries as rgv_addField has rows.
                                        IsSugested[sugestedIndex] = false;
                                        flageisclearing = 1;
                                        item.Cells["sugested"].Value = "";
                                        flageisclearing = 1;
                                        item.Cells["Value"].Value = "";

                                        // The suggestion for each row is fetched by the FieldID at
                                        // the same position, which assumes the grid rows follow
                                        // FieldID order. Any exception from here on happens after
                                        // the commit and reaches the outer catch, so the document
                                        // stays saved.
                                        string field = GetSugestedValue(Convert.ToInt32(FieldID[sugestedIndex]));
                                        if (field.Equals(""))
                                        {
                                            // "None" is added when a field has no suggestion, so
                                            // SugestedValues keeps one entry per grid row, in
                                            // FieldID order.
                                            SugestedValues.Add("None");
                                        }
                                        else
                                        {
                                            SugestedValues.Add(field);
                                        }
                                        sugestedIndex++;
                                    }
                                    // The suggestions column is hidden until suggestions are
                                    // requested again.
                                    rgv_addField.Columns["sugested"].IsVisible = false;
                                    flageisclearing = 0;
                                    // Every value map is emptied, so the next save cannot reuse
                                    // this document's value IDs.
                                    OCRFieldsValues.Clear();
                                    FieldsValues.Clear();
                                    FieldsValuesIDsFrmDB.Clear();
                                    this.sugestedIndex = 0;
                                    Keywords.Clear();
                                    KeywordsID.Clear();
                                    // Saving stays disabled until the form is filled again.
                                    tsmi_Save.Enabled = false;
                                    // The attachment table is emptied before GetClassAttach
                                    // refills it.
                                    dt_Attaches.Rows.Clear();
                                    // The attachment slots for the class are loaded again after
                                    // clearing, so the next document starts with the class's
                                    // required attachments.
                                    GetClassAttach();
                                }
                                else
                                {
                                    // Unlike the clearing branch, the grid's Value cells,
                                    // FieldsValues, OCRFieldsValues, Keywords and KeywordsID are
                                    // not cleared here.
                                    FreeVariables();
                                    
                                    txt_docName.Text = ClassName + " - ";
                                    tbx_className.Text = ClassName;
                                    txt_folderName.Text = folderName;

                                    int sugestedIndex = 0;
                                    SugestedValues.Clear();
                                    foreach (GridViewRowInfo item in rgv_addField.Rows)
                                    {
                                        // The same suggestion reset as in the clearing branch,
                                        // except that the Value cell is left as it was.
                                        flageisclearing = 1;
                                        item.Cells["GetSuggested"].Value = "اقتراح";
                                        IsSugested[sugestedIndex] = false;
                                        flageisclearing = 1;
                                        item.Cells["sugested"].Value = "";
                                        string field = GetSugestedValue(Convert.ToInt32(FieldID[sugestedIndex]));
                                        if (field.Equals(""))
                                        {
                                            SugestedValues.Add("None");
                                        }
                                        else
                                        {
                                            SugestedValues.Add(field);
                                        }
                                        sugestedIndex++;
                                    }
                                    rgv_addField.Columns["sugested"].IsVisible = false;
                                    flageisclearing = 0;
                                    // The suggestion index field is reset so that suggestion
                                    // lookups start again from the first row.
                                    this.sugestedIndex = 0;
                                    dt_Attaches.Rows.Clear();
                                    GetClassAttach();
                                    // Saving is disabled until the form is filled again, as in the
                                    // clearing branch.
                                    tsmi_Save.Enabled = false;
                                }

                                // The form closes after either reset branch.
                                this.Close();
                            }
                            else
                            {
                                // The rollback removes every row written in this call. Any storage
                                // files were already looked for and deleted in the cleanup above.
                                trans.Rollback();
                                if (!SaveMood.Equals("Silent"))
                                {
                                    ArchiveMessageBox.Show("حدث خطأ اثناء التخزين ، الرجاء مراجعة طاقم الدعم الفني");
                                }
                                
                                // IntegSaveSuccess reports the failed save to the integration
                                // caller.
                                IntegSaveSuccess = false;
                            }
                        }
                        else
                        {
                        // This branch covers any failure before storage, including exceptions
                        // caught above. Nothing was written to storage here, so a rollback is
                        // enough.
                        trans.Rollback();
                        // The message here differs from the storage-failure message, so a user can
                        // tell a database failure from a storage failure.
                        if (!SaveMood.Equals("Silent"))
                        {
                            ArchiveMessageBox.Show("حدث خطأ اثناء حفظ الوثيقة");
                        }
                        
                        IntegSaveSuccess = false;
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                // Errors raised before the transaction starts, such as during connection, server
                // time or validation, end up here. They are logged, and the message is shown only
                // when not silent.
                Util.LogException(exp,_con);
                // This handler also receives exceptions from the form reset after a commit, in
                // which case the document has already been saved.
                if (!SaveMood.Equals("Silent"))
                {
                    MessageBox.Show(exp.ToString());
                }
            }
        }
    }
}
