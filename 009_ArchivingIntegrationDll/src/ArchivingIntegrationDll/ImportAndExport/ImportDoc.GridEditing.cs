/*
 * Handles the editing side of the document import form: the field-value grid (rgv_addField), the
 * keyword grid (radGridView1), deferred loading, switching between main-document and attachment
 * mode, background browsing into a PDF, and teardown on close. Field edits are stored in
 * FieldsValues by grid row index and compared with FiledsOldValues, and in mode 2 changed fields
 * are flagged in IsNewVersionField by field ID. Loading starts from a 3-second timer set in the
 * Load event, which runs Init and then loaddd once. Browsing runs on backgroundWorker2, and its
 * completion handler opens the resulting PDF and picks the attachment, append-pages or ordinary
 * document path. The mood field selects behaviour throughout, and the shown code tests the values
 * 1 to 4.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Telerik.WinControls.UI;
using System.IO;
using System.Data;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using ArchivingIntegrationDll.Scanning;
using AxDPVActiveXLib;
using AxWMPLib;
using System.Timers;
using Telerik.WinControls.UI.Docking;
using System.Drawing;
using Microsoft.Win32;
using Dynamsoft.DotNet.TWAIN;
using DebenuPDFLibraryDLL1111;



namespace ArchivingIntegrationDll.ImportAndExport
{
    partial class ImportDoc : System.Windows.Forms.Form
    {

        #region Form Events

        /// <summary>
        /// Hooks key handlers onto the cell editor and, for column index 2, records the edited row
        /// in rowIndex when the name in column 1 is one of the known FieldName entries.
        /// </summary>
        private void rgv_addField_CellBeginEdit(object sender, Telerik.WinControls.UI.GridViewCellCancelEventArgs e)
        {
            // Kept in _gridEditor so CellEndEdit can detach the same handlers from the same editor
            // element.
            _gridEditor = rgv_addField.ActiveEditor as Telerik.WinControls.UI.BaseGridEditor;
            if (_gridEditor != null)
            {
                // The editor element itself is hooked so keystrokes typed inside the cell editor
                // reach rgv_addField_KeyDown and rgv_addField_KeyPress.
                var texteditor = ((BaseInputEditor)_gridEditor).EditorElement as Telerik.WinControls.RadItem;
                texteditor.KeyDown += new KeyEventHandler(rgv_addField_KeyDown);
                texteditor.KeyPress += new KeyPressEventHandler(rgv_addField_KeyPress);
            }

            // rowIndex changes only when the name matches; otherwise it keeps the value from an
            // earlier edit.
            if (e.RowIndex > -1 && e.ColumnIndex == 2)
            {
                string FieldName_ = rgv_addField.Rows[e.RowIndex].Cells[1].Value.ToString();
                for (int i = 0; i < FieldName.Count; i++)
                {
                    if (FieldName[i].ToString().Equals(FieldName_))
                    {

                        rowIndex = e.RowIndex;

                        break;
                    }
                }
            }

        }
        /// <summary>
        /// Detaches the editor key handlers, then, for the "Value" column of a date-time field,
        /// parses the typed text, stores it as a server-format short date and marks whether it
        /// differs from the original value.
        /// </summary>
        private void rgv_addField_CellEndEdit(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            if (_gridEditor != null)
            {
                var texteditor = ((BaseInputEditor)_gridEditor).EditorElement as Telerik.WinControls.RadItem;
                // Removal with a new delegate works because delegates compare equal by target and
                // method, so this undoes the += made in CellBeginEdit.
                texteditor.KeyDown -= new KeyEventHandler(rgv_addField_KeyDown);
                texteditor.KeyPress -= new KeyPressEventHandler(rgv_addField_KeyPress);
                SolvedFirstLetter = false;
            }
            // Cleared so a later end-edit with no matching begin-edit does not detach handlers
            // again.
            _gridEditor = null;


            if (e.RowIndex > -1 && e.Column.Name.Equals("Value"))
            {

                string FieldName_ = rgv_addField.Rows[e.RowIndex].Cells["Field"].Value.ToString();
                // j defaults to 0, so when the field name is not found, ValueType[0] decides the
                // type check and rowIndex keeps its previous value.
                int j = 0;
                for (int i = 0; i < FieldName.Count; i++)
                {
                    if (FieldName[i].ToString().Equals(FieldName_))
                    {
                        j = i;
                        rowIndex = e.RowIndex;
                        break;
                    }
                }

                // Only fields whose ValueType text equals this Arabic date-time type name are
                // normalised; other types stay as typed.
                if (ValueType[j].ToString().Equals("تاريخ وقت"))
                {
                    try
                    {
                        // Convert.ToDateTime parses with the current culture; unparsable text
                        // throws FormatException and a null cell value throws
                        // NullReferenceException, and both reach the catch below, which shows the
                        // entry-format message.
                        dateTimeValue = Convert.ToDateTime(rgv_addField.CurrentCell.Value.ToString());
                        // When CheckConvertDatetime returns false, a different message is shown
                        // and the cell keeps the typed text.
                        if (CheckConvertDatetime(dateTimeValue))
                        {
                            // FieldsValues is keyed by grid row index, so an existing key means
                            // this row already has a recorded value.
                            if (FieldsValues.ContainsKey(rowIndex) == true)
                            {
                                DateTime dateTime1 = ConvertToSeverDateTimeFormate(dateTimeValue);
                                // Comparison uses short-date strings, so the time part is dropped:
                                // two values on the same day with different times compare equal
                                // and the field counts as unchanged.
                                if (FiledsOldValues[rowIndex].ToString().Equals(dateTime1.ToShortDateString()))
                                {

                                    // Matching the original clears the flag, so editing a field
                                    // back to its stored value removes an earlier change mark.
                                    IsNewVersionField[FieldID[rowIndex].ToString()] = false;
                                }
                                else
                                {
                                    IsNewVersionField[FieldID[rowIndex].ToString()] = true;
                                    FieldsValues[rowIndex] = dateTime1.ToShortDateString();
                                }

                            }
                            else
                            {
                                // The first recorded value for a row is stored without touching
                                // IsNewVersionField.
                                DateTime dateTime1 = ConvertToSeverDateTimeFormate(dateTimeValue);

                                FieldsValues.Add(rowIndex, dateTime1.ToShortDateString());
                            }


                            // The cell is rewritten as the server-format short date, so the grid
                            // shows the same string that was stored.
                            rgv_addField.CurrentCell.Value = ConvertToSeverDateTimeFormate(dateTimeValue).ToShortDateString();
                        }
                        else
                        {
                            ArchiveMessageBox.Show("الرجاء التاكد من صيغة التاريخ والوقت");
                        }
                    }
                    catch (Exception ex)
                    {
                        ArchiveMessageBox.Show("الرجاء التاكد من ادخال التاريخ بالشكل الصحيح");
                    }

                }
            }

        }

        /// <summary>
        /// Deletes the working folder, disposes the worker, dock panels, viewers and scanner,
        /// closes the connection and removes this form from the open-forms registry before the base
        /// close runs.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            DeleteCreatedFolder();
            _DataWorker.Dispose();


            DisposeObjects();
               documentContainer1.Dispose();
                radDock1.Dispose();
            backgroundWorker1.Dispose();
            backgroundWorker2.Dispose();
                toolWindow1.Dispose();
                toolWindow2.Dispose();
            debenuPDFViewer.Dispose();
            // Util.dynamicDotNetTwain is a shared static field that loaddd assigns again on each
            // load, so the instance disposed here is the one this form created.
            Util.dynamicDotNetTwain.Dispose();
            WM_Player.Dispose();

        

            // Closed after the disposals; nothing may use _con after this point, including the log
            // transaction in tsmi_attaches_Click.
            _con.Close();

            
            // Util.DocumentsForms maps the mood, as text, to a Hashtable of open forms keyed by
            // DocID text; the entry for this DocID is removed so the registry no longer lists this
            // form.
            if (Util.DocumentsForms.ContainsKey(mood.ToString()))
            {
                Hashtable FormsDic = Util.DocumentsForms[mood.ToString()] as Hashtable;
                if (FormsDic.ContainsKey(DocID.ToString()))
                {
                    FormsDic.Remove(DocID.ToString());
                }
            }
            GC.Collect();
            GC.Collect();
            GC.Collect();
            base.Dispose();
            base.OnClosed(e);
        }







        /// <summary>
        /// Sets the dock panel captions and strips the Close and AutoHide caption buttons so
        /// neither panel can be closed or auto-hidden; only mood 1 sets a caption on toolWindow2.
        /// </summary>
        private void SetDocPanelsProp()
        {
            toolWindow1.Text = "عرض الوثيقة";
            if (mood == 1)
            {
                toolWindow2.Text = "ادخال بيانات الوثيقة";
            }

            // "& ~flag" clears just that bit of the flags value and leaves any other caption
            // buttons in place.
            toolWindow1.ToolCaptionButtons = toolWindow1.ToolCaptionButtons & ~ToolStripCaptionButtons.Close;
            toolWindow2.ToolCaptionButtons = toolWindow2.ToolCaptionButtons & ~ToolStripCaptionButtons.Close;
            toolWindow1.ToolCaptionButtons = toolWindow1.ToolCaptionButtons & ~ToolStripCaptionButtons.AutoHide;
            toolWindow2.ToolCaptionButtons = toolWindow2.ToolCaptionButtons & ~ToolStripCaptionButtons.AutoHide;
        }

        /// <summary>
        /// F3 is a save shortcut that only acts when the save menu item is visible and enabled, but
        /// it is consumed (returns true) either way, so F3 never reaches child controls.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F3)
            {
                if (tsmi_Save.Visible && tsmi_Save.Enabled)
                {
                    // Called with null sender and args, so tsb_Save_Click must not depend on them.
                    tsb_Save_Click(null, null);
                }
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Defers the real loading by 3 seconds on a WinForms timer, whose Tick runs on the UI
        /// thread, so the form is shown before Init and loaddd run.
        /// </summary>
        private void ImportDoc_Load(object sender, EventArgs e)
        {
            tttt = new System.Windows.Forms.Timer();
            tttt.Interval = 3000;
            tttt.Tick += new EventHandler(Tttt_Tick);
            tttt.Enabled = true;
            tttt.Start();

        }

        private void Tttt_Tick(object sender, EventArgs e)
        {

            // Stopped first so the tick runs only once; without this, Init and loaddd would repeat
            // every 3 seconds.
            tttt.Stop();
            Init();
            loaddd();
            

        }

        /// <summary>
        /// Does nothing unless show is true; with scanMode 1 it first builds the attachment table
        /// and loads class, fields and document name into the grid, then sets up the panels, grids,
        /// viewer events, scanner and mode-specific layout.
        /// </summary>
        internal void loaddd()
        {
            if (show == true)
            {
                if (scanMode == 1)
                {
                    // Columns are untyped and named exactly as written here, including the
                    // spelling "Requried", so code reading them must use these names.
                    dt_Attaches = new DataTable();
                    dt_Attaches.Columns.Add("RowID");
                    dt_Attaches.Columns.Add("AttachID");
                    dt_Attaches.Columns.Add("Type");
                    dt_Attaches.Columns.Add("Requried");
                    dt_Attaches.Columns.Add("AttachName");
                    dt_Attaches.Columns.Add("ExtentionID");
                    dt_Attaches.Columns.Add("Extention");
                    dt_Attaches.Columns.Add("CreationUser");
                    dt_Attaches.Columns.Add("ModificationUser");
                    dt_Attaches.Columns.Add("AvdPath");
                    dt_Attaches.Columns.Add("PdfPath");
                    dt_Attaches.Columns.Add("OrgPath");
                    dt_Attaches.Columns.Add("InputPath");
                    dt_Attaches.Columns.Add("OutputPath");
                    dt_Attaches.Columns.Add("Deleted");
                    dt_Attaches.Columns.Add("DocType");

                    pathtosave();
                    CreateMainFolder();
                    this.tsmi_ViewCustom.Visible = false;
                    GetClassNameAndFolderName();
                    GetClassFields();
                    GetDocumentName();

                    // AddFieldsToGrid runs after the class, field and document-name lookups above.
                    AddFieldsToGrid();
                }
                SetDocPanelsProp();

                SetGridTextAlignment(rgv_addField);
                SetGridTextAlignment(radGridView1);

                
                ViewerEvents();

                MouseEvents(this.msrp_contentToolBar);

                this.rgv_addField.Focus();

                 label2.Visible = false;
                rtbx_docDesc.Visible = false;

                // A fresh scanner object is created on the shared Util field on each load and
                // disposed again in OnClosed.
                Util.dynamicDotNetTwain = new DynamicDotNetTwain("YOUR_DYNAMIC_DOTNET_TWAIN_LICENSE_KEY");
                SetGridTextAlignment(rgv_addField);
                SetGridTextAlignment(radGridView1);

                // Scanned pages are loaded only in multi-document scanning with a non-empty scan
                // path.
                if (Util.ISMultiDocumnetsScanning == true && scannedImagesPath != "")
                {
                    LoadScannedMultiDocuments(documentPagesCount, scannedImagesPath);

                }

                ViewerEvents();
                SetDocPanelsProp();
                FillScanningSources();

                if (Util.SelectedLang == Util.English)
                {
                    tsmi_attaches.Text = "Add Attachments";
                }

                // In modes 3 and 4 the keyword grid hides column 1 and adds its width to column 2,
                // keeping the total width; the class and folder buttons are hidden and their text
                // boxes take the document name box's width and X position.
                if (mood == 4 || mood == 3)
                {
                    radGridView1.Columns[1].IsVisible = false;
                    radGridView1.Columns[2].Width = radGridView1.Columns[2].Width + radGridView1.Columns[1].Width;
                    btn_className.Visible = false;
                    tbx_className.Width = txt_docName.Width;
                    tbx_className.Location = new Point(txt_docName.Location.X, tbx_className.Location.Y);

                    btn_folderName.Visible = false;
                    txt_folderName.Width = txt_docName.Width;
                    txt_folderName.Location = new Point(txt_docName.Location.X, txt_folderName.Location.Y);

                }

                

                Util.AddPagesMode = false;
     
                // The name box is read-only unless Util.AllowModifiyFileName is set, and it is
                // enabled only in modes 1 and 2 with that setting; every other mode disables it.
                txt_docName.ReadOnly = !Util.AllowModifiyFileName;
                if(mood==2||mood==1)
                {
                     txt_docName.Enabled=Util.AllowModifiyFileName;
                }
                else
                {
                     txt_docName.Enabled=false;
                }

            }
        }


        /// <summary>
        /// Toggles between attachment mode and main-document mode: leaving attachment mode restores
        /// captions, tooltips, the grid and the original file path, while entering it saves the
        /// main document's name, extension, path and type before switching.
        /// </summary>
        public void tsmi_attaches_Click(object sender, EventArgs e)
        {
            
            if (InsertMode == insertMode.Attachment)
            {
                InsertMode = insertMode.Document;
                if (mood == 4)
                {
                    ShowNextPrev();
                    this.Text = "تفاصيل الوثيقة";
                    tsmi_attaches.Text = "عرض المرفقات";
                    DetailsDocToolTips();

                }
                else if (mood == 1)
                {
                    this.Text = "إضافة وثائق";
                    tsmi_attaches.Text = "اضافة مرفقات";
                    InsertDocToolTips();
                }
                else if (mood == 2)
                {
                    this.Text = "تعديل الوثيقة";
                    tsmi_attaches.Text = " تعديل المرفقات";
                    ShowNextPrev();
                    EditDocToolTips();
                }
                else if (mood == 3)
                {
                    this.Text = "اضافة اصدار جديد";
                    tsmi_attaches.Text = "  المرفقات";
                    ShowNextPrev();
                    InsertDocToolTips();
                }

                // OriginalFilePath gets back the value saved in TempOriginalfilepath when
                // attachment mode was entered.
                rgv_addField = TempGrid;
                OriginalFilePath = TempOriginalfilepath;
                BackToMainDocMode();

              
            }
            else
            {
                tsmi_attaches.Text = "الملف الرئيسي";
                this.Text = "المرفقات";
                if (mood == 3)
                {
                    this.Text = "اضافة اصدار جديد";
                }

                if (mood == 2)
                {
                    this.Text = "تعديل المرفقات";
                    EditAttachToolTips();
                }

                if (mood == 4)
                {
                    DetailsAttachToolTips();
                    // In mode 4, viewing attachments writes a log entry in its own transaction; if
                    // logging fails the transaction is rolled back and no message is shown.
                    ELNONO_DB_Classes.ELNONO_Transaction myTransaction = _con.BeginTransaction();

                    if (!Util.AddToLogFile(_con, myTransaction, Util.UserId, Util.GetTimeFromServer(_con, myTransaction), Util.OperationAr.عرض_التفاصيل, Util.TransTypeAr.مرفق, DocID, ""))
                    {
                        myTransaction.Rollback();
                    }
                    else
                    {
                        myTransaction.Commit();
                    }

                }

                if (mood == 1)
                {
                    InsertAttachToolTips();
                }
                HideNextPrev();
                InsertMode = insertMode.Attachment;

                // Both branches set TempMainFileName from FinalPDFName; only modes other than 1
                // also reset FirstFill to 0.
                if (mood != 1)
                {
                    FirstFill = 0;
                    TempMainFileName = FinalPDFName ;
                }
                else
                {
                    TempMainFileName = FinalPDFName;
                }
                // For audio or video main files the media name replaces the PDF name.
                if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                {
                   TempMainFileName = FinalMediaName;
                }
                // A null extension is saved as an empty string.
                tempMainExtension = extension == null? "" : extension;
                tempMainFilePath = FilePath ;
                TempFileType = FileType;
                TempOriginalfilepath = OriginalFilePath;
                InitializeAtachMode();
            }
        }

        private void ckb_empty_CheckedChanged(object sender, EventArgs e)
        {
       }


        private void ConvertImageToPDF(string InputFile)
        {
  
        }

        private void tsmi_attaches_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsmi_attaches_MouseLeave(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Refreshes the PDF viewer, then starts the background browse only when the worker is
        /// idle; a call while it is busy shows no new progress form and starts nothing.
        /// </summary>
        private void StartBrowsingProcess()
        {

            Util.RefreshDebenu(PDFDoc, this.debenuPDFViewer);

            if (!backgroundWorker2.IsBusy)
            {
                alert = new AlertForm(3);
                alert.Show();
                
                backgroundWorker2.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread; in attachment mode the input and output folders are switched
        /// to the attachment folders before browsing, and the worker is stored in this.worker so
        /// the browse methods can reach it.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            if (InsertMode == insertMode.Attachment)
            {
                inputFolder = InputFolder_Attach;
                outputFolder = OutPutFolder_Attach;
            }
            this.worker = sender as BackgroundWorker;
            // isFile 1 selects file browsing; any other value selects image browsing.
            if (isFile == 1)
            {
                BrowsFile();
            }
            else
            {
                BrowsImage();

            }
        }

        /// <summary>
        /// Runs on the UI thread, showing the percentage both as text and on the progress bar.
        /// </summary>
        private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.alert.Message = e.ProgressPercentage.ToString() + "%";
            this.alert.ProgressValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork; sets a result message, closes the progress form,
        /// then loads the PDF by one of three paths: attachment mode, adding pages to a new version
        /// (mode 3), or an ordinary document.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (e.Error != null)
            {
                alert.Message = "حدث خطأ اثناء انشاء الوثيقة";
            }
            else
            {
                alert.Message = "تم انشاء الوثيقة بنجاح";
            }

            this.alert.Close();

            if (InsertMode == insertMode.Attachment)
            {
                // The attachment PDF is named after the user ID: with output folder Out and user
                // ID 7 the viewer opens Out\7.pdf.
                Attach_Flag = 1;
                SetFileName(Path.GetFileNameWithoutExtension(File_name), extension);
                SetBinaryData(Util.UserId.ToString());

                debenuPDFViewer.OpenFile(OutPutFolder_Attach + "\\" + Util.UserId + ".pdf");
                (PDFDoc).LoadFromFile((OutPutFolder_Attach + "\\" + Util.UserId + ".pdf"),"");
                AttachPDFName = OutPutFolder_Attach + "\\" + Util.UserId + ".pdf";
                OldPDFPath = AttachPDFName;
                this.Temp_PDFFile = AttachPDFName;

                rbtn_ChangeDoc.Text = "استبدال مرفق";
                SetAddDeleteButtons();
                SetENabledButtons();
                rbtn_ChangeDoc.Checked = true;
                // Calling the click handler directly with nulls applies the replace-document state
                // after the radio button is checked.
                rbtn_ChangeDoc_Click(null,null); 

                if (mood == 3)
                {
                    tsmi_Save.Enabled = true;
                }
            }

            else
                if (mood == 3 && ExchangeType == NewVersionMode.AddPages)
                {


                    // Add-pages path: the first append merges the new pages into OldPDFPath, later
                    // appends into Temp_PDFFile, so pages keep accumulating; the result is always
                    // Final plus the user ID plus .pdf in outputFolder.
                    extension = tempExtension;
                    if (this.First_TIme_Append == 0)
                    {
                        Util.Append_File(OldPDFPath, FinalPDFName, outputFolder, AppendStartPage);
                        Append_Flag_Ready = 1;
                        debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");

                        Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                        this.First_TIme_Append = 1;
                    }
                    else
                    {
                            Util.Append_File(Temp_PDFFile, FinalPDFName, outputFolder,AppendStartPage);
                        Append_Flag_Ready = 1;
                            debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");

                        Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                    }
                    // FinalPDFName now points at the merged file, so later code uses the combined
                    // document.
                    FinalPDFName = outputFolder + "\\Final" + Util.UserId + ".pdf";

                        // Input files are deleted once the merge has been written.
                        DeleteInputFiles();
                    tsmi_Save.Enabled = true;
                    DisableInsertControls();
                }
                else
                {
                   // Ordinary path: viewer and PDFDoc load the same output file, and OldPDFPath
                   // and Temp_PDFFile are reset to it so a later append starts from this document.
                   debenuPDFViewer.OpenFile(outputFolder + "\\" + Util.UserId + ".pdf");
          

                   (PDFDoc).LoadFromFile((outputFolder + "\\" + Util.UserId + ".pdf"), "");
                    FinalPDFName = outputFolder + "\\" + Util.UserId + ".pdf";
                    OldPDFPath = FinalPDFName;
                    Temp_PDFFile = OldPDFPath;

                    tsmi_Save.Enabled = true;
                    SetAddDeleteButtons();
                    SetENabledButtons();
                    rbtn_ChangeDoc.Checked = true;
                    rbtn_ChangeDoc_Click(null,null); 

                }

            // In mode 3 any completed document browse marks the document as changed.
            if (mood == 3 && InsertMode == insertMode.Document)
            {
                DocChnagedFlag = true;
            }

            UpdateControls();
        }


        private void rgv_addField_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Validates an edited keyword and, if accepted, replaces the old keyword in Keywords; a
        /// rejected edit shows a message, styles the cell and writes SelectedKeyWord back.
        /// </summary>
        private void radGridView1_CellValueChanged(object sender, GridViewCellEventArgs e)
        {

            // Writing SelectedKeyWord back fires this event again; flagrepeated 1 makes that
            // second call skip validation and reset the flag to 0.
            if (e.RowIndex != -1 && flagrepeated == 0)
            {
                if (e.Column.Name == "KeyWord")
                {
                    if (radGridView1.Rows[e.RowIndex].Cells["KeyWord"].Value != null)
                    {
                        if (!CheckIfEmptyOrWhiteSpace(radGridView1.Rows[e.RowIndex].Cells["KeyWord"]))
                        {
                            if (!CheckIfContainSymbols(radGridView1.Rows[e.RowIndex].Cells["KeyWord"]))
                            {

                                if (CheckIfKeyWordSingle(radGridView1.Rows[e.RowIndex].Cells["KeyWord"]))
                                {
                                    if (!CheckFieldNameFreq_edit(radGridView1.Rows[e.RowIndex].Cells["KeyWord"]))
                                    {
                                        // Every Keywords entry equal to the pre-edit keyword is
                                        // replaced by the new text, not just the first one.
                                        for (int i = 0; i < Keywords.Count; i++)
                                        {
                                            if (SelectedKeyWord.Equals(Keywords[i].ToString()))
                                            {
                                                flagrepeated = 0;
                                                Keywords[i] = radGridView1.Rows[e.RowIndex].Cells["KeyWord"].Value.ToString();
                                                DefaultCellStyle(radGridView1.Rows[e.RowIndex].Cells["KeyWord"]);
                                                tsmi_Save.Enabled = true;
                                            }
                                        }

                                    }
                                    else
                                    {

                                        flagrepeated = 1;
                                        ArchiveMessageBox.Show("الكلمة المفتاحية مدخلة مسبقا");
                                        StyleCell(radGridView1.Rows[e.RowIndex].Cells["KeyWord"]);
                                        radGridView1.Rows[e.RowIndex].Cells["KeyWord"].Value = SelectedKeyWord;
                                    }
                                }
                                else
                                {
                                    flagrepeated = 1;
                                    ArchiveMessageBox.Show("الكلمة المفتاحية لا يمكن ان تكون مركبة");
                                    StyleCell(radGridView1.Rows[e.RowIndex].Cells["KeyWord"]);
                                    radGridView1.Rows[e.RowIndex].Cells["KeyWord"].Value = SelectedKeyWord;
                                }
                            }
                            else
                            {
                                flagrepeated = 1;
                                ArchiveMessageBox.Show("الكلمة المفتاحية لا يمكن ان تحتوي على الرموز الاتيه \\ - / : * ?  < > |");
                                StyleCell(radGridView1.Rows[e.RowIndex].Cells["KeyWord"]);
                                radGridView1.Rows[e.RowIndex].Cells["KeyWord"].Value = SelectedKeyWord;
                            }
                        }
                        else
                        {
                            flagrepeated = 1;
                            ArchiveMessageBox.Show("لم يتم حفظ التعديل ، الرجاء ادخال الكلمة المفتاحية");
                            StyleCell(radGridView1.Rows[e.RowIndex].Cells["KeyWord"]);
                            radGridView1.Rows[e.RowIndex].Cells["KeyWord"].Value = SelectedKeyWord;
                        }
                    }
                    else
                    {
                        flagrepeated = 1;
                        ArchiveMessageBox.Show("لم يتم حفظ التعديل ، الرجاء ادخال الكلمة المفتاحية");
                        StyleCell(radGridView1.Rows[e.RowIndex].Cells["KeyWord"]);
                        radGridView1.Rows[e.RowIndex].Cells["KeyWord"].Value = SelectedKeyWord;
                    }
                }

            }
            else
            {
                flagrepeated = 0;
            }
  
        }

        private void radGridView1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the keyword of the newly current row in SelectedKeyWord, the value
        /// CellValueChanged writes back on rejection, and keeps the row selected; any exception,
        /// such as a null cell or value, is swallowed.
        /// </summary>
        private void radGridView1_CurrentCellChanged(object sender, CurrentCellChangedEventArgs e)
        {
            try
            {
                if (!e.NewCell.RowInfo.Equals(DBNull.Value))
                {
                    GridViewRowInfo CUrrentRow = e.NewCell.RowInfo as GridViewRowInfo;
                    if (CUrrentRow.Index != -1)
                    {
                        SelectedKeyWord = CUrrentRow.Cells["KeyWord"].Value.ToString();
                        if (e.NewCell.ColumnInfo.Name == "KeyWord")
                        {
                            SelectedKeyWord = e.NewCell.Value.ToString();

                        }


                        GridViewRowInfo OldRow = e.CurrentCell.RowInfo as GridViewRowInfo;
                        // When the current cell moves within the keyword column of the same row,
                        // the row is deselected and reselected; otherwise the new row is selected.
                        if (e.CurrentCell.ColumnInfo.Name == "KeyWord" && CUrrentRow.Index == OldRow.Index)
                        {
                            radGridView1.Rows[OldRow.Index].IsSelected = false;
                            radGridView1.Rows[OldRow.Index].IsSelected = true;
                        }
                        else
                        {
                            radGridView1.Rows[CUrrentRow.Index].IsSelected = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only in mode 2 while editing the "Value" column: clearing a required field cancels the
        /// edit, clearing an optional field stores "", and any field whose original value is
        /// non-empty is then flagged as a new version even if the value did not change.
        /// </summary>
        private void rgv_addField_CellValidating(object sender, Telerik.WinControls.UI.CellValidatingEventArgs e)
        {
            if (mood == 2 && rgv_addField.IsInEditMode)
            {
                if (e.RowIndex > -1)
                {
                    if (e.Column.Name == "Value")
                    {

                        if (e.ActiveEditor.Value != null && e.ActiveEditor.Value.Equals(""))
                        {
                            // Required is indexed by grid row and holds values whose text is
                            // "True".
                            if (Required[e.RowIndex].ToString().Equals("True"))
                            {
                                ArchiveMessageBox.Show("هذا الحقل اجباري لايمكنك تفريغه");
                                rgv_addField.CancelEdit();
                                e.Cancel = true;
                                return;

                            }
                            else if (e.ActiveEditor.Value != null && e.ActiveEditor.Value.Equals(""))
                            {
                                rgv_addField.CurrentRow.Cells["Value"].Value = "";
                            }

                        }

                        if (FiledsOldValues[e.RowIndex].ToString() != "")
                        {
                            IsNewVersionField[FieldID[e.RowIndex].ToString()] = true;
                        }

                    }
                 
                }
            }
        }

        /// <summary>
        /// Rebuilds each composite field from its sub-field values: AutoFieldNameAndSubIDs maps a
        /// field name to a Hashtable of sub-field ID to 1-based position, and SubFieldIDandValue
        /// gives each sub-field's text.
        /// </summary>
        private void UpdateAutoFieldsCells()
        {
            Hashtable TempHash = new Hashtable();
            string temp = "";
            foreach (string key in AutoFieldNameAndSubIDs.Keys)
            {
                temp = "";
                TempHash = AutoFieldNameAndSubIDs[key] as Hashtable;
                string[] ss = new string[TempHash.Count];

                foreach (int subID in TempHash.Keys)
                {
                    int _index = Convert.ToInt32(TempHash[subID].ToString());

                    if (SubFieldIDandValue.ContainsKey(subID))
                    {
                        // Positions are 1-based, so position 1 fills ss[0]; a position above the
                        // sub-field count throws IndexOutOfRangeException.
                        ss[_index - 1] = SubFieldIDandValue[subID].ToString();
                    }
                    else
                    {
                        ss[_index - 1] = "";

                    }
                }

                string DiC = "";
                // The FieldName index serves both as the FieldLang index and as the grid row, so
                // grid rows must follow FieldName order.
                int _index1 = FieldName.IndexOf(key);

                // Parts are joined with single spaces and empty parts skipped: for positions 1 to
                // 3 holding "A", "" and "C", an Arabic field gives "A C" and any other gives "C
                // A".
                if (FieldLang[_index1].Equals("Arabic"))//Right -> Left
                {
                    for (int i = 0; i < ss.Length; i++)
                    {
                        if (ss[i] != "")
                        {
                            temp = temp + DiC + ss[i];
                            DiC = " ";
                        }
                    }
                }
                else
                {

                    for (int i = ss.Length - 1; i >= 0; i--)// Lef -> Right
                    {
                        if (ss[i] != "")
                        {
                            temp = temp + DiC + ss[i];
                            DiC = " ";
                        }
                    }
                }

                string ss1 = "";
                if (rgv_addField.Rows[_index1].Cells["Value"].Value != null)
                    ss1 = rgv_addField.Rows[_index1].Cells["Value"].Value.ToString();
                // Mode 2 compares the rebuilt value with the original and flags changes; other
                // modes just store it.
                if (mood == 2)
                {
                    // A difference from the current cell sets the flag first, but when the row
                    // already has a FieldsValues entry, the comparison with the original value
                    // below decides the final flag.
                    if (!temp.Equals(ss1))
                    {
                        IsNewVersionField[FieldID[_index1].ToString()] = true;
                    }

                    if (FieldsValues.ContainsKey(_index1) == true)
                    {
                        if (FiledsOldValues[_index1].ToString().Equals(temp ))
                        {

                            IsNewVersionField[FieldID[_index1].ToString()] = false;
                        }
                        else
                        {
                            IsNewVersionField[FieldID[_index1].ToString()] = true;
                            FieldsValues[_index1] = temp;
                        }

                    }
                    else
                    {
                        
                        FieldsValues.Add(_index1, temp);
                    }

                }
                else
                {
                    if (FieldsValues.ContainsKey(_index1) == true)
                    {
                        FieldsValues[_index1] = temp;
                    }
                    else
                    {
                        FieldsValues.Add(_index1, temp);
                    }

                }


                // The cell is written last, and the naming check receives the new value.
                rgv_addField.Rows[_index1].Cells["Value"].Value = temp;
                CheckIfFieldisUsedInNaming(FieldName[_index1].ToString(), temp);
            }
            
        }
        #endregion
    }



}
