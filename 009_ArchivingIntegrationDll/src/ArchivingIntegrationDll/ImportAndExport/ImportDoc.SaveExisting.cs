/*
 * Saves the document open in the ImportDoc form in one of three ways, chosen by its upload mood.
 * In archive mood it saves the annotations. In edit mood it saves the metadata, field values,
 * keywords and changed attachments. In import mood it saves a new version and writes history
 * records first. Each branch does its database writes in one transaction on the shared connection
 * _con, folds failed saves into one success flag, and commits or rolls back once at the end. With
 * file-system storage, stored files are replaced after the database work, and old copies kept in
 * outputFolder are put back before any rollback.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ArchivingIntegrationDll.clacess_filesysem;
using BusinessLayer;
using ELNONO_DB_Classes;
using ICSharpCode.SharpZipLib.GZip;

using System.Data.SqlClient;
using Telerik.WinControls.UI;
using Telerik.WinControls;



namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : System.Windows.Forms.Form
    {
      
        /// <summary>
        /// Reads the form's mood, SaveMood, DocID and Util.StorageMethod, and returns nothing. The
        /// outcome is reported through message boxes, DialogResult, IntegSaveSuccess and
        /// IntegSaveFileID. A mood that matches none of the three branches does nothing after the
        /// server time is read. When SaveMood is "Silent" every ArchiveMessageBox is skipped, so
        /// callers that save in the background see the result through IntegSaveSuccess and the form
        /// state instead.
        /// </summary>
        private void SaveOtherMoods()
        {
            // Any exception not handled further in ends here. That includes a failed reopen of the
            // connection, a failed server-time query and the deliberate throw when saveflag is 1.
            // It is logged and answered with the message asking the user to check the length of a
            // field value. This catch does not touch any transaction itself.
            try
            {
                // EndEdit ends a cell edit still in progress in the rgv_addField grid, so a value
                // the user is still typing is committed to the grid before the save reads the
                // form's collections.
                rgv_addField.EndEdit();
                bool flag;
                DataTable dt;
                int PearCount;
                DateTime newFileVersionDate; //لانشاء هذا المتغير من وقت السيرفر
                int rowIndex;
                
                foreach (GridViewRowInfo rowInfo in rgv_addField.Rows )
                {
                }

                // Every data call and every BeginTransaction below runs on _con, so a connection
                // that was closed since the form loaded is reopened first. The log lines around it
                // record the reopen.
                if (_con.State != ConnectionState.Open)
                {
                    Util.WriteLog("before reopen connection");
                    _con.Open();
                    Util.WriteLog("after reopen connection");
                }
                // flag starts true and is the single success marker for the whole save. Most
                // failed Save calls set it false rather than returning early, so the later steps
                // still run and the final commit-or-rollback decision is made from flag alone.
                flag = true;
                Util.WriteLog("2142");
                // dtTime is a form field holding the result of the GetFileVersionTime query. One
                // server-side timestamp is taken here, and every modify, entry, version and
                // history date written below uses it, so all records of one save carry the same
                // time.
                dtTime = BusinessLayer.Messages.GetData(_con, BusinessLayer.Messages.StoreProcedures.GetFileVersionTime, Util.Debug, null, Util.UserId);

                // الوقت الذي سيتم الحفظ فيه من وقت السيرفر لضبط عمليات الحفظ
                PearCount = dtTime.Rows.Count;
                // Takes the first column of the last returned row and parses its string form with
                // Convert.ToDateTime. That parse uses the current culture, so the text must print
                // in a format that culture accepts.
                newFileVersionDate = Convert.ToDateTime(dtTime.Rows[PearCount - 1][0].ToString());
                // The parsed server time is passed through convert_time.Converter, and the
                // converted value is what every record in this save receives.
                newFileVersionDate = convert_time.Converter(newFileVersionDate);

                // A zero row count clears flag. The edit branch tests flag before doing any work.
                if (PearCount <= 0)
                {
                    flag = false;
                }
                // rowIndex holds the position in FieldID of the field whose Required entry is
                // checked. It is not reset for each added field, so when an ID is not found in
                // FieldID it keeps the previous match, or 0 before the first match.
                rowIndex = 0;
                // Becomes false together with flag when a required field is empty, and then blocks
                // the metadata update.
                bool NameFieldNotNull = true;
                // flagDone records whether the step just before ran, and it gates the next stage.
                // Many Util.AddToLogFile calls also assign it, so at any point it holds the result
                // of the most recent of those assignments.
                bool flagDone = false;
                
                // Archive mood changes neither metadata nor files. It writes the newly drawn
                // annotations for DocID inside their own transaction.
                if (mood == (int)Util.DocUploadMood.at_archive)
                {

                    #region from archive
                    // The transaction is passed to SaveAnnotaions so all of its writes commit or
                    // roll back together.
                    ELNONO_Transaction trn = _con.BeginTransaction();
                    if (SaveAnnotaions(trn, DocID))
                    {
                        // After a commit, newAnnotations is emptied so the same annotations are
                        // not inserted again by a later save. Then the dialog result is set and
                        // DeleteDocFolders is called.
                        trn.Commit();
                        this.newAnnotations.Clear();
                        if(!SaveMood.Equals("Silent"))
                          ArchiveMessageBox.Show("تم الحفظ بنجاح");
                        this.DialogResult = DialogResult.OK;
                        DeleteDocFolders();
                    }
                    else
                    {
                        // A failed annotation save rolls back every annotation written in this
                        // transaction and shows the generic save-error message unless the save is
                        // silent.
                        trn.Rollback();
                        if(!SaveMood.Equals("Silent"))
                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                    }
                    #endregion

                }
                else if (mood == (int)Util.DocUploadMood.edit_file)
                {
                    #region no new version
                    // The edit branch runs only when the server-time query returned rows.
                    // Otherwise nothing is saved and no message is shown.
                    if (flag)
                    {
                        // When saveflag is 1 an exception is thrown before any transaction opens.
                        // The outermost catch logs it and shows the field-length message.
                        if (saveflag == 1)
                        {
                            throw new Exception();
                        }
                        // التاكد من تعبئة القيم الاجبارية
                        if (FieldsValues.Count > 0 & flag)
                        {
                            for (int k = 0; k < AddedFieldID.Count; k++)
                            {
                                // The added field's ID is compared as an integer against each
                                // FieldID entry. The inner loop stops at the first match, so if
                                // IDs repeat, the first occurrence decides which Required entry is
                                // checked.
                                int tem = Convert.ToInt32(AddedFieldID[k].ToString());
                                for (int l = 0; l < FieldID.Count; l++)
                                {
                                    if (Int32.Parse(FieldID[l].ToString()) == tem)
                                    {
                                        rowIndex = l;
                                        break;
                                    }
                                }
                                // Required entries are compared with the text "True".
                                // Boolean.ToString produces exactly that text, so either stored
                                // booleans or the string "True" mark a field as mandatory.
                                if (Required[rowIndex].ToString().Equals("True"))
                                {
                                    // A field counts as unfilled when there is no entry at its
                                    // position k or the entry equals the empty string. Only the
                                    // first unfilled required field is reported.
                                    if (!FieldsValues.Contains(k) || FieldsValues[k].Equals(""))
                                    {
                                        NameFieldNotNull = false;
                                        flag = false;
                                        if(!SaveMood.Equals("Silent"))
                                          ArchiveMessageBox.Show("الرجاء التاكد من تعبئة كافة الحقول الاجبارية");
                                        // flagemessageshown is set to 1 so the rollback paths
                                        // further down do not add a second, generic error message
                                        // to this specific one.
                                        flagemessageshown = 1;
                                        // Stops at the first missing required field. flag is
                                        // already false, so the transaction block below is
                                        // skipped.
                                        break;
                                    }
                                }
                            }
                        }
                        else if (AddedFieldID.Count > 0)
                        {
                            for (int k = 0; k < AddedFieldID.Count; k++)
                            {
                                int tem = Convert.ToInt32(AddedFieldID[k].ToString());
                                for (int l = 0; l < FieldID.Count; l++)
                                {
                                    if (FieldID[l].ToString().Equals(tem.ToString()))
                                    {
                                        rowIndex = l;
                                        break;
                                    }
                                }
                                if (Required[rowIndex].ToString().Equals("True"))
                                {
                                    if (!FieldsValues.Contains(k) || FieldsValues[rowIndex].Equals(""))
                                    {
                                        NameFieldNotNull = false;
                                        flag = false;
                                        if(!SaveMood.Equals("Silent"))
                                          ArchiveMessageBox.Show("الرجاء التاكد من تعبئة كافة الحقول الاجبارية");
                                        flagemessageshown = 1;
                                        break;
                                    }
                                }
                            }
                        }
                        // The database work starts only when the server time was read and every
                        // required field has a value.
                        if (flag)
                        {
                            // One transaction, trans, carries every write of the edit. Each
                            // business object below is given it through its constructor or its
                            // trans property, so their saves join the single commit or rollback in
                            // the finally block.
                            ELNONO_Transaction trans = _con.BeginTransaction();
                            try
                            {
                                BusinessLayer.Files FileBL;
                                Util.WriteLog("2217");
                                // FileBL is created for DocID inside the transaction, and its
                                // trans property is then set again to the same transaction.
                                FileBL = new BusinessLayer.Files(DocID, _con, true, Util.UserId, trans);
                                FileBL.trans = trans;
                                Util.WriteLog("2220");
                                // objFieldValuesBL is one instance reused for every new unique
                                // field value inserted below. Its Id is read right after each Save
                                // to obtain the new row's key.
                                BusinessLayer.FieldsUniqueValues objFieldValuesBL = new BusinessLayer.FieldsUniqueValues(_con, true, Util.UserId);
                                objFieldValuesBL.trans = trans;
                                BusinessLayer.DocumentFieldsValues objDocFieldValuesBL = new BusinessLayer.DocumentFieldsValues(_con, Util.Debug, Util.UserId);
                                objDocFieldValuesBL.trans = trans;
                                BusinessLayer.FieldsHistory objFieldsHistoryBL = new BusinessLayer.FieldsHistory(_con, Util.Debug, Util.UserId);
                                objFieldsHistoryBL.trans = trans;
                               
                                if (NameFieldNotNull)
                                {
                                    Util.WriteLog("2226");
                                    // The main document record takes the name and description from
                                    // the form's text boxes and is stamped with the current user
                                    // and the server time read at the start.
                                    FileBL.Filename = txt_docName.Text;
                                    FileBL.Modifyuserid = Util.UserId;
                                    FileBL.Modifydate = newFileVersionDate;
                                    FileBL.Description = rtbx_docDesc.Text;
                                      
                                    // EditedFileName holds the name the document had when it was
                                    // loaded. A rename log entry is written only when the text box
                                    // differs from it.
                                    if (!EditedFileName.Equals(txt_docName.Text))
                                    {
                                        flagDone = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.تعديل, Util.TransTypeAr.اسم_الملف_الرئيسي, DocID);
                                    }
                                    // When Append_Flag_Ready is 1, the PDF at FinalPDFName becomes
                                    // the main document's content. With database storage its size
                                    // in KB and its bytes are placed on FileBL here. With
                                    // file-system storage only the size is set, and the file
                                    // itself is written in the finally block after the database
                                    // work succeeds.
                                    if (Append_Flag_Ready == 1 && Util.StorageMethod.Equals("DataBase"))
                                    {
                                        FileBL.Size = Util.GetDocumentSizeInKB(FinalPDFName);
                                        FileBL.Pdfversion = Load_File(FinalPDFName);
                                        flagDone = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.تعديل, Util.TransTypeAr.اتجاه_الوثيقة_الرئيسية, DocID);
                                    }
                                    else if (Append_Flag_Ready == 1 && !Util.StorageMethod.Equals("DataBase") && File.Exists(FinalPDFName))
                                    {
                                        FileBL.Size = Util.GetDocumentSizeInKB(FinalPDFName);
                                        flagDone = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.تعديل, Util.TransTypeAr.اتجاه_الوثيقة_الرئيسية, DocID);
                                    }
                                    // FileBL.Save has its own try so that an exception becomes a
                                    // shown message and sets flagemessageshown. flagDone is set
                                    // after Save even when Save returned false. The field, keyword
                                    // and attachment steps therefore still run, and the false flag
                                    // rolls everything back at the end.
                                    try
                                    {
                                        Util.WriteLog("2262");
                                        if (!FileBL.Save())
                                        {
                                            flag = false;
                                        }
                                        flagDone = true;
                                    }
                                    catch (Exception)
                                    {
                                        if (!SaveMood.Equals("Silent"))
                                            ArchiveMessageBox.Show("حدث خطأ اثناء حفظ الوثيقة");
                                        flagemessageshown = 1;
                                        flag = false;
                                    }

                                    // flagDone is false here only when FileBL.Save threw, because
                                    // the try above sets it to true on every path that does not
                                    // throw.
                                    if (flagDone)
                                    {
                                        #region Fields Values
                                        // Maps each added field to the ID of a unique-value row.
                                        // For example, with AddedFieldID [7, 9] and FieldsValues
                                        // {0: "A"}, field 7 gets the ID of the row holding "A" and
                                        // field 9 gets the ID of the row holding the empty string.
                                        // Each row is found first and inserted only when missing.
                                        for (int i = 0; i < AddedFieldID.Count; i++)
                                        {
                                            if (FieldsValues.ContainsKey(i))
                                            {
                                                #region if value exist
                                                Util.WriteLog("2285");
                                                // Check_Field_Value looks a value up by its text.
                                                // When a row exists, its ID is reused, so identical
                                                // texts entered for different fields or documents
                                                // share one unique-value row.
                                                dt = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.Check_Field_Value, Util.Debug, trans, Util.UserId, FieldsValues[i].ToString());
                                                if (dt.Rows.Count > 0)
                                                {
                                                    this.FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = dt.Rows[0]["ID"].ToString();
                                                }
                                                else
                                                {
                                                    // A value not yet stored is inserted through the
                                                    // reused objFieldValuesBL. Even if Save fails, the
                                                    // mapping is still filled with the object's Id, and
                                                    // the false flag forces the rollback later.
                                                    objFieldValuesBL.Value = FieldsValues[i].ToString();
                                                    if (!objFieldValuesBL.Save())
                                                    {
                                                        flag = false;
                                                    }
                                                    this.FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = objFieldValuesBL.Id.ToString();
                                                
                                                    // The value is looked up again after the insert, and
                                                    // the ID read back replaces the one taken from
                                                    // objFieldValuesBL. When the lookup returns nothing,
                                                    // the Id from the insert stays in place.
                                                    Util.WriteLog("2298"); dt = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.Check_Field_Value, Util.Debug, trans, Util.UserId, FieldsValues[i].ToString());
                                                    if (dt.Rows.Count > 0)
                                                    {
                                                        this.FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = dt.Rows[0]["ID"].ToString();
                                                    }

                                                }
                                                #endregion
                                            }
                                            else
                                            {
                                                #region if value is empty
                                                // A field with no entry in FieldsValues is still
                                                // given a value ID: the ID of the empty-string row,
                                                // inserted if it does not yet exist. Every added
                                                // field therefore ends up in FieldsValuesIDsFrmDB.
                                                dt = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.Check_Field_Value, Util.Debug, trans, Util.UserId, "");
                                                if (dt.Rows.Count > 0)
                                                {
                                                    this.FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = dt.Rows[0]["ID"].ToString();
                                                }
                                                else
                                                {
                                                    objFieldValuesBL.Value = "";
                                                    if (!objFieldValuesBL.Save())
                                                    {
                                                        flag = false;
                                                    }
                                                    // Here the Id object itself is stored rather than
                                                    // its string form. The later
                                                    // Convert.ToInt32(…ToString()) reads both forms the
                                                    // same way.
                                                    this.FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = objFieldValuesBL.Id;
                                                
                                                    dt = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.Check_Field_Value, Util.Debug, trans, Util.UserId, "");
                                                    if (dt.Rows.Count > 0)
                                                    {
                                                        this.FieldsValuesIDsFrmDB[AddedFieldID[i].ToString()] = dt.Rows[0]["ID"].ToString();
                                                    }
                                                }
                                                #endregion
                                            }
                                        }

                                        // Iterates over every field ID key in
                                        // FieldsValuesIDsFrmDB. This method never clears that form
                                        // field, so keys present before this save are processed
                                        // again along with those just added. Keys are field IDs in
                                        // string form.
                                        foreach (string FieldIDs in FieldsValuesIDsFrmDB.Keys)
                                        {
                                            int intFieldID = Convert.ToInt32(FieldIDs);
                                           
                                            #region edit
                                            
                                            Util.WriteLog("2313");
                                            dt = BusinessLayer.DocumentFieldsValues.GetData(_con, BusinessLayer.DocumentFieldsValues.StoreProcedures.Edit_DocumentFieldsValues, Util.Debug, trans, Util.UserId, intFieldID, DocID);
                                            
                                            // row is the existing document-field-value record for
                                            // this field on this document. Its presence decides
                                            // between updating the record in place and inserting a
                                            // new one.
                                            DataTable row = BusinessLayer.DocumentFieldsValues.GetData(_con, BusinessLayer.DocumentFieldsValues.StoreProcedures.Get_DocumentFieldValue_ID, Util.Debug, trans, Util.UserId, intFieldID, DocID);
                                            
                                            // The history lookup sets the version number for a
                                            // history entry. It takes the first column of the
                                            // first returned row, for example 3 when that cell
                                            // holds 3, and falls back to 1 when the field has no
                                            // history for this document.
                                            DataTable valueID2 = BusinessLayer.FieldsHistory.GetData(_con, BusinessLayer.FieldsHistory.StoreProcedures.GetFieldsHistoryByDocumentIDAndFieldID, Util.Debug, trans, Util.UserId, intFieldID, DocID);
                                            int versionNumber = 0;
                                            if (valueID2.Rows.Count > 0)
                                            {
                                                versionNumber = Convert.ToInt32(valueID2.Rows[0][0].ToString());
                                            }
                                            else
                                            {
                                                versionNumber = 1;
                                            }
                                            if (row.Rows.Count > 0)
                                            {
                                                int documentFieldValueID = Convert.ToInt32(row.Rows[0]["ID"]);
                                                // An existing value is changed only when
                                                // IsNewVersionField marks this field ID as true.
                                                // Otherwise the stored value is left as it is, even
                                                // if a new value ID was mapped above. The entry is
                                                // read through ToString and Convert.ToBoolean, so it
                                                // must print as "True" or "False".
                                                if (Convert.ToBoolean(IsNewVersionField[intFieldID.ToString()].ToString()))
                                                {
                                                    // The history row is written before the value is
                                                    // replaced, and it copies ValueID and FieldID from
                                                    // row, the record as it was before this save.
                                                    // Swapping this order would record the new value as
                                                    // history.
                                                    objFieldsHistoryBL.Userid = Util.UserId;
                                                    objFieldsHistoryBL.Modificationdate = newFileVersionDate;
                                                    objFieldsHistoryBL.Documentid = DocID;
                                                    objFieldsHistoryBL.Documentfieldvalueid = documentFieldValueID;
                                                    objFieldsHistoryBL.Fieldvalueid = Convert.ToInt32(row.Rows[0]["ValueID"].ToString());
                                                    objFieldsHistoryBL.Fieldid = Convert.ToInt32(row.Rows[0]["FieldID"].ToString());
                                                    objFieldsHistoryBL.Versionnumber = versionNumber;
                                                    if (!objFieldsHistoryBL.Save())
                                                    {
                                                        flag = false;
                                                    }

                                                    // The document-field-value record is reloaded by its
                                                    // own ID inside the transaction, and its Valueid is
                                                    // changed to the newly mapped unique-value ID. The
                                                    // modification is logged against that record's ID.
                                                    BusinessLayer.DocumentFieldsValues objEditDocFieldBL = new BusinessLayer.DocumentFieldsValues(documentFieldValueID, _con, true, Util.UserId, trans);
                                                    objEditDocFieldBL.trans = trans;
                                                    objEditDocFieldBL.Valueid = Convert.ToInt32(FieldsValuesIDsFrmDB[FieldIDs].ToString());
                                                    Util.WriteLog("2321");
                                                    if (!objEditDocFieldBL.Save())
                                                    {
                                                        flag = false;
                                                    }
                                                    flagDone = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.تعديل, Util.TransTypeAr.قيمة_حقل, documentFieldValueID);
                                                }
                                            }
                                            else
                                            {
                                                // With no existing record, a new link row is
                                                // inserted for this document, the form's classId,
                                                // the field and the mapped value.
                                                // objDocFieldValuesBL is reused across iterations,
                                                // and the insert log uses its Id after Save.
                                                objDocFieldValuesBL.Documentid = DocID;
                                                objDocFieldValuesBL.Classid = classId;
                                                objDocFieldValuesBL.Fieldid = Convert.ToInt32(FieldIDs.ToString());
                                                objDocFieldValuesBL.Valueid = Convert.ToInt32(FieldsValuesIDsFrmDB[FieldIDs].ToString());
                                                if (!objDocFieldValuesBL.Save())
                                                {
                                                    flag = false;
                                                }
                                                flagDone = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.ادخال, Util.TransTypeAr.قيمة_حقل, objDocFieldValuesBL.Id);

                                            }
                                            #endregion
                                        }

                                        #endregion

                                        #region Keywords

                                        // Keyword sync runs in two passes against the document's
                                        // current keyword links. The first pass adds links for
                                        // keywords in the form's Keywords list. The second pass
                                        // deletes links whose keyword is no longer in that list.
                                        DataTable tableFileKeyWords = BusinessLayer.KeywordFile.GetData(_con, BusinessLayer.KeywordFile.StoreProcedures.Check_Document, Util.Debug, trans, Util.UserId, DocID);
                                        ArrayList keywordsIDs = new ArrayList();

                                        for (int i = 0; i < Keywords.Count; i++)
                                        {

                                            #region keywords
                                            // Check_Keyword looks a keyword up by its text, and
                                            // the first match's ID is reused, so each keyword text
                                            // maps to one keyword row shared between documents.
                                            DataTable keyword = BusinessLayer.Keywords.GetData(_con, BusinessLayer.Keywords.StoreProcedures.Check_Keyword, Util.Debug, trans, Util.UserId, Keywords[i].ToString());
                                            if (keyword.Rows.Count > 0)
                                            {
                                                keywordsIDs.Add(keyword.Rows[0]["ID"]);
                                            }
                                            else
                                            {
                                                // A keyword not yet stored gets a new row in the
                                                // same transaction. Its ID is added to keywordsIDs
                                                // only when Save succeeds.
                                                BusinessLayer.Keywords objKeywordBL = new BusinessLayer.Keywords(_con, Util.Debug, Util.UserId);
                                                objKeywordBL.trans = trans;
                                                objKeywordBL.Keyword = Keywords[i].ToString();
                                                if (!objKeywordBL.Save())
                                                {
                                                    flag = false;
                                                }
                                                else
                                                {
                                                    keywordsIDs.Add(objKeywordBL.Id);
                                                }
                                            }

                                            #region edit

                                            // keywordsIDs[i] is read by position, which lines up
                                            // with Keywords[i] while each earlier keyword
                                            // contributed exactly one ID to the list.
                                            int keywordID = Convert.ToInt32(keywordsIDs[i]);
                                            int DocKeywordExistsFlag = 0;
                                            // Linear scan of the document's existing links. A
                                            // match means the link is already stored and nothing
                                            // is inserted, so saving twice does not create
                                            // duplicate links.
                                            for (int k = 0; k < tableFileKeyWords.Rows.Count; k++)
                                            {
                                                int tableKeyWordID = Convert.ToInt32(tableFileKeyWords.Rows[k]["KeywordID"]);

                                                if (keywordID == tableKeyWordID)
                                                {
                                                    DocKeywordExistsFlag = 1;
                                                    break;
                                                }
                                            }
                                            if (DocKeywordExistsFlag == 0)
                                            {
                                                BusinessLayer.KeywordFile objKeyWordFileBL = new BusinessLayer.KeywordFile(_con, Util.Debug, Util.UserId);
                                                objKeyWordFileBL.trans = trans;
                                                objKeyWordFileBL.Keywordid = keywordID;
                                                objKeyWordFileBL.Fileid = DocID;
                                                if (!objKeyWordFileBL.Save())
                                                {
                                                    flag = false;
                                                }
                                            }

                                            #endregion

                                            #endregion
                                        }

                                        // Second pass: each existing link whose KeywordID is not
                                        // among keywordsIDs is removed. For example, links {5, 9}
                                        // with form keywords resolving to {5, 12} gain link 12 in
                                        // the first pass and lose link 9 here.
                                        for (int j = 0; j < tableFileKeyWords.Rows.Count; j++)
                                        {

                                            #region edit

                                            int incorrect = 0;
                                            int tableKeyWordID = Convert.ToInt32(tableFileKeyWords.Rows[j]["KeywordID"]);
                                            // The loop variable is declared int, so each ArrayList
                                            // entry is unboxed to int. A link counts as matched
                                            // when its KeywordID equals any collected ID.
                                            foreach (int keywordID in keywordsIDs)
                                            {
                                                if (tableKeyWordID == keywordID)
                                                {
                                                    incorrect = 1;
                                                    break;
                                                }
                                            }
                                            if (incorrect == 0)
                                            {
                                                // The stale link is loaded by its own ID, marked
                                                // with Delete and then persisted with Save, all
                                                // inside trans, so a later rollback restores it.
                                                BusinessLayer.KeywordFile objKeyWordFileBL = new BusinessLayer.KeywordFile(Convert.ToInt32(tableFileKeyWords.Rows[j]["ID"]), _con, Util.Debug, Util.UserId, trans);
                                                objKeyWordFileBL.trans = trans;
                                                objKeyWordFileBL.Delete();
                                                if (!objKeyWordFileBL.Save())
                                                {
                                                    flag = false;
                                                }
                                            }

                                            #endregion
                                        }

                                        #endregion

                                       // The annotation save result is combined with flag, so an
                                       // earlier failure is kept even when the annotations save
                                       // successfully.
                                       flag = SaveAnnotaions(trans, DocID) && flag;
                                        #region edit attachments
                                        // Attachment metadata pass. AttachRotationModified and
                                        // AttachNameModified are read by the same index i as the
                                        // rows of dt_Attaches, so they must stay parallel to it.
                                        // Rows with neither flag set are skipped.
                                        for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                                        {
                                            if (Convert.ToBoolean(AttachRotationModified[i].ToString()) || Convert.ToBoolean(AttachNameModified[i].ToString()))
                                            {
                                                // AttachDoctype is a form field reassigned for each
                                                // row. Util.CheckIfCustom on the row's extension
                                                // decides between the Custom and File handling
                                                // below.
                                                if (Util.CheckIfCustom(dt_Attaches.Rows[i]["Extention"].ToString()))
                                                {
                                                    AttachDoctype = DocTypes.Custom;
                                                }
                                                else
                                                {
                                                    AttachDoctype = DocTypes.File;
                                                }
                                                int ExtID = 0;
                                               
                                                Util.WriteLog("2397");
                                                // Finds the extension's ID, inserting the extension
                                                // when it is missing. After an insert it looks the
                                                // extension up again in lower case. ExtID stays 0 if
                                                // that second lookup finds nothing, and 0 is then
                                                // written to the attachment.
                                                DataTable extExists = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.DoesExtentionExist, Util.Debug, trans, Util.UserId, dt_Attaches.Rows[i]["Extention"].ToString());
                                                if (extExists.Rows.Count > 0)
                                                {
                                                    ExtID = Convert.ToInt32(extExists.Rows[0]["ID"].ToString());
                                                }
                                                else
                                                {
                                                    Util.WriteLog("2408");
                                                    BusinessLayer.FilesExtentions objExeBL = new BusinessLayer.FilesExtentions(_con , Util.Debug , Util.UserId);
                                                    objExeBL.trans = trans;
                                                    objExeBL.Extention = dt_Attaches.Rows[i]["Extention"].ToString();
                                                    if (!objExeBL.Save())
                                                    {
                                                        flag = false;
                                                    }
                                                    extExists = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.DoesExtentionExist, Util.Debug, trans, Util.UserId, dt_Attaches.Rows[i]["Extention"].ToString().ToLower());
                                                    if (extExists.Rows.Count > 0)
                                                    {
                                                        ExtID = Convert.ToInt32(extExists.Rows[0]["ID"].ToString());
                                                    }
                                                }
                                                // RowID identifies the stored attachment record. The
                                                // attachment object is loaded by it inside the
                                                // transaction and updated in place.
                                                int attID = Convert.ToInt32(dt_Attaches.Rows[i]["RowID"]);
                                                Util.WriteLog("2421");
                                                BusinessLayer.FilesAttachments objAttBL = new BusinessLayer.FilesAttachments(attID, _con, Util.Debug, Util.UserId, trans);
                                                objAttBL.trans = trans;
                                                objAttBL.Modifydate = newFileVersionDate;
                                                objAttBL.Modifyuserid = Util.UserId;
                                                objAttBL.Attachext = ExtID;
                                                // A rename is logged against the attachment's RowID
                                                // before the new name from the grid row is applied.
                                                if (Convert.ToBoolean(AttachNameModified[i].ToString()))
                                                {
                                                    flagDone = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.تعديل, Util.TransTypeAr.اسم_المرفق, attID);
                                                }
                                                objAttBL.Attachname = dt_Attaches.Rows[i]["AttachName"].ToString();
                                                objAttBL.Attachid = Convert.ToInt32(dt_Attaches.Rows[i]["AttachID"]);
                                                // Attachment bytes are touched only under database
                                                // storage. Under file storage the files are
                                                // rewritten in the finally block.
                                                if (Util.StorageMethod.Equals("DataBase"))
                                                {
                                                    // With a non-empty name and File type, the PDF bytes
                                                    // are reloaded from PdfPath when the rotation
                                                    // changed. The original bytes are reloaded from
                                                    // OrgPath whenever CheckIfFIle accepts the
                                                    // extension, even on a rename alone. An empty name
                                                    // clears all three byte fields.
                                                    if (!dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                                                    {
                                                        if (AttachDoctype == DocTypes.File)
                                                        {
                                                            if (Convert.ToBoolean(AttachRotationModified[i].ToString()))
                                                            {
                                                                objAttBL.Pdfversion = Load_File(dt_Attaches.Rows[i]["PdfPath"].ToString());
                                                                flagDone = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.تعديل, Util.TransTypeAr.اتجاه_المرفق, attID);
                                                            }
                                                            if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()))
                                                                objAttBL.Originalversion = Load_File(dt_Attaches.Rows[i]["OrgPath"].ToString());
                                                        }

                                                    }
                                                    else
                                                    {
                                                        objAttBL.Avdversion = null;
                                                        objAttBL.Pdfversion = null;
                                                        objAttBL.Originalversion = null;
                                                    }
                                                }
                                                Util.WriteLog("2452");
                                                // A failed attachment save only clears flag. The
                                                // loop continues, and the rollback happens at the
                                                // end.
                                                if (!objAttBL.Save())
                                                {
                                                    flag = false;
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                flag = false;
                                Util.LogException(ex, _con);
                            }
                            finally
                            {
                                #region finally
                                // Runs on both success and failure. It replaces stored files when
                                // needed and then makes the single commit-or-rollback decision for
                                // trans.
                                if (flag)
                                {
                                    // For file-system storage the files are written while trans is
                                    // still open, so a failure while writing files can still roll
                                    // back every database change made above.
                                    if (!Util.StorageMethod.Equals("DataBase"))
                                    {
                                        WSAccessores Ws = new WSAccessores();
                                        CompressionDecompression zip = new CompressionDecompression();
                                        EncryptionDycription enc = new EncryptionDycription();
                                        // The AppSettings row fetched by GetPageByID with 4
                                        // supplies, in its Value column, the root folder under
                                        // which the SmartStorage tree is kept for shared-folder
                                        // storage.
                                        DataTable dtath = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.GetPageByID, Util.Debug, trans, Util.UserId, 4);
                                        if (dtath.Rows.Count > 0)
                                        {
                                            string FinalPDFFile = "", FinalAVDFile = "";
                                            // The value from GetTempName is appended to every
                                            // backup name in this stage, so the restore step can
                                            // find this save's backups by rebuilding exactly the
                                            // same names.
                                            string TempOldName = GetTempName();
                                            string rootpath = dtath.Rows[0]["Value"].ToString();
                                            // The main file is replaced only when
                                            // Append_Flag_Ready is 1. Otherwise this stage goes
                                            // straight to the attachment files.
                                            if (Append_Flag_Ready == 1)
                                            {
                                                #region main
                                                flagDone = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.تعديل, Util.TransTypeAr.اتجاه_الوثيقة_الرئيسية, DocID);
                                                try
                                                {
                                                    if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                    {
                                                        // Stored names come from the document ID. For
                                                        // example, DocID 42 under root R gives
                                                        // R\SmartStorage\Docs\42.pdf for the PDF and
                                                        // 42.avd.gz for the annotation file.
                                                        FinalPDFFile = Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".pdf");
                                                        FinalAVDFile = Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".avd.gz");
                                                        // The new PDF is expected at
                                                        // outputFolder\Final{UserId}.pdf, for example
                                                        // Final5.pdf for user 5. Path.GetFileName leaves
                                                        // "Final5" unchanged because it contains no folder
                                                        // part.
                                                        if (File.Exists(Path.Combine(outputFolder, Path.GetFileName("Final" + Util.UserId.ToString()) + ".pdf")))
                                                        {
                                                            // The current stored PDF is copied to
                                                            // EditedPDfFile{DocID}{UserId}{TempOldName}.pdf in
                                                            // outputFolder, overwriting any copy of that name,
                                                            // before it is deleted. This copy is what the
                                                            // restore step puts back.
                                                            if (File.Exists(FinalPDFFile))
                                                            {
                                                                File.Copy(FinalPDFFile, Path.Combine(outputFolder, "EditedPDfFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"), true);
                                                                File.Delete(FinalPDFFile);
                                                            }
                                                            // The new PDF is encrypted straight into the stored
                                                            // location, and the returned path replaces
                                                            // FinalPDFFile.
                                                            FinalPDFFile = enc.Encryption(Path.Combine(outputFolder, Path.GetFileName("Final" + Util.UserId.ToString()) + ".pdf"), Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".pdf"));
                                                            // When the document's extension is a file type other
                                                            // than .pdf, the source at FilePath is also stored.
                                                            // It is encrypted to a temporary
                                                            // Enc_{UserId}_{DocID} file and then compressed into
                                                            // the Docs folder, and OriginalFilePath takes the
                                                            // returned path.
                                                            if (CheckIfFIle(extension) && !extension.Equals(".pdf"))
                                                            {
                                                                OriginalFilePath = zip.CompressFile(enc.Encryption(FilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + extension)), Path.Combine(rootpath, "SmartStorage", "Docs", DocID + extension));
                                                            }
                                                        }
                                                        // The annotation file is looked for in the AVDFile
                                                        // folder under the name EditedFileName plus the user
                                                        // ID plus .avd. It is backed up, deleted, and
                                                        // replaced with an encrypted, compressed copy in the
                                                        // same way as the PDF.
                                                        if (File.Exists(Path.Combine(AVDFile, Path.GetFileName(EditedFileName + Util.UserId.ToString()) + ".avd")))
                                                        {
                                                            if (File.Exists(FinalAVDFile))
                                                            {
                                                                File.Copy(FinalAVDFile, Path.Combine(outputFolder, "EditedAvdFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".avd.gz"), true);
                                                                File.Delete(FinalAVDFile);
                                                            }
                                                            FinalAVDFile = zip.CompressFile(enc.Encryption(Path.Combine(AVDFile, Path.GetFileName(EditedFileName + Util.UserId.ToString()) + ".avd"), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + ".avd")), Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".avd"));
                                                        }
                                                    }
                                                    else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                    {
                                                        // Web-service storage uses relative keys under
                                                        // SmartStorage instead of root paths. Ws.Get
                                                        // downloads the old file into outputFolder as the
                                                        // backup, so the restore step can upload it again.
                                                        FinalPDFFile = Path.Combine("SmartStorage", "Docs", DocID + ".pdf");
                                                        FinalAVDFile = Path.Combine("SmartStorage", "Docs", DocID + ".avd.gz");
                                                        if (File.Exists(Path.Combine(outputFolder, Path.GetFileName("Final" + Util.UserId.ToString()) + ".pdf")))
                                                        {
                                                            if (Ws.IfExist(FinalPDFFile))
                                                            {
                                                                Ws.Get(FinalPDFFile, Path.Combine(outputFolder, "EditedPDfFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"));
                                                                Ws.DeleteFile(FinalPDFFile);
                                                            }
                                                            // The new PDF is first encrypted into a local
                                                            // FinalPdf_Enc temporary file, and Ws.Set then
                                                            // uploads that file under the stored key. The
                                                            // returned value replaces FinalPDFFile.
                                                            FinalPDFFile = Ws.Set(FinalPDFFile, enc.Encryption(Path.Combine(outputFolder, Path.GetFileName("Final" + Util.UserId.ToString()) + ".pdf"), Path.Combine(outputFolder, "FinalPdf_Enc" + Util.UserId.ToString() + DocID.ToString() + TempOldName + ".pdf")));
                                                            if (CheckIfFIle(extension) && !extension.Equals(".pdf"))
                                                            {
                                                                OriginalFilePath = Ws.Set(Path.Combine("SmartStorage", "Docs", DocID + extension + ".gz"), zip.CompressFile(enc.Encryption(FilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + extension)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + DocID + TempOldName + extension)));
                                                            }
                                                        }
                                                        if (File.Exists(Path.Combine(AVDFile, Path.GetFileName(EditedFileName + Util.UserId.ToString()) + ".avd")))
                                                        {
                                                            if (Ws.IfExist(FinalAVDFile))
                                                            {
                                                                Ws.Get(FinalAVDFile, Path.Combine(outputFolder, "EditedAvdFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".avd.gz"));
                                                                Ws.DeleteFile(FinalAVDFile);
                                                            }
                                                            FinalAVDFile = Ws.Set(FinalAVDFile, zip.CompressFile(enc.Encryption(Path.Combine(AVDFile, Path.GetFileName(EditedFileName + Util.UserId.ToString()) + ".avd"), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + ".avd")), Path.Combine(outputFolder, Path.GetFileName("Copm_" + Util.UserId.ToString() + "_" + DocID.ToString()) + TempOldName + ".avd")));
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    Util.LogException(ex, _con);
                                                    flag = false;
                                                }
                                                finally
                                                {
                                                    // Restores only files that have a backup in
                                                    // outputFolder: the current stored copy is deleted
                                                    // and the backup is copied or uploaded back in its
                                                    // place. Files that had no earlier stored version
                                                    // get no backup and are not touched here.
                                                    if (!flag)
                                                    {
                                                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                        {
                                                            if (File.Exists(Path.Combine(outputFolder, "EditedPDfFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf")))
                                                            {
                                                                if (File.Exists(Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".pdf")))
                                                                    File.Delete(Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".pdf"));
                                                                File.Copy(Path.Combine(outputFolder, "EditedPDfFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"), Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".pdf"), true);
                                                            }
                                                            if (File.Exists(Path.Combine(outputFolder, "EditedAvdFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".avd.gz")))
                                                            {
                                                                if (File.Exists(Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".avd.gz")))
                                                                    File.Delete(Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".avd.gz"));
                                                                File.Copy(Path.Combine(outputFolder, "EditedAvdFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".avd.gz"), Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".avd.gz"), true);
                                                            }
                                                        }
                                                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                        {
                                                            if (File.Exists(Path.Combine(outputFolder, "EditedPDfFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf")))
                                                            {
                                                                if (Ws.IfExist(Path.Combine("SmartStorage", "Docs", DocID + ".pdf")))
                                                                    Ws.DeleteFile(Path.Combine("SmartStorage", "Docs", DocID + ".pdf"));
                                                                Ws.Set(Path.Combine("SmartStorage", "Docs", DocID + ".pdf"), Path.Combine(outputFolder, "EditedPDfFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"));
                                                            }
                                                            if (File.Exists(Path.Combine(outputFolder, "EditedAvdFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".avd.gz")))
                                                            {
                                                                if (Ws.IfExist(Path.Combine("SmartStorage", "Docs", DocID + ".avd.gz")))
                                                                    Ws.DeleteFile(Path.Combine("SmartStorage", "Docs", DocID + ".avd.gz"));
                                                                Ws.Set(Path.Combine("SmartStorage", "Docs", DocID + ".avd.gz"), Path.Combine(outputFolder, "EditedAvdFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".avd.gz"));
                                                            }
                                                        }
                                                        // The rollback comes after the files are restored.
                                                        // flag is now false, so the attachment stage and the
                                                        // commit below are skipped.
                                                        trans.Rollback();
                                                        if (flagemessageshown == 0 && !SaveMood.Equals("Silent"))
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                    }
                                                }
                                                #endregion
                                            }
                                            // Attachment files are rewritten only when the
                                            // main-file stage succeeded, so the transaction is
                                            // never committed after it was rolled back above.
                                            if (flag)
                                            {
                                                #region Attachment
                                                try
                                                {
                                                    for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                                                    {
                                                        // Only rotated attachments need their files
                                                        // rewritten. A rename alone changes nothing stored
                                                        // under file-system storage.
                                                        if (Convert.ToBoolean(AttachRotationModified[i].ToString()))
                                                        {
                                                            string ExtOrg = "";
                                                            int rowID = Convert.ToInt32(dt_Attaches.Rows[i]["RowID"]);
                                                            flagDone = Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.تعديل, Util.TransTypeAr.اتجاه_المرفق, rowID);
                                                            string fileName = Path.Combine(outputFolder, Path.GetFileName(Util.UserId.ToString() + "_" + rowID.ToString() + TempOldName));
                                                            // ExtOrg is set only for file types other than .pdf.
                                                            // For example, row 17 with .docx maps to
                                                            // Attachments\17.pdf and 17.docx.gz, while a .pdf
                                                            // row skips the original-file step.
                                                            if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()) && !dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                                ExtOrg = dt_Attaches.Rows[i]["Extention"].ToString();

                                                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                            {
                                                                FinalPDFFile = Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ".pdf");
                                                                string FinalOrgFile = Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ExtOrg + ".gz");
                                                                // With a name, the stored files are replaced after
                                                                // backup. With an empty name, the stored PDF and
                                                                // original are deleted without a backup copy, so the
                                                                // restore step has nothing to put back for them.
                                                                if (!dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                                                                {
                                                                    // The PDF is replaced only when the rotated PDF
                                                                    // exists at the row's PdfPath. Its old copy is kept
                                                                    // as
                                                                    // EditedPDfAttach{rowID}{UserId}{TempOldName}.pdf.
                                                                    if (File.Exists(dt_Attaches.Rows[i]["PdfPath"].ToString()))
                                                                    {
                                                                        if (File.Exists(FinalPDFFile))
                                                                        {
                                                                            File.Copy(FinalPDFFile, Path.Combine(outputFolder, "EditedPDfAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"), true);
                                                                            File.Delete(FinalPDFFile);
                                                                        }
                                                                        FinalPDFFile = enc.Encryption(dt_Attaches.Rows[i]["PdfPath"].ToString(), Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ".pdf"));
                                                                    }
                                                                    // The original is replaced when it is a file type
                                                                    // other than .pdf and exists at OrgPath. It is
                                                                    // backed up as EditedorgAttach…{ExtOrg}.gz, then
                                                                    // encrypted to a temporary file and compressed into
                                                                    // the Attachments folder.
                                                                    if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()) && !dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf") && File.Exists(dt_Attaches.Rows[i]["OrgPath"].ToString()))
                                                                    {
                                                                        if (File.Exists(FinalOrgFile))
                                                                        {
                                                                            File.Copy(FinalOrgFile, Path.Combine(outputFolder, "EditedorgAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ExtOrg + ".gz"), true);
                                                                            File.Delete(FinalOrgFile);
                                                                        }
                                                                        FinalOrgFile = zip.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + rowID.ToString() + TempOldName) + ExtOrg)), Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ExtOrg));
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (File.Exists(FinalPDFFile))
                                                                        File.Delete(FinalPDFFile);
                                                                    if (File.Exists(FinalOrgFile))
                                                                        File.Delete(FinalOrgFile);
                                                                }
                                                            }
                                                            else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                            {
                                                                FinalPDFFile = Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ".pdf");
                                                                string FinalOrgFile = Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ExtOrg + ".gz");
                                                                if (!dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                                                                {
                                                                    if (File.Exists(dt_Attaches.Rows[i]["PdfPath"].ToString()))
                                                                    {
                                                                        if (Ws.IfExist(FinalPDFFile))
                                                                        {
                                                                            Ws.Get(FinalPDFFile, Path.Combine(outputFolder, "EditedPDfAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"));
                                                                            Ws.DeleteFile(FinalPDFFile);
                                                                        }
                                                                        // Web-service storage encrypts the rotated PDF to a
                                                                        // local Comp_Attach temporary file and uploads it
                                                                        // under the attachment's key, after downloading the
                                                                        // old copy as the backup.
                                                                        FinalPDFFile = Ws.Set(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ".pdf"), enc.Encryption(dt_Attaches.Rows[i]["PdfPath"].ToString(), Path.Combine(outputFolder, "Comp_Attach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf")));
                                                                    }
                                                                    if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()) && !dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf") && File.Exists(dt_Attaches.Rows[i]["OrgPath"].ToString()))
                                                                    {
                                                                        if (Ws.IfExist(FinalOrgFile))
                                                                        {
                                                                            Ws.Get(FinalOrgFile, Path.Combine(outputFolder, "EditedorgAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ExtOrg + ".gz"));
                                                                            Ws.DeleteFile(FinalOrgFile);
                                                                        }
                                                                        // The local temporary names here end in .avd
                                                                        // whatever the real extension is. Only the remote
                                                                        // key carries ExtOrg plus .gz.
                                                                        FinalOrgFile = Ws.Set(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ExtOrg + ".gz"), zip.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + rowID.ToString()) + TempOldName + ".avd")), Path.Combine(outputFolder, "Comp_Attach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ".avd")));
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // An attachment left without a name has its stored
                                                                    // PDF and original removed from the web service,
                                                                    // with no backup taken first.
                                                                    if (Ws.IfExist(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ".pdf")))
                                                                        Ws.DeleteFile(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ".pdf"));
                                                                    if (Ws.IfExist(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ExtOrg) + ".gz"))
                                                                        Ws.DeleteFile(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ExtOrg + ".gz"));
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    Util.LogException(ex, _con);
                                                    flag = false;
                                                }
                                                finally
                                                {
                                                    if (flag)
                                                    {
                                                        // Both file stages succeeded: the transaction
                                                        // commits, the success message is shown unless
                                                        // silent, the edit flags are reset, and
                                                        // newAnnotations is emptied so they are not saved
                                                        // twice.
                                                        trans.Commit();
                                                        if(!SaveMood.Equals("Silent"))
                                                           ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                        ResetEditFlag();
                                                        this.newAnnotations.Clear();
                                                    }
                                                    else
                                                    {
                                                        // On failure every attachment row is checked, not
                                                        // only rotated ones, and any stored file with a
                                                        // backup in outputFolder is deleted and replaced by
                                                        // that backup. This happens before the rollback.
                                                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                        {
                                                            for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                                                            {
                                                                string ExtOrg = "";
                                                                int rowID = Convert.ToInt32(dt_Attaches.Rows[i]["RowID"]);
                                                                if (File.Exists(Path.Combine(outputFolder, "EditedPDfAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf")))
                                                                {
                                                                    if (File.Exists(Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ".pdf")))
                                                                        File.Delete(Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ".pdf"));
                                                                    File.Copy(Path.Combine(outputFolder, "EditedPDfAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"), Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ".pdf"), true);
                                                                }
                                                                if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()) && !dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                                {
                                                                    ExtOrg = dt_Attaches.Rows[i]["Extention"].ToString();
                                                                    if (File.Exists(Path.Combine(outputFolder, "EditedorgAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ExtOrg + ".gz")))
                                                                    {
                                                                        if (File.Exists(Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ExtOrg + ".gz")))
                                                                            File.Delete(Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ExtOrg + ".gz"));
                                                                        File.Copy(Path.Combine(outputFolder, "EditedorgAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ExtOrg + ".gz"), Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ExtOrg + ".gz"), true);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                        {
                                                            for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                                                            {
                                                                string ExtOrg = "";
                                                                int rowID = Convert.ToInt32(dt_Attaches.Rows[i]["RowID"]);
                                                                if (File.Exists(Path.Combine(outputFolder, "EditedPDfAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf")))
                                                                {
                                                                    if (Ws.IfExist(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ".pdf")))
                                                                        Ws.DeleteFile(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ".pdf"));
                                                                    Ws.Set(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ".pdf"), Path.Combine(outputFolder, "EditedPDfAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"));
                                                                }
                                                                if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()) && !dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                                {
                                                                    if (Ws.IfExist(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ExtOrg + ".gz")))
                                                                        Ws.DeleteFile(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ExtOrg + ".gz"));
                                                                    ExtOrg = dt_Attaches.Rows[i]["Extention"].ToString();
                                                                    if (File.Exists(Path.Combine(outputFolder, "EditedorgAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ExtOrg + ".gz")))
                                                                    {
                                                                        Ws.Set(Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ExtOrg + ".gz"), Path.Combine(outputFolder, "EditedorgAttach" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ExtOrg + ".gz"));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // Rollback after the files are restored. The generic
                                                        // error is shown only if no specific message was
                                                        // shown earlier.
                                                        trans.Rollback();
                                                        if (flagemessageshown == 0 && !SaveMood.Equals("Silent"))
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                    }
                                                }
                                                #endregion
                                            }
                                        }
                                        else
                                        {
                                            flag = false;
                                        }
                                    }
                                    else
                                    {
                                        trans.Commit();
                                        if(!SaveMood.Equals("Silent"))
                                         ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                        this.DialogResult = DialogResult.OK;
                                        // EditedFileName takes the saved name so the next save
                                        // compares against it. Append_Flag_Ready is reset so the
                                        // same PDF is not stored again, and the document folders
                                        // are removed.
                                        EditedFileName = txt_docName.Text;
                                        Append_Flag_Ready = 0;
                                        ResetEditFlag();
                                        this.newAnnotations.Clear();
                                        DeleteDocFolders();
                                    }
                                }
                                else
                                {
                                    // The database stage failed: everything is rolled back.
                                    // DialogResult is set to OK only when no specific message was
                                    // shown earlier.
                                    trans.Rollback();
                                    if (flagemessageshown == 0)
                                    {
                                        if(!SaveMood.Equals("Silent"))
                                          ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                        this.DialogResult = DialogResult.OK;
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    #endregion
                }
                else if (mood == (int)Util.DocUploadMood.import_file)
                {

                    #region new version
                    // attachMap maps a row index in dt_Attaches to the Id of the history record
                    // created for that attachment's old version. The file stage reads it to name
                    // the copies in the Versions folder.
                    Hashtable attachMap = new Hashtable();
                    // Holds the stored extension of the current main file, read from the database
                    // below. The file stage later reuses this variable for each attachment, which
                    // is why the main value is copied into MainFileExt first.
                    string edittedFileExt = "";
                    // trans3 opens before the pending checks so they run inside it. Each early
                    // exit below rolls it back.
                    ELNONO_Transaction trans3 = _con.BeginTransaction();

                    // A new version is refused while the main file is still pending. The else
                    // branch shows the message and rolls back.
                    if (!Util.CheckIfFileIsPending(DocID, _con, trans3))
                    {

                        bool canContinue = true;
                        // Any attachment still pending cancels the whole new version. The first
                        // one found triggers the message and the rollback, and the loop stops.
                        for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                        {
                            if (Util.CheckIfAttachIsPending(int.Parse(dt_Attaches.Rows[i]["RowID"].ToString()), _con, trans3))
                            {
                                canContinue = false;
                                if(!SaveMood.Equals("Silent"))
                                   ArchiveMessageBox.Show("هناك مرفقات قيد المعالجة ، لا يمكنك اضافة اصدار جديد قبل الانتهاء من معالجة المرفقات");
                                trans3.Rollback();
                                break;
                            }
                        }
                        if (canContinue)
                        {
                            try
                            {
                                // flag restarts from the annotation save result, replacing the
                                // value set from the server-time check.
                                flag = SaveAnnotaions(trans3, DocID);

                                #region add edit files
                                BusinessLayer.Files FileBL = new BusinessLayer.Files(DocID, _con, true, Util.UserId, trans3);
                                FileBL.trans = trans3;
                                BusinessLayer.Files objFileNewBL = new BusinessLayer.Files(_con, true, Util.UserId);
                                objFileNewBL.trans = trans3;
                                BusinessLayer.HistoryFiles NewHisFileBL = new BusinessLayer.HistoryFiles(_con, true, Util.UserId);
                                NewHisFileBL.trans = trans3;
                                BusinessLayer.FilesExtentions objFileExtOld = new BusinessLayer.FilesExtentions(_con, Util.Debug, Util.UserId);
                                objFileExtOld.trans = trans3;
                                // dtFile holds the document's current row before any change. The
                                // history records are built from it, and FileVersionNo is read
                                // from it to compute the next version number.
                                DataTable dtFile = BusinessLayer.Files.GetData(_con, BusinessLayer.Files.StoreProcedures.Filter_By_ID, Util.Debug, trans3, Util.UserId, DocID);
                                if (dtFile.Rows.Count > 0)
                                {
                                    // DocType text must match a FileAttType member name exactly,
                                    // because Enum.Parse is case-sensitive here. Any other text
                                    // throws, and the catch for this stage clears flag.
                                    FileType = (FileAttType)Enum.Parse(typeof(FileAttType), dtFile.Rows[0]["DocType"].ToString());
                                    // The current extension is resolved from its ID, and
                                    // Util.CheckIfCustom on it chooses between Custom and File
                                    // handling. If the ID is not found, DocType and edittedFileExt
                                    // keep their earlier values.
                                    DataTable dtFileExt = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.Get_Extention_ByID, Util.Debug, trans3, Util.UserId, Convert.ToInt32(dtFile.Rows[0]["FileExt"].ToString()));
                                    if (dtFileExt.Rows.Count > 0)
                                    {
                                        edittedFileExt = dtFileExt.Rows[0]["Extention"].ToString();
                                        if (Util.CheckIfCustom(edittedFileExt))
                                            DocType = DocTypes.Custom;
                                        else
                                            DocType = DocTypes.File;
                                    }

                                    #region ccc

                                    try
                                    {

                                        // DocChnagedFlag marks that the main content was replaced.
                                        // Only then is a history snapshot of the current row
                                        // written and the version number raised.
                                        if (DocChnagedFlag)
                                        {
                                            flagDone = Util.AddToLogFile(_con, trans3, Util.UserId, Util.GetTimeFromServer(_con, trans3), Util.OperationAr.تعديل, Util.TransTypeAr.محتوى_ملف_رئيسي, DocID);
                                            #region newVersion

                                            // The history record copies the current name,
                                            // extension, folder, class, paths, size and version
                                            // number. Its dates are set to the save's server time,
                                            // its status to "1", its checked-out, deleted and
                                            // exported flags to false, and its Doctype to "File".
                                            NewHisFileBL.Filename = dtFile.Rows[0]["FileName"].ToString();
                                            NewHisFileBL.Fileid = DocID;
                                            NewHisFileBL.Fileext = Convert.ToInt32(dtFile.Rows[0]["FileExt"].ToString());
                                            NewHisFileBL.Parentfolderid = Convert.ToInt32(dtFile.Rows[0]["ParentFolderID"].ToString());
                                            NewHisFileBL.Classid = Convert.ToInt32(dtFile.Rows[0]["ClassID"].ToString());
                                            NewHisFileBL.Entryuserid = Util.UserId;
                                            NewHisFileBL.Modifyuserid = Util.UserId;
                                            NewHisFileBL.Entrydate = newFileVersionDate;
                                            NewHisFileBL.Modifydate = newFileVersionDate;
                                            NewHisFileBL.Fileversionno = Convert.ToInt32(dtFile.Rows[0]["FileVersionNo"].ToString());
                                            NewHisFileBL.Fileversiondate = newFileVersionDate;
                                            NewHisFileBL.Checkedout = false;
                                            NewHisFileBL.Currentpath = dtFile.Rows[0]["CurrentPath"].ToString();
                                            NewHisFileBL.Originalpath = dtFile.Rows[0]["OriginalPath"].ToString();
                                            NewHisFileBL.Documentstatus = "1";
                                            NewHisFileBL.Documentstatusdate = newFileVersionDate;
                                            NewHisFileBL.Size = Convert.ToDouble(dtFile.Rows[0]["Size"]);
                                            NewHisFileBL.Deleted = false;
                                            NewHisFileBL.Deletiondate = newFileVersionDate;
                                            NewHisFileBL.Exported = false;
                                            NewHisFileBL.Exporteddate = newFileVersionDate;
                                            NewHisFileBL.Description = rtbx_docDesc.Text;
                                            NewHisFileBL.Doctype = "File";
                                            if (Util.StorageMethod.Equals("DataBase"))
                                            {
                                                // For File documents the PDF column is cast to
                                                // byte[] without a check, so it must hold bytes. Any
                                                // other column is copied only when its text form is
                                                // non-empty, which is how a DBNull value, printing
                                                // as "", is skipped.
                                                if (DocType == DocTypes.File )
                                                {
                                                    NewHisFileBL.Pdfversion = (byte[])dtFile.Rows[0]["PDFVersion"];
                                                    if (!string.IsNullOrEmpty(dtFile.Rows[0]["OriginalVersion"].ToString()))
                                                    {
                                                        NewHisFileBL.Originalversion = (byte[])dtFile.Rows[0]["OriginalVersion"];

                                                    }

                                                }
                                                else if (DocType == DocTypes.Custom )
                                                {
                                                    if (!string.IsNullOrEmpty(dtFile.Rows[0]["OriginalVersion"].ToString()))
                                                        NewHisFileBL.Originalversion = (byte[])dtFile.Rows[0]["OriginalVersion"];
                                                    
                                                    if (!string.IsNullOrEmpty(dtFile.Rows[0]["PDFVersion"].ToString()))
                                                        NewHisFileBL.Pdfversion = (byte[])dtFile.Rows[0]["PDFVersion"];
                                                }
                                            }

                                            if (!NewHisFileBL.Save())
                                            {
                                                flag = false;
                                            }
                                            else
                                            {
                                                flagDone = true;
                                                // versionID, a form field, takes the history
                                                // record's Id. The file stage names
                                                // Versions\{versionID}.pdf and the other archived
                                                // copies from it.
                                                versionID = NewHisFileBL.Id;
                                            }
                                            #endregion
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // An exception while building the history clears both
                                        // flags, so the update stage below is skipped and the else
                                        // branch reports the error.
                                        flag = false;
                                        flagDone = false;
                                        Util.LogException(ex, _con);
                                    }
                                    // The update stage runs when the history was saved, or when
                                    // the main content did not change and no history was needed.
                                    if (flagDone || DocChnagedFlag == false)
                                    {
                                        try
                                        {
                                            if (DocChnagedFlag)
                                            {
                                                DataTable extExists2 = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.DoesExtentionExist, Util.Debug, trans3, Util.UserId, extension);
                                                FileBL.Modifyuserid = Util.UserId;
                                                FileBL.Modifydate = newFileVersionDate;
                                                // The main row advances one version. For example,
                                                // FileVersionNo 4 is recorded in the history row,
                                                // and the document becomes version 5, dated with the
                                                // save's server time.
                                                FileBL.Fileversionno = Convert.ToInt32(dtFile.Rows[0]["FileVersionNo"].ToString()) + 1;
                                                FileBL.Fileversiondate = newFileVersionDate;
                                                FileBL.Doctype = FileType.ToString();
                                                if (DocType == DocTypes.File )
                                                {
                                                    // The size in KB comes from FinalPDFName for File
                                                    // documents and from FinalCustomName for Custom
                                                    // ones.
                                                    FileBL.Size = Util.GetDocumentSizeInKB(FinalPDFName);
                                                }
                                                else if (DocType == DocTypes.Custom)
                                                {
                                                    FileBL.Size = Util.GetDocumentSizeInKB(FinalCustomName);

                                                }
                                                if (Util.StorageMethod.Equals("DataBase"))
                                                {

                                                    // Under database storage File documents store the
                                                    // new PDF, plus the original when OriginalFilePath
                                                    // exists on disk. Custom documents store only the
                                                    // original.
                                                    if (DocType == DocTypes.File )
                                                    {
                                                        FileBL.Pdfversion = Load_File(FinalPDFName);
                                                        if (File.Exists(OriginalFilePath))
                                                            FileBL.Originalversion = Load_File(OriginalFilePath);
                                                    }
                                                    else if (DocType == DocTypes.Custom)
                                                    {
                                                        FileBL.Originalversion = Load_File(OriginalFilePath);
                                                    }

                                                }

                                                if (!FileBL.Save())
                                                {
                                                    flag = false;
                                                }
                                                else if (FileType == FileAttType.Audio
                                                      || FileType == FileAttType.Video)
                                                {

                                                    // Audio and video are queued for conversion only
                                                    // when Util.IsConvertMediaFiles says conversion is
                                                    // enabled. Audio is queued when its extension is not
                                                    // web-supported.
                                                    if (Util.IsConvertMediaFiles(_con, trans3))
                                                    {
                                                        if (FileType == FileAttType.Audio)
                                                        {
                                                            if (!CheckIfwebSupportExtension(extension))
                                                            {
                                                                // The pending-file result is combined with flag, so a
                                                                // failure to queue aborts the whole save.
                                                                flag = Util.AddToPendingFiles(FileBL.Fileid, "MainFile", _con, trans3) && flag;
                                                                isTherePendingFIles = true;
                                                            }
                                                               
                                                        }
                                                        else
                                                        {
                                                            // The condition reduces to queueing unless
                                                            // ConvertVideoOnlyNWFlag is true and the extension
                                                            // is web-supported. For example, with the flag on a
                                                            // web-supported video is left as it is, and with the
                                                            // flag off every video is queued.
                                                            if (!ConvertVideoOnlyNWFlag(trans3) || (ConvertVideoOnlyNWFlag(trans3) && !CheckIfwebSupportExtension(extension)))
                                                            {
                                                                flag = Util.AddToPendingFiles(FileBL.Fileid, "MainFile", _con, trans3) && flag;
                                                                isTherePendingFIles = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            #region update attachment

                                            #region attachment Edit
                                            // Attachment pass of the database stage. New
                                            // attachments with a name are inserted, and
                                            // attachments marked for a new version get a history
                                            // record and are then updated.
                                            for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                                            {
                                                int rowID = Int32.Parse(dt_Attaches.Rows[i]["RowID"].ToString());
                                                // AttachDoctype starts as File and becomes Custom
                                                // when Util.CheckIfCustom accepts the row's
                                                // extension. It is set again for every row.
                                                AttachDoctype = DocTypes.File;
                                                if (Util.CheckIfCustom(dt_Attaches.Rows[i]["Extention"].ToString()))
                                                {
                                                    AttachDoctype = DocTypes.Custom;
                                                }
                                                if (Convert.ToBoolean(IsNewAttach[i].ToString()) && !dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                                                {

                                                    // The insertion is logged against the row's RowID
                                                    // before the extension is resolved.
                                                    flagDone = Util.AddToLogFile(_con, trans3, Util.UserId, Util.GetTimeFromServer(_con, trans3), Util.OperationAr.ادخال, Util.TransTypeAr.مرفق, rowID);
                                                    int ExtID = 0;
                                                    Util.WriteLog("1693");
                                                    // Finds the extension's ID or inserts the extension,
                                                    // reusing objFileExtOld for every insert. The ID is
                                                    // then read back with a lower-cased lookup, and
                                                    // ExtID stays 0 if that lookup finds nothing.
                                                    DataTable extExists = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.DoesExtentionExist, Util.Debug, trans3, Util.UserId, dt_Attaches.Rows[i]["Extention"].ToString());
                                                    if (extExists.Rows.Count > 0)
                                                    {
                                                        ExtID = Convert.ToInt32(extExists.Rows[0]["ID"].ToString());
                                                    }
                                                    else
                                                    {
                                                        objFileExtOld.Extention = dt_Attaches.Rows[i]["Extention"].ToString();
                                                        if (!objFileExtOld.Save())
                                                        {
                                                            flag = false;
                                                        }
                                                        Util.WriteLog("1706");
                                                        extExists = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.DoesExtentionExist, Util.Debug, trans3, Util.UserId, dt_Attaches.Rows[i]["Extention"].ToString().ToLower());
                                                        if (extExists.Rows.Count > 0)
                                                        {
                                                            ExtID = Convert.ToInt32(extExists.Rows[0]["ID"].ToString());
                                                        }
                                                    }
                                                    Util.WriteLog("1714");
                                                    // The attachment object is created with the row's
                                                    // RowID. Entry and modify dates both receive the
                                                    // server time, Deleted is false, and DocType is
                                                    // copied from the grid row.
                                                    BusinessLayer.FilesAttachments objAttBL = new BusinessLayer.FilesAttachments(rowID, _con, Util.Debug, Util.UserId, trans3);
                                                    objAttBL.Fileid = DocID;
                                                    objAttBL.Entrydate = newFileVersionDate;
                                                    objAttBL.Entryuserid = Util.UserId;
                                                    objAttBL.Modifydate = newFileVersionDate;
                                                    objAttBL.Modifyuserid = Util.UserId;
                                                    objAttBL.Attachext = ExtID;
                                                    objAttBL.Attachname = dt_Attaches.Rows[i]["AttachName"].ToString();
                                                    objAttBL.Attachid = Convert.ToInt32(dt_Attaches.Rows[i]["AttachID"]);
                                                    objAttBL.Deleted = false;
                                                    objAttBL.Doctype = dt_Attaches.Rows[i]["DocType"].ToString();

                                                    if (Util.StorageMethod.Equals("DataBase"))
                                                    {
                                                        Util.WriteLog("data base storage attachments");
                                                        if (!dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                                                        {

                                                            if (AttachDoctype == DocTypes.File)
                                                            {
                                                                // Under database storage a File attachment stores
                                                                // its PDF from PdfPath, and its original from
                                                                // OrgPath when the extension is a file type other
                                                                // than .pdf. A Custom attachment stores only the
                                                                // original.
                                                                objAttBL.Pdfversion = Load_File(dt_Attaches.Rows[i]["PdfPath"].ToString());
                                                                Util.WriteLog("pdf attach saved");
                                                                if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()) && !dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                                {
                                                                    objAttBL.Originalversion = Load_File(dt_Attaches.Rows[i]["OrgPath"].ToString());
                                                                }

                                                            }
                                                            else if (AttachDoctype == DocTypes.Custom)
                                                            {
                                                                objAttBL.Originalversion = Load_File(dt_Attaches.Rows[i]["OrgPath"].ToString());

                                                            }

                                                        }
                                                        else
                                                        {
                                                            objAttBL.Avdversion = null;
                                                            objAttBL.Pdfversion = null;
                                                            objAttBL.Originalversion = null;
                                                        }

                                                    }
                                                    Util.WriteLog("1752");
                                                    if (!objAttBL.Save())
                                                    {
                                                        flag = false;
                                                    }
                                                    else
                                                    {
                                                        // After a successful save, audio and video
                                                        // attachments follow the same queueing rules as the
                                                        // main file, with the attachment's Id and the
                                                        // "Attachment" kind passed to
                                                        // Util.AddToPendingFiles.
                                                        string attachmentType2 = dt_Attaches.Rows[i]["DocType"].ToString();
                                                        if ((attachmentType2.Equals("Audio") || attachmentType2.Equals("Video")) && Util.IsConvertMediaFiles(_con, trans3))
                                                        {
                                                            if (attachmentType2.Equals("Audio"))
                                                            {
                                                                if (!CheckIfwebSupportExtension(dt_Attaches.Rows[i]["Extention"].ToString()))
                                                                {
                                                                        flag = Util.AddToPendingFiles(objAttBL.Id, "Attachment", _con, trans3) && flag;
                                                                        isTherePendingFIles = true;
                                                                }
                                                            }
                                                            else
                                                            {

                                                                if (!ConvertVideoOnlyNWFlag(trans3) || (ConvertVideoOnlyNWFlag(trans3) && !CheckIfwebSupportExtension(dt_Attaches.Rows[i]["Extention"].ToString())))
                                                                {
                                                                    flag = Util.AddToPendingFiles(objAttBL.Id, "Attachment", _con, trans3) && flag;
                                                                    isTherePendingFIles = true;
                                                                }

                                                            }
                                                        }
                                                    }


                                                }
                                                else if (Convert.ToBoolean(IsNewVersionAttach[i].ToString()))
                                                {
                                                    // An attachment marked for a new version gets a
                                                    // history snapshot of its current stored row before
                                                    // new content replaces it.
                                                    flagDone = Util.AddToLogFile(_con, trans3, Util.UserId, Util.GetTimeFromServer(_con, trans3), Util.OperationAr.تعديل, Util.TransTypeAr.محتوى_مرفق, rowID);
                                                    #region newVersion

                                                    rowID = Int32.Parse(dt_Attaches.Rows[i]["RowID"].ToString());
                                                    // dt2 is the attachment's current row. Its first row
                                                    // is read without a count check, so the RowID must
                                                    // exist in the database.
                                                    DataTable dt2 = BusinessLayer.FilesAttachments.GetData(_con, BusinessLayer.FilesAttachments.StoreProcedures.Edit_FilesAttachments, Util.Debug, trans3, Util.UserId, rowID);

                                                    // Name, owning file and extension come from the
                                                    // attachment row. Folder, class, version number,
                                                    // paths and size are taken from the main file's row,
                                                    // and Doctype "Attachment" with Attachid rowID marks
                                                    // the record as an attachment history record.
                                                    // NewHisFileBL is the same instance used for the
                                                    // main file's history record.
                                                    NewHisFileBL.Filename = dt2.Rows[0]["AttachName"].ToString();
                                                    NewHisFileBL.Fileid = Convert.ToInt32(dt2.Rows[0]["FileId"].ToString());
                                                    NewHisFileBL.Fileext = Convert.ToInt32(dt2.Rows[0]["AttachExt"].ToString());
                                                    NewHisFileBL.Parentfolderid = Convert.ToInt32(dtFile.Rows[0]["ParentFolderID"].ToString());
                                                    NewHisFileBL.Classid = Convert.ToInt32(dtFile.Rows[0]["ClassID"].ToString());
                                                    NewHisFileBL.Entryuserid = Util.UserId;
                                                    NewHisFileBL.Modifyuserid = Util.UserId;
                                                    NewHisFileBL.Entrydate = newFileVersionDate;
                                                    NewHisFileBL.Modifydate = newFileVersionDate;
                                                    NewHisFileBL.Fileversionno = Convert.ToInt32(dtFile.Rows[0]["FileVersionNo"].ToString());
                                                    NewHisFileBL.Fileversiondate = newFileVersionDate;
                                                    NewHisFileBL.Checkedout = false;
                                                    NewHisFileBL.Currentpath = dtFile.Rows[0]["CurrentPath"].ToString();
                                                    NewHisFileBL.Originalpath = dtFile.Rows[0]["OriginalPath"].ToString();
                                                    NewHisFileBL.Documentstatus = "1";
                                                    NewHisFileBL.Documentstatusdate = newFileVersionDate;
                                                    NewHisFileBL.Size = Convert.ToDouble(dtFile.Rows[0]["Size"]);
                                                    NewHisFileBL.Deleted = false;
                                                    NewHisFileBL.Deletiondate = newFileVersionDate;
                                                    NewHisFileBL.Exported = false;
                                                    NewHisFileBL.Exporteddate = newFileVersionDate;
                                                    NewHisFileBL.Doctype = "Attachment";
                                                    NewHisFileBL.Attachid = rowID;

                                                    if (Util.StorageMethod.Equals("DataBase"))
                                                    {
                                                        // Each byte column of the old attachment is copied
                                                        // into the history record only when its text form is
                                                        // non-empty, so DBNull columns are left unset.
                                                        if (!string.IsNullOrEmpty(dt2.Rows[0]["PDFVersion"].ToString()))
                                                            NewHisFileBL.Pdfversion = (byte[])dt2.Rows[0]["PDFVersion"];
                                                        if (!string.IsNullOrEmpty(dt2.Rows[0]["OriginalVersion"].ToString()))
                                                            NewHisFileBL.Originalversion = (byte[])dt2.Rows[0]["OriginalVersion"];
                                                    }
                                                    if (!NewHisFileBL.Save())
                                                    {
                                                        flag = false;
                                                    }
                                                    else
                                                    {
                                                        flagDone = true;
                                                        // Records the history Id under this row's index. The
                                                        // file stage names this attachment's Versions copies
                                                        // from it, and Hashtable.Add would throw if the same
                                                        // index were added twice.
                                                        attachMap.Add(i, NewHisFileBL.Id);
                                                    }

                                                    // flagDone here holds true after a successful
                                                    // history save. If that save failed, it still holds
                                                    // the result of the log call made just before it.
                                                    if (flagDone)
                                                    {
                                                        // The update reloads the attachment by RowID. Unlike
                                                        // the insert path it sets neither Attachext nor
                                                        // DocType, and under database storage it reloads the
                                                        // original bytes for any extension CheckIfFIle
                                                        // accepts, .pdf included.
                                                        BusinessLayer.FilesAttachments objAttBL = new BusinessLayer.FilesAttachments(rowID, _con, Util.Debug, Util.UserId, trans3);
                                                        objAttBL.Fileid = DocID;
                                                        objAttBL.Entrydate = newFileVersionDate;
                                                        objAttBL.Entryuserid = Util.UserId;
                                                        objAttBL.Modifydate = newFileVersionDate;
                                                        objAttBL.Modifyuserid = Util.UserId;
                                                        objAttBL.Attachname = dt_Attaches.Rows[i]["AttachName"].ToString();
                                                        objAttBL.Attachid = Convert.ToInt32(dt_Attaches.Rows[i]["AttachID"]);
                                                        objAttBL.Deleted = false;

                                                        if (Util.StorageMethod.Equals("DataBase"))
                                                        {
                                                            Util.WriteLog("data base storage attachments");
                                                            if (!dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                                                            {

                                                                if (AttachDoctype == DocTypes.File)
                                                                {
                                                                    objAttBL.Pdfversion = Load_File(dt_Attaches.Rows[i]["PdfPath"].ToString());
                                                                    Util.WriteLog("pdf attach saved");
                                                                    if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()))
                                                                    {
                                                                        objAttBL.Originalversion = Load_File(dt_Attaches.Rows[i]["OrgPath"].ToString());
                                                                    }
                                                                }
                                                                else if (AttachDoctype == DocTypes.Custom)
                                                                {
                                                                    objAttBL.Originalversion = Load_File(dt_Attaches.Rows[i]["OrgPath"].ToString());

                                                                }

                                                            }
                                                            else
                                                            {
                                                                objAttBL.Avdversion = null;
                                                                objAttBL.Pdfversion = null;
                                                                objAttBL.Originalversion = null;
                                                            }

                                                        }
                                                        Util.WriteLog("1752");
                                                        if (!objAttBL.Save())
                                                        {
                                                            flag = false;
                                                        }
                                                        else
                                                        {
                                                            string attachmentType2 = dt_Attaches.Rows[i]["DocType"].ToString();
                                                            // The same media-queue rules apply after the update:
                                                            // audio is queued when its extension is not
                                                            // web-supported, and video is queued unless the NW
                                                            // flag is on and the extension is web-supported.
                                                            if ((attachmentType2.Equals("Audio") || attachmentType2.Equals("Video")) && Util.IsConvertMediaFiles(_con, trans3))
                                                            {
                                                                if (attachmentType2.Equals("Audio"))
                                                                {
                                                                    if (!CheckIfwebSupportExtension(dt_Attaches.Rows[i]["Extention"].ToString()))
                                                                    {
                                                                        flag = Util.AddToPendingFiles(objAttBL.Id, "Attachment", _con, trans3) && flag;
                                                                        isTherePendingFIles = true;
                                                                    }
                                                                }
                                                                else
                                                                {

                                                                    if (!ConvertVideoOnlyNWFlag(trans3) || (ConvertVideoOnlyNWFlag(trans3) && !CheckIfwebSupportExtension(dt_Attaches.Rows[i]["Extention"].ToString())))
                                                                    {
                                                                        flag = Util.AddToPendingFiles(objAttBL.Id, "Attachment", _con, trans3) && flag;
                                                                        isTherePendingFIles = true;
                                                                    }

                                                                }
                                                            }
                                                        }

                                                    }

                                                    #endregion
                                                }

                                            }
                                            #endregion
                                            #endregion

                                        }
                                        catch (Exception ex)
                                        {
                                            // An exception in the update stage clears flag, shows
                                            // its own message, sets flagemessageshown and marks
                                            // IntegSaveSuccess false, so the finally block rolls
                                            // back without a second message.
                                            flag = false;
                                            flagDone = false;
                                            if(!SaveMood.Equals("Silent"))
                                                ArchiveMessageBox.Show("حدث خطأ اثناء تعديل نسخة اوثيقة");
                                            this.DialogResult = DialogResult.OK;
                                            flagemessageshown = 1;
                                       
                                            Util.LogException(ex, _con);
                                            IntegSaveSuccess = false;
                                        }
                                    }
                                    else
                                    {
                                        // The history record could not be written, so no update
                                        // ran. The error is shown here, and flagemessageshown
                                        // keeps the rollback path silent.
                                        IntegSaveSuccess = false;
                                        if(!SaveMood.Equals("Silent"))
                                            ArchiveMessageBox.Show("حدث خطأ اثناء تعديل نسخة الوثيقة");
                                        this.DialogResult = DialogResult.OK;
                                        flagemessageshown = 1;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    // With no row for DocID there is nothing to version, so the
                                    // save is marked failed and the finally block rolls back.
                                    flag = false;
                                }

                                #endregion


                            }
                            catch (Exception ex)
                            {
                                // Any other exception in the database stage, such as an unknown
                                // DocType name, clears flag and is logged. The rollback follows in
                                // the finally block.
                                flag = false;
                                Util.LogException(ex, _con);

                            }
                            finally
                            {
                                #region finally
                                // On success under file-system storage the files are moved into
                                // the Versions folder and replaced before the commit. A failure
                                // there restores the main file and rolls back.
                                if (flag)
                                {
                                    if (mood == (int)Util.DocUploadMood.import_file && Util.StorageMethod != "DataBase")
                                    {
                                        WSAccessores Ws = new WSAccessores();
                                        CompressionDecompression zip = new CompressionDecompression();
                                        EncryptionDycription enc = new EncryptionDycription();
                                        // The AppSettings row fetched with id 4 supplies the root
                                        // folder for SmartStorage, read within trans3.
                                        DataTable dtath3 = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.GetPageByID, Util.Debug, trans3, Util.UserId, 4);
                                        if (dtath3.Rows.Count > 0)
                                        {
                                            // These paths are declared before the try so the
                                            // restore step in finally can read whatever values
                                            // were last assigned, including values left by the
                                            // attachment loop.
                                            string FinalPDFFile = "", FinalAVDFile = "", OldAttachPDFFile = "", OldAttachAvdFile = "", FinalOrgFile = "", OldAttachOrgFile = "", FinalOrgFile3 = "", FinalOrgFile4 = "", OldAttachConvertFile = string.Empty, ExtOrg = "", ConvExt = ".mp4", TempOldName = "";
                                            TempOldName = GetTempName();
                                            // TempOldName and edittedFileExt are overwritten for
                                            // each attachment below, so the main file's values are
                                            // kept in MainTempOldName and MainFileExt for
                                            // restoring the main file's backups.
                                            string MainTempOldName = TempOldName, MainFileExt = edittedFileExt;
                                            string rootpath = dtath3.Rows[0]["Value"].ToString();
                                            try
                                            {
                                                #region main
                                                if (DocChnagedFlag)
                                                {
                                                    
                                                    if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                    {

                                                        FinalPDFFile = Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".pdf");
                                                        FinalOrgFile = Path.Combine(rootpath, "SmartStorage", "Docs", DocID + edittedFileExt + ".gz");
                                                        FinalOrgFile3 = Path.Combine(rootpath, "SmartStorage", "Docs", DocID + edittedFileExt);
                                                        // The converted copy gets a distinct name when the
                                                        // original is itself .mp4. For example, DocID 42
                                                        // with .mp4 keeps 42.mp4 as the original and 42_.mp4
                                                        // as the converted file, while 42.wav pairs with
                                                        // 42.mp4.
                                                        if (edittedFileExt == ".mp4")
                                                            ConvExt = "_" + ConvExt;
                                                        FinalOrgFile4 = Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ConvExt);
                                                        //-------versions------------
                                                        OldAttachPDFFile = Path.Combine(rootpath, "SmartStorage", "Versions", versionID + ".pdf");
                                                        OldAttachOrgFile = Path.Combine(rootpath, "SmartStorage", "Versions", versionID + edittedFileExt);
                                                        OldAttachConvertFile = Path.Combine(rootpath, "SmartStorage", "Versions", versionID + ConvExt);

                                                        // File.Copy to the Versions folder is called without
                                                        // overwrite, so an existing Versions\{versionID}.pdf
                                                        // throws. That makes the stage fail, and the restore
                                                        // and rollback follow. A second copy goes to
                                                        // outputFolder for the restore.
                                                        if (File.Exists(FinalPDFFile))
                                                        {
                                                            File.Copy(FinalPDFFile, OldAttachPDFFile);
                                                            File.Copy(FinalPDFFile, Path.Combine(outputFolder, "OldPDfFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"), true);
                                                        }
                                                        // The old compressed original, the raw media
                                                        // original and the converted media file are each
                                                        // copied to outputFolder first, so they can be
                                                        // archived or restored after the stored copies are
                                                        // deleted.
                                                        if (File.Exists(FinalOrgFile))
                                                        {
                                                            File.Copy(FinalOrgFile, Path.Combine(outputFolder, "OldoriginalFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt + ".gz"), true);
                                                        }
                                                        if (File.Exists(FinalOrgFile3))
                                                        {
                                                            File.Copy(FinalOrgFile3, Path.Combine(outputFolder, "OldoriginalFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt), true);
                                                        }
                                                        if (File.Exists(FinalOrgFile4))
                                                        {
                                                            File.Copy(FinalOrgFile4, Path.Combine(outputFolder, "OldConvertedMediaFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ConvExt), true);
                                                        }
                                                        // The PDF is replaced only when a stored PDF
                                                        // existed: the old one is deleted and the new
                                                        // FinalPDFName is encrypted into the same path.
                                                        if (File.Exists(FinalPDFFile))
                                                        {
                                                            File.Delete(FinalPDFFile);
                                                            FinalPDFFile = enc.Encryption(FinalPDFName, FinalPDFFile);

                                                        }

                                                        // The old compressed original is archived as
                                                        // Versions\{versionID}{oldext}.gz from its backup.
                                                        // The new original is encrypted and compressed under
                                                        // the new extension, which may differ from the old
                                                        // one.
                                                        if (File.Exists(FinalOrgFile))
                                                        {
                                                            File.Delete(FinalOrgFile);

                                                            File.Copy(Path.Combine(outputFolder, "OldoriginalFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt + ".gz"), OldAttachOrgFile + ".gz", true);

                                                            FinalOrgFile = zip.CompressFile(enc.Encryption(OriginalFilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + TempOldName + extension)), Path.Combine(rootpath, "SmartStorage", "Docs", DocID + extension));
                                                        }
                                                        if (File.Exists(FinalOrgFile3))
                                                        {
                                                            // For audio and video the raw original is archived
                                                            // to the Versions folder and the new original is
                                                            // encrypted into Docs under the new extension. Other
                                                            // types keep the raw file as it is.
                                                            if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                                            {
                                                                File.Delete(FinalOrgFile3);
                                                                File.Copy(Path.Combine(outputFolder, "OldoriginalFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt), OldAttachOrgFile, true);
                                                                FinalOrgFile3 = enc.Encryption(OriginalFilePath, Path.Combine(rootpath, "SmartStorage", "Docs", DocID + extension));
                                                            }

                                                        }
                                                        // The old converted media file is archived and
                                                        // removed. No new converted file is written here:
                                                        // the new original is written again to its Docs
                                                        // path, and conversion relies on the pending-file
                                                        // queue filled above.
                                                        if (File.Exists(FinalOrgFile4) && (FileType == FileAttType.Audio || FileType == FileAttType.Video))
                                                        {
                                                            File.Delete(FinalOrgFile4);
                                                            File.Copy(Path.Combine(outputFolder, "OldConvertedMediaFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ConvExt), OldAttachConvertFile, true);
                                                            FinalOrgFile3 = enc.Encryption(OriginalFilePath, Path.Combine(rootpath, "SmartStorage", "Docs", DocID + extension));
                                                        }

                                                    }
                                                    else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                    {
                                                        // Web-service storage uses the same names as
                                                        // relative keys. Every existing old file is
                                                        // downloaded into outputFolder before any deletion,
                                                        // so archiving uploads those local copies.
                                                        FinalPDFFile = Path.Combine("SmartStorage", "Docs", DocID + ".pdf");
                                                        FinalOrgFile3 = Path.Combine("SmartStorage", "Docs", DocID + edittedFileExt);
                                                        if (edittedFileExt == ".mp4")
                                                            ConvExt = "_" + ConvExt;
                                                        FinalOrgFile4 = Path.Combine("SmartStorage", "Docs", DocID + ConvExt);

                                                        FinalOrgFile = Path.Combine("SmartStorage", "Docs", DocID + edittedFileExt + ".gz");
                                                        //-------versions------------
                                                        OldAttachConvertFile = Path.Combine("SmartStorage", "Versions", versionID + ConvExt);
                                                        OldAttachPDFFile = Path.Combine("SmartStorage", "Versions", versionID + ".pdf");
                                                        OldAttachOrgFile = Path.Combine("SmartStorage", "Versions", versionID + edittedFileExt);

                                                        if (Ws.IfExist(FinalPDFFile))
                                                        {
                                                            Ws.Get(FinalPDFFile, Path.Combine(outputFolder, "OldPDfFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"));
                                                        }
                                                        if (Ws.IfExist(FinalOrgFile))
                                                        {
                                                            Ws.Get(FinalOrgFile, Path.Combine(outputFolder, "OldoriginalFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt + ".gz"));
                                                        }
                                                        if (Ws.IfExist(FinalOrgFile3))
                                                        {
                                                            Ws.Get(FinalOrgFile3, Path.Combine(outputFolder, "OldoriginalMedia" + DocID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt));
                                                        }
                                                        if (Ws.IfExist(FinalOrgFile4))
                                                        {
                                                            Ws.Get(FinalOrgFile4, Path.Combine(outputFolder, "OldConvertedMediaFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ConvExt));
                                                        }

                                                        //delete and save

                                                        if (Ws.IfExist(FinalPDFFile))
                                                        {
                                                            // The old PDF is deleted remotely, archived by
                                                            // uploading its local backup to the Versions key,
                                                            // and replaced by an upload of the newly encrypted
                                                            // PDF.
                                                            Ws.DeleteFile(FinalPDFFile);
                                                            Ws.Set(OldAttachPDFFile, Path.Combine(outputFolder, "OldPDfFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"));
                                                            FinalPDFFile = Ws.Set(FinalPDFFile, enc.Encryption(FinalPDFName, Path.Combine(outputFolder, "Enc_" + Util.UserId.ToString() + DocID + TempOldName + ".pdf")));
                                                        }

                                                        if (Ws.IfExist(FinalOrgFile))
                                                        {
                                                            Ws.DeleteFile(FinalOrgFile);
                                                            Ws.Set(OldAttachOrgFile + ".gz", Path.Combine(outputFolder, "OldoriginalFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt + ".gz"));
                                                            FinalOrgFile = Ws.Set(Path.Combine("SmartStorage", "Docs", DocID + extension + ".gz"), zip.CompressFile(enc.Encryption(OriginalFilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + TempOldName + extension)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + DocID + TempOldName + extension)));
                                                        }
                                                        if (Ws.IfExist(FinalOrgFile3))
                                                        {
                                                            if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                                            {
                                                                Ws.DeleteFile(FinalOrgFile3);
                                                                Ws.Set(OldAttachOrgFile, Path.Combine(outputFolder, "OldoriginalMedia" + DocID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt));
                                                                FinalOrgFile3 = Ws.Set(Path.Combine("SmartStorage", "Docs", DocID + extension), enc.Encryption(OriginalFilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + TempOldName + extension)));
                                                            }

                                                        }
                                                        if (Ws.IfExist(FinalOrgFile4))
                                                        {

                                                            if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                                                            {
                                                                Ws.DeleteFile(FinalOrgFile4);
                                                                Ws.Set(OldAttachConvertFile, Path.Combine(outputFolder, "OldConvertedMediaFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ConvExt));
                                                                FinalOrgFile3 = Ws.Set(Path.Combine("SmartStorage", "Docs", DocID + extension), enc.Encryption(OriginalFilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + TempOldName + extension)));
                                                            }

                                                        }
                                                    }
                                                }
                                                #endregion

                                                #region Attachment
                                                // File stage for attachments. New attachments are
                                                // written for the first time, and new versions
                                                // archive the old files under attachMap names before
                                                // replacing them.
                                                for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                                                {
                                                    // ConvExt and TempOldName are reset for each
                                                    // attachment, so the "_" prefix and the backup names
                                                    // of one row do not carry into the next.
                                                    ConvExt = ".mp4";
                                                    TempOldName = GetTempName();
                                                    AttachDoctype = DocTypes.File;
                                                    if (Util.CheckIfCustom(dt_Attaches.Rows[i]["Extention"].ToString()))
                                                    {
                                                        AttachDoctype = DocTypes.Custom;
                                                        ExtOrg = dt_Attaches.Rows[i]["Extention"].ToString();
                                                    }
                                                    int rowID = Int32.Parse(dt_Attaches.Rows[i]["RowID"].ToString());
                                                    // Ind is the attachment's RowID. Stored attachment
                                                    // files are named by it, for example
                                                    // Attachments\17.pdf.
                                                    int Ind = rowID;
                                                    string fileName = Path.Combine(outputFolder, Path.GetFileName(Util.UserId + "_" + Ind));
                                                    if (AttachDoctype == DocTypes.File && CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()))
                                                        if (!dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                            ExtOrg = dt_Attaches.Rows[i]["Extention"].ToString();

                                                    // The settings row is read again for each
                                                    // attachment, and its first row is read without a
                                                    // count check.
                                                    DataTable dtath = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.GetPageByID, Util.Debug, trans3, Util.UserId, 4);
                                                    rootpath = dtath.Rows[0]["Value"].ToString();
                                                    string AttachName = dt_Attaches.Rows[i]["PdfPath"].ToString();
                                                    // OriginalFilePath, a form field, is overwritten
                                                    // with each attachment's OrgPath, so after this loop
                                                    // it holds the last attachment's path rather than
                                                    // the main file's.
                                                    OriginalFilePath = dt_Attaches.Rows[i]["OrgPath"].ToString();
                                                    if (Convert.ToBoolean(IsNewAttach[i].ToString()) && !dt_Attaches.Rows[i]["AttachName"].ToString().Equals(""))
                                                    {
                                                        #region newAttach
                                                        try
                                                        {

                                                            if (dtath.Rows.Count > 0)
                                                            {
                                                                // Save the pdf version
                                                                if (AttachDoctype == DocTypes.File || dt_Attaches.Rows[i]["DocType"].ToString().Equals("Audio") || dt_Attaches.Rows[i]["DocType"].ToString().Equals("Video"))
                                                                {
                                                                    if (dt_Attaches.Rows[i]["PdfPath"].ToString() != "")
                                                                    {


                                                                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                                        {

                                                                            FinalPDFFile = enc.Encryption(dt_Attaches.Rows[i]["PdfPath"].ToString(), Path.Combine(rootpath, "SmartStorage", "Attachments", Ind.ToString() + ".pdf"));

                                                                            if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()))
                                                                                if (!dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                                                {
                                                                                    FinalOrgFile = zip.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + Ind.ToString()) + TempOldName + ExtOrg)), Path.Combine(rootpath, "SmartStorage", "Attachments", Ind.ToString() + ExtOrg));
                                                                                }


                                                                        }
                                                                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                                        {
                                                                            FinalPDFFile = Ws.Set(Path.Combine("SmartStorage", "Attachments", Ind.ToString() + ".pdf"), enc.Encryption(dt_Attaches.Rows[i]["PdfPath"].ToString(), Path.Combine(outputFolder, "Enc_" + Util.UserId.ToString() + Ind + TempOldName + ".pdf")));

                                                                            if (CheckIfFIle(dt_Attaches.Rows[i]["Extention"].ToString()))
                                                                                if (!dt_Attaches.Rows[i]["Extention"].ToString().Equals(".pdf"))
                                                                                    FinalOrgFile = Ws.Set(Path.Combine("SmartStorage", "Attachments", Ind.ToString() + ExtOrg + ".gz"), zip.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + Ind.ToString()) + TempOldName + ExtOrg)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + Ind + TempOldName + ExtOrg)));
                                                                        }


                                                                    }
                                                                    else
                                                                    {
                                                                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                                        {
                                                                            File.Copy(dt_Attaches.Rows[i]["OrgPath"].ToString(), outputFolder + "\\AV" + Util.UserId.ToString() + ExtOrg, true);
                                                                            FinalMediaName = outputFolder + "\\AV" + Util.UserId.ToString() + ExtOrg;
                                                                            FinalOrgFile = enc.Encryption(FinalMediaName, Path.Combine(rootpath, "SmartStorage", "Attachments", Ind.ToString() + ExtOrg));
                                                                        }
                                                                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                                        {
                                                                            // Over the web service, audio and video originals
                                                                            // are uploaded encrypted but uncompressed under Ind
                                                                            // plus ExtOrg. Other types are compressed and
                                                                            // uploaded with a .gz suffix.
                                                                            if (dt_Attaches.Rows[i]["DocType"].ToString().Equals("Audio") || dt_Attaches.Rows[i]["DocType"].ToString().Equals("Video"))
                                                                            {
                                                                                FinalOrgFile = Ws.Set(Path.Combine("SmartStorage", "Attachments", Ind + ExtOrg), enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + Ind.ToString()) + TempOldName + ExtOrg)));
                                                                            }
                                                                            else
                                                                                FinalOrgFile = Ws.Set(Path.Combine("SmartStorage", "Attachments", Ind + ExtOrg + ".gz"), zip.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + Ind.ToString()) + TempOldName + ExtOrg)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + Ind + TempOldName + ExtOrg)));
                                                                        }
                                                                    }
                                                                }
                                                                else if (AttachDoctype == DocTypes.Custom)
                                                                {
                                                                    // Custom attachments store only their original,
                                                                    // encrypted and compressed, under Ind plus ExtOrg.
                                                                    if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                                    {
                                                                        FinalOrgFile = zip.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + Ind.ToString()) + TempOldName + ExtOrg)), Path.Combine(rootpath, "SmartStorage", "Attachments", Ind + ExtOrg));
                                                                    }
                                                                    else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                                    {
                                                                        FinalOrgFile = Ws.Set(Path.Combine("SmartStorage", "Attachments", Ind.ToString() + ExtOrg + ".gz"), zip.CompressFile(enc.Encryption(dt_Attaches.Rows[i]["OrgPath"].ToString(), Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + Ind.ToString()) + TempOldName + ExtOrg)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + Ind + TempOldName + ExtOrg)));
                                                                    }

                                                                }
                                                            }
                                                            // A new attachment has no earlier version, so
                                                            // continue skips the versioning section for this
                                                            // row.
                                                            continue;
                                                        }
                                                        catch (EvaluateException exx)
                                                        {
                                                            Util.LogException(exx, _con);
                                                            Util.WriteLog(exx.ToString());
                                                            flag = false;
                                                            MessageBox.Show(exx.ToString());
                                                            continue;
                                                        }
                                                        #endregion
                                                    }
                                                    if (Convert.ToBoolean(IsNewVersionAttach[i].ToString()))
                                                    {
                                                        #region newVersion
                                                        // The attachment's stored extension is looked up
                                                        // from its current row and replaces edittedFileExt,
                                                        // so the paths below use this attachment's old
                                                        // extension.
                                                        DataTable dt2 = BusinessLayer.FilesAttachments.GetData(_con, BusinessLayer.FilesAttachments.StoreProcedures.Edit_FilesAttachments, Util.Debug, trans3, Util.UserId, rowID);
                                                        DataTable dt3 = BusinessLayer.FilesExtentions.GetData(_con, BusinessLayer.FilesExtentions.StoreProcedures.Get_Extention_ByID, Util.Debug, trans3, Util.UserId, Convert.ToInt32(dt2.Rows[0]["AttachExt"].ToString()));
                                                        if (dt3.Rows.Count > 0)
                                                            edittedFileExt = dt3.Rows[0]["Extention"].ToString();

                                                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                        {

                                                            FinalPDFFile = Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ".pdf");
                                                            FinalOrgFile = Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + edittedFileExt + ".gz");
                                                            FinalOrgFile3 = Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + edittedFileExt);
                                                            if (edittedFileExt == ".mp4")
                                                                ConvExt = "_" + ConvExt;
                                                            FinalOrgFile4 = Path.Combine(rootpath, "SmartStorage", "Attachments", rowID.ToString() + ConvExt);
                                                            //------versions--------
                                                            OldAttachPDFFile = Path.Combine(rootpath, "SmartStorage", "Versions", attachMap[i].ToString() + ".pdf");
                                                            OldAttachOrgFile = Path.Combine(rootpath, "SmartStorage", "Versions", attachMap[i].ToString() + edittedFileExt);
                                                            OldAttachConvertFile = Path.Combine(rootpath, "SmartStorage", "Versions", attachMap[i].ToString() + ConvExt);

                                                            // In the shared-folder path the old PDF is archived
                                                            // directly to the Versions folder, again without
                                                            // overwrite, and no backup of it is kept in
                                                            // outputFolder.
                                                            if (File.Exists(FinalPDFFile))
                                                            {
                                                                File.Copy(FinalPDFFile, OldAttachPDFFile);
                                                            }
                                                            if (File.Exists(FinalOrgFile))
                                                            {
                                                                File.Copy(FinalOrgFile, Path.Combine(outputFolder, "OldoriginalFile" + rowID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt + ".gz"), true);
                                                            }
                                                            if (File.Exists(FinalOrgFile3))
                                                            {
                                                                File.Copy(FinalOrgFile3, Path.Combine(outputFolder, "OldoriginalFile" + rowID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt), true);
                                                            }
                                                            if (File.Exists(FinalOrgFile4))
                                                            {
                                                                File.Copy(FinalOrgFile4, Path.Combine(outputFolder, "OldConvertedAttachFile" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ConvExt), true);
                                                            }
                                                            // Each existing stored copy is replaced in the same
                                                            // order as for the main file. The PDF is deleted and
                                                            // rewritten from the row's PdfPath, and each
                                                            // original is archived from its backup before the
                                                            // new one is written.
                                                            if (File.Exists(FinalPDFFile))
                                                            {
                                                                File.Delete(FinalPDFFile);
                                                                FinalPDFFile = enc.Encryption(AttachName, FinalPDFFile);

                                                            }

                                                            if (File.Exists(FinalOrgFile))
                                                            {
                                                                File.Delete(FinalOrgFile);

                                                                File.Copy(Path.Combine(outputFolder, "OldoriginalFile" + rowID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt + ".gz"), OldAttachOrgFile + ".gz", true);

                                                                FinalOrgFile = zip.CompressFile(enc.Encryption(OriginalFilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + Ind.ToString()) + TempOldName + edittedFileExt)), Path.Combine(rootpath, "SmartStorage", "Attachments", rowID + edittedFileExt));
                                                            }
                                                            if (File.Exists(FinalOrgFile3))
                                                            {
                                                                File.Delete(FinalOrgFile3);
                                                                File.Copy(Path.Combine(outputFolder, "OldoriginalFile" + rowID.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt), OldAttachOrgFile, true);
                                                                FinalOrgFile3 = enc.Encryption(OriginalFilePath, Path.Combine(rootpath, "SmartStorage", "Attachments", rowID + edittedFileExt));
                                                            }
                                                            // The old converted attachment is archived and
                                                            // removed, and the new original is written again
                                                            // under its extension. No converted file is produced
                                                            // at this point.
                                                            if (File.Exists(FinalOrgFile4))
                                                            {
                                                                File.Delete(FinalOrgFile4);
                                                                File.Copy(Path.Combine(outputFolder, "OldConvertedAttachFile" + rowID.ToString() + Util.UserId.ToString() + TempOldName + ConvExt), OldAttachConvertFile, true);
                                                                FinalOrgFile3 = enc.Encryption(OriginalFilePath, Path.Combine(rootpath, "SmartStorage", "Attachments", rowID + edittedFileExt));
                                                            }

                                                        }
                                                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                        {

                                                            // Web-service version of the same steps: download
                                                            // every existing old file, then delete, archive by
                                                            // uploading the backup to the Versions key, and
                                                            // upload the new encrypted content.
                                                            FinalPDFFile = Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ".pdf");
                                                            FinalOrgFile = Path.Combine("SmartStorage", "Attachments", rowID.ToString() + edittedFileExt + ".gz");
                                                            FinalOrgFile3 = Path.Combine("SmartStorage", "Attachments", rowID.ToString() + edittedFileExt);
                                                            if (edittedFileExt == ".mp4")
                                                                ConvExt = "_" + ConvExt;
                                                            FinalOrgFile4 = Path.Combine("SmartStorage", "Attachments", rowID.ToString() + ConvExt);
                                                            //------versions--------
                                                            OldAttachPDFFile = Path.Combine("SmartStorage", "Versions", attachMap[i].ToString() + ".pdf");
                                                            OldAttachOrgFile = Path.Combine("SmartStorage", "Versions", attachMap[i].ToString() + edittedFileExt);
                                                            OldAttachConvertFile = Path.Combine("SmartStorage", "Versions", attachMap[i].ToString() + ConvExt);

                                                            if (Ws.IfExist(FinalPDFFile))
                                                            {
                                                                Ws.Get(FinalPDFFile, Path.Combine(outputFolder, "OldPDfFile" + Ind.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"));
                                                            }
                                                            if (Ws.IfExist(FinalOrgFile))
                                                            {
                                                                Ws.Get(FinalOrgFile, Path.Combine(outputFolder, "OldoriginalFile" + Ind.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt + ".gz"));
                                                            }
                                                            if (Ws.IfExist(FinalOrgFile3))
                                                            {
                                                                Ws.Get(FinalOrgFile3, Path.Combine(outputFolder, "OldoriginalMedia" + Ind.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt));
                                                            }
                                                            if (Ws.IfExist(FinalOrgFile4))
                                                            {
                                                                Ws.Get(FinalOrgFile4, Path.Combine(outputFolder, "OldConvertedAttachMedia" + Ind.ToString() + Util.UserId.ToString() + TempOldName + ConvExt));
                                                            }

                                                            if (Ws.IfExist(FinalPDFFile))
                                                            {
                                                                Ws.DeleteFile(FinalPDFFile);
                                                                Ws.Set(OldAttachPDFFile, Path.Combine(outputFolder, "OldPDfFile" + Ind.ToString() + Util.UserId.ToString() + TempOldName + ".pdf"));
                                                                FinalPDFFile = Ws.Set(FinalPDFFile, enc.Encryption(AttachName, Path.Combine(outputFolder, "Enc_" + Util.UserId.ToString() + Ind.ToString() + TempOldName + ".pdf")));
                                                            }

                                                            if (Ws.IfExist(FinalOrgFile))
                                                            {
                                                                Ws.DeleteFile(FinalOrgFile);
                                                                Ws.Set(OldAttachOrgFile + ".gz", Path.Combine(outputFolder, "OldoriginalFile" + Ind.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt + ".gz"));
                                                                FinalOrgFile = Ws.Set(Path.Combine("SmartStorage", "Attachments", Ind.ToString() + edittedFileExt + ".gz"), zip.CompressFile(enc.Encryption(OriginalFilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + Ind.ToString()) + TempOldName + edittedFileExt)), Path.Combine(outputFolder, "Comp_" + Util.UserId.ToString() + Ind + TempOldName + edittedFileExt)));
                                                            }
                                                            if (Ws.IfExist(FinalOrgFile3))
                                                            {
                                                                Ws.DeleteFile(FinalOrgFile3);
                                                                Ws.Set(OldAttachOrgFile, Path.Combine(outputFolder, "OldoriginalMedia" + Ind.ToString() + Util.UserId.ToString() + TempOldName + edittedFileExt));
                                                                FinalOrgFile3 = Ws.Set(Path.Combine("SmartStorage", "Attachments", Ind.ToString() + edittedFileExt), enc.Encryption(OriginalFilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + TempOldName + edittedFileExt)));
                                                            }
                                                            if (Ws.IfExist(FinalOrgFile4))
                                                            {
                                                                Ws.DeleteFile(FinalOrgFile4);
                                                                Ws.Set(OldAttachConvertFile, Path.Combine(outputFolder, "OldConvertedAttachMedia" + Ind.ToString() + Util.UserId.ToString() + TempOldName + ConvExt));
                                                                FinalOrgFile3 = Ws.Set(Path.Combine("SmartStorage", "Attachments", Ind.ToString() + edittedFileExt), enc.Encryption(OriginalFilePath, Path.Combine(outputFolder, Path.GetFileName("Enc_" + Util.UserId.ToString() + "_" + DocID.ToString()) + TempOldName + edittedFileExt)));
                                                            }
                                                        }

                                                        #endregion
                                                    }
                                                }

                                                #endregion
                                            }
                                            catch (Exception ex)
                                            {
                                                // Any failure while writing the files clears flag,
                                                // and the restore and rollback in finally follow.
                                                Util.LogException(ex, _con);
                                                flag = false;
                                            }
                                            finally
                                            {
                                                if (flag)
                                                {
                                                    // Commit only after every file was written. The form
                                                    // then clears its per-save state and reloads the
                                                    // saved document from the database.
                                                    trans3.Commit();
                                                    if (!SaveMood.Equals("Silent"))
                                                    {
                                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                    }
                                                    this.newAnnotations.Clear();
                                                    DeleteDocFolders();
                                                    IntegSaveSuccess = true;
                                                    IntegSaveFileID = DocID;
                                                    this.DialogResult = DialogResult.OK;
                                                    // The per-attachment flag lists are cleared before
                                                    // the reload, so the marks of this save do not apply
                                                    // to the attachments loaded next.
                                                    IsNewVersionAttach.Clear();
                                                    IsNewAttach.Clear();
                                                    AttachNameModified.Clear();
                                                    AttachRotationModified.Clear();
                                                    ClearAllFields();
                                                    FreeVariables();
                                                    FreeMemory();
                                                    FreeViewMemory();
                                                    CreatViewFolder();
                                                    GetFilePro(DocID);
                                                    GetFileFields(DocID); // add fields
                                                    GetDocumentName();
                                                    GetFileKeyWords(DocID);
                                                    GetFieldsCoord();
                                                    GetClassAttach_NEW();
                                                    // The reloaded form is put back into view state:
                                                    // field values read-only, the change option
                                                    // selected, Append_Flag reset and Save disabled
                                                    // until something changes again.
                                                    rgv_addField.Columns["Value"].ReadOnly = true;
                                                    SetAddDeleteButtons();
                                                    rbtn_ChangeDoc.Checked = true;
                                                    Append_Flag = 0;
                                                    tsmi_Save.Enabled = false;
                                                }
                                                else
                                                {
                                                    #region wbfile
                                                    // On failure the archived copies at the last
                                                    // assigned Versions paths are deleted. The main PDF
                                                    // and compressed original are restored from backups
                                                    // named with MainTempOldName and MainFileExt, then
                                                    // the transaction is rolled back.
                                                    if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                                    {
                                                        if (File.Exists(OldAttachPDFFile))
                                                        {
                                                            File.Delete(OldAttachPDFFile);
                                                        }
                                                        if (File.Exists(OldAttachAvdFile + ".gz"))
                                                        {
                                                            File.Delete(OldAttachAvdFile + ".gz");
                                                        }
                                                        if (File.Exists(OldAttachOrgFile + ".gz"))
                                                        {
                                                            File.Delete(OldAttachOrgFile + ".gz");
                                                        }
                                                        if (File.Exists(Path.Combine(outputFolder, "OldPDfFile" + DocID.ToString() + Util.UserId.ToString() + MainTempOldName + ".pdf")))
                                                        {
                                                            File.Copy(Path.Combine(outputFolder, "OldPDfFile" + DocID.ToString() + Util.UserId.ToString() + MainTempOldName + ".pdf"), Path.Combine(rootpath, "SmartStorage", "Docs", DocID + ".pdf"), true);
                                                        }
                                                        if (File.Exists(Path.Combine(outputFolder, "OldAvdFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".avd.gz")))
                                                        {
                                                            File.Copy(Path.Combine(outputFolder, "OldAvdFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".avd.gz"), FinalAVDFile, true);
                                                        }
                                                        if (File.Exists(Path.Combine(outputFolder, "OldoriginalFile" + DocID.ToString() + Util.UserId.ToString() + MainTempOldName + MainFileExt + ".gz")))
                                                        {
                                                            File.Copy(Path.Combine(outputFolder, "OldoriginalFile" + DocID.ToString() + Util.UserId.ToString() + MainTempOldName + MainFileExt + ".gz"), Path.Combine(rootpath, "SmartStorage", "Docs", DocID + MainFileExt + ".gz"), true);
                                                        }
                                                    }
                                                    else if (Util.StorageMethod.Equals("File System-Web Service"))
                                                    {
                                                        if (Ws.IfExist(OldAttachPDFFile))
                                                        {
                                                            Ws.DeleteFile(OldAttachPDFFile);
                                                        }
                                                        if (Ws.IfExist(OldAttachAvdFile + ".gz"))
                                                        {
                                                            Ws.DeleteFile(OldAttachAvdFile + ".gz");
                                                        }
                                                        if (Ws.IfExist(OldAttachOrgFile + ".gz"))
                                                        {
                                                            Ws.DeleteFile(OldAttachOrgFile + ".gz");
                                                        }
                                                        if (File.Exists(Path.Combine(outputFolder, "OldPDfFile" + DocID.ToString() + Util.UserId.ToString() + MainTempOldName + ".pdf")))
                                                        {
                                                            if (Ws.IfExist(Path.Combine("SmartStorage", "Docs", DocID + ".pdf")))
                                                                Ws.DeleteFile(Path.Combine("SmartStorage", "Docs", DocID + ".pdf"));
                                                            Ws.Set(Path.Combine("SmartStorage", "Docs", DocID + ".pdf"), Path.Combine(outputFolder, "OldPDfFile" + DocID.ToString() + Util.UserId.ToString() + MainTempOldName + ".pdf"));
                                                        }
                                                        if (File.Exists(Path.Combine(outputFolder, "OldAvdFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".avd.gz")))
                                                        {
                                                            Ws.Set(FinalAVDFile, Path.Combine(outputFolder, "OldAvdFile" + DocID.ToString() + Util.UserId.ToString() + TempOldName + ".avd.gz"));
                                                        }
                                                        if (File.Exists(Path.Combine(outputFolder, "OldoriginalFile" + DocID.ToString() + Util.UserId.ToString() + MainTempOldName + MainFileExt + ".gz")))
                                                        {
                                                            if (Ws.IfExist(Path.Combine("SmartStorage", "Docs", DocID + MainFileExt + ".gz")))
                                                                Ws.DeleteFile(Path.Combine("SmartStorage", "Docs", DocID + MainFileExt + ".gz"));
                                                            Ws.Set(Path.Combine("SmartStorage", "Docs", DocID + MainFileExt + ".gz"), Path.Combine(outputFolder, "OldoriginalFile" + DocID.ToString() + Util.UserId.ToString() + MainTempOldName + MainFileExt + ".gz"));
                                                        }
                                                    }
                                                    #endregion
                                                    // The rollback follows the file restore. The error
                                                    // message appears only when no specific message was
                                                    // shown earlier.
                                                    trans3.Rollback();
                                                    if (flagemessageshown == 0)
                                                    {
                                                        if (!SaveMood.Equals("Silent"))
                                                        {
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء حفظ النسخة الجديدة");
                                                        }
                                                        this.DialogResult = DialogResult.OK;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Under database storage the content already lives in the
                                        // rows, so the commit, the state clearing and the reload
                                        // happen without any file work.
                                        trans3.Commit();
                                        if (!SaveMood.Equals("Silent"))
                                        {
                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                        }
                                        this.DialogResult = DialogResult.OK;
                                        this.newAnnotations.Clear();
                                        DeleteDocFolders();
                                        IntegSaveSuccess = true;
                                        IntegSaveFileID = DocID;
                                        IsNewVersionAttach.Clear();
                                        IsNewAttach.Clear();
                                        AttachNameModified.Clear();
                                        AttachRotationModified.Clear();
                                        ClearAllFields();
                                        FreeVariables();
                                        FreeMemory();
                                        FreeViewMemory();
                                        CreatViewFolder();
                                        GetFilePro(DocID);
                                        GetFileFields(DocID); // add fields
                                        GetDocumentName();
                                        GetFileKeyWords(DocID);
                                        GetFieldsCoord();
                                        GetClassAttach_NEW();
                                        rgv_addField.Columns["Value"].ReadOnly = true;
                                        SetAddDeleteButtons();
                                        rbtn_ChangeDoc.Checked = true;
                                        Append_Flag = 0;
                                        tsmi_Save.Enabled = false;
                                    }
                                    // Close runs whenever the database stage succeeded, including
                                    // when the later file stage rolled back.
                                    this.Close();
                                }
                                else
                                {
                                    // The database stage failed: trans3 is rolled back and
                                    // IntegSaveSuccess is false. The dialog result is set only
                                    // when no specific message was already shown.
                                    trans3.Rollback();
                                    IntegSaveSuccess = false;
                                    if (flagemessageshown == 0)
                                    {
                                        if (!SaveMood.Equals("Silent"))
                                            ArchiveMessageBox.Show("حدث خطأ اثناء حفظ النسخة الجديدة");
                                        this.DialogResult = DialogResult.OK;
                                    }
                                }
                                #endregion
                            }

                        }

                    }
                    else
                    {
                        // The main file is still pending, so no new version is allowed. A message
                        // is shown unless silent, and the transaction opened for the checks is
                        // rolled back.
                        if(!SaveMood.Equals("Silent"))
                          ArchiveMessageBox.Show("الملف الحالي قيد المعالجة ، لا يمكنك اضافة اصدار جديد له قبل الانتهاء من معالجته");
                        this.DialogResult = DialogResult.OK;
                        trans3.Rollback();
                    }

                    #endregion

                }
            }
            catch (Exception ex)
            {
                // Exceptions that escape every inner handler are logged with _con and answered
                // with the field-length message. This includes the deliberate throw when saveflag
                // is 1.
                Util.LogException(ex, _con);
                if(!SaveMood.Equals("Silent"))
                  ArchiveMessageBox.Show("يرجى التاكد من طول قيمة الحقل");
            }
        }
    }
}
