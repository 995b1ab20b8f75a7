/*
 * Imports one file into the ImportDoc form. The constructor creates the user's temporary folders
 * and copies the source into the input folder. Office and text files are then turned into a PDF
 * named after the user id in the output folder through Office interop; any other file is copied
 * there under that PDF name. The integration browse methods load one custom or media file and
 * update either the current attachment grid row or the scan-mode state, depending on InsertMode.
 * The task methods read an integration task's folder, class, data source and field mappings, then
 * fill hsh_ClassFieldsMapping with values fetched per ClassFieldID; the cleanup methods clear the
 * form's collections and delete the temporary folders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using Telerik.WinControls.UI;
using System.IO;

using System.Diagnostics;
using System.Reflection;
using ELNONO_DB_Classes;
using BusinessLayer;
using Telerik.WinControls;
using ElnonoUsbGateServerDLL;
using ELNONO_ProgrammingLib;
using System.Data;
using DataTable = System.Data.DataTable;


namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {
        /// <summary>
        /// Loads a single custom-type file given by path. The file state is reset and then set so
        /// this path is the only file (File_Count 1). CreateFolder runs before
        /// MoveCustomToOutputPath, so the target folders exist before anything is moved into them.
        /// </summary>
        private void BrowseIntegrationCustom(string IntegFilePath)
        {
            // Clears the state left by an earlier browse before the new path is recorded, so no
            // old name, extension or path list carries over.
            File_name = ""; extension = "";
            File_Count = 0;
            pathes.Clear();
            rgv_addField.ClearSelection();
            File_name = IntegFilePath;
            extension = Path.GetExtension(File_name);
            FilePath = IntegFilePath;
            File_Count = 1;
            // OriginalFilePath holds the source location; copy helpers such as MoveFileToFolder
            // and MovePDfTpOutPutFolder read it.
            OriginalFilePath = IntegFilePath;
            CreateFolder();
            MoveCustomToOutputPath();
            // Attachment mode writes into the grid's current row, so rgv_addField must have a
            // CurrentRow here or CurrentRow.Index throws.
            if (InsertMode == insertMode.Attachment)
            {
                rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.Custom;
                AttachDoctype = DocTypes.Custom;
                SetFileName(Path.GetFileNameWithoutExtension(File_name), extension);
                SetBinaryData(Util.UserId.ToString());

                toolTabStrip1.Hide();

                // In mood 3, an attachment that already existed (IsNewAttach false for this row)
                // is flagged as a new version. Entries are converted through ToString, so each
                // must read as "True" or "False".
                if (mood == 3)
                {
                    if (!Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                    {
                        IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                    }
                }
            }
            else
            {
                // In scan mode a custom file gets no document view: toolWindow1 is hidden and
                // toolTabStrip3 is sized to the whole radDock1 area.
                if (InsertMode == insertMode.Scan)
                {
                    FileType = FileAttType.Custom;
                    toolWindow1.Hide();
                    toolTabStrip3.SizeInfo.AbsoluteSize = new Size(radDock1.Width, radDock1.Height);
                    if (mood == 3)
                    {
                        DocChnagedFlag = true;
                    }
                }
            }


            // Save is enabled and Attach_Flag set to 1 whichever InsertMode branch ran, including
            // when neither branch matched.
            tsmi_Save.Enabled = true;
            Attach_Flag = 1;

        }
        /// <summary>
        /// Media counterpart of BrowseIntegrationCustom. MoveMediaToOutputPath replaces the custom
        /// move, and FinalMediaName is copied into FinalCustomName so code that reads
        /// FinalCustomName sees the media file.
        /// </summary>
        private void BrowseIntegrationMedia(string IntegFilePath)
        {
            File_name = ""; extension = "";
            File_Count = 0;
            pathes.Clear();
            rgv_addField.ClearSelection();
            File_name = IntegFilePath;
            extension = Path.GetExtension(File_name);
            FilePath = IntegFilePath;
            File_Count = 1;
            OriginalFilePath = IntegFilePath;

            CreateFolder();

            MoveMediaToOutputPath();
            FinalCustomName = FinalMediaName;

            if (InsertMode == insertMode.Attachment)
            {
                // Util.CHeckIsAudio decides the type from the extension; anything it does not
                // report as audio is recorded as Video.
                if (Util.CHeckIsAudio(extension))
                {
                    rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.Audio;
                }
                else
                {
                    rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.Video;
                }
                AttachDoctype = DocTypes.Custom;
                SetFileName(Path.GetFileNameWithoutExtension(File_name), extension);
                SetBinaryData(Util.UserId.ToString());

                if (mood == 3)
                {
                    if (!Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                    {
                        IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                    }
                }
            }
            else
            {
                if (InsertMode == insertMode.Scan)
                {
                    if (Util.CHeckIsAudio(extension))
                    {
                        FileType = FileAttType.Audio;
                    }
                    else
                    {
                        FileType = FileAttType.Video;
                    }

                    if (mood == 3)
                    {
                        DocChnagedFlag = true;
                        FinalCustomName = FinalMediaName;

                    }
                }
            }


            tsmi_Save.Enabled = true;
            Attach_Flag = 1;

            // The player is refreshed last, after the extension, paths and flags above are set.
            updateMediaPlayer();

        }
        /// <summary>
        /// Loads an integration task by id and fills the class and folder text boxes. With no
        /// matching row, nothing is changed and the boxes keep their earlier text. The log lines
        /// take the method name from frame 0 of a new stack trace.
        /// </summary>
        private void GetTaskInfo(int TaskID, string masterKeyValue)
        {
            Util.AddToCurrentLogFile("Start of :   " + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().ToString());
            DataTable Dt_Tasks = ArchivingTasks.GetData(_WorkerCon, ArchivingTasks.StoreProcedures.Integration_SelectByID,Util.Debug,null,Util.UserId, TaskID);
            if (Dt_Tasks.Rows.Count > 0)
            {
                // Ids are parsed through ToString; a DBNull column becomes "" and Convert.ToInt32
                // would throw FormatException.
                folderId = Convert.ToInt32(Dt_Tasks.Rows[0]["FolderID"].ToString());
                classId = Convert.ToInt32(Dt_Tasks.Rows[0]["ClassID"].ToString());
                // The return values are ignored. These calls set the ClassName and folderName
                // fields, which the next two lines read.
                getFolderName(folderId, _WorkerCon);
                getClassName(classId, _WorkerCon);
                tbx_className.Text = ClassName;
                txt_folderName.Text = folderName;
                int DataSourceID = Convert.ToInt32(Dt_Tasks.Rows[0]["DataSourceID"].ToString());
                // GetConnectionString also sets ConnectionType and OwnerName as side effects.
                // OwnerName is passed to every GetDataSourceFiledValue call, so this must run
                // before GetTaskFieldsMapping.
                ConnectionString = GetConnectionString(DataSourceID, _WorkerCon);
                string ValueSourceName = Dt_Tasks.Rows[0]["ValuesSourceName"].ToString();
                string MasterKey = Dt_Tasks.Rows[0]["MasterKey"].ToString();

                GetTaskFieldsMapping(TaskID, ConnectionString, ValueSourceName, MasterKey, masterKeyValue);
            }

            Util.AddToCurrentLogFile("End of :   " + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().ToString());
        }
        /// <summary>
        /// Rebuilds hsh_ClassFieldsMapping from scratch for the task, making one remote lookup per
        /// mapping row. When two rows share a ClassFieldID, the later one wins: rows (5,"Name")
        /// then (5,"Title") leave key 5 holding the value fetched for "Title".
        /// </summary>
        private void GetTaskFieldsMapping(int TaskId, string ConnectionString, string ValueSourceName, string MasterKey, string MasterKeyValue)
        {
            Util.AddToCurrentLogFile("Start of :   " + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().ToString());
            // IsError is reset at the start; nothing in this method sets it back to true.
            IsError = false;
            hsh_ClassFieldsMapping.Clear();
            DataTable TaskFieldsMapping = BusinessLayer.TasksMapping.GetData(_WorkerCon,BusinessLayer.TasksMapping.StoreProcedures.Integration_SelectByParentID,Util.Debug,null,Util.UserId, TaskId);
            if (TaskFieldsMapping.Rows.Count > 0)
            {
                foreach (DataRow row in TaskFieldsMapping.Rows)
                {
                    if (hsh_ClassFieldsMapping.ContainsKey(Convert.ToInt32(row["ClassFieldID"].ToString())))
                    {
                        hsh_ClassFieldsMapping[Convert.ToInt32(row["ClassFieldID"].ToString())] = GetDataSourceFiledValue(ConnectionString, ValueSourceName, row["DataSourceFieldValue"].ToString(), MasterKey, MasterKeyValue);
                    }
                    else
                    {
                        hsh_ClassFieldsMapping.Add(Convert.ToInt32(row["ClassFieldID"].ToString()), GetDataSourceFiledValue(ConnectionString, ValueSourceName, row["DataSourceFieldValue"].ToString(), MasterKey, MasterKeyValue));
                    }
                }
            }
            Util.AddToCurrentLogFile("End of :   " + new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().ToString());
        }
        /// <summary>
        /// Creates a fresh WSAccessores instance on every call and adds the OwnerName field to the
        /// caller's arguments, so one task mapping costs one service round trip per row.
        /// </summary>
        private string GetDataSourceFiledValue(string ConnectionString, string ValuesSoruceName, string ValueSourceField, string MasterKey, string MasterKeyValue)
        {
            clacess_filesysem.WSAccessores ws = new clacess_filesysem.WSAccessores();
            return ws.GetDataSourceFiledValue(ConnectionString, ValuesSoruceName, ValueSourceField, MasterKey, MasterKeyValue, OwnerName);
        }
        /// <summary>
        /// Builds the connection string as ServerAddress plus ";" (for example "Server=x" becomes
        /// "Server=x;") and records ConnectionType and OwnerName. With no row it returns "" and
        /// leaves those two fields at their previous values.
        /// </summary>
        private string GetConnectionString(int DataSourceID, ELNONO_Connection _con)
        {
            DataTable Dt_ConnectionString = IntegrationDataSources.GetData(_con, IntegrationDataSources.StoreProcedures.Select,Util.Debug,null, Util.UserId, DataSourceID);
            if (Dt_ConnectionString.Rows.Count > 0)
            {
                string ConnString = Dt_ConnectionString.Rows[0]["ServerAddress"].ToString();
                ConnectionType = Dt_ConnectionString.Rows[0]["ConnectionType"].ToString();

                string connectionString = ConnString + ";";
                OwnerName = Dt_ConnectionString.Rows[0]["OwnerName"].ToString();
                return connectionString;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Opens the database connection, builds the UI and initialises the field collections, then
        /// converts or copies the given file by extension. pathtosave must run before
        /// CreateMainFolder, because CreateMainFolder builds on the pathToSave value it sets.
        /// </summary>
        public ImportDoc(string PathFile, string Extention)
        {
            _con = Util.OpenConnection();
            InitializeComponent();
            ts_Scanner.Renderer = new MyRenderer();
            FilePath = PathFile;
            pathes = new List<string>();

            File_Count = 0;
            counter = 1;
            dtTime = new DataTable();
            dt = new DataTable();
            dtKeyword = new System.Data.DataTable();


            // Sets up TEMP\ArchivingTemp and then the per-user MainImport folder under it.
            pathtosave();
            CreateMainFolder();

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

            //Initializing Objects------------------------------
            OriginalFilePath = FilePath;
            File_Count = 1;
            File_name = FilePath;
            extension = Extention;

            CreateFolder();
            // Dispatch by extension, case-insensitively, so ".XLSX" matches too. Excel files go
            // through Excel; .doc, .docx and .txt go through Word; .ppt and .pptx go through
            // PowerPoint. Each source is first copied into inputFolder, because the converters
            // read from there.
            if (string.Equals(Extention, ".xls", StringComparison.OrdinalIgnoreCase) || string.Equals(Extention, ".xlsx", StringComparison.OrdinalIgnoreCase))
            {

                MoveFileToFolder();
                ConvertExcelFileToPDF();


            }
            else if (string.Equals(Extention, ".doc", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(Extention, ".docx", StringComparison.OrdinalIgnoreCase))
            {
                MoveFileToFolder();
                ConvertWordFileToPDF();

            }
            else if (string.Equals(Extention, ".txt", StringComparison.OrdinalIgnoreCase))
            {
                MoveFileToFolder();
                ConvertWordFileToPDF();

            }
            else if (string.Equals(Extention, ".ppt", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(Extention, ".pptx", StringComparison.OrdinalIgnoreCase))
            {
                MoveFileToFolder();
                ConvertPwoerPointToPDF();
            }
            else
            {
                // Every other extension is copied straight to outputFolder as <UserId>.pdf without
                // conversion.
                MovePDfTpOutPutFolder();

            }




            File_Count = pathes.Count();
            if (File_Count == 0)
            {
                Attach_Flag = 0;
            }
            Attach_Flag = 1;
        }



        /// <summary>
        /// Sets every column to right alignment for Arabic and left alignment for English; any
        /// other language leaves the columns unchanged.
        /// </summary>
        private void SetGridTextAlignment(RadGridView gr)
        {
            foreach (GridViewColumn col in gr.Columns)
            {
                if (Util.SelectedLang == Util.Arabic)
                {

                    col.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
                }
                else if (Util.SelectedLang == Util.English)
                {
                    col.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
                }
            }
        }

        /// <summary>
        /// Looks up the class by id and takes the first column of the first row. ClassName is
        /// updated only when a row exists; otherwise "" is returned and the field is left as it
        /// was.
        /// </summary>
        private string getClassName(int ClassID, ELNONO_Connection _con)
        {
            DataTable Class_Names = Classes.GetData(_con, Classes.StoreProcedures.Select,Util.Debug,null, Util.UserId, ClassID);

            if (Class_Names.Rows.Count > 0)
            {
                ClassName = Class_Names.Rows[0][0].ToString();
                return Class_Names.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Same pattern as getClassName for folders: folderName changes only when a row is found.
        /// </summary>
        private string getFolderName(int FolderID, ELNONO_Connection _con)
        {
            DataTable Folder_Names = Folders.GetData(_con, Folders.StoreProcedures.Select,Util.Debug,null, Util.UserId, FolderID);

            if (Folder_Names.Rows.Count > 0)
            {
                folderName = Folder_Names.Rows[0][0].ToString();
                return Folder_Names.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Picks the folder and shows its name and class name. Util.selectedFolder_Id wins when
        /// positive, and scanMode 1 then overrides it with the scanning folder. Example: selected
        /// folder 7, scanMode 1, scanning folder 9 gives folderId 9. A negative folderId falls
        /// through both branches and only redisplays the current names.
        /// </summary>
        public void GetClassNameAndFolderName()
        {
            if (Util.selectedFolder_Id > 0)
            {
                folderId = Util.selectedFolder_Id;
            }
            if (scanMode == 1)
                // scan to folder 
                folderId = Util.selectedScanningFolder_Id; // return the selected folder in case of scanning to folder archieving

            if (folderId == 0)
            {
                ClassName = "";
                folderName = "";
            }
            else
                if (folderId > 0)
                {
                    // The folder row is read without a count check, so the folder id must exist in
                    // the Folders table.
                    DataTable Folder_Names = Folders.GetData(_con, Folders.StoreProcedures.Select,Util.Debug,null, Util.UserId, folderId);
                    folderName = Folder_Names.Rows[0]["FolderName"].ToString();
                    // The class is found in two steps: ClassID from the first FolderClasses row of
                    // the folder, then its name from Classes.
                    DataTable Class_Names = BusinessLayer.FolderClasses.GetData(_con, BusinessLayer.FolderClasses.StoreProcedures.SelectByID,Util.Debug,null,Util.UserId, folderId);
                    if (Class_Names.Rows.Count > 0)
                    {
                        //Get ClassID that used in FolderClasses Table
                        classId = Convert.ToInt32(Class_Names.Rows[0]["ClassID"].ToString());
                        Class_Names = Classes.GetData(_con, Classes.StoreProcedures.Select,Util.Debug,null, Util.UserId, classId);
                        for (int i = 0; i < Class_Names.Rows.Count; i++)
                            ClassName = Class_Names.Rows[0]["ClassName"].ToString();
                    }
                    else
                        ClassName = "";
                }
            tbx_className.Text = ClassName;
            txt_folderName.Text = folderName;

        }
        /// <summary>
        /// Reports whether the extension is one of the document types (Excel, Word, PowerPoint,
        /// PDF, text), compared case-insensitively. ".PDF" gives true, ".jpg" gives false, and null
        /// matches none, so it gives false.
        /// </summary>
        private bool CheckIfFIle(string ext)
        {
            if (string.Equals(ext, ".xls", StringComparison.OrdinalIgnoreCase)
                || string.Equals(ext, ".xlsx", StringComparison.OrdinalIgnoreCase)
                       || string.Equals(ext, ".doc", StringComparison.OrdinalIgnoreCase)
                         || string.Equals(ext, ".docx", StringComparison.OrdinalIgnoreCase)
                             || string.Equals(ext, ".ppt", StringComparison.OrdinalIgnoreCase)
                                   || string.Equals(ext, ".pptx", StringComparison.OrdinalIgnoreCase)
                                    || string.Equals(ext, ".pdf", StringComparison.OrdinalIgnoreCase)
                                    || string.Equals(ext, ".txt", StringComparison.OrdinalIgnoreCase))
                                  
            {

                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// Empties the per-document collections but keeps the instances, so the form can load
        /// another document. Every collection must be non-null; after DisposeObjects has nulled
        /// them, this throws NullReferenceException.
        /// </summary>
        private void FreeMemory()
        {

            FieldID.Clear();
            FieldName.Clear();
            ValueType.Clear();
            FieldType.Clear();
            FieldLang.Clear();
            Required.Clear();
            FieldMaxSize.Clear();
            FieldStatus.Clear();
            HighligtedFlag.Clear();
            AddedFieldID.Clear();
            IsSugested.Clear();
            sugestedIndex = 0;
            SugestedValues.Clear();
            DrawnFieldID.Clear();
            PageID.Clear();
            XCoordinate.Clear();
            YCoordinate.Clear();
            FieldWidth.Clear();
            FieldHeight.Clear();
            OCRFieldsValues.Clear();
            FieldsValues.Clear();
            OCRFieldsValues.Clear();
            FieldsValuesIDsFrmDB.Clear();
            fieldValue = "";
            TempMainFileName = "";
            SubFieldIDandValue.Clear();
            AutoFieldNameAndSubIDs.Clear();
            SubIDAndOrder.Clear();
            newAnnotations.Clear();

        }
        /// <summary>
        /// Final teardown. The collections are cleared, the other free routines run, and then
        /// fields and both grids are set to null. After this, any method that touches these fields
        /// or grids throws, so the form cannot be reused. DeleteViewFolder runs after the grids are
        /// released.
        /// </summary>
        private void DisposeObjects()
        {

            FreeMemory();
            FreeVariables();
            FreeViewMemory();
            FieldID = null;
            FieldName = null;
            ValueType = null;
            FieldType = null;
            FieldLang = null;
            Required = null;
            FieldMaxSize = null;
            FieldStatus = null;
            HighligtedFlag = null;
            AddedFieldID = null;
            IsSugested = null;
            sugestedIndex = 0;
            SugestedValues = null;
            DrawnFieldID = null;
            PageID = null;
            XCoordinate = null;
            FieldWidth = null;
            FieldHeight = null;
            OCRFieldsValues = null;
            FieldsValues = null;
            OCRFieldsValues = null;
            FieldsValuesIDsFrmDB = null;
            fieldValue = "";
            TempMainFileName = "";
            SubFieldIDandValue = null;
            AutoFieldNameAndSubIDs = null;
            SubIDAndOrder = null;
            newAnnotations = null;
            selectedNam = "";
            rowIndex = 0;
            dateValue = "";
            EditedFileName = "";
            ClassName = "";
            File_name = "";
            counter = 1;
            AVDFile = "";
            dt_Attaches = null;
            dtKeyword = null;
            dt = null;
            fieldId = 0;
            fieldIndex = 0;
            fieldName = "";
            fieldValue = "";
            DrawnFieldID = null;
            PageID = null;
            XCoordinate = null;
            YCoordinate = null;
            FieldWidth = null;
            FieldHeight = null;
            FieldsValuesIDsFrmDB = null;
            dt = null;
            FieldID = null;
            FieldName = null;
            ValueType = null;
            FieldType = null;
            Required = null;
            FieldLang = null;
            FieldMaxSize = null;
            FieldStatus = null;
            HighligtedFlag = null;
            AddedFieldID = null;
            FieldsValues = null;
            rgv_addField.ClearSelection();
               radGridView1.ClearSelection();
            rgv_addField = null;
              radGridView1 = null; 
            DeleteViewFolder();
            SubFieldIDandValue = null;
            AutoFieldNameAndSubIDs = null;
            SubIDAndOrder = null;
        }
        /// <summary>
        /// Exports spreadsheets from inputFolder to outputFolder\&lt;UserId&gt;.pdf through one
        /// hidden Excel instance. FinalPDFName is set before the export, so it holds that path even
        /// when the export fails. The finally block quits Excel on both success and error.
        /// </summary>
        private void ConvertExcelFileToPDF()
        {
            Microsoft.Office.Interop.Excel.Application oXL = new Microsoft.Office.Interop.Excel.Application();
            oXL.Visible = false;
            Microsoft.Office.Interop.Excel.Workbook pdoc = null;
            try
            {
                string[] fileEntries = Directory.GetFiles(inputFolder);
                foreach (string fileName in fileEntries)
                {
                    string path = fileEntries[0];
                    Microsoft.Office.Interop.Excel.Application oXLs = oXL;
                    oXLs.Visible = false;
                    pdoc = oXLs.Workbooks.Open(path, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                      Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    // Path.GetFileName leaves a plain user id unchanged, so user 42 gives
                    // outputFolder\42.pdf.
                    string destFile = Path.Combine(outputFolder,
                                    Path.GetFileName(Util.UserId.ToString()) + ".pdf");

                    FinalPDFName = destFile;
                    try
                    {
                        pdoc.ExportAsFixedFormat(Microsoft.Office.Interop.Excel.XlFixedFormatType.xlTypePDF, destFile, Type.Missing, Type.Missing, Type.Missing,
                                         Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        pdoc.Close(false, Type.Missing, Type.Missing);
                    }
                    catch (Exception e)
                    {
                        // On an export failure the workbook is still closed without saving before
                        // the error is logged, so Excel.Quit in the outer finally is not left with
                        // an open workbook.
                        pdoc.Close(false, Type.Missing, Type.Missing);
                        Util.LogException(e,_con);
                    }
                }

            }
            catch (Exception ee)
            {
                Util.LogException(ee, _con);
                Util.WriteLog(ee.ToString());
            }
            finally
            {
                oXL.Quit();
            }
        }

        /// <summary>
        /// Builds the PDF from the contents of inputFolder with Util.CreatePDF. FinalPDFName is set
        /// to the same outputFolder\&lt;UserId&gt;.pdf name the Office converters use, and errors
        /// are written to the log file and the exception log.
        /// </summary>
        private void ConvertImageToPDF()
        {

            try
            {

                Util.WriteLog("inside import-convertimagetopdf");

                Util.CreatePDF(inputFolder, outputFolder);
                FinalPDFName = outputFolder + "\\" + Util.UserId + ".pdf";

                string[] fileEntries = Directory.GetFiles(inputFolder);
            }
            catch (Exception exx)
            {
                Util.WriteLog(exx.ToString());
                Util.LogException(exx,_con);
            }
        }
        /// <summary>
        /// Shows the viewer, turns on rotate and zoom, fills the page box and count, and chooses
        /// between the document panel and the media panel by extension.
        /// </summary>
        private void UpdateControls()
        {
            toolWindow1.Show();
            toolTabStrip1.Show();
            toolTabStrip3.SizeInfo.AbsoluteSize = new Size(toolWindow1.Width, radDock1.Height);
            tssb_rotate.Enabled = true;
            zoomin.Enabled = true;
            zoomout.Enabled = true;

            tbx_pageIndex.Enabled = true;
            // A page number of 0 is shown as page 1.
            int pageNumber = debenuPDFViewer.GetCurrentPage();
            if (pageNumber == 0)
                pageNumber = 1;
            tbx_pageIndex.Text = pageNumber.ToString();
            int count = debenuPDFViewer.DQPLPageCount();
            lbl_PageCount.Text = count.ToString();
            // Navigation state: with 5 pages, page 1 enables Next and disables Back; page 3
            // enables both; page 5 disables Next and enables Back. With one page or none, both are
            // disabled.
            if (count > 1)
            {
                if (pageNumber < count)
                {
                    if (pageNumber > 1)
                    {
                        btn_Next.Enabled = true;
                        btn_Back.Enabled = true;
                    }
                    else
                    {
                        btn_Next.Enabled = true;
                        Util.ViewerButtons_Disabled(btn_Back);
                    }
                }
                else
                {
                    Util.ViewerButtons_Disabled(btn_Next);
                    btn_Back.Enabled = true;
                }
                if (pageNumber == 1)
                    btn_Back.Enabled = false;
            }
            else
            {
                Util.ViewerButtons_Disabled(btn_Next);
                Util.ViewerButtons_Disabled(btn_Back);
            }

            // Non-custom files show the document panel. Custom media files show the media panel
            // and refresh the player. Any other custom file hides the viewer window, and in scan
            // mode the tab strip fills the dock.
            if (Util.CheckIfCustom(extension) == false)
            {
                panel_viewDoc.Visible = true;
                pnl_MediaViewer.Visible = false;
                // Sets the viewer caption to a fixed Arabic label.
                toolWindow1.Text = "عرض الوثيقة";
            }
            else
            {
                if (Util.CheckIfMedia(extension))
                {
                    panel_viewDoc.Visible = false;
                    pnl_MediaViewer.Visible = true;
                    toolWindow1.Text = "مشغل اللمف";

                    updateMediaPlayer();
                }
                else
                {
                    toolWindow1.Hide();
                    if (InsertMode == insertMode.Scan)
                    {
                        toolTabStrip3.SizeInfo.AbsoluteSize = new Size(radDock1.Width, radDock1.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Exports presentations to outputFolder\&lt;UserId&gt;.pdf, creating a new PowerPoint
        /// application for each loop pass. Errors are swallowed silently. The finally block closes
        /// the presentation and quits PowerPoint, then nulls both references so the next pass
        /// starts fresh.
        /// </summary>
        private void ConvertPwoerPointToPDF()
        {
            //Create COM Objects. Create a COM object for everything that is referenced
            string[] fileEntries = Directory.GetFiles(inputFolder);
            Microsoft.Office.Interop.PowerPoint.Application xlApp = null;
            Microsoft.Office.Interop.PowerPoint.Presentation xlWorkBook = null;

            foreach (string fileName in fileEntries)
            {
                try
                {
                    string path = fileEntries[0];


                    string destFile = Path.Combine(outputFolder,
                                    Path.GetFileName(Util.UserId.ToString()) + ".pdf");

                    FinalPDFName = destFile;



                    object missing = System.Type.Missing;

                    xlApp = new Microsoft.Office.Interop.PowerPoint.Application();
                    // The Open arguments are ReadOnly true, Untitled true and WithWindow false, so
                    // the source opens read-only with no visible window.
                    xlWorkBook = xlApp.Presentations.Open(path, MsoTriState.msoTrue, MsoTriState.msoTrue, MsoTriState.msoFalse);

                    // Exports all slides as PDF with print intent; the slides are the output, not
                    // handouts.
                    xlWorkBook.ExportAsFixedFormat(destFile, Microsoft.Office.Interop.PowerPoint.PpFixedFormatType.ppFixedFormatTypePDF,
                    Microsoft.Office.Interop.PowerPoint.PpFixedFormatIntent.ppFixedFormatIntentPrint,
                  MsoTriState.msoFalse, Microsoft.Office.Interop.PowerPoint.PpPrintHandoutOrder.ppPrintHandoutVerticalFirst, Microsoft.Office.Interop.PowerPoint.PpPrintOutputType.ppPrintOutputSlides,
                  MsoTriState.msoFalse, null, Microsoft.Office.Interop.PowerPoint.PpPrintRangeType.ppPrintAll, string.Empty, true, true, true, true, false, missing);
                }
                catch
                {

                }
                finally
                {
                    if (xlWorkBook != null)
                    {
                        xlWorkBook.Close();
                        xlWorkBook = null;
                    }

                    if (xlApp != null)
                    {
                        xlApp.Quit();
                        xlApp = null;
                    }

                }
            }
        }

        /// <summary>
        /// Converts Word and text files by opening each in a new hidden Word instance and saving it
        /// as PDF to outputFolder\&lt;UserId&gt;.pdf. An error in one pass is logged and the loop
        /// continues; the outer catch covers failures such as listing inputFolder.
        /// </summary>
        private void ConvertWordFileToPDF()
        {
            try
            {
                string[] fileEntries = Directory.GetFiles(inputFolder);

                object oMissing = System.Reflection.Missing.Value;
                foreach (string fileName in fileEntries)
                {
                    try
                    {

                        Microsoft.Office.Interop.Word._Application oWord; //Object
                        oWord = new Microsoft.Office.Interop.Word.Application();
                        oWord.Visible = false;
                        object filename = fileEntries[0];
                        object destFile = Path.Combine(outputFolder,
                                     Path.GetFileName(Util.UserId.ToString()) + ".pdf");

                        FinalPDFName = destFile.ToString();
                        Microsoft.Office.Interop.Word._Document oDoc;
                        oDoc = oWord.Documents.Open(ref filename, ref oMissing,
                           ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                           ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                           ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                           ref oMissing, ref oMissing);

                        oDoc.Activate();

                        object fileFormat = WdSaveFormat.wdFormatPDF;
                        oDoc.SaveAs(ref destFile, ref fileFormat, ref oMissing, ref oMissing,
                               ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                               ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);

                        // The document is closed without saving so the source stays unchanged; the
                        // PDF was already written by SaveAs.
                        object saveChanges = WdSaveOptions.wdDoNotSaveChanges;
                        oDoc.Close(ref saveChanges, ref oMissing, ref oMissing);
                        oWord.Quit(ref oMissing, ref oMissing, ref oMissing);
                    }
                    catch (Exception forr)
                    {
                        Util.LogException(forr,_con);
                    }
                }



            }
            catch (Exception ee)
            {
                Util.LogException(ee,_con);
                Util.WriteLog(ee.ToString());
            }
        }

        /// <summary>
        /// Copies the original file into inputFolder under its own file name; the source is left in
        /// place. The name is the last piece after splitting on '/', '\\' and ':', so
        /// "C:\docs\a.docx" gives "a.docx". File.Copy does not overwrite, so an existing file of
        /// that name throws IOException. Nothing happens if inputFolder does not exist.
        /// </summary>
        private void MoveFileToFolder()
        {

            if (Directory.Exists(inputFolder))
            {

                ArrayList BrowsedImageName = new ArrayList(OriginalFilePath.Split(new Char[] { '/', '\\', ':' }));
                int count = BrowsedImageName.Count;



                File.Copy(OriginalFilePath, inputFolder + "//" + BrowsedImageName[count - 1].ToString());

            }
        }
        /// <summary>
        /// Copies the original file to outputFolder as &lt;UserId&gt;.pdf and records that path as
        /// FinalPDFName. The guard checks inputFolder, not outputFolder. An existing
        /// &lt;UserId&gt;.pdf makes File.Copy throw IOException.
        /// </summary>
        private void MovePDfTpOutPutFolder()
        {

            if (Directory.Exists(inputFolder))
            {
                File.Copy(OriginalFilePath, outputFolder + "//" + Util.UserId.ToString() + ".pdf");
                FinalPDFName = outputFolder + "//" + Util.UserId.ToString() + ".pdf";

            }
        }
        /// <summary>
        /// Copies every path in pathes into inputFolder under its last name segment. Two sources
        /// with the same file name make the second copy throw IOException.
        /// </summary>
        private void MoveImageToFolder()
        {
            if (Directory.Exists(inputFolder))
            {
                foreach (string value in pathes)
                {
                    ArrayList BrowsedImageName = new ArrayList(value.Split(new Char[] { '/', '\\', ':' }));
                    int count = BrowsedImageName.Count;

                    File.Copy(value, inputFolder + "//" + BrowsedImageName[count - 1].ToString());
                }
            }
        }
        /// <summary>
        /// Stops and closes the media player and forces a collection, so that no player handle
        /// keeps a file in use, then deletes each temporary folder in turn. Any exception ends the
        /// method silently and leaves the remaining folders in place.
        /// </summary>
        private void DeleteCreatedFolder()
        {

            try
            {
                WM_Player.Ctlcontrols.stop();
                WM_Player.currentPlaylist.clear();
                WM_Player.URL = "";
                WM_Player.close();
                GC.Collect();
                if (Directory.Exists(inputFolder))
                {
                    string[] files = Directory.GetFiles(inputFolder);
                    foreach (string aFile in files)
                    { File.Delete(aFile); }
                    Directory.Delete(inputFolder, true);

                }
                if (Directory.Exists(outputFolder))
                {
                    string[] files = Directory.GetFiles(outputFolder);
                    foreach (string aFile in files)
                    {
                        // Attributes are reset to Normal first, because File.Delete throws on
                        // read-only files.
                        File.SetAttributes(aFile, FileAttributes.Normal);
                        File.Delete(aFile);
                    }
                    Directory.Delete(outputFolder, true);
                }
                if (Directory.Exists(InputFolder_Attach))
                {
                    string[] files = Directory.GetFiles(InputFolder_Attach);
                    foreach (string aFile in files)
                    {
                        File.SetAttributes(aFile, FileAttributes.Normal);
                        File.Delete(aFile);
                    }
                    Directory.Delete(InputFolder_Attach, true);
                }
                if (Directory.Exists(OutPutFolder_Attach))
                {
                    string[] files = Directory.GetFiles(OutPutFolder_Attach);
                    foreach (string aFile in files)
                    {
                        File.SetAttributes(aFile, FileAttributes.Normal);
                        File.Delete(aFile);
                    }
                    Directory.Delete(OutPutFolder_Attach, true);
                }


                // AVDFile and ProcessFolder are removed with a recursive Directory.Delete alone,
                // without deleting their files one by one first.
                if (Directory.Exists(AVDFile))
                {
                    string[] files = Directory.GetFiles(AVDFile);
                    Directory.Delete(AVDFile, true);
                }

                if (Directory.Exists(ProcessFolder))
                {
                    string[] files = Directory.GetFiles(ProcessFolder);
                    Directory.Delete(ProcessFolder, true);
                }

                if (Directory.Exists(AttachFolder))
                {
                    string[] files = Directory.GetFiles(AttachFolder);
                    foreach (string aFile in files)
                    { File.Delete(aFile); }
                    Directory.Delete(AttachFolder, true);

                }

                if (Directory.Exists(scanFolder))
                {
                    string[] files = Directory.GetFiles(scanFolder);
                    foreach (string aFile in files) { File.Delete(aFile); }
                    Directory.Delete(scanFolder, true);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Deletes the files in each direct subfolder of MainFolder, then the subfolders, then
        /// MainFolder. The Directory.Delete calls are not recursive, so a deeper nested folder
        /// makes them throw IOException. Nothing here catches it, so it reaches the caller.
        /// </summary>
        private void DeleteMainFolder()
        {
            if (Directory.Exists(MainFolder))
            {
                string[] files = Directory.GetDirectories(MainFolder);
                foreach (string subMainfolder in files)
                {
                    string[] subfiles = Directory.GetFiles(subMainfolder);
                    foreach (string subsubfolder in subfiles)
                    {
                        File.Delete(subsubfolder);
                    }
                    Directory.Delete(subMainfolder);
                }
                Directory.Delete(MainFolder);

            }
        }
        /// <summary>
        /// Resolves TEMP\ArchivingTemp, creates it if needed and stores it in pathToSave. If TEMP
        /// is unset or cannot be used, the exception is caught, a fixed Arabic message is shown and
        /// the error is logged, leaving pathToSave unusable for CreateMainFolder.
        /// </summary>
        private void pathtosave()
        {
            try
            {
                pathToSave = Environment.GetEnvironmentVariable("TEMP");
                MainFolder = System.IO.Path.Combine(pathToSave, "ArchivingTemp");
                if (!Directory.Exists(MainFolder))
                    Directory.CreateDirectory(MainFolder);
                // Example: TEMP C:\T gives pathToSave C:\T\ArchivingTemp. CreateMainFolder later
                // overwrites MainFolder with C:\T\ArchivingTemp\MainImport42 for user 42.
                pathToSave = MainFolder;

            }
            catch (Exception er)
            {
                ArchiveMessageBox.Show("ليس لديك صلاحية الوصول لمجلد الحفظ المؤقت");
                Util.LogException(er,_con);
            }
        }

        /// <summary>
        /// Creates the per-user MainImport&lt;UserId&gt; folder under pathToSave, then the
        /// attachment folder, which runs only after the main folder exists. On failure it shows a
        /// fixed Arabic message and logs the error.
        /// </summary>
        private void CreateMainFolder()
        {

            try
            {
                string pp = pathToSave;
                MainFolder = Path.Combine(pp, "MainImport" + Util.UserId.ToString());


                if (!Directory.Exists(MainFolder))
                    Directory.CreateDirectory(MainFolder);
                CreateAttachFolder();
            }
            catch (Exception ne)
            {
                ArchiveMessageBox.Show("يرجى تفقد مسار حفظ المجلد المؤقت");
                Util.LogException(ne,_con);
            }
        }

    }
}
