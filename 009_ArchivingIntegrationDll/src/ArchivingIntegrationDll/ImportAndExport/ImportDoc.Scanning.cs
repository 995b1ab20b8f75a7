/*
 * Brings new content into the ImportDoc form from three sources: PDFs or images picked in file
 * dialogs, a flatbed or feeder scan run through Util's TWAIN helpers, and a multi-document feeder
 * scan split across several forms. In add-pages mode each source is merged through
 * Util.Append_File or Util.Append_page into outputFolder\Final<UserId>.pdf, which is reopened in
 * debenuPDFViewer and kept in Temp_PDFFile. First_TIme_Append picks the base of the next merge, so
 * repeated inserts build on one running file. In other modes the handlers record the file type and
 * pass control to StartBrowsingProcess or LoadDocumentToPDFViewer. For attachments the resulting
 * PDF is also pushed into the current grid row, and SetENabledButtons then re-derives which insert
 * buttons stay usable.
 */
using ELNONO_DB_Classes;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using ArchivingIntegrationDll.Properties;

namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {
        #region Toolstrip events

        #region Insert New Document - Attachment

        #region Toolstrip new files
        private void tsmi_PDFDoc_Click(object sender, EventArgs e)
        {
            // In add-pages mode the picked PDF is merged into the current document at
            // AppendStartPage. In any other mode the handler only records the PDF type and starts
            // the ordinary browse flow.
            if (NewVersionMode.AddPages == ExchangeType)
            {
                SetFileDialogPro(PdfFiles);
                resultFiles = Dialog_Files.ShowDialog();
                if (resultFiles == DialogResult.OK)
                {
                    // The next dialog opens in the application's startup folder.
                    Dialog_Files.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\";
                    // Per-selection state is reset before the new pick is read; isFile = 1 marks
                    // file input, while the images handler sets 0.
                    isFile = 1;
                    File_name = "";
                    extension = "";
                    File_Count = 0;
                    pathes.Clear();
                    rgv_addField.ClearSelection();

                    File_name = Dialog_Files.FileName;
                    extension = Path.GetExtension(File_name);

                    // After this loop FilePath holds the last selected name, and File_Count is
                    // then set to 1 whatever the selection size.
                    foreach (string s in Dialog_Files.FileNames)
                    {
                        FilePath = s;
                    }
                    File_Count = 1;

                    // The first selected name becomes OriginalFilePath. CreateFolder and
                    // MovePDfTpOutPutFolder run before the append, which takes FinalPDFName as the
                    // pages to insert.
                    OriginalFilePath = Dialog_Files.FileNames[0].ToString();
                    CreateFolder();
                    MovePDfTpOutPutFolder();
                    // The first merge starts from OldPDFPath; later ones start from Temp_PDFFile,
                    // the previous merged output. For example, picking A then B gives Old+A, then
                    // (Old+A)+B, both written as Final<UserId>.pdf.
                    if (First_TIme_Append == 0)
                    {
                        Util.Append_File(OldPDFPath, FinalPDFName, outputFolder, AppendStartPage);
                        Append_Flag_Ready = 1;
                        debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                        Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                        First_TIme_Append = 1;
                    }
                    else
                    {
                        Util.Append_File(Temp_PDFFile, FinalPDFName, outputFolder, AppendStartPage);
                        Append_Flag_Ready = 1;
                        debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                        Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                    }
                    // After either branch, FinalPDFName and Temp_PDFFile both name the merged
                    // file, so saving and the next append read the same document.
                    FinalPDFName = outputFolder + "\\Final" + Util.UserId + ".pdf";
                    Temp_PDFFile = FinalPDFName;
                    UpdateControls();
                    if (insertMode.AddNewInCurrentTree == InsertMode)
                    {
                        DocChnagedFlag = true;
                    }
                    // Once the merged file exists, the input copies are removed, saving is enabled
                    // and further inserts are locked.
                    DeleteInputFiles();
                    tsmi_Save.Enabled = true;
                    DisableInsertControls();

                    // An attachment row takes the merged PDF as its content but keeps the picked
                    // file's base name and extension as its displayed name.
                    if (InsertMode == insertMode.Attachment)
                    {
                        AttachPDFName = FinalPDFName;
                        SetFileName(Path.GetFileNameWithoutExtension(File_name), extension);
                        SetBinaryData("Final");
                        // When mood is 3 and the current row is not a new attachment, the row is
                        // flagged as a new version. IsNewAttach entries go through ToString and
                        // Convert.ToBoolean, so each one must read as "True" or "False".
                        if (mood == 3 && !Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                        {
                            IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                        }
                    }
                }
                // This step lies outside the OK check, so the change-document radio button is
                // selected and its handler run even when the dialog was cancelled.
                rbtn_ChangeDoc.Checked = true;
                rbtn_ChangeDoc_Click(null, null);
            }
            else
            {
                SetFileDialogPro(PdfFiles);
                resultFiles = Dialog_Files.ShowDialog();
                if (resultFiles == DialogResult.OK)
                {
                    Dialog_Files.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\";
                    isFile = 1;
                    // A new document keeps its type on the form; otherwise the type goes into the
                    // DocType cell of the grid's current row, which therefore must exist.
                    if (InsertMode == insertMode.NewDoc)
                    {
                        FileType = FileAttType.PDF;
                    }
                    else
                    {
                        rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.PDF;
                    }
                    StartBrowsingProcess();
                }
            }
        }

        /// <summary>
        /// Same flow as the PDF handler, but several images can be added at once and they are
        /// appended as pages rather than as a file.
        /// </summary>
        private void tsmi_Images_Click(object sender, EventArgs e)
        {
            if (NewVersionMode.AddPages == ExchangeType)
            {
                SetImagesDialogPro();
                resultImages = Dialog_Images.ShowDialog();
                if (resultImages == DialogResult.OK)
                {
                    Dialog_Images.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\";
                    // FilePath is cleared rather than set, and counter restarts at 1 for the new
                    // batch.
                    FilePath = "";
                    File_name = "";
                    extension = "";
                    File_Count = 0;
                    pathes.Clear();
                    counter = 1;
                    rgv_addField.ClearSelection();
                    File_name = Dialog_Images.FileName;
                    extension = Path.GetExtension(File_name);

                    // Every selected image is counted and queued in pathes, which
                    // MoveImageToFolder then works from.
                    foreach (string s in Dialog_Images.FileNames)
                    {
                        File_Count++;
                        pathes.Add(s);
                    }
                    CreateFolder();
                    MoveImageToFolder();
                    if (First_TIme_Append == 0)
                    {
                        // Append_page is given inputFolder, the folder of moved images, instead of
                        // a single file; the base-file choice follows the same First_TIme_Append
                        // rule as the PDF handler.
                        Util.Append_page(OldPDFPath, inputFolder, outputFolder, AppendStartPage);
                        Append_Flag_Ready = 1;
                        debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                        Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                        First_TIme_Append = 1;
                    }
                    else
                    {
                        Util.Append_page(Temp_PDFFile, inputFolder, outputFolder, AppendStartPage);
                        Append_Flag_Ready = 1;
                        debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                        Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                    }
                    FinalPDFName = outputFolder + "\\Final" + Util.UserId + ".pdf";
                    Temp_PDFFile = FinalPDFName;
                    UpdateControls();
                    DeleteInputFiles();
                    tsmi_Save.Enabled = true;
                    DisableInsertControls();

                    if (InsertMode == insertMode.Attachment)
                    {
                        AttachPDFName = FinalPDFName;
                        SetFileName(Path.GetFileNameWithoutExtension(File_name), extension);
                        SetBinaryData("Final");
                        // Unlike the PDF handler, the attachment table is refreshed with FillDt
                        // after the row's data is set.
                        FillDt();
                        if (mood == 3 && !Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                        {
                            IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                        }
                    }
                    if (insertMode.AddNewInCurrentTree == InsertMode)
                    {
                        DocChnagedFlag = true;
                    }
                }

                rbtn_ChangeDoc.Checked = true;
                rbtn_ChangeDoc_Click(null, null);
            }
            else
            {
                SetImagesDialogPro();
                resultImages = Dialog_Images.ShowDialog();
                if (resultImages == DialogResult.OK)
                {
                    Dialog_Images.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\";
                    // isFile = 0 marks image input for the browse flow.
                    isFile = 0;
                    if (InsertMode == insertMode.NewDoc)
                    {
                        FileType = FileAttType.Image;
                    }
                    else
                    {
                        rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.Image;
                    }
                    StartBrowsingProcess();
                }
            }
        }

        #endregion

        #region Toolstrip Scanner
        /// <summary>
        /// Flatbed scan. AddPagesMode is cleared first so a true value from an earlier click does
        /// not carry over, then set only when mood is 3 in add-pages mode.
        /// </summary>
        private void tsbi_flat_Click(object sender, EventArgs e)
        {
            Util.AddPagesMode = false;
            if (mood == 3 && ExchangeType == NewVersionMode.AddPages)
            {
                Util.AddPagesMode = true;
            }
            Util.isScanFromFeeder = false;
            Util.ISMultiDocumnetsScanning = false;
            ScanSingleDocument();
        }
        /// <summary>
        /// Same as the flatbed handler except that the feeder is requested.
        /// </summary>
        private void tsbi_feeder_Click(object sender, EventArgs e)
        {
            Util.AddPagesMode = false;
            if (mood == 3 && ExchangeType == NewVersionMode.AddPages)
            {
                Util.AddPagesMode = true;
            }
            Util.isScanFromFeeder = true;
            Util.ISMultiDocumnetsScanning = false;
            ScanSingleDocument();
        }
        /// <summary>
        /// The feeder and multi-document flags are left to MultiDocumentsScanning, which sets both.
        /// </summary>
        private void tsbi_MultiDocs_Click(object sender, EventArgs e)
        {
            Util.AddPagesMode = false;
            if (mood == 3 && ExchangeType == NewVersionMode.AddPages)
            {
                Util.AddPagesMode = true;
            }
            MultiDocumentsScanning();
        }
        private void tsmi_selectScanner_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Connects the remote scanner on the port number and timeout from the application
        /// settings.
        /// </summary>
        private void ConectDevice()
        {
            USBinit.AutoConnect(Settings.Default.PortNumber.ToString(), "", Settings.Default.TimeOut, 1);
        }

        /// <summary>
        /// Disconnects only when the port reports a connection, so calling it with no open
        /// connection does nothing.
        /// </summary>
        private void disConectDevice()
        {
            if (USBinit.CheckConnected(Settings.Default.PortNumber.ToString()))
            {
                USBinit.AutoDisconnect(Settings.Default.PortNumber.ToString());
            }
        }

        /// <summary>
        /// Runs one scan into scanFolder and routes the result either into the running merged PDF
        /// (add-pages) or straight into the viewer. A remote scanner is connected before scanning
        /// and disconnected afterwards, each behind a modal wait dialog.
        /// </summary>
        private void ScanSingleDocument()
        {
            CreateFolder();
            if (InsertMode == insertMode.NewDoc)
            {
                scanMode = 1;
            }
            // When mood is 1, or mood is 3 with a change request, the scan is treated as a
            // single-document insert and written to outputFolder. Here the flag is cleared only
            // after LoadDocumentToPDFViewer, so a true value from an earlier scan can carry into
            // the add-pages branch below.
            if ((mood == 1) || (mood == 3 && ExchangeType == NewVersionMode.Change))
            {
                Util.IsSingleDocScanningInsert = true;
                scanFolder = outputFolder;
            }

            // The wait dialog runs ConectDevice while it is shown, so scanning starts only after
            // the connect attempt returns.
            if (Settings.Default.IsRemote)
            {
                using (frmWait w = new frmWait(new Action(ConectDevice), "جاري الاتصال بالماسح الضوئي"))
                {
                    w.ShowDialog(this);
                }
            }


            // A saved index of -1 means no scanner source was stored; otherwise that source is
            // selected on Util.dynamicDotNetTwain before scanning.
            if (Settings.Default.ScannerNameIndex != -1)
            {
                Util.IsScannerSourceSelected = true;
                Util.scannerSourceIndex = Settings.Default.ScannerNameIndex;
                Util.dynamicDotNetTwain.SelectSourceByIndex(Util.scannerSourceIndex);
            }
            else
            {
                Util.IsScannerSourceSelected = false;
            }
            // Nothing below runs unless Util.Scannig reports success.
            if (Util.Scannig(scanFolder))
            {
                if (ExchangeType == NewVersionMode.AddPages)
                {
                    // A single-document insert yields one PDF, scanFolder\<UserId>.pdf, merged
                    // with Append_File. Otherwise the scanned images in scanFolder are merged page
                    // by page with Append_page.
                    if (Util.IsSingleDocScanningInsert)
                    {
                        if (First_TIme_Append == 0)
                        {
                            Util.Append_File(OldPDFPath, scanFolder + "\\" + Util.UserId + ".pdf", outputFolder, AppendStartPage);
                            Append_Flag_Ready = 1;
                            debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                            Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                            First_TIme_Append = 1;
                        }
                        else
                        {
                            Util.Append_File(Temp_PDFFile, scanFolder + "\\" + Util.UserId + ".pdf", outputFolder, AppendStartPage);
                            Append_Flag_Ready = 1;
                            debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                            Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                        }
                        // For an attachment the merged file becomes the row's content under the
                        // name <UserId>.pdf. Either way, OldPDFPath is moved to the merged file at
                        // the end of the branch.
                        if (InsertMode == insertMode.Attachment)
                        {
                            AttachPDFName = Temp_PDFFile;
                            SetBinaryData("Final");
                            SetFileName(Util.UserId.ToString(), ".pdf");
                            FillDt();
                            if (mood == 3)
                            {
                                tsmi_Save.Enabled = true;
                            }
                            if (mood == 3 && !Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                            {
                                IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                            }
                            OldPDFPath = AttachPDFName;
                        }
                        else
                        {
                            // For the main document the merged file becomes FinalPDFName, and the
                            // document is marked changed and ready to save.
                            FinalPDFName = outputFolder + "\\Final" + Util.UserId + ".pdf";
                            DeleteInputFiles();
                            tsmi_Save.Enabled = true;
                            DisableInsertControls();
                            DocChnagedFlag = true;
                            OldPDFPath = FinalPDFName;
                        }
                    }
                    else
                    {
                        if (First_TIme_Append == 0)
                        {
                            Util.Append_page(OldPDFPath, scanFolder, outputFolder, AppendStartPage);
                            Append_Flag_Ready = 1;
                            debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                            Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                            First_TIme_Append = 1;
                        }
                        else
                        {
                            Util.Append_page(Temp_PDFFile, scanFolder, outputFolder, AppendStartPage);
                            Append_Flag_Ready = 1;
                            debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                            Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                        }
                        if (InsertMode == insertMode.Attachment)
                        {
                            AttachPDFName = Temp_PDFFile;
                            SetBinaryData("Final");
                            SetFileName(Util.UserId.ToString(), ".pdf");
                            FillDt();
                            if (mood == 3 && !Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                            {
                                IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                            }                           
                            OldPDFPath = AttachPDFName;
                        }
                        else
                        {
                            tsmi_Save.Enabled = true;
                            FinalPDFName = outputFolder + "\\Final" + Util.UserId + ".pdf";
                            DeleteInputFiles();
                            tsmi_Save.Enabled = true;
                            DisableInsertControls();
                            DocChnagedFlag = true;
                            OldPDFPath = FinalPDFName;
                        }
                    }
                }
                else
                {
                    // Outside add-pages mode the scan output is shown as a whole document rather
                    // than merged.
                    LoadDocumentToPDFViewer();
                    Util.IsSingleDocScanningInsert = false;
                }
                // The button states are recomputed after the result is loaded, because
                // SetENabledButtons reads the updated extension.
                SetAddDeleteButtons();
                SetENabledButtons();
                rbtn_ChangeDoc.Checked = true;
                rbtn_ChangeDoc_Click(null, null);
                UpdateControls();

                if (Settings.Default.IsRemote)
                {
                    using (frmWait w = new frmWait(new Action(disConectDevice), "جاري قطع الاتصال بالماسح الضوئي"))
                    {
                        w.ShowDialog(this);
                    }
                }
            }
        }

        /// <summary>
        /// Feeder scan of a stack holding several documents. The user gives a page count per
        /// document, and the scanned pages are then split into one form per document by
        /// LoadScannedMultiDocuments.
        /// </summary>
        private void MultiDocumentsScanning()
        {
            // mood is forced to 1 for every multi-document scan, whatever it was before.
            mood = 1;
            if (InsertMode == insertMode.NewDoc)
            {
                scanMode = 1;
            }
            Util.isScanFromFeeder = true;
            Util.ISMultiDocumnetsScanning = true;

            Util.selectedScanningFolder_Id = folderId;

            int selectedDocumentPagesNumber = 0;
            // The page count from the dialog is kept both in Util.documentTotalPages and in a
            // local variable passed on for splitting.
            FeederScanDialog fc = new FeederScanDialog();
            fc.ShowDialog();
            if (fc.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                Util.documentTotalPages = fc.GetNumberValue();
                selectedDocumentPagesNumber = fc.GetNumberValue();
                CreateFolder();
                // Unlike the single-document path, the source index is only stored here and not
                // selected on Util.dynamicDotNetTwain.
                if (Settings.Default.ScannerNameIndex != -1)
                {
                    Util.IsScannerSourceSelected = true;
                    Util.scannerSourceIndex = Settings.Default.ScannerNameIndex;
                }
                else
                {
                    Util.IsScannerSourceSelected = false;
                }
                if (Util.Scannig(scanFolder))
                    if (Util.ISMultiDocumnetsScanning)
                        LoadScannedMultiDocuments(selectedDocumentPagesNumber, scanFolder);
            }
        }

        private void FillScanningSources()
        {
        }

        private void menustripitem_click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves the first documentPagesNumber files from the shared scan folder into this form's
        /// scanFolder, builds a PDF from them and shows it. If files remain, another ImportDoc is
        /// opened with the same count and folder as a child of the same MDI parent.
        /// </summary>
        private void LoadScannedMultiDocuments(int documentPagesNumber, string allScannedImagesPath)  // load document according to number sent
        {
            try
            {

                // The file list is read once, before any move, and Directory.GetFiles does not
                // guarantee any particular order.
                string[] images = Directory.GetFiles(allScannedImagesPath);

                if (CheckIfStillImagesInScanningFolder(allScannedImagesPath))
                {
                    string fileName = "";
                    string newFileDestination = "";

                    CreateFolder();
                    // The count is clamped to the files present; for example, a request for 5
                    // pages with 3 files left moves only 3.
                    if (documentPagesNumber > images.Length)
                        documentPagesNumber = images.Length;

                    for (int i = 0; i < documentPagesNumber; i++)
                    {
                        string oldFileDestination = images[i];
                        fileName = Path.GetFileName(images[i]);
                        newFileDestination = scanFolder + "\\" + fileName;

                        // File.Move throws if a file of that name already exists in scanFolder;
                        // the catch below shows the message.
                        File.Move(oldFileDestination, newFileDestination);
                    }
                    // Util.CreatePDF writes its result to outputFolder, which
                    // LoadDocumentToPDFViewer then opens as <UserId>.pdf.
                    Util.CreatePDF(scanFolder, outputFolder); // create pdf file in output folder
                    LoadDocumentToPDFViewer(); // show the file in viewer
                    UpdateControls();
                }


                // Checked again after the moves. For example, with 10 files and 4 pages per
                // document, 6 remain, so a new form is opened; once the folder is empty the
                // multi-document flag is cleared.
                if (CheckIfStillImagesInScanningFolder(allScannedImagesPath))
                    new ImportDoc(documentPagesNumber, allScannedImagesPath, this) { MdiParent = this.MdiParent }.Show();
                else
                    Util.ISMultiDocumnetsScanning = false;
            }
            catch (Exception ex)
            {
                // Any failure is shown as a message box, and the multi-document flag is left as it
                // was.
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// True when the folder holds at least one file of any kind; a missing folder makes
        /// Directory.GetFiles throw.
        /// </summary>
        private bool CheckIfStillImagesInScanningFolder(string mainScanningFolder)
        {
            if (Directory.GetFiles(mainScanningFolder).Length > 0)
            {
                return true;
            }
            return false;
        }



        private void MoveScannedDocToItsPath()
        {
        }

        /// <summary>
        /// Opens outputFolder\&lt;UserId&gt;.pdf (without the Final prefix) in both the viewer and
        /// PDFDoc and makes it FinalPDFName and OldPDFPath, so a later add-pages merge starts from
        /// it. If anything throws, saving is disabled instead.
        /// </summary>
        private void LoadDocumentToPDFViewer()
        {
            try
            {
                extension = ".pdf";
                debenuPDFViewer.OpenFile(outputFolder + "\\" + Util.UserId + ".pdf");


                PDFDoc.LoadFromFile(outputFolder + "\\" + Util.UserId + ".pdf", "");

                FinalPDFName = outputFolder + "\\" + Util.UserId + ".pdf";
                OldPDFPath = FinalPDFName;
                // For an attachment, the grid row is set to PDF and its path, binary data and name
                // are set from the loaded file. SetBinaryData here receives UserId rather than
                // "Final".
                if (InsertMode == insertMode.Attachment)
                {
                    rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.PDF;
                    AttachPDFName = FinalPDFName;
                    FilePath = FinalPDFName;
                    SetBinaryData(Util.UserId.ToString());
                    SetFileName(Util.UserId.ToString(), extension);
                    FillDt();
                    if (mood == 3 && !Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                    {
                        IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                    }
                }
                else
                {
                    // Outside attachments, the document is marked changed only when mood is 3.
                    if (mood == 3)
                    {
                        DocChnagedFlag = true;
                    }
                }
                if (InsertMode == insertMode.AddNewInCurrentTree)
                {
                    tsmi_Save.Enabled = true;
                }
                // Reached only when loading succeeded.
                Attach_Flag = 1;
            }
            catch (Exception)
            {
                tsmi_Save.Enabled = false;
            }
        }

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Builds a follow-up form for a multi-document scan. It stores the page count and the
        /// shared image folder in documentPagesCount and scannedImagesPath, and starts with mood
        /// and scanMode at 1 and a ".jpeg" extension. The connection is opened before
        /// InitializeComponent, and ScanningInit must run after it because it reads grid columns
        /// and the viewer control.
        /// </summary>
        public ImportDoc(int docPagesNumber, string allScannedImagesPath, ImportDoc forTree)
        {
            _con = Util.OpenConnection();
            InitializeComponent();
            ts_Scanner.Renderer = new MyRenderer();

            mood = 1;
            scanMode = 1;
            ScanningInit();
            extension = ".jpeg";
            documentPagesCount = docPagesNumber;
            scannedImagesPath = allScannedImagesPath;

            tsmi_ViewCustom.Visible = false;
            this.Text = "إضافة وثائق";
        }

        /// <summary>
        /// Prepares the viewer and PDF library and gives the form fresh, empty field, keyword and
        /// path collections. It adds the attachment table's columns, so it must run only once per
        /// form: a second call would add duplicate column names and fail. The GetSugested cast
        /// requires that grid column to be a command column.
        /// </summary>
        private void ScanningInit()
        {
            Util.Initiat_Viewer(debenuPDFViewer);
            PDFDoc = Util.Initiat_PdfLib(PDFDoc);
            GetSugested = (GridViewCommandColumn)rgv_addField.Columns["GetSugested"];
            convert_time = new TimeConverter();

            dtTime = new DataTable();
            dtKeyword = new DataTable();
            FieldID = new ArrayList();
            FieldName = new ArrayList();
            ValueType = new ArrayList();
            FieldType = new ArrayList();
            Required = new ArrayList();
            FieldMaxSize = new ArrayList();
            FieldStatus = new ArrayList();
            HighligtedFlag = new ArrayList();
            AddedFieldID = new ArrayList();
            DrawnFieldID = new ArrayList();
            PageID = new ArrayList();
            XCoordinate = new ArrayList();
            YCoordinate = new ArrayList();
            FieldWidth = new ArrayList();
            FieldHeight = new ArrayList();

            OCRFieldsValues = new Hashtable();
            FieldsValues = new Hashtable();
            Keywords = new ArrayList();
            KeywordsID = new ArrayList();
            FieldsValuesIDsFrmDB = new Hashtable();

            classData = new ArrayList();
            pathes = new List<string>();
            formPathes = new List<string>();
            finalFormPathes = new List<string>();
            dt_Attaches.Columns.Add("RowID");
            dt_Attaches.Columns.Add("AttachID");
            dt_Attaches.Columns.Add("Type");
            dt_Attaches.Columns.Add("Requried");
            dt_Attaches.Columns.Add("AttachName");
            dt_Attaches.Columns.Add("Extention");
            dt_Attaches.Columns.Add("AvdPath");
            dt_Attaches.Columns.Add("PdfPath");
            dt_Attaches.Columns.Add("OrgPath");
            dt_Attaches.Columns.Add("InputPath");
            dt_Attaches.Columns.Add("OutputPath");

            dt = new DataTable();
            dtKeyword = new DataTable();
            File_name = "";          
            status = false;
            flageisclearing = 0;

            // Every insert source starts visible, the attachment menu starts disabled, and the
            // class navigation and new-version controls start hidden.
            tsmi_Office.Visible = true;
            tsmi_Images.Visible = true;
            tsmi_PDFDoc.Visible = true;
            tss_AddDoc2.Visible = true;
            tsmi_attaches.Enabled = false;
            HideNextPrev();
            HideNewVersionControls();

        }
        #region Controls events


        /// <summary>
        /// Shared hover handler for both class buttons; sender decides which one is highlighted in
        /// orange and which is dimmed. The icons are swapped for Arabic, so the arrows match the
        /// reading direction. They are loaded from a path relative to the working directory.
        /// </summary>
        private void tmsi_prevclass_MouseEnter(object sender, EventArgs e)
        {
            if (sender == btn_nextclass)
            {
                btn_nextclass.ForeColor = Color.FromArgb(248, 140, 3);
                btn_prevclass.ForeColor = Color.White;
                if (Util.SelectedLang == Util.Arabic)
                {
                    btn_nextclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/selected/enb_next.png");
                    btn_prevclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/gray not selected/des_back.png");
                }
                else
                {
                    btn_nextclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/selected/enb_back.png");
                    btn_prevclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/gray not selected/des_next.png");
                }
            }
            else if (sender == btn_prevclass)
            {
                btn_prevclass.ForeColor = Color.FromArgb(248, 140, 3);
                btn_nextclass.ForeColor = Color.White;
                if (Util.SelectedLang == Util.Arabic)
                {
                    btn_nextclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/gray not selected/des_next.png");
                    btn_prevclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/selected/enb_back.png");
                }
                else
                {
                    btn_nextclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/gray not selected/des_back.png");
                    btn_prevclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/selected/enb_next.png");
                }
            }
        }

        /// <summary>
        /// Restores the white text and grey icon of the button the pointer left, using the same
        /// language-dependent icon choice as the hover handler.
        /// </summary>
        private void tmsi_prevclass_MouseLeave(object sender, EventArgs e)
        {
            if (sender == btn_nextclass)
            {
                btn_nextclass.ForeColor = Color.White;
                if (Util.SelectedLang == Util.Arabic)
                {
                    btn_nextclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/gray not selected/des_next.png");
                }
                else
                {
                    btn_nextclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/gray not selected/des_back.png");
                }
            }
            else if (sender == btn_prevclass)
            {
                btn_prevclass.ForeColor = Color.White;
                if (Util.SelectedLang == Util.Arabic)
                {
                    btn_prevclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/gray not selected/des_back.png");
                }
                else
                {
                    btn_prevclass.Image = System.Drawing.Image.FromFile("Integration/icons/toolbox/gray not selected/des_next.png");
                }
            }
        }

        /// <summary>
        /// Enters change mode. With ExchangeMood set, SetENabledButtons keeps the Office button off
        /// for PDFs and other files.
        /// </summary>
        private void tsmi_ChangeDoc_Click(object sender, EventArgs e)
        {
            ExchangeMood = true;
            ExchangeType = NewVersionMode.Change;
            SetENabledButtons();
        }

        /// <summary>
        /// Turns off the image, scanner, file and custom or media buttons, then re-enables them
        /// from the current extension. For example, ".pdf" with ExchangeMood true enables PDF,
        /// images and scanner but leaves Office off, while an empty extension reopens all insert
        /// controls.
        /// </summary>
        private void SetENabledButtons()
        {
            DisableImageButton();
            DisableFilesButtons();
            DisableCustMedButtons();

            gbx_NewVersion.Enabled = true;

            // Custom types allow only replacing the whole document: adding or deleting pages is
            // turned off, and audio or video enables only the media button.
            if (Util.CheckIfCustom(extension))
            {
                if (FileType != FileAttType.Audio && FileType != FileAttType.Video)
                {
                    DisableInsertControls();
                    tsmi_CustomDoc.Enabled = true;
                    rbtn_ChangeDoc.Enabled = true;
                    rbtn_ChangeDoc.Checked = true;
                    rbtn_AddPages.Enabled = false;
                    rbtn_DeletePage.Enabled = false;
                }
                else
                {
                    DisableInsertControls();
                    tsmi_Media.Enabled = true;
                    rbtn_AddPages.Enabled = false;
                    rbtn_DeletePage.Enabled = false;
                }
            }
            else if (CheckIfFIle(extension))
            {
                DisableFilesButtons();
                DisableImageButton();
                // A PDF can take more PDF pages, images or scans. Any other file type can only be
                // replaced through Office, with the PDF button off.
                if (extension == ".pdf")
                {
                    if (!ExchangeMood)
                        tsmi_Office.Enabled = true;
                    tsmi_PDFDoc.Enabled = true;
                    EnableImagesButtons();
                }
                else
                {
                    tsmi_Office.Enabled = true;
                    tsmi_PDFDoc.Enabled = false;
                }
            }
            else if (extension == "")
            {
                EnableInsertControls();
            }
            else
            {
                // The remaining extensions are treated as images, so images and the scanner stay
                // available, and file inputs are added unless in change mode.
                if (!ExchangeMood)
                    EnableFilesButtons();

                EnableImagesButtons();
            }
        }

        /// <summary>
        /// The scanner toolbar is turned on and off together with the image button, since scans are
        /// added the same way as images.
        /// </summary>
        private void DisableImageButton()
        {
            tsmi_Images.Enabled = false;
            ts_Scanner.Enabled = false;
        }

        private void DisableFilesButtons()
        {
            tsmi_Office.Enabled = false;
            tsmi_PDFDoc.Enabled = false;
        }

        private void EnableFilesButtons()
        {
            tsmi_Office.Enabled = true;
            tsmi_PDFDoc.Enabled = true;
        }

        private void EnableImagesButtons()
        {
            tsmi_Images.Enabled = true;
            ts_Scanner.Enabled = true;
        }
        #endregion
    }
}
