using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;


using BusinessLayer;

using DebenuPDFLibraryDLL1111;

using ELNONO_DB_Classes;

using ElnonoUsbGateServerDLL;

using Telerik.WinControls;
using Telerik.WinControls.UI;




namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc :Form
    {
        #region  Variables

        /// <summary>
        /// Init matches this with Contains(FileType.ToString()) to test for Office, PDF or Image by
        /// substring, so FileType "PDF" matches while "Audio" or "Video" does not.
        /// </summary>
        private string Files = "Office PDF Image";

        private string firstLetter = "";

        #region DocMerge

        private string PDFPathForCopy = "";
        DataTable Dt_EmailPrepare = new DataTable();


        /// <summary>
        /// Set to FinalPDFName when an integration file is loaded as the main document rather than
        /// as an attachment.
        /// </summary>
        private string TempMainFileName = "";

        //for output file
        private string OriginalFileName = "";
        private string Temp_PDFFile = "";
        private string tempExtension = "";
        /// <summary>
        /// Reset to 1 in Init and at the start of every image browse.
        /// </summary>
        int counter = 1;
        string SelectedKeyWord = "";

        ArrayList pdfFile = new ArrayList();
        ArrayList original = new ArrayList();
        ArrayList AttachFileNames = new ArrayList();

        Hashtable AttachNameModified = new Hashtable();
        Hashtable AttachRotationModified = new Hashtable();

        ArrayList FieldLang = new ArrayList();

        ArrayList IsNewField = new ArrayList();
        /// <summary>
        /// Keyed by field ID string; AddIntegrationFieldsToGrid refills it with false for each
        /// class field, while IsNewField is filled in FieldID order.
        /// </summary>
        Hashtable IsNewVersionField = new Hashtable();

        Hashtable DocTypeText = new Hashtable();

        ArrayList FiledsOldValues = new ArrayList();
        ArrayList IsSugested = new ArrayList();// indicte whether the field is sugested by run time or not
        /// <summary>
        /// The "None" placeholder is stored when no suggestion exists, so this list stays aligned
        /// one-to-one with the added grid rows.
        /// </summary>
        ArrayList SugestedValues = new ArrayList();// read from db and insert in this array list to insert in the Gridview to hold user from chaning it 
        /// <summary>
        /// Its columns are added in Init without a type, so each holds strings; calling Init twice
        /// on the same instance would add a duplicate column name and throw.
        /// </summary>
        public DataTable dt_Attaches = new DataTable();
        public DataTable dt_Annotation = new DataTable();
        ArchivingIntegrationDll.Scanning.AlertForm alert = new ArchivingIntegrationDll.Scanning.AlertForm(1);

        /// <summary>
        /// Placeholder only; Init replaces it with the instance returned by Util.Initiat_PdfLib.
        /// </summary>
        PDFLibrary PDFDoc = new PDFLibrary(""); //Debenu library object
        /// <summary>
        /// Path of the PDF currently shown, for example outputFolder\Final{UserId}.pdf after an
        /// append.
        /// </summary>
        string FinalPDFName = "";

        /// <summary>
        /// In mood 3, Init compares this with the extension of the incoming file to decide whether
        /// a replacement is allowed.
        /// </summary>
        string BeforeConvertingExtension = "";

        #endregion

        #region ExchageDoc

        private string integMasterKey = "";
        private string IntegSubKey = "";
        /// <summary>
        /// Set to false when Init closes the form because the file is pending or no record was
        /// found, so the caller can skip showing it.
        /// </summary>
        public bool show = true;
        /// <summary>
        /// Set to false when a new-version file is rejected for having a different extension than
        /// the original.
        /// </summary>
        public bool showNewVersion = true;
        private string SaveMood = "";
        string ConnectionType = "";

        /// <summary>
        /// Maps integer field IDs to the values the integration supplies;
        /// AddIntegrationFieldsToGrid shows these in the Value column and copies them into
        /// FieldsValues.
        /// </summary>
        Hashtable hsh_ClassFieldsMapping = new Hashtable();
        string OwnerName = "";
        bool myFlag = true;

        #endregion

        #region Mobile

        Hashtable AutoFieldNameAndSubIDs = new Hashtable();
        Hashtable SubIDAndOrder = new Hashtable();
        string TempOriginalfilepath = "";
        string tempMainExtension = "";
        string tempMainFilePath = "";
        Hashtable SubFieldIDandValue = new Hashtable();
        string ProcessFolder = "";
        string AVDFile = "";
        string OldPDFPath = "";
        string EditedFileName = "";
        string defaultfieldname = "";

        public string Office = "OfficeFiles";
        string PdfFiles = "PDFiles";
        string dateValue = "";
        #endregion

        #region ScannerInitialization

        Initiator USBinit = new Initiator();

        string scannedImagesPath = "";
        #endregion

        ArrayList FileNames = new ArrayList();      //List of names for submitted files
        ArrayList FileNameGridIndex = new ArrayList();   //List of positions of Files in Grid.
        string SelectedName = "";

        string MainDirectory = "";
        Panel pnl_Attachmets = new Panel();

        int FirstFill = 1;

        #region 13/4/17

        private bool firstTime = true;

        /// <summary>
        /// Receives FinalPDFName when an integration file is browsed while InsertMode is
        /// Attachment.
        /// </summary>
        private string AttachPDFName = "";
        private Hashtable AutoFieldNameANdValues = new Hashtable();
        private Hashtable AttachesTypes = new Hashtable();

        ArrayList IsNewAttach = new ArrayList();
        /// <summary>
        /// Indexed by the current grid row; in mood 3, replacing a row that is not new marks that
        /// row true here.
        /// </summary>
        ArrayList IsNewVersionAttach = new ArrayList();
        string FinalCustomName = "";
        string FinalMediaName = "";

        ArrayList AttachmentsOriginal = new ArrayList();
        ArrayList AttachmentsPDF = new ArrayList();

        #endregion

        DataTable dt_FileCLassNaming = new DataTable();
        Hashtable newAnnotations = new Hashtable();

        #endregion

        /// <summary>
        /// Only copies the arguments into fields and builds the designer controls; the rest of the
        /// setup waits for Init.
        /// </summary>
        public ImportDoc(int TaskID, int IntegFileID, string MasterkeyValue, string SubkeyValue, int ThirdPartyUserID, string MainFilePath, string integMood, string _saveMood,bool isDownload,bool isPrint,bool isSendEmail) 
        {
            ____TaskID = TaskID;
            ____IntegFileID = ____IntegFileID = IntegFileID;
            ____MasterkeyValue = MasterkeyValue;
            ____SubkeyValue = SubkeyValue;
            ____ThirdPartyUserID = ThirdPartyUserID;
            ____MainFilePath = MainFilePath;
            ____integMood = integMood;
            _____saveMood = _saveMood;
            ____isDownload = isDownload;
            ____isPrint = isPrint;
            ____isSendEmail = isSendEmail;
            InitializeComponent();
        }

        /// <summary>
        /// Initializes state and then selects the form mode in priority order: explicit file ID
        /// first, then an existing integration record for the keys, then ADD, otherwise closes with
        /// a message.
        /// </summary>
        public void Init()
        {
            // Logs the current method's signature, taken from frame 0 of a fresh stack trace.
            Util.AddToCurrentLogFile("Start of :   " + new StackTrace().GetFrame(0).GetMethod().ToString());

            isIntegThirdApp = true;
            SaveMood = _____saveMood;

            ts_Scanner.Renderer = new MyRenderer();
            Util.Initiat_Viewer(debenuPDFViewer);
            integTaskID = ____TaskID;
            integMasterKey = ____MasterkeyValue;
            IntegSubKey = ____SubkeyValue;
            ThAppUserID = ____ThirdPartyUserID;

            // The language is forced to Arabic here, so the Arabic branch below is the one that
            // fills DocTypeText in this method.
            Util.SelectedLang = Util.Arabic;

            PDFDoc = Util.Initiat_PdfLib(PDFDoc);
            // Starts as add mode; SetNewVersionMood later switches it to 3 and SetViewMood to 4.
            mood = 1;
            tssb_rotate.Enabled = false;
            //--------- database connection-------//
            _con = Util.OpenConnection();
            // Needs _con, which is opened just before; it copies setting ID 1 into
            // Util.StorageMethod.
            CheckStorageType();

            pathes = new List<string>();
            GetSugested = (GridViewCommandColumn)rgv_addField.Columns["GetSugested"];
            tsmi_attaches.Enabled = false;
            // Counters and indices are reset so that a reused form starts from a clean state.
            File_Count = 0;
            counter = 1;
            Attach_Flag = 0;
            File_Count = 0;
            classId = 0;
            folderId = 0;
            sugestedIndex = 0;
            flageisclearing = 0;
            rowIndex = 0;
            flageismessageshown = 0;

            dtTime = new DataTable();
            dt = new DataTable();
            dtKeyword = new DataTable();

            //---- get paths required --------//
            pathtosave();

            //------ create main temp folder ------//
            CreateMainFolder();

            //------- create the data tables and the lists with the fields information --------//
            FieldID = new ArrayList();          //List of IDs for all fields
            // These lists run parallel to FieldID: the same index describes the same field in each
            // of them.
            FieldName = new ArrayList();        //List of Names for all fields
            ValueType = new ArrayList();        //List of ValueType for all fields. This is used for checking a field valid value (Text, DateTime, Number)
            FieldType = new ArrayList();
            Required = new ArrayList();
            FieldMaxSize = new ArrayList();
            FieldStatus = new ArrayList();
            HighligtedFlag = new ArrayList();

            AddedFieldID = new ArrayList();     //List of IDs for added fields to gridview
            FieldsValuesIDsFrmDB = new Hashtable(); //pair of Field_ID and Value_ID fro the possible values
            DrawnFieldID = new ArrayList();     //List of IDs for drawn fields

            PageID = new ArrayList();           //List of page ID for each field
            XCoordinate = new ArrayList();
            YCoordinate = new ArrayList();
            FieldWidth = new ArrayList();
            FieldHeight = new ArrayList();

            FieldsValues = new Hashtable();

            Keywords = new ArrayList();
            KeywordsID = new ArrayList();
            OCRFieldsValues = new Hashtable();

            //-------- disable save button -----//
            convert_time = new TimeConverter();
            tsmi_Save.Enabled = false;

            // Columns of the attachment table; each row describes one attachment with its source,
            // PDF and AVD paths plus flags.
            dt_Attaches.Columns.Add("RowID");
            dt_Attaches.Columns.Add("AttachID");
            dt_Attaches.Columns.Add("Type");
            dt_Attaches.Columns.Add("Requried");    //0-- Attach     1--Main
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

            // Columns of the annotation table shown for the document.
            dt_Annotation.Columns.Add("#");
            dt_Annotation.Columns.Add("AnnotationText");
            dt_Annotation.Columns.Add("EntryUserID");
            dt_Annotation.Columns.Add("EntryDate");

            // Cleared first because Hashtable.Add throws on a duplicate key.
            DocTypeText.Clear();
            if (Util.SelectedLang == Util.Arabic)
            {
                // Arabic display labels, keyed by the document type name.
                DocTypeText.Add("PDF", "ملف PDF");
                DocTypeText.Add("Office", "ملف Office");
                DocTypeText.Add("Image", "ملف صور");
                DocTypeText.Add("Custom", "ملف مخصص");
                DocTypeText.Add("Audio", "ملف صوت");
                DocTypeText.Add("Video", "ملف فيديو");
            }
            else if (Util.SelectedLang == Util.English)
            {
                DocTypeText.Add("PDF", " PDF");
                DocTypeText.Add("Office", "Office");
                DocTypeText.Add("Image", "Image");
                DocTypeText.Add("Custom", "Custom ");
                DocTypeText.Add("Video", "Video");
                DocTypeText.Add("Audio", "Audio");
            }

            FreeViewMemory();

            // The new-version panel is docked and styled but kept disabled until a mode enables
            // it.
            ShowNewVersionControls();
            gbx_NewVersion.Dock = DockStyle.Top;
            pnl_NewVersionOptions.Dock = DockStyle.Top;
            pnl_NewVersionOptions.Padding = new Padding(1);
            gbx_NewVersion.Enabled = false;
            gbx_NewVersion.Font = new Font(new FontFamily("Tahoma"), 9);

            tsmi_ViewCustom.Visible = true;

            // The background data load runs only for a fresh interactive add (not View, not
            // Silent, no file ID); the Silent add path loads the same data inline further down.
            if (!____integMood.Equals("View") && !_____saveMood.Equals("Silent") && ____IntegFileID==0)
            {
                _DataWorker.RunWorkerAsync();
            }
            // A nonzero file ID opens that file directly: View gives mood 4, ADD or Append gives
            // mood 3, and any other mode string leaves mood 1.
            if (____IntegFileID != 0)
            {
                DocID = ____IntegFileID;
                if (____integMood.Equals("View"))
                {
                    SetViewMood();
                }
                else if(____integMood.Equals("ADD") || ____integMood.Equals("Append"))
                {
                    SetNewVersionMood();
                }
            }

            else if (CheckIfIntegrationDocuMentIsExist(integMasterKey, IntegSubKey, Util.UserId))
            {
                // DocID was set by the existence check; a pending file cannot get a new version,
                // so the form shows a message and closes with show = false.
                if ((Util.CheckIfFileIsPending(DocID, _con)))
                {
                    ArchiveMessageBox.Show("الملف قيد المعالجة ، لايمكنك اضافة نسخة جديدة له حاليا");
                    this.Close();
                    show = false;
                }
                else if (!string.IsNullOrEmpty(____integMood.ToString()))
                {
                    if (____integMood.Equals("ADD"))
                    {
                        SetNewVersionMood();
                    }
                    else if (____integMood.Equals("View"))
                    {
                        SetViewMood();
                    }
                }
                // Runs even when the mode string is empty, leaving mood 1 with the found DocID.
                UpdateControls();
            }
            else if (____integMood.Equals("ADD"))
            {
                // No integration record exists for these keys, so the document is created fresh
                // from the class fields.
                mood = 1;
                GetClassFields();
                GetDocumentName();
                GetFileClassNaming(classId);
                // In silent mode there is no background worker, so task info and the mapped field
                // values are loaded here directly, on the form's own connection.
                if (_____saveMood.Equals("Silent"))
                {
                    _WorkerCon = _con;
                    this.GetTaskInfo(integTaskID, integMasterKey);
                    AddIntegrationFieldsToGrid();
                }
                tsmi_ViewCustom.Visible = false;
            }
            else
            {
                // No record and no ADD request: shows a message and closes the form, with show =
                // false.
                ArchiveMessageBox.Show("لم يتم العثور على ملف ");
                this.Close();
                show = false;
            }

            // Loads the file passed by the integration; only ADD and Append modes handle it here.
            if (!string.IsNullOrEmpty(____MainFilePath))
            {
                if (____integMood == "ADD" ||  ____integMood == "Append")
                {
                    // Path.GetExtension keeps the dot, for example ".pdf".
                    string _extension = Path.GetExtension(____MainFilePath);
                    // A replacement is rejected only when the extensions differ and neither is an
                    // image: .docx to .pdf is refused, while .jpg to .pdf passes because
                    // CheckIfImage(".jpg") makes the condition false.
                    if (mood == 3 && (!BeforeConvertingExtension.ToLower().Equals(_extension.ToLower()) && !CheckIfImage(BeforeConvertingExtension) && !CheckIfImage(_extension)))
                    {
                        ArchiveMessageBox.Show("لا يمكن استبدال الملف ، صيغة الملف المضاف غير مطابقة لصيغة الملف الاصلي");
                        showNewVersion = false;
                    }
                    else
                    {
                        // Dispatch order: media, then custom, then files for which CheckIfFIle is
                        // false (the image branch), and finally the PDF/Office branch.
                        if (!Util.CheckIfMedia(_extension))
                        {
                            if (!Util.CheckIfCustom(_extension))
                            {
                                if (!CheckIfFIle(_extension))
                                {
                                    if (____integMood.Equals("ADD"))
                                    {
                                        // The image is converted into outputFolder\{UserId}.pdf,
                                        // which is then shown in the viewer, loaded into PDFDoc
                                        // and enabled for saving.
                                        BrowseIntegrationImage(____MainFilePath);
                                        debenuPDFViewer.OpenFile(outputFolder + "\\" + Util.UserId + ".pdf");
                                        PDFDoc.LoadFromFile(outputFolder + "\\" + Util.UserId + ".pdf", "");
                                        FinalPDFName = outputFolder + "\\" + Util.UserId + ".pdf";
                                        tsmi_Save.Enabled = true;
                                        UpdateControls();
                                    }
                                    else//add imagefile to append
                                    {
                                        // For Append, the converted image is merged after
                                        // OldPDFPath; a TaskID of -1 uses the Append_File overload
                                        // that takes no task, and the result is opened as
                                        // Final{UserId}.pdf.
                                        BrowseIntegrationImage(____MainFilePath);
                                        if (____TaskID == -1)
                                            Util.Append_File(OldPDFPath, FinalPDFName, outputFolder);
                                        else
                                            Util.Append_File(OldPDFPath, FinalPDFName, outputFolder, ____TaskID);
                                            debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                                        PDFDoc.LoadFromFile(outputFolder + "\\Final" + Util.UserId + ".pdf", "");
                                        FinalPDFName = outputFolder + "\\Final" + Util.UserId + ".pdf";
                                        tsmi_Save.Enabled = true;
                                        UpdateControls();
                                    }
                                }
                                else if (____integMood.Equals("ADD"))
                                { //add pdf file
                                    // Office files are converted and PDFs are moved, ending as
                                    // outputFolder\{UserId}.pdf.
                                    BrowseIntegrationFile(____MainFilePath);
                                    debenuPDFViewer.OpenFile(outputFolder + "\\" + Util.UserId + ".pdf");
                                    PDFDoc.LoadFromFile(outputFolder + "\\" + Util.UserId + ".pdf", "");
                                    FinalPDFName = outputFolder + "\\" + Util.UserId + ".pdf";
                                    tsmi_Save.Enabled = true;
                                    UpdateControls();
                                }
                                else //add pdf file to append pdf files
                                {
                                    // The second argument resolves to outputFolder\{UserId}.pdf,
                                    // the file BrowseIntegrationFile just produced, which is
                                    // appended to the existing PDF.
                                    BrowseIntegrationFile(____MainFilePath);
                                    if (____TaskID == -1)
                                        Util.Append_File(OldPDFPath, Path.Combine(outputFolder, Path.GetFileName(Util.UserId.ToString())) + ".pdf", outputFolder);
                                    else
                                        Util.Append_File(OldPDFPath, Path.Combine(outputFolder, Path.GetFileName(Util.UserId.ToString())) + ".pdf", outputFolder, ____TaskID);
                                    debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                                    PDFDoc.LoadFromFile(outputFolder + "\\Final" + Util.UserId + ".pdf", "");
                                    FinalPDFName = outputFolder + "\\Final" + Util.UserId + ".pdf";
                                    tsmi_Save.Enabled = true;
                                    UpdateControls();
                                }
                            }
                            else   //add custom without any tansformation
                            {
                                // Custom files are kept in their own format and are not converted
                                // to PDF.
                                BrowseIntegrationCustom(____MainFilePath);
                            }
                        }
                        else
                        {              //add media without any tansformation
                            // Audio and video are kept as they are, with no conversion.
                            BrowseIntegrationMedia(____MainFilePath);
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(____MainFilePath) || mood==3)//in add mood to enable if the drag and drop document to tool tab
            {
                //----------------- Office, PDF, Image --------------//
                if (Files.Contains(FileType.ToString()))
                {                        
                    // Refreshes the viewer-related controls for Office, PDF and Image types.
                    UpdateControls();
                }

                //----------------- Audio, Video --------------//
                else if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                {
                    // Media types use the player instead of the PDF viewer.
                    updateMediaPlayer();
                }
            }

            // Class and folder navigation is hidden, and their text boxes are aligned to the
            // document name box's X position and width.
            btn_nextclass.Visible = false;
            btn_prevclass.Visible = false;

            btn_folderName.Visible = false;
            btn_className.Visible = false;

            this.tbx_className.Location = new System.Drawing.Point(this.txt_docName.Location.X, this.tbx_className.Location.Y);
            this.txt_folderName.Location = new System.Drawing.Point(this.txt_docName.Location.X, this.txt_folderName.Location.Y);
            this.tbx_className.Width = txt_docName.Width;
            this.txt_folderName.Width = txt_docName.Width;

            if (mood == 2 || mood == 1)
            {
                // In add and new-version modes, the document name can be edited only if the global
                // setting allows it.
                this.txt_docName.Enabled = Util.AllowModifiyFileName;
            }
        }

        /// <summary>
        /// Looks up the integration record for the keys and user; on a match it sets DocID from the
        /// first row's FileID as a side effect. On no match it returns false and leaves DocID
        /// unchanged.
        /// </summary>
        private bool CheckIfIntegrationDocuMentIsExist(string MasterKey, string SubKey ,int ArUserID)
        {
            DataTable dt = BusinessLayer.IntegrationDocuments.GetData(_con, BusinessLayer.IntegrationDocuments.StoreProcedures.Get_IntegrationDocuments, Util.Debug, null, Util.UserId, MasterKey, SubKey, ArUserID);
            if (dt.Rows.Count > 0)
            {
                DocID = Convert.ToInt32(dt.Rows[0]["FileID"].ToString());
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the link between the archive file, the task and the external keys within the
        /// caller's transaction; the caller commits or rolls back from the returned flag. An empty
        /// SubKey becomes the master key, so master "A" with sub "" is stored as A/A. Any exception
        /// shows its text and returns false.
        /// </summary>
        bool SaveIntegDoc(int FileID, int TaskID ,int ThirdAppUserID , string masterKey,string SubKey,ELNONO_Transaction trans)
        {
            bool flag = true;
            try
            {
                if (string.IsNullOrEmpty(SubKey))
                {
                    SubKey = masterKey;
                }
                BusinessLayer.IntegrationDocuments IntegDoc = new BusinessLayer.IntegrationDocuments(_con, Util.Debug, Util.UserId);

                IntegDoc.trans=trans;

                IntegDoc.Masterkey = masterKey;
                IntegDoc.Subkey = SubKey;            
                IntegDoc.Fileid= FileID;
                IntegDoc.Taskid = TaskID;
                IntegDoc.Thirdpartyappuserid = ThirdAppUserID;
                IntegDoc.Archivingtpuserid = Util.UserId;
                // The entry date comes from the server, not the client: the first column of the
                // last returned row, passed through convert_time.
                dtTime = BusinessLayer.Messages.GetData(_con, Messages.StoreProcedures.TimeAndDate, Util.Debug, trans, Util.UserId);
                int rows = dtTime.Rows.Count;
                DateTime dServerTime = Convert.ToDateTime(dtTime.Rows[rows - 1][0].ToString());
                dServerTime = convert_time.Converter(dServerTime);
                IntegDoc.Entrydate = dServerTime;
                if (!IntegDoc.Save())
                {
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                flag = false;
                MessageBox.Show(ex.ToString());
            }
            return flag;
        }

        /// <summary>
        /// Prepares a main or attachment file given as a path: Office formats are converted to PDF,
        /// and any other extension is treated as a PDF and moved, which switches FileType from
        /// Office to PDF.
        /// </summary>
        private void BrowseIntegrationFile(string IntegFilePath)
        {
            File_name = "";
            extension = "";
            File_Count = 0;
            pathes.Clear();
            rgv_addField.ClearSelection();
           
          File_name = IntegFilePath;
          extension = Path.GetExtension(File_name);
          FilePath = IntegFilePath;

          FileType = FileAttType.Office;
          File_Count = 1;
                  
          OriginalFilePath = IntegFilePath;

          // With Attach_Flag at 1, a previous load left a folder behind, so it is deleted before a
          // fresh one is created.
          if (Attach_Flag == 1)
          {
              DeleteCreatedFolder();
              CreateFolder();
              // Extension checks ignore case, so ".DOCX" and ".docx" take the same path.
              if (string.Equals(extension, ".xls", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".xlsx", StringComparison.OrdinalIgnoreCase))
              {
                  MoveFileToFolder();
                  ConvertExcelFileToPDF();
              }
              else if (string.Equals(extension, ".doc", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".docx", StringComparison.OrdinalIgnoreCase))
              {
                  MoveFileToFolder();
                  ConvertWordFileToPDF();
              }
              else if (string.Equals(extension, ".ppt", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".pptx", StringComparison.OrdinalIgnoreCase))
              {
                  MoveFileToFolder();
                  ConvertPwoerPointToPDF();
              }
              else if (string.Equals(extension, ".txt", StringComparison.OrdinalIgnoreCase))
              {
                  // Plain text goes through the Word conversion.
                  MoveFileToFolder();
                  ConvertWordFileToPDF();
              }
              else
              {
                  MovePDfTpOutPutFolder();
                  FileType = FileAttType.PDF;
              }
          }          

          // Only one of the two blocks runs per call: a flag of 1 skips this block, and a flag of
          // 0 skips the block above and becomes 1 here.
          if (Attach_Flag == 0)
          {
              CreateFolder();
              if (string.Equals(extension, ".xls", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".xlsx", StringComparison.OrdinalIgnoreCase))
              {
                  MoveFileToFolder();
                  ConvertExcelFileToPDF();
              }
              else if (string.Equals(extension, ".doc", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".docx", StringComparison.OrdinalIgnoreCase))
              {
                  MoveFileToFolder();
                  ConvertWordFileToPDF();
              }
              else if (string.Equals(extension, ".ppt", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".pptx", StringComparison.OrdinalIgnoreCase))
              {
                  MoveFileToFolder();
                  ConvertPwoerPointToPDF();
              }
              else if (string.Equals(extension, ".txt", StringComparison.OrdinalIgnoreCase))
              {
                  MoveFileToFolder();
                  ConvertWordFileToPDF();
              }
              else
              {
                  MovePDfTpOutPutFolder();
                  FileType = FileAttType.PDF;
              }
              Attach_Flag = 1;
          }

          // In attachment mode the PDF path is kept for the current attachment row; otherwise it
          // becomes the main document.
          if (InsertMode == insertMode.Attachment)
          {
              AttachPDFName = FinalPDFName;
              // IsNewAttach and IsNewVersionAttach are indexed by the current grid row, so a row
              // must be current when an attachment is browsed.
              if (this.mood == 3 && (!Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString())))
              {
                  IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
              }
          }
          else
          {
              if (mood == 3)
              {
                  // In mood 3 this flag marks the main document as replaced.
                  DocChnagedFlag = true;
              }
              TempMainFileName = FinalPDFName;

          }    
        }        

        /// <summary>
        /// Prepares a single image for conversion to PDF, either as the current attachment row or
        /// as the main document; Attach_Flag ends at 1 either way.
        /// </summary>
        private void BrowseIntegrationImage(string IntegFilePath)
        {
            FilePath = "";
            File_name = "";
            extension = "";
            File_Count = 0;
            pathes.Clear();
            counter = 1;
            FileType = FileAttType.Image;

            File_name = IntegFilePath;
                    
          extension = Path.GetExtension(File_name);
          FilePath = IntegFilePath;
          
          pathes.Add(IntegFilePath);



      // Removes the folder left over from an earlier load before a new one is created.
      if (Attach_Flag == 1)
      {
          DeleteCreatedFolder();
      }//end for attach_flag =1 condition section 

      if (InsertMode == insertMode.Attachment)//if the added file is an attachment
      {
              CreateFolder();
              Util.WriteLog("import-folderId Created");

              MoveAttachImageToFolder();
              Util.WriteLog("import-images moved");

              ConvertAttachImageToPDF();
              Util.WriteLog("import-image converted");
            
              if (mood == 3 && (!Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString())))
              {
                  IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
              } 

          Util.WriteLog("import-pdf merged");
          // Tags the current attachment row as an image document.
          rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.Image;

      }//end for InsertMode is attachment condition

      else //if the added file is Main file
      {
          // Both branches create the folder, move the image and convert it; only the first-load
          // branch writes log lines.
          if (Attach_Flag == 0)
              {
                  CreateFolder();
                  Util.WriteLog("import-folderId Created");
                  MoveImageToFolder();
                  Util.WriteLog("import-images moved");
                  ConvertImageToPDF();
                  Util.WriteLog("import-image converted");
                  Util.WriteLog("import-pdf merged");
              }//end for attach_flag =0 condition section
              else
              {
                  CreateFolder();
                  MoveImageToFolder();
                  ConvertImageToPDF();
              }

              if (mood == 3)
              {
                  DocChnagedFlag = true;
              }

          }//end for Main file condition
            Attach_Flag = 1;

        }

        /// <summary>
        /// Builds per-attachment input and output folders under AttachFolder. Their suffix is
        /// DateTime.Now.ToString() with ':', '.', '\\', space, '-' and '/' removed, followed by the
        /// index and the user ID, so it depends on the current culture's format. Existing folders
        /// are reused, and any failure shows an access message and is swallowed.
        /// </summary>
        private void CreateFolders_Attach(int index)
        {
            try
            {
                string str = "";
                string Folderpath;
                DateTime DateNow = System.DateTime.Now;
                foreach (string stritem in new ArrayList(DateNow.ToString().Split(new Char[] { ':', '.', '\\', ' ', '-', '/' })))
                {

                    str += stritem;
                }
                Folderpath = AttachFolder;
                InputFolder_Attach = Path.Combine(Folderpath, ("input" + str + index.ToString()+ Util.UserId.ToString()));
                OutPutFolder_Attach = Path.Combine(Folderpath, ("output" + str + index.ToString()+ Util.UserId.ToString()));

                if (!Directory.Exists(InputFolder_Attach))
                {
                    Directory.CreateDirectory(InputFolder_Attach);
                }
                if (!Directory.Exists(OutPutFolder_Attach))
                {
                    Directory.CreateDirectory(OutPutFolder_Attach);
                }
            }
            catch (Exception)
            {
                ArchiveMessageBox.Show("ليس لديك صلاحية الوصول لمجلد الحفظ المؤقت");
            }
        }

        /// <summary>
        /// Writes the byte array as OutPutFolder_Attach\{file name of Name}.pdf, so
        /// CreateFolders_Attach must have set the folder first; Name "C:\x\scan" gives scan.pdf.
        /// PDF must be a byte[], or the cast throws.
        /// </summary>
        private void CreatePDF(object PDF, string Name)
        {
            
            File.WriteAllBytes(Path.Combine(OutPutFolder_Attach, Path.GetFileName(Name))+ ".pdf", (byte[])PDF);
        }      

        /// <summary>
        /// Lets the caller read the save result once the form has finished.
        /// </summary>
        public bool GetIntegSaveSucess()
        {
            return IntegSaveSuccess;
        }

        public int GetIntegSaveFileID()
        {
            return IntegSaveFileID;
        }

        /// <summary>
        /// Leaves Util.StorageMethod unchanged when setting 1 is missing.
        /// </summary>
        private void CheckStorageType()
        {
            DataTable settings = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.GetSettingByID, Util.Debug, null, Util.UserId, 1);
            if (settings.Rows.Count > 0)
            {
                Util.StorageMethod = settings.Rows[0]["Value"].ToString();
            }
        }

        /// <summary>
        /// Rebuilds the field grid from the class fields plus the values the integration mapped. It
        /// is skipped while the background worker is busy or in mood 3. Only fields with a true
        /// FieldStatus get rows, and FieldsValues is keyed by the FieldID index: IDs [5,7,9] with
        /// status [true,false,true] give rows 1 and 2 but keys 0 and 2.
        /// </summary>
        public void AddIntegrationFieldsToGrid()
        {
            try
            {
                Util.AddToCurrentLogFile("Start of :   " + new StackTrace().GetFrame(0).GetMethod().ToString());

                GetClassFields();
                if (!_DataWorker.IsBusy && mood != 3)
                {
                    rgv_addField.Rows.Clear();
                    flageisclearing = 0;

                    int rowNumber = 0;
                    IsSugested.Clear();
                    SugestedValues.Clear();
                    IsNewField.Clear();
                    IsNewVersionField.Clear();
                    FieldsValues.Clear();

                    for (int i = 0; i < FieldID.Count; i++)
                    {
                        IsNewField.Add(false);
                        IsNewVersionField.Add(FieldID[i].ToString(), false);
                        if (Convert.ToBoolean(FieldStatus[i].ToString()))
                        {
                            rowNumber++;
                            rgv_addField.Rows.Add(rowNumber.ToString(), FieldName[i].ToString(), hsh_ClassFieldsMapping[int.Parse(FieldID[i].ToString())], "", "اقتراح");
                            // Records the grid row of the field named fieldName.
                            if (fieldName.Equals(FieldName[i].ToString()))
                            {
                                fieldIndex = rowNumber - 1;
                            }
                            AddedFieldID.Add(FieldID[i]);
                            IsSugested.Add(false);

                            string sugestedValue = GetSugestedValue(Convert.ToInt32(FieldID[i]));
                            if (sugestedValue.Equals(""))
                            {
                                SugestedValues.Add("None");
                            }
                            else
                            {
                                SugestedValues.Add(sugestedValue);
                            }
                            FieldsValues.Add(i, hsh_ClassFieldsMapping[int.Parse(FieldID[i].ToString())]);
                        }

                        // Selects, makes current and scrolls to the first row once at least one
                        // field has been added.
                        if (AddedFieldID.Count > 0)
                        {
                            rgv_addField.Rows[0].IsSelected = true;
                            rgv_addField.Rows[0].IsCurrent = true;
                            rgv_addField.Rows[0].EnsureVisible();
                        }
                    }

                    foreach (GridViewDataRowInfo row in rgv_addField.Rows)
                    {
                        row.MinHeight = 20;
                        // Required fields get a star label in the Field cell.
                        if (bool.Parse(Required[row.Index].ToString()))
                        {
                            AddStaredLabel(row.Cells["Field"]);
                        }
                        // A value supplied by the integration is locked so the user cannot change
                        // it.
                        if (row.Cells["Value"].Value != null && !string.IsNullOrEmpty(row.Cells["Value"].Value.ToString()))
                        {
                            row.Cells["Value"].ReadOnly = true;
                        }
                    }

                    // Each mapped field name and value is passed on so the document naming can use
                    // it.
                    foreach (int mappedFieldID in hsh_ClassFieldsMapping.Keys)
                    {
                        CheckIfFieldisUsedInNaming(FieldName[FieldID.IndexOf(mappedFieldID.ToString())].ToString(), hsh_ClassFieldsMapping[mappedFieldID].ToString());
                    }
                }

                Util.AddToCurrentLogFile("End of :   " + new StackTrace().GetFrame(0).GetMethod().ToString());
            }
            catch (Exception ex)
            {
                // Errors are shown and also written to the exception log.
                MessageBox.Show(ex.ToString());
                Util.AddExtolog(ex);
            }
        }

        /// <summary>
        /// Switches to new-version mode (mood 3): it locks insert controls and keywords, then loads
        /// the file's properties, naming, fields, name, keywords, coordinates and attachments for
        /// DocID. It starts in change-document mode with Append_Flag cleared.
        /// </summary>
        private void SetNewVersionMood()
        {
            mood = 3;
            toolWindow2.Text = "بيانات الوثيقة";
            ckb_empty.Visible = false;
            rgv_addField.Columns["GetSuggested"].IsVisible = false;
            this.Text = "اضافة نسخة جديدة";
            tsmi_attaches.Text = "المرفقات";
            ShowNewVersionControls();
            DisableInsertControls();
            radGridView1.ReadOnly = true;
            radGridView1.AllowAddNewRow = false;
            radGridView1.AllowDeleteRow = false;
            radGridView1.Columns[1].IsVisible = false;
            ShowNextPrev();
            InsertDocToolTips();
            tsmi_SaveAS.Visible = false;
            ExchangeType = NewVersionMode.Change;
            ExchangeMood = true;
            CreatViewFolder();
            GetFilePro(DocID);
            GetFileClassNaming(classId);
            GetFileFields(DocID);
            GetDocumentName();
            GetFileKeyWords(DocID);
            GetFieldsCoord();
            GetClassAttach_NEW();
            // Existing field values cannot be edited while a new version is being added.
            rgv_addField.Columns["Value"].ReadOnly = true;
            SetAddDeleteButtons();
            rbtn_ChangeDoc.Checked = true;
            Append_Flag = 0;
        }

        /// <summary>
        /// Switches to read-only view mode (mood 4) and loads the file's properties, attachments,
        /// fields and keywords for DocID.
        /// </summary>
        private void SetViewMood()
        {
            mood = 4;
            this.Text = "تفاصيل الوثيقة";
            tsmi_attaches.Text = "عرض المرفقات";
            toolWindow2.Text = "بيانات الوثيقة";
            HideSaveButton();
            DisableForDetails();
            DetailsDocToolTips();
            ViewNewDetails();
            tsmi_ViewCustom.Visible = true;
            HideNewVersionControls();
            HideInsertControls();
            PrepareEmailAtt();
            CreatViewFolder();
            GetFilePro(DocID);
            GetClassAttach_NEW();
            GetFileFields(DocID);
            GetFileKeyWords(DocID);

            // The view-details action is logged in its own transaction, which is rolled back if
            // the log write fails and committed otherwise.
            ELNONO_Transaction trans = _con.BeginTransaction();
            if (!Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.عرض_التفاصيل, Util.TransTypeAr.ملف_رئيسي, DocID, ""))
            {
                trans.Rollback();
            }
            else
            {
                trans.Commit();
            }

            radGridView1.Columns["KeyWord"].ReadOnly = true;
            rgv_addField.Columns["Value"].ReadOnly = true;
            lbl_reqClassName.Visible = false;
            lbl_reqFolderName.Visible = false;
            lbl_reqRightName.Visible = false;
            // Viewing counts as a success, so the caller's GetIntegSaveSucess returns true.
            IntegSaveSuccess = true;
        }

    }
}
