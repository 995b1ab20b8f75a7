using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using DebenuPDFLibraryDLL1111;
using WMPLib;
using ICSharpCode.SharpZipLib.Zip;
using ELNONO_DB_Classes;

namespace ArchivingIntegrationDll
{
    /// <summary>
    /// One window that can either play media or show a PDF; both hosts sit in the same drawing
    /// panel, and a load normally ends by making one of them visible, through updateMediaPlayer for
    /// audio and video or UpdateControls for everything shown in the PDF viewer.
    /// </summary>
    internal class PreviewDoc : Form
    {
        #region variable

        /// <summary>
        /// strings for files 
        /// </summary>
        private int PageRotation;
        /// <summary>
        /// Database connection opened by the id-based constructor and closed in OnClosed; every
        /// BusinessLayer query, setting lookup and log transaction here goes through it. The
        /// media-sample constructor never assigns it, which is why OnClosed tests it for null
        /// before closing.
        /// </summary>
        private ELNONO_Connection _con;
        /// <summary>
        /// Owner window whose dt_Attaches table CheckUpdateFromAttach walks; that method reads it
        /// without a null test, so a caller must assign it before calling. Closing through the
        /// cancel item sets it back to null.
        /// </summary>
        public ArchivingIntegrationDll.ImportAndExport.ImportDoc addattachPtr;
        /// <summary>
        /// Space-separated list of document types routed to the PDF viewer. It is tested with
        /// string.Contains, so a DocType matches when it is any substring of this text: "PDF" and
        /// "Image" match, and so would "Off" or "Image Office" fragments, while "Audio" and "Video"
        /// do not and are tested separately.
        /// </summary>
        private string Files = "Office PDF Image";
        /// <summary>
        /// Holds the name of a HighOrLowQuality value as text, "HighQuality" or "LowQuality", or
        /// stays empty until a media load sets it; after loading, the display step compares it with
        /// the caption of btn_ViewQuality to decide which caption to show next and whether the
        /// requested quality was found.
        /// </summary>
        private string CurrentQuality = "";
        /// <summary>
        /// Type text read from the loaded row; "Audio" and "Video" select the media path by exact
        /// comparison, and everything else is checked against Files. UpdateControls also reads it
        /// to decide whether to delete the temporary folders, so it must be set before that call.
        /// </summary>
        private string DocType = "";
        /// <summary>
        /// Parent folder for per-attachment input and output folders, created only by
        /// CreateAttachFolder in tree mode 2; DeleteDocFolders removes it with the view and process
        /// folders.
        /// </summary>
        private string AttachFolder = "";
        private int counter = 1; // DPVActiveX print dialog pallet counter
        /// <summary>
        /// After pathtosave this holds the ArchivingTemp folder under the TEMP directory;
        /// CreateMainFolder builds the per-user preview folder on top of it, so pathtosave must run
        /// first.
        /// </summary>
        private string pathToSave = "";
        /// <summary>
        /// Set by CreateFolders_Attach for the attachment being processed; it is overwritten for
        /// each attachment, so each row added to dt_Attaches records the value current when that
        /// row is added.
        /// </summary>
        private string InputFolder_Attach = "";
        /// <summary>
        /// Output folder for the attachment being processed; CreatePDF and the original-version
        /// write in GetClassAttach put their files here, and the same value is stored in the row's
        /// OutputPath column.
        /// </summary>
        private string OutPutFolder_Attach = "";
        /// <summary>
        /// Copy of the name shown in tsl_docname; savepdf and Originalcopy use it as the base file
        /// name, adding ".pdf" or the current extention.
        /// </summary>
        private string DocumentName = "";
        /// <summary>
        /// Blobs read from the OriginalVersion column in database storage mode; loaders clear it
        /// first, and Originalcopy writes original[0], so a save in database mode with this list
        /// empty throws and the caller's catch shows the save error message.
        /// </summary>
        ArrayList original = new ArrayList();
        /// <summary>
        /// Blobs read from the PDFVersion column (for media, the converted copy); loaders clear it
        /// first and savepdf writes pdf[0], so it must hold at least one element before a
        /// database-mode PDF save.
        /// </summary>
        ArrayList pdf = new ArrayList();
        ArrayList zoom = new ArrayList();
        /// <summary>
        /// Reassigned in two steps: pathtosave sets it to TEMP\ArchivingTemp, then CreateMainFolder
        /// moves it to MainPreview plus the user id beneath that. View, process and attachment
        /// folders are created under whatever value it holds last, and DeleteDocFolders resets it
        /// to the ArchivingTemp level.
        /// </summary>
        private string MainFolder = "";
        DataTable dt_Annotations = new DataTable();
        bool NotFinallyMoved = true;
        private TimeConverter convert_time;
        /// <summary>
        /// Strings for viewer
        /// </summary>
        public int current_Index;
        /// <summary>
        /// Timestamped folder ("FileSystemTemp" + timestamp + user id) made by CreatViewFolder;
        /// web-service downloads, decrypted copies and extraction scratch files are written here,
        /// and DeleteDocFolders deletes it.
        /// </summary>
        private string ProcessFolder = "";
        /// <summary>
        /// PDF library object used only for printing and printer setup; the constructor replaces
        /// this instance with whatever Util.Initiat_PdfLib returns, and print handlers load a saved
        /// copy of the viewer's document into it before printing.
        /// </summary>
        private PDFLibrary PDFDoc = new PDFLibrary(Util.PDFLicence);
        private const double INCH = 100.0;
        /// <summary>
        /// Path the PDF viewer opens. CreatViewFolder sets it to the view folder itself, GetDocPro
        /// appends the user id plus ".pdf", and loaders then replace it with the written or
        /// decrypted file; the rotate handlers save back to it.
        /// </summary>
        private string PDFPath = "";
        private bool m_bShowGrid;
        /// <summary>
        /// Timestamped view folder ("View" + timestamp + user id) where loaders write or decrypt
        /// files; GetDocPro's web-service PDF path switches it to ProcessFolder, and FreeViewMemory
        /// blanks it.
        /// </summary>
        private string AVDViewFile;
        /// <summary>
        /// Extension of the current file, including the dot; loaders rewrite it several times while
        /// probing storage (original extension, ".mp4" or "_.mp4"), and save-as, CheckIfImage and
        /// the pending checks read whatever value the last load left.
        /// </summary>
        private string extention;
        /// <summary>
        /// After loadPrinterSettings this holds the custom-printer string returned by the PDF
        /// library instead of the plain name; ChoosenPrinter overwrites it with a name taken from
        /// the menu.
        /// </summary>
        private string PrinterName = "";
        /// <summary>
        /// PrintTranstype and PrintID name the logged object (main file or attachment and its id);
        /// loaders set them, and the print and save-as handlers pass them to Util.AddToLogFile.
        /// </summary>
        private Util.TransTypeAr PrintTranstype;
        private int PrintID;
        /// <summary>
        /// Id passed to the id-based constructor; used for pending checks, storage paths in the
        /// save methods, the details window and the Util.hsh_PreviewDocs key removed on close.
        /// </summary>
        private int DocumentID;
        /// <summary>
        /// Mode given to the constructor: 2 loads a main document and its attachments, 3 a history
        /// version, 4 an attachment, and other values load nothing there. btn_ViewQuality_Click
        /// routes both 1 and 2 to GetDocPro.
        /// </summary>
        private int TreeMood;
        /// <summary>
        /// Attachment list with the fourteen text columns added in the constructor; GetClassAttach
        /// appends one row per attachment, passing values in the same column order.
        /// </summary>
        DataTable dt_Attaches = new DataTable();
        private int count_filenodes;
        private int zoomIndex = 0;
        /// <summary>
        /// Path handed to the media player as its URL. Loaders point it at a written or decrypted
        /// file, and the display step empties it when the requested quality was not found, which
        /// makes updateMediaPlayer skip play.
        /// </summary>
        private string FinalMediaName = "";
        /// <summary>
        /// Strings for annotation
        /// </summary>

        private int annot_Flag = 0;//for normal annotations operations
        private int annot_count = 0;
        private int annot_hide_Flag = 0;
        private int annot_show_Flag = 0;
        private int annot_open_Flag = 0;
        private int annot_close_Flag = 0;

        private ArrayList Old_AnnotID = new ArrayList();
        private ArrayList Old_AnnotContent = new ArrayList();
        private ArrayList Old_AnnotX = new ArrayList();
        private ArrayList Old_AnnotY = new ArrayList();
        private ArrayList Old_AnnotW = new ArrayList();
        private ArrayList Old_AnnotH = new ArrayList();
        private ArrayList Old_AnnotPage = new ArrayList();
        private ArrayList Old_AnnotNames = new ArrayList();

        private ArrayList New_AnnotID = new ArrayList();
        private ArrayList New_AnnotContent = new ArrayList();
        private ArrayList New_AnnotX = new ArrayList();
        private ArrayList New_AnnotY = new ArrayList();
        private ArrayList New_AnnotW = new ArrayList();
        private ArrayList New_AnnotH = new ArrayList();
        private ArrayList New_AnnotPage = new ArrayList();
        private ArrayList New_AnnotNames = new ArrayList();
        private ArrayList Old_AnnotIconsNames = new ArrayList();
        private ArrayList New_AnnotIconsNames = new ArrayList();

        // arraylists to put hilight state for each annot.
        private ArrayList Old_AnnotStatus = new ArrayList();
        private ArrayList New_AnnotStatus = new ArrayList();
        //for saving annotation when open popup it it is first time to save
        private ArrayList New_AnnotSavingStatus = new ArrayList();// same size for both new annot save status
        // flags for disabling mouse move when new annotation occured but watit it to complete draw
        private int edit_annotFlag = 0;   //for already edit (drawn) annotations operations
        private int new_annotFlag = 0;    // for drawing new annot
        //flag for disable MouseMove to expect drawing annoatation and disable calling annotation hit test
        private bool drawIcon = false;
        private bool NewAnnot = false;


        
        private bool FinallyMoved = false;
        private bool isPrinterSelected = false;
        /// <summary>
        /// Set only in tree mode 3; Originalcopy reads it to take the original from the Versions
        /// storage folder instead of Docs or Attachments.
        /// </summary>
        private bool isHistoryVersions = false;
        /// <summary>
        /// False until btn_ViewQuality_Click sets it, after which it stays true for the form's
        /// lifetime; from then on PlayConvertedMedia follows the button caption, and loaders stop
        /// falling back to the other quality when the requested one is missing.
        /// </summary>
        private bool FromBtnQuality;
        #endregion
        #region Constructors
        /// <summary>
        /// Builds the window for a stored item and loads it at once. FileID is a main document id,
        /// a history record id or an attachment id depending on Tree_Mood. Folder setup always
        /// precedes the loaders, since they write into the view and process folders; every loading
        /// step is wrapped in a catch that discards errors.
        /// </summary>
        public PreviewDoc(int FileID, int Tree_Mood)
        {
            // Opened first because chk_toolPermisin, loadPrinterSettings' callers and every loader
            // query through this connection.
            _con = Util.OpenConnection();
            InitializeComponent();
            // Prepares the viewer control and replaces PDFDoc with the instance returned by the
            // helper before any print setup uses it.
            Util.Initiat_Viewer(debenuPDFViewer);
            PDFDoc = Util.Initiat_PdfLib(PDFDoc);
            DocumentID = FileID;
            // Document navigation starts disabled; CheckUpdateFromAttach is what enables it when
            // the owner's attachment table has more than one row.
            tmsi_nextclass.Enabled = false;
            tmsi_prevclass.Enabled = false;


            /* form commen initialze  */
            convert_time = new TimeConverter();
            // The attachment item is shown but disabled; GetClassAttach enables it only if the
            // document has attachments, and modes 3 and 4 hide it.
            tsmi_ViewAttach.Visible = true;
            tsmi_ViewAttach.Enabled = false;
            // Columns are added without types, so every cell is stored as text; GetClassAttach's
            // Rows.Add calls rely on this exact order, e.g. the tenth value lands in AvdPath and
            // the eleventh in PdfPath.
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
            TreeMood = Tree_Mood;
            // Reads the saved printer settings into Util.PrinterName and Util.isPrinterSelected
            // before any print handler can run.
            loadPrinterSettings();

            /* Other form preproccessing */
            chk_toolPermisin();
            try
            {
                // pathtosave must come before CreateMainFolder, because CreateMainFolder combines
                // pathToSave with the per-user folder name; failures here are swallowed after the
                // helpers show their own message.
                DocumentID = FileID;
                pathtosave();
                CreateMainFolder();
            }
            catch { }


            // Main document mode. The view folder is created first so GetDocPro can append the
            // file name to PDFPath. GetDocPro's UpdateControls call deletes AttachFolder for
            // non-media items, and CreateAttachFolder runs after it, so the attachment folders
            // built by GetClassAttach are created afterwards.
            if (TreeMood == 2)
            {
                try
                {
                    CreatViewFolder();
                    GetDocPro(FileID);
                    CreateAttachFolder();
                    GetClassAttach();
                }
                catch (Exception ) { } 
            }
            // History mode: editing and adding versions are hidden, and isHistoryVersions is set
            // before loading so a later original-copy save reads from the Versions folder.
            if (TreeMood == 3)
            {
                tsmi_EditDoc.Visible = false;
                tsmi_ChangeDoc.Visible = false;
                try
                {
                    CreatViewFolder();
                    isHistoryVersions = true; // to used with print
                    GetDocHistoryPro(FileID);
                }
                catch (Exception ) { } 
            }

            // Attachment mode hides document-level actions, including save-as and the attachment
            // list, before loading the attachment.
            if (Tree_Mood == 4)
            {
                tsmi_EditDoc.Visible = false;
                tsmi_ChangeDoc.Visible = false;
                tsmi_details.Visible = false;
                tsmi_annotations.Visible = false;
                try
                {
                    tsmi_ViewAttach.Visible = false;
                    tsmi_saveas.Visible = false;
                    CreatViewFolder();
                    GetAttachPro(FileID);
                }
                catch (Exception ) { } 
            }

            // The annotation toolbar and its buttons start hidden and disabled in every mode.
            toolStripAnnotations.Visible = false;
            tsb_saveAnnotation.Enabled = false;
            tsb_deleteAnnotation.Enabled = false;
            tsb_addRight.Enabled = false;
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Plays a single media file given by path, for example a sample video, without opening a
        /// connection or creating temporary folders; _con stays null, so this instance must not
        /// reach code that queries the database.
        /// </summary>
        public PreviewDoc(string MediaSamplePath)
        {
            InitializeComponent();
            // Hides the document menu, the PDF viewer and both toolbars so only the media panel is
            // left.
            msrp_contentToolBar.Visible = false;
            debenuPDFViewer.Visible = false;
            pnl_MediaPlayer.Visible = true;
            toolStrip1.Visible = false;
            toolStripAnnotations.Visible = false;
            WM_Player.Visible = true;
            FinalMediaName = MediaSamplePath;
            // DocType is still empty here, so updateMediaPlayer does not show the quality button,
            // and the next line keeps it hidden.
            updateMediaPlayer();
            btn_ViewQuality.Visible = false;
        }
        #endregion
        #region Mouse Enter and Leave Screen Buttons

        /// <summary>
        /// Hover highlight shared by the print and cancel menu items; the icon is reloaded from a
        /// path relative to the working directory on every entry, so a missing icon file throws
        /// from Image.FromFile.
        /// </summary>
        private void tsb_upload_MouseEnter(object sender, EventArgs e)
        {
            if (sender == this.tsmi_printdoc)
            {
                this.tsmi_printdoc.ForeColor = Color.FromArgb(248, 140, 3);
                this.tsmi_printdoc.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb_print.png");
                this.tsmi_printdoc.BackColor = Color.FromArgb(255, 254, 254);
            }
            else if (sender == this.tsmi_cancel)
            {
                this.tsmi_cancel.ForeColor = Color.FromArgb(248, 140, 3);
                this.tsmi_cancel.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb_close.png");
                this.tsmi_cancel.BackColor = Color.FromArgb(255, 254, 254);
            }
        }
        /// <summary>
        /// Restores the idle colours and grey icons set on hover; the sender is cast to
        /// ToolStripMenuItem, which holds for the two items wired to this handler.
        /// </summary>
        private void tsb_upload_MouseLeave(object sender, EventArgs e)
        {
            if (sender == this.tsmi_printdoc)
            {
                this.tsmi_printdoc.ForeColor = Color.FromArgb(60, 60, 60);
                this.tsmi_printdoc.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_print.png");
                ((ToolStripMenuItem)sender).BackColor = Color.FromArgb(238, 237, 237);
            }
            else if (sender == this.tsmi_cancel)
            {
                this.tsmi_cancel.ForeColor = Color.FromArgb(60, 60, 60);
                this.tsmi_cancel.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_close.png");
                ((ToolStripMenuItem)sender).BackColor = Color.FromArgb(238, 237, 237);

            }
        }

        /// <summary>
        /// Restores the back and next toolbar buttons to the grey icons when the pointer leaves.
        /// </summary>
        private void tsb_MouseLeave(object sender, EventArgs e)
        {
            if (sender == this.btn_Back)
            {
                this.btn_Back.ForeColor = Color.FromArgb(60, 60, 60);
                this.btn_Back.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_top.png");
            }
            else if (sender == this.btn_Next)
            {
                this.btn_Next.ForeColor = Color.FromArgb(60, 60, 60);
                this.btn_Next.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_bottom.png");
            }
        }

        /// <summary>
        /// Swaps the back and next buttons to their highlighted icons while the pointer is over
        /// them.
        /// </summary>
        private void tsb_MouseEnter(object sender, EventArgs e)
        {
            if (sender == this.btn_Back)
            {
                this.btn_Back.ForeColor = Color.FromArgb(255, 254, 254);
                this.btn_Back.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb_top.png");
            }
            else if (sender == this.btn_Next)
            {
                this.btn_Next.ForeColor = Color.FromArgb(255, 254, 254);
                this.btn_Next.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb_bottom.png");

            }
        }
        #endregion
        #region Main Temp Methods

        /// <summary>
        /// Creates the per-user preview folder under pathToSave, so pathtosave must have run first.
        /// Any failure shows the temporary-folder message; MainFolder keeps the new path even if
        /// creation failed.
        /// </summary>
        private void CreateMainFolder()
        {
            try
            {
                string root = pathToSave;
                // Example: with pathToSave at TEMP\ArchivingTemp and user id 7, MainFolder becomes
                // TEMP\ArchivingTemp\MainPreview7.
                MainFolder = Path.Combine(root, "MainPreview" + Util.UserId);
                if (!Directory.Exists(MainFolder))
                {
                    Directory.CreateDirectory(MainFolder);
                }
            }
            catch
            {
                ArchiveMessageBox.Show("يرجى تفقد مسار مجلد الحفظ المؤقت");
            }

        }

        /// <summary>
        /// Points pathToSave and MainFolder at an ArchivingTemp folder inside the TEMP directory,
        /// creating it when absent. If TEMP is not set, Path.Combine receives null and throws,
        /// which lands in the catch and its message.
        /// </summary>
        private void pathtosave()
        {
            try
            {
                pathToSave = Environment.GetEnvironmentVariable("TEMP");
                MainFolder = Path.Combine(pathToSave, "ArchivingTemp");
                if (!Directory.Exists(MainFolder))
                {
                    Directory.CreateDirectory(MainFolder);
                }
                // Only after the folder exists does pathToSave switch from the TEMP directory to
                // ArchivingTemp, so later combines build beneath it.
                pathToSave = MainFolder;
            }
            catch (Exception)
            {
                ArchiveMessageBox.Show("يرجى تفقد مسار مجلد الحفظ المؤقت");
            }

        }

        #endregion


        #region Set View Attribute
        /// <summary>
        /// Empty body; calling it changes nothing.
        /// </summary>
        private void SetVierwerPro()
        {
        }
        #endregion

        #region Delete folders
        /// <summary>
        /// Deletes the files directly inside the view folder and then the folder itself;
        /// Directory.Delete is non-recursive here, so a subfolder inside it makes the call throw
        /// IOException to the caller.
        /// </summary>
        private void DeleteViewFolder()
        {
            if (Directory.Exists(AVDViewFile))
            {
                foreach (string newPath in Directory.GetFiles(AVDViewFile))
                {
                    File.Delete(newPath);
                }
                Directory.Delete(AVDViewFile);
            }
        }
        #endregion

        #region View Folder Creation 
        /// <summary>
        /// Creates a fresh view folder and process folder for this load, both named with a
        /// timestamp and the user id, and resets PDFPath to the view folder. pathtosave and
        /// CreateMainFolder run first so the folders land under the current per-user preview
        /// folder.
        /// </summary>
        private void CreatViewFolder()
        {
            try
            {
                pathtosave();
                CreateMainFolder();
                string fn = "";
                string root2;
                DateTime dt = DateTime.Now;
                // Splits the local DateTime text on date and time separators and joins the pieces,
                // leaving digits plus any AM/PM marker; the format follows the current culture and
                // has one-second resolution, so two calls within the same second reuse the same
                // folder names, which the Exists checks tolerate.
                ArrayList user = new ArrayList(dt.ToString().Split(':', '.', '\\', ' ', '-', '/'));
                foreach (string x1 in user)
                {
                    fn += x1;
                }
                root2 = MainFolder;
                // Both names end with the same timestamp and user id, e.g. FileSystemTemp{stamp}7
                // and View{stamp}7 for user 7.
                ProcessFolder = Path.Combine(root2, "FileSystemTemp" + fn + Util.UserId);
                AVDViewFile = Path.Combine(root2, "View" + fn + Util.UserId);

                if (!Directory.Exists(AVDViewFile))
                {
                    Directory.CreateDirectory(AVDViewFile);
                }
                if (!Directory.Exists(ProcessFolder))
                {
                    Directory.CreateDirectory(ProcessFolder);
                }

                // PDFPath now names the folder, not a file; GetDocPro appends the user id and
                // ".pdf", and other loaders assign a full file path.
                PDFPath = AVDViewFile;
            }
            catch (Exception)
            {
                ArchiveMessageBox.Show("ليس لديك صلاحية الوصول لمجلد الحفظ المؤقت");
            }
        }
        #endregion

        #region Attach Method
        /// <summary>
        /// Loads one attachment by id. Audio, video and Files types are written or decrypted into
        /// temporary folders and shown, while other types are handed to Util.PreviewAttachments
        /// with a message in the status bar. A missing row resets the viewer to the empty PDF. For
        /// media it also works out CurrentQuality, which the display step uses to set the quality
        /// button caption.
        /// </summary>
        private void GetAttachPro(int AttachID)
        {
            // Fetches the attachment row, including the DocType, AttachExt, AttachName, PDFVersion
            // and OriginalVersion columns read below.
            DataTable dt = (BusinessLayer.FilesAttachments.GetData(_con, (BusinessLayer.FilesAttachments.StoreProcedures.GetAttachmentsInfobyiD), Util.Debug, null, Util.UserId, AttachID));

            string ext = "";

            if (dt.Rows.Count > 0)
            {

                DocType = dt.Rows[0]["DocType"].ToString();
                // Files is matched by substring, so "PDF", "Image" or "Office" qualify; audio and
                // video are matched exactly.
                if (Files.Contains(DocType) || DocType.Equals("Audio") || DocType.Equals("Video"))
                {
                    #region File Attach
                    // Both byte lists are cleared so that save-as uses only this attachment's
                    // blobs.
                    pdf.Clear();
                    original.Clear();
                    #region get file ext by id
                    // AttachExt holds an extension id that is resolved to text such as ".mp4"; ext
                    // keeps the original extension while extention is later switched while
                    // probing. If the lookup returns no row, extention keeps its previous value.
                    int extid = Convert.ToInt32(dt.Rows[0]["AttachExt"].ToString());
                    DataTable dt2 = BusinessLayer.FilesExtentions.GetData(_con, (BusinessLayer.FilesExtentions.StoreProcedures.GetExtentionsInfobyID), Util.Debug, null, Util.UserId, extid);
                    if (dt2.Rows.Count > 0)
                    {
                        extention = dt2.Rows[0]["Extention"].ToString();
                        ext = extention;
                    }
                    #endregion
                    // Default media target: view folder, user id, extension; e.g. user 7 and
                    // ".wav" give View{stamp}7\7.wav.
                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;

                    tsl_docname.Text = dt.Rows[0]["AttachName"].ToString();
                    DocumentName = tsl_docname.Text;
                    
                    lbl_DocTypeValue.Text = "مرفق ";
                    #region log
                    // The view is logged in its own transaction, committed only when AddToLogFile
                    // reports success and rolled back otherwise.
                    ELNONO_Transaction trans = _con.BeginTransaction();
                    if (Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.عرض, Util.TransTypeAr.مرفق, AttachID, ""))
                        trans.Commit();
                    else
                        trans.Rollback();
                    #endregion

                    // Print and save-as handlers log against this id and type.
                    PrintID = AttachID;
                    PrintTranstype = Util.TransTypeAr.مرفق;
                    // Images and PDFs get no original-copy save item; media loads set it visible
                    // again further down.
                    if (CheckIfImage() || extention.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                        tsm_original.Visible = false;
                    // Database storage: blobs come straight from the row, so no decryption is
                    // involved.
                    if (Util.StorageMethod.Equals("DataBase"))
                    {
                        if (DocType.Equals("Audio") || DocType.Equals("Video"))
                        {

                            #region PlayConvertedMedia is true
                            // Converted copy preferred. The PDFVersion column holds the converted
                            // media here and is written with an ".mp4" name, falling back to the
                            // original only when no converted copy exists and the request did not
                            // come from the quality button.
                            if (PlayConvertedMedia() == true)
                            {
                                extention = ".mp4";
                                // CheckIfwebSupportExtension(".mp4") returns true, so for audio
                                // this always takes the else branch and writes the converted bytes
                                // under the original extension; video keeps ".mp4".
                                if (DocType.Equals("Audio"))
                                {
                                    if (!CheckIfwebSupportExtension(extention))
                                    {
                                        extention = ".mp4";
                                    }
                                    else
                                    {
                                        extention = ext;
                                    }
                                }
                                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;

                                object convertedVersion = dt.Rows[0]["PDFVersion"];

                                // A converted copy exists: marked low quality, kept in pdf for
                                // save-as, and written to FinalMediaName for playback.
                                if (!convertedVersion.Equals(DBNull.Value))
                                {
                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                    pdf.Add(dt.Rows[0]["PDFVersion"]);

                                    //write all bytes to file
                                    File.WriteAllBytes(FinalMediaName, (byte[])convertedVersion);
                                }
                                else if (convertedVersion.Equals(DBNull.Value))
                                {
                                    // When the quality button asked for the converted copy and
                                    // there is none, no file is written; marking HighQuality makes
                                    // the display step report that low quality was not found and
                                    // clear FinalMediaName.
                                    if (FromBtnQuality)
                                    {
                                        CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                    }
                                    else
                                    {
                                        // Outside the button path, fall back to the original bytes
                                        // under the original extension.
                                        extention = ext;
                                        FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                        convertedVersion = dt.Rows[0]["OriginalVersion"];

                                        if (!convertedVersion.Equals(DBNull.Value))
                                        {
                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                            original.Add(dt.Rows[0]["OriginalVersion"]);
                                            File.WriteAllBytes(FinalMediaName, (byte[])convertedVersion);
                                        }
                                        else
                                        {
                                            // Neither copy stored yet: the in-processing message
                                            // is shown in a box and in the status label.
                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                            lbl_Message.Visible = true;
                                            lbl_Message.Text = "الملف قيد المعالجة";
                                        }
                                    }
                                }
                            }
                            #endregion
                            #region PlayConvertedMedia is false
                            else
                            {
                                // Original preferred: written under its own extension and marked
                                // high quality.
                                extention = ext;
                                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                object convertedVersion = dt.Rows[0]["OriginalVersion"];

                                if (!convertedVersion.Equals(DBNull.Value))
                                {
                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                    original.Add(dt.Rows[0]["OriginalVersion"]);
                                    File.WriteAllBytes(FinalMediaName, (byte[])convertedVersion);
                                }
                                else if (convertedVersion.Equals(DBNull.Value))
                                {
                                    // The quality button asked for the original and it is absent;
                                    // marking LowQuality makes the display step report that high
                                    // quality was not found.
                                    if (FromBtnQuality)
                                    {
                                        CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                    }
                                    else
                                    {
                                        // Fall back to the converted copy, with the same extension
                                        // rule as the converted-first branch.
                                        convertedVersion = dt.Rows[0]["PDFVersion"];
                                        extention = ".mp4";
                                        if (DocType.Equals("Audio"))
                                        {
                                            if (!CheckIfwebSupportExtension(extention))
                                            {
                                                extention = ".mp4";
                                            }
                                            else
                                            {
                                                extention = ext;
                                            }
                                        }
                                        FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                        if (convertedVersion.Equals(DBNull.Value))
                                        {
                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                            lbl_Message.Visible = true;
                                            lbl_Message.Text = "الملف قيد المعالجة";
                                        }
                                        else
                                        {
                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                            pdf.Add(dt.Rows[0]["PDFVersion"]);
                                            // In this fallback both lists receive the converted
                                            // bytes, so an original-copy save in database mode
                                            // writes the converted file.
                                            original.Add(dt.Rows[0]["PDFVersion"]);
                                            File.WriteAllBytes(FinalMediaName, (byte[])convertedVersion);
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        else if (!dt.Rows[0]["PDFVersion"].Equals(DBNull.Value))
                        {
                            pdf.Add(dt.Rows[0]["PDFVersion"]);
                            original.Add(dt.Rows[0]["OriginalVersion"]);
                            File.WriteAllBytes(Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + ".pdf", (Byte[])dt.Rows[0]["PDFVersion"]);
                            debenuPDFViewer.OpenFile(Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + ".pdf");
                            PDFPath = Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + ".pdf";
                        }
                    }
                    else // File System
                    {
                        // File-system storage: files live under the configured storage path in
                        // SmartStorage\Attachments, named by attachment id, and are decrypted (and
                        // for web service, downloaded first) into the temporary folders.
                        clacess_filesysem.WSAccessores ws = new clacess_filesysem.WSAccessores();
                        clacess_filesysem.CompressionDecompression comdecom = new clacess_filesysem.CompressionDecompression();
                        clacess_filesysem.EncryptionDycription encdec = new clacess_filesysem.EncryptionDycription();
                        // The storage root is an app setting; if no row comes back, nothing is
                        // loaded and the display step runs with whatever paths are already set.
                        DataTable dtfolder = (BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetAppsettingsInfo), Util.Debug, null, Util.UserId, (int)Util.AppSettings.StoragePath));

                        if (dtfolder.Rows.Count > 0)
                        {
                            string fullpath = dtfolder.Rows[0]["Value"].ToString();
                            // Candidate paths: {id}.pdf for the viewer copy and {id} plus the
                            // current extension for media, e.g. Attachments\15.mp4.
                            string direpath = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + ".pdf");
                            string diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + extention);
                            try
                            {
                                // Resets extention to the original before probing, because earlier
                                // code may have left ".mp4" in it.
                                extention = ext;
                                if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                {
                                    if (DocType.Equals("Audio") || DocType.Equals("Video"))
                                    {
                                        #region PlayConvertedMedia is true
                                        // Shared folder, converted first. Probe order is {id}_.mp4
                                        // (LowQuality), then {id}.mp4 (HighQuality), then
                                        // {id}{ext} (HighQuality); the first found file is
                                        // decrypted into the view folder and FinalMediaName takes
                                        // the path Dycription returns.
                                        if (PlayConvertedMedia() == true)
                                        {
                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                            extention = ".mp4";
                                            FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;


                                            // With extention at ".mp4", this builds {id}_.mp4, the
                                            // first candidate.
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + "_" + extention);
                                            if (File.Exists(diremedia))
                                            {
                                                FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                            }
                                            else
                                            {
                                                // {id}_.mp4 is absent; the next two candidates are
                                                // treated as high quality.
                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();

                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + extention);
                                                if (File.Exists(diremedia))
                                                {
                                                    FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                                }
                                                else
                                                {
                                                    // Last candidate: the file under its original
                                                    // extension, decrypted under that extension.
                                                    extention = ext;
                                                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + ext);
                                                    if (File.Exists(diremedia))
                                                    {
                                                        FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                                    }
                                                    else
                                                    {
                                                        // No candidate exists; only the message is shown and
                                                        // FinalMediaName keeps the last target path.
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        lbl_Message.Visible = true;
                                                        lbl_Message.Text = "الملف قيد المعالجة";
                                                    }
                                                }
                                            }
                                            // For video the quality is recomputed from settings
                                            // and stored files instead of from the probe result,
                                            // and audio hides the quality button.
                                            if (DocType.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    // Conversion on and original already .mp4:
                                                    // LowQuality unless the convert-only-some-videos
                                                    // flag is set, in which case HighQuality; both
                                                    // DeleteVideoAlways outcomes assign LowQuality.
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Original in another format: LowQuality when a
                                                        // converted {id}.mp4 exists beside it, otherwise
                                                        // HighQuality.
                                                        if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + ".mp4")))
                                                        {
                                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                            else
                                            {
                                                // Audio never offers a quality switch.
                                                btn_ViewQuality.Visible = false;
                                            }
                                        }
                                        #endregion
                                        #region PlayConvertedMedia is false
                                        else
                                        {
                                            // Shared folder, original first. Probe order is
                                            // {id}{ext} (HighQuality), then {id}.mp4 (LowQuality),
                                            // then {id}_.mp4 (LowQuality).
                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();

                                            extention = ext;
                                            FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;

                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + ext);
                                            if (File.Exists(diremedia))
                                            {
                                                FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                            }
                                            else
                                            {
                                                // Original absent: fall back to converted copies,
                                                // which count as low quality.
                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                                extention = ".mp4";
                                                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + extention);
                                                if (File.Exists(diremedia))
                                                {
                                                    FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                                }
                                                else
                                                {
                                                    // Last candidate {id}_.mp4, decrypted to the ".mp4"
                                                    // target set above.
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + "_" + extention);
                                                    if (File.Exists(diremedia))
                                                    {
                                                        FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                                    }
                                                    else
                                                    {
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        lbl_Message.Visible = true;
                                                        lbl_Message.Text = "الملف قيد المعالجة";
                                                    }
                                                }
                                            }
                                            // Video quality recomputed from the files present
                                            // instead of the probe result.
                                            if (DocType.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    // Original .mp4 without the convert-only flag:
                                                    // HighQuality when {id}_.mp4 exists, else
                                                    // LowQuality; both DeleteVideoAlways outcomes test
                                                    // the same file.
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + "_.mp4")))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + "_.mp4")))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Original in another format: HighQuality when
                                                        // {id}{ext} exists, else LowQuality, whatever
                                                        // DeleteVideoAlways returns.
                                                        if (DeleteVideoAlways() == true)
                                                        {
                                                            if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + ext)))
                                                            {
                                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + ext)))
                                                            {
                                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                            else
                                            {
                                                btn_ViewQuality.Visible = false;
                                            }
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // Non-media attachment in a shared folder: {id}.pdf is
                                        // decrypted into the view folder as {id}.pdf and opened.
                                        string pdfpath = encdec.Dycription(direpath, Path.Combine(AVDViewFile, AttachID.ToString() + ".pdf"));
                                        debenuPDFViewer.OpenFile(pdfpath);
                                        PDFPath = pdfpath;
                                    }
                                }
                                else if (Util.StorageMethod.Equals("File System-Web Service"))
                                {
                                    extention = ext;
                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + extention);
                                    if (DocType.Equals("Audio") || DocType.Equals("Video"))
                                    {
                                        #region PlayConvertedMedia is true
                                        // Converted first. Probe order is {id}_.mp4 (LowQuality),
                                        // {id}.mp4 (HighQuality), {id}{ext} (HighQuality).
                                        if (PlayConvertedMedia() == true)
                                        {
                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                            // extention temporarily holds "_.mp4" so the remote
                                            // name and the decrypted local name both end in
                                            // "_.mp4"; FinalMediaName at this point is only the
                                            // download target.
                                            extention = "_.mp4";
                                            FinalMediaName = AVDViewFile + "\\" + Util.UserId + ".mp4";
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + extention);
                                            if (ws.IfExist(diremedia))
                                            {
                                                // Downloads to the view folder, decrypts into
                                                // ProcessFolder as user id plus "_.mp4", then plays
                                                // that decrypted copy.
                                                encdec.Dycription(ws.Get(diremedia, FinalMediaName), ProcessFolder + "\\" + Util.UserId + extention);
                                                FinalMediaName = ProcessFolder + "\\" + Util.UserId + extention;
                                            }
                                            else
                                            {
                                                // {id}_.mp4 missing; plain .mp4 and the original are
                                                // treated as high quality.
                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();

                                                extention = ".mp4";
                                                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;

                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + extention);
                                                if (ws.IfExist(diremedia))
                                                {
                                                    encdec.Dycription(ws.Get(diremedia, FinalMediaName), ProcessFolder + "\\" + Util.UserId + extention);
                                                    FinalMediaName = ProcessFolder + "\\" + Util.UserId + extention;
                                                }
                                                else
                                                {
                                                    // Last candidate under the original extension; the
                                                    // decrypted name also uses it.
                                                    extention = ext;
                                                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + extention);
                                                    if (ws.IfExist(diremedia))
                                                    {
                                                        encdec.Dycription(ws.Get(diremedia, FinalMediaName), ProcessFolder + "\\" + Util.UserId + extention);
                                                        FinalMediaName = ProcessFolder + "\\" + Util.UserId + extention;
                                                    }
                                                    else
                                                    {
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        lbl_Message.Visible = true;
                                                        lbl_Message.Text = "الملف قيد المعالجة";
                                                    }
                                                }
                                            }
                                            // Video quality recomputed: conversion on with .mp4
                                            // original gives LowQuality unless the convert-only
                                            // flag is set; another format gives LowQuality only
                                            // when {id}.mp4 exists on the service.
                                            if (DocType.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Tests the converted copy through the service to
                                                        // decide whether a low-quality version exists.
                                                        string filepath = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + ".mp4");
                                                        if (ws.IfExist(filepath))
                                                        {
                                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                            else
                                            {
                                                btn_ViewQuality.Visible = false;
                                            }
                                        }
                                        #endregion
                                        #region PlayConvertedMedia is false
                                        else
                                        {
                                            // Original first. Probe order is {id}{ext}
                                            // (HighQuality), {id}.mp4 (LowQuality), {id}_.mp4
                                            // (LowQuality); decrypted copies are named
                                            // Ext_{user}_{id} plus the extension in ProcessFolder.
                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();

                                            extention = ext;
                                            FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;

                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + extention);
                                            if (ws.IfExist(diremedia))
                                            {
                                                // e.g. user 7 and attachment 15 with ".avi" give
                                                // ProcessFolder\Ext_7_15.avi.
                                                encdec.Dycription(ws.Get(diremedia, FinalMediaName), Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + AttachID.ToString() + extention));
                                                FinalMediaName = Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + AttachID.ToString() + extention);
                                            }
                                            else
                                            {
                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                                // Original missing: try the converted .mp4.
                                                extention = ".mp4";
                                                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;

                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + extention);
                                                if (ws.IfExist(diremedia))
                                                {
                                                    encdec.Dycription(ws.Get(diremedia, FinalMediaName), Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + AttachID.ToString() + extention));
                                                    FinalMediaName = Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + AttachID.ToString() + extention);
                                                }
                                                else
                                                {
                                                    // Last candidate {id}_.mp4; the download target
                                                    // still ends in ".mp4" while the decrypted name ends
                                                    // in "_.mp4".
                                                    extention = "_.mp4";
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + extention);
                                                    if (ws.IfExist(diremedia))
                                                    {
                                                        encdec.Dycription(ws.Get(diremedia, FinalMediaName), Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + AttachID.ToString() + extention));
                                                        FinalMediaName = Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + AttachID.ToString() + extention);
                                                    }
                                                    else
                                                    {
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        lbl_Message.Visible = true;
                                                        lbl_Message.Text = "الملف قيد المعالجة";
                                                    }
                                                }
                                            }
                                            // Video quality recomputed from the stored files.
                                            if (DocType.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                string filepath = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + "_.mp4");
                                                                if (ws.IfExist(filepath))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                string filepath = Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + "_.mp4");
                                                                if (ws.IfExist(filepath))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Original in another format: LowQuality when
                                                        // DeleteVideoAlways is on; otherwise HighQuality if
                                                        // {id}{ext} exists, tested with File.Exists on the
                                                        // storage path.
                                                        if (DeleteVideoAlways() == true)
                                                        {
                                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                        }
                                                        else
                                                        {
                                                            if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Attachments", AttachID.ToString() + ext)))
                                                            {
                                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                            else
                                            {
                                                btn_ViewQuality.Visible = false;
                                            }
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // Non-media attachment over the web service: ws.Get
                                        // receives the path relative to storage
                                        // (SmartStorage\Attachments\{id}.pdf), downloads to
                                        // WS_{user}{id}.pdf, and the decrypted Ext_{user}_{id}.pdf
                                        // is opened and kept as PDFPath.
                                        string pdfpath = encdec.Dycription(ws.Get(Path.Combine("SmartStorage", "Attachments", AttachID.ToString() + ".pdf"), Path.Combine(ProcessFolder, "WS_" + Util.UserId.ToString() + AttachID.ToString() + ".pdf")), Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + AttachID.ToString() + ".pdf"));
                                        debenuPDFViewer.OpenFile(pdfpath);
                                        PDFPath = pdfpath;
                                    }
                                }
                            }
                            catch (Exception ed)
                            {
                                // Any storage or decryption failure shows the full exception text,
                                // then the display step still runs with whatever fields were set.
                                MessageBox.Show(ed.ToString());
                            }
                        }
                    }
                    #region Show Media in Media Player/ Pdf Viewer Panel
                    // Display step. The quality button caption names the quality the next click
                    // will request: current HighQuality shows the low-quality caption, current
                    // LowQuality the high-quality caption.
                    if (DocType.Equals("Audio") || DocType.Equals("Video"))
                    {
                        // A high-quality result after a button request whose caption asked for low
                        // quality means no converted copy was found.
                        if (CurrentQuality == HighOrLowQuality.HighQuality.ToString())
                        {
                            // In that case FinalMediaName is cleared so nothing plays, and the
                            // caption is set so the next click asks for the original again.
                            if (btn_ViewQuality.Text == "تشغيل بجودة منخفضة" && FromBtnQuality)
                            {
                                ArchiveMessageBox.Show("لم يتم العثور على جودة منخفضة لهذا الملف");
                                FinalMediaName = "";
                                btn_ViewQuality.Text = "تشغيل بجودة عالية";
                            }
                            else
                            {
                                btn_ViewQuality.Text = "تشغيل بجودة منخفضة";
                            }
                        }
                        else if (btn_ViewQuality.Text == "تشغيل بجودة عالية" && FromBtnQuality)
                        {
                            // A low-quality result after a request for high quality means no
                            // original was found; playback is suppressed the same way.
                            ArchiveMessageBox.Show("لم يتم العثور على جودة عالية لهذا الملف");
                            FinalMediaName = "";
                            btn_ViewQuality.Text = "تشغيل بجودة منخفضة";
                        }
                        else
                        {
                            // Normal case: a low-quality result offers a switch to high quality.
                            btn_ViewQuality.Text = "تشغيل بجودة عالية";
                        }
                        // Media cannot be printed; the original-copy item is the only save path
                        // offered.
                        tsmi_printdoc.Visible = false;
                        updateMediaPlayer();
                        tsm_original.Visible = true;
                        tsm_pdf.Visible = false;
                        if (DocType.Equals("Video"))
                        {
                            btn_ViewQuality.Visible = true;
                        }
                    }
                    else
                    {
                        // Non-media: PDF save is the only save for images and PDFs. UpdateControls
                        // ends by deleting the temporary folders, so the viewer must already have
                        // the file open.
                        if (CheckIfImage() || extention.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                            tsm_original.Visible = false;
                        // Reopens PDFPath; for the file-system branches this is the decrypted copy
                        // set above.
                        debenuPDFViewer.OpenFile(PDFPath);
                        UpdateControls();
                    }
                    #endregion
                    #endregion
                }
                else
                {
                    #region OtherType Attach
                    // Custom type: the PDF viewer is reset to the empty PDF and the preview is
                    // handed to Util.PreviewAttachments.
                    ResetControls();
                    pdf.Clear();
                    original.Clear();

                    #region get file ext by id
                    // Same extension lookup as above so save-as can name the original.
                    int extid = Convert.ToInt32(dt.Rows[0]["AttachExt"].ToString());
                    DataTable dt2 = BusinessLayer.FilesExtentions.GetData(_con, (BusinessLayer.FilesExtentions.StoreProcedures.GetExtentionsInfobyID), Util.Debug, null, Util.UserId, extid);
                    if (dt2.Rows.Count > 0)
                    {
                        extention = dt2.Rows[0]["Extention"].ToString();
                    }
                    #endregion
                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;

                    tsl_docname.Text = dt.Rows[0]["AttachName"].ToString();
                    DocumentName = tsl_docname.Text;
                    lbl_DocTypeValue.Text = "مرفق "; //header
                    // UpdateControls shows the navigation controls, which the lines below hide
                    // again for this type.
                    UpdateControls();

                    // Opens the attachment through the shared helper instead of the viewer or
                    // player.
                    Util.PreviewAttachments(AttachID, _con);
                    tsmi_printdoc.Visible = false;
                    tsm_pdf.Visible = false;
                    tsm_original.Visible = true;
                    // In database mode the original blob is kept so the original-copy save can
                    // write it.
                    if (Util.StorageMethod.Equals("DataBase"))
                    {
                        if (!dt.Rows[0]["OriginalVersion"].Equals(DBNull.Value))
                        {
                            original.Add(dt.Rows[0]["OriginalVersion"]);
                        }
                    }
                    // Page, zoom, rotate and navigation controls are hidden because nothing is
                    // paged in the viewer.
                    lbl_Message.Visible = true;
                    lbl_Message.Text = "هذاالمرفق  من نوع ملفات مخصصة";
                    tbx_pageIndex.Text = "0";
                    tbx_pageIndex.Visible = false;
                    tsl_totalPages.Text = "0";
                    tssb_rotate.Visible = false;
                    zoomin.Visible = false;
                    zoomout.Visible = false;
                    btn_Back.Visible = false;
                    btn_Next.Visible = false;
                    toolStripSeparator1.Visible = false;
                    toolStripSeparator2.Visible = false;
                    toolStripSeparator3.Visible = false;
                    tsl_pagesS.Visible = false;
                    tsl_totalPages.Visible = false;


                    #endregion
                }
            }
            else
            {
                // No attachment row: viewer reset to the empty PDF.
                ResetControls();
            }
        }

        /// <summary>
        /// Reads the DeleteAudioAlways boolean app setting; false when no row comes back, and
        /// Convert.ToBoolean throws on text other than a boolean.
        /// </summary>
        private bool DeleteAudioALways()
        {
            DataTable dt = BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetBool_AppsettingsInfo), true, null, Util.UserId, (int)Util.AppSettings.DeleteAudioAlways);
            if (dt.Rows.Count > 0)
            {
                return Convert.ToBoolean(dt.Rows[0][0].ToString());
            }
            return false;
        }
        /// <summary>
        /// Reads the DeleteVideoAlways setting; the loaders consult it when recomputing video
        /// quality.
        /// </summary>
        private bool DeleteVideoAlways()
        {
            DataTable dt = BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetBool_AppsettingsInfo), true, null, Util.UserId, (int)Util.AppSettings.DeleteVideoAlways);
            if (dt.Rows.Count > 0)
            {
                return Convert.ToBoolean(dt.Rows[0][0].ToString());
            }
            return false;
        }
        /// <summary>
        /// Reads the DeleteVideoDependsOnpercentage setting the same way, false when absent.
        /// </summary>
        private bool DeleteVideoDependsOnpercentage()
        {
            DataTable dt = BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetBool_AppsettingsInfo), true, null, Util.UserId, (int)Util.AppSettings.DeleteVideoDependsOnpercentage);
            if (dt.Rows.Count > 0)
            {
                return Convert.ToBoolean(dt.Rows[0][0].ToString());
            }
            return false;
        }
        /// <summary>
        /// Puts the form into an empty state: opens EmptyPDF.pdf resolved against the current
        /// working directory, zeroes the page counters, disables page controls and hides the name
        /// and type labels.
        /// </summary>
        private void ResetControls()
        {
            string EmptyFilePath = System.IO.Path.GetFullPath("EmptyPDF.pdf");
            this.debenuPDFViewer.OpenFile(EmptyFilePath);
            this.debenuPDFViewer.ZoomOut();
            tbx_pageIndex.Text = "0";
            tbx_pageIndex.Enabled = false;
            tsl_totalPages.Text = "0";
            tssb_rotate.Enabled = false;
            zoomin.Enabled = false;
            zoomout.Enabled = false;
            toolStripLabel1.Visible = false;
            toolStripLabel2.Visible = false;
            tsl_docname.Visible = false;
            toolStripSeparator2.Visible = false;
            tsl_docname.Text = "";
            lbl_DocType.Visible = false;
            lbl_DocTypeValue.Visible = false;//header
            toolStripSeparator4.Visible = false;
            // Only attachment mode explains the empty view in the status bar.
            if (TreeMood == 4)
            {
                lbl_Message.Text = "المرفق المعروض حاليا فارغ";
            }
            // Both navigation buttons get the disabled look from the shared helper.
            Util.ViewerButtons_Disabled(btn_Next);
            Util.ViewerButtons_Disabled(btn_Back);
        }

        /// <summary>
        /// Display the selected Media.
        /// </summary>
        private void updateMediaPlayer()
        {

            // Load the new Media into the player and start playing it.
            IWMPMedia media = WM_Player.currentMedia;
            // Removing the current item first clears it from the playlist, so the new URL replaces
            // it.
            if (media != null)
            {
                WM_Player.currentPlaylist.removeItem(media);
            }

            debenuPDFViewer.Visible = false;
            pnl_MediaPlayer.Visible = true;

            // The player is stopped and closed before the new URL is assigned.
            WM_Player.Ctlcontrols.stop();
            WM_Player.close();
            WM_Player.URL = FinalMediaName;
            // An empty FinalMediaName, as set when the requested quality is missing, loads nothing
            // and skips play.
            if (!string.IsNullOrEmpty(FinalMediaName))
            {
                WM_Player.Ctlcontrols.play();
            }
            // Page, zoom and rotate controls only make sense for the PDF viewer and are hidden
            // while media plays.
            tbx_pageIndex.Visible = false;
            tssb_rotate.Visible = false;
            zoomin.Visible = false;
            zoomout.Visible = false;
            tsl_totalPages.Visible = false;
            tsl_pagesS.Visible = false;
            toolStripSeparator1.Visible = false;
            toolStripSeparator2.Visible = false;
            toolStripSeparator3.Visible = false;
            btn_Back.Visible = false;
            btn_Next.Visible = false;
            tsmi_printdoc.Visible = false;

            // Only video offers the quality switch; audio leaves the button as it was.
            if (DocType.Equals("Video"))
            {
                btn_ViewQuality.Visible = true;
            }
        }
        #endregion
        #region Document Method
        /// <summary>
        /// Loads a main document by id. Pending files are redirected to their history version,
        /// media is probed in storage with quality tracking like the attachment loader, and
        /// PDF-type files are written or decrypted and opened. Other types go to Util.PreviewDoc.
        /// Storage paths use SmartStorage\Docs and the document id.
        /// </summary>
        private void GetDocPro(int DocID)
        {
            lbl_Message.Visible = false;
            string ext = "";
            pdf.Clear();
            original.Clear();
            // Appends the file name to the folder set by CreatViewFolder, e.g. View{stamp}7
            // becomes View{stamp}7\7.pdf; btn_ViewQuality_Click calls CreatViewFolder first so the
            // suffix is added once per load.
            PDFPath = PDFPath + "\\" + Util.UserId + ".pdf";
            DataTable dt;
            // Both branches call the same stored procedure with the same arguments.
            if (TreeMood == 1)
            {
                dt = BusinessLayer.Files.GetData(_con, (BusinessLayer.Files.StoreProcedures.GetFileInfoById), Util.Debug, null, Util.UserId, DocID);
            }
            else
            {
                dt = BusinessLayer.Files.GetData(_con, (BusinessLayer.Files.StoreProcedures.GetFileInfoById), Util.Debug, null, Util.UserId, DocID);
            }

            if (dt.Rows.Count > 0)
            {
                DocType = dt.Rows[0]["DocType"].ToString();
                // Same routing rule as attachments: substring match on Files, exact match on Audio
                // and Video.
                if (Files.Contains(DocType) || DocType.Equals("Audio") || DocType.Equals("Video"))
                {
                    #region File Document
                    #region get file ext by id
                    int extid = Convert.ToInt32(dt.Rows[0]["FileExt"].ToString());
                    DataTable dt2 = BusinessLayer.FilesExtentions.GetData(_con, (BusinessLayer.FilesExtentions.StoreProcedures.GetExtentionsInfobyID), Util.Debug, null, Util.UserId, extid);
                    if (dt2.Rows.Count > 0)
                    {
                        extention = dt2.Rows[0]["Extention"].ToString();
                        ext = extention;
                    }
                    #endregion
                    // With converted playback on, the default media target gets ".mp4" before
                    // storage is probed.
                    if (DocType.Equals("Audio") || DocType.Equals("Video"))
                    {
                        if (PlayConvertedMedia() == true)
                        {
                            extention = ".mp4";
                        }
                    }
                    // Default target under the view folder, e.g. View{stamp}7\7.mp4 for a
                    // converted video.
                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;

                    tsl_docname.Text = dt.Rows[0]["FileName"].ToString();
                    DocumentName = tsl_docname.Text;
                    lbl_DocTypeValue.Text = "ملف رئيسي";
                    #region log
                    // Logs the view as a main-file open, committing only when the log write
                    // succeeds.
                    ELNONO_Transaction trans = _con.BeginTransaction();
                    if (Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.عرض, Util.TransTypeAr.ملف_رئيسي, DocID, ""))
                        trans.Commit();
                    else
                        trans.Rollback();
                    #endregion

                    PrintID = DocID;
                    PrintTranstype = Util.TransTypeAr.ملف_رئيسي;

                    #region Check wheter the converting for the files is finished or not for both methods(Filesystem and DataBase)
                    // Pending file and the convert-only flag off: GetHistoryDoc tries the history
                    // version instead, and the storage branches below are skipped.
                    if (Util.CheckIfFileIsPending(DocumentID, _con) && ConvertVideoOnlyNWFlag() == false)
                    {
                        if (GetHistoryDoc(DocID, DocType) == false)
                        {
                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                        }
                    }
                    else if (Util.CheckIfFileIsPending(DocumentID, _con) && ConvertVideoOnlyNWFlag() == true && !CheckIfwebSupportExtension(extention))
                    {
                        // Pending file with the convert-only flag on is redirected only when the
                        // extension is not web-playable; with converted playback on, extention is
                        // already ".mp4", which passes the check, so the storage branches run
                        // instead.
                        if (GetHistoryDoc(DocID, DocType) == false)
                        {
                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                        }
                    }
                    #endregion
                    #region get data from database
                    else if (Util.StorageMethod.Equals("DataBase"))
                    {
                        // Database storage for media, with the same two orders as the attachment
                        // loader.
                        if (DocType.Equals("Audio") || DocType.Equals("Video"))
                        {
                            object convertedVersion = null;
                            // Original first: OriginalVersion written under its own extension as
                            // HighQuality, else the converted PDFVersion under ".mp4" as
                            // LowQuality.
                            if (PlayConvertedMedia() == false)
                            {
                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();

                                convertedVersion = dt.Rows[0]["OriginalVersion"];
                                if (convertedVersion.Equals(DBNull.Value))
                                {
                                    // Button asked for the original and it is absent: LowQuality
                                    // makes the display step report high quality as missing.
                                    if (FromBtnQuality)
                                    {
                                        CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                    }
                                    else
                                    {
                                        convertedVersion = dt.Rows[0]["PDFVersion"];
                                        extention = ".mp4";
                                        FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                        if (convertedVersion.Equals(DBNull.Value))
                                        {
                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                            lbl_Message.Visible = true;
                                            lbl_Message.Text = "الملف قيد المعالجة";
                                            // With neither copy stored, the quality button is
                                            // hidden as well as showing the message.
                                            btn_ViewQuality.Visible = false;
                                        }
                                        else
                                        {
                                            pdf.Add(dt.Rows[0]["PDFVersion"]);
                                            File.WriteAllBytes(FinalMediaName, (byte[])convertedVersion);

                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    // Original exists; written under the original extension, since
                                    // extention may hold ".mp4" from earlier.
                                    extention = ext;
                                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                    original.Add(dt.Rows[0]["OriginalVersion"]);
                                    File.WriteAllBytes(FinalMediaName, (byte[])convertedVersion);
                                }
                            }
                            else
                            {
                                // Converted first: PDFVersion under ".mp4" as LowQuality, falling
                                // back to the original as HighQuality unless the request came from
                                // the button.
                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                extention = ".mp4";
                                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                convertedVersion = dt.Rows[0]["PDFVersion"];
                                if (convertedVersion.Equals(DBNull.Value))
                                {
                                    // Button asked for the converted copy and it is absent:
                                    // HighQuality triggers the not-found message in the display
                                    // step.
                                    if (FromBtnQuality)
                                    {
                                        CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                    }
                                    else
                                    {
                                        convertedVersion = dt.Rows[0]["OriginalVersion"];
                                        if (convertedVersion.Equals(DBNull.Value))
                                        {
                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                            lbl_Message.Visible = true;
                                            lbl_Message.Text = "الملف قيد المعالجة";
                                            btn_ViewQuality.Visible = false;
                                        }
                                        else
                                        {
                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();

                                            extention = ext;
                                            FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                            original.Add(dt.Rows[0]["OriginalVersion"]);
                                            File.WriteAllBytes(FinalMediaName, (byte[])convertedVersion);
                                        }
                                    }
                                }
                                else
                                {
                                    // Converted copy present; written to the ".mp4" target
                                    // prepared above.
                                    pdf.Add(dt.Rows[0]["PDFVersion"]);
                                    File.WriteAllBytes(FinalMediaName, (byte[])convertedVersion);
                                }
                            }
                        }
                        else
                        {
                            // Non-media: PDFVersion is written to PDFPath; without it nothing is
                            // written and the viewer later opens PDFPath as built.
                            if (!dt.Rows[0]["PDFVersion"].Equals(DBNull.Value))
                            {
                                pdf.Add(dt.Rows[0]["PDFVersion"]);
                                original.Add(dt.Rows[0]["OriginalVersion"]);
                                File.WriteAllBytes(PDFPath, (Byte[])dt.Rows[0]["PDFVersion"]);
                            }
                        }
                    }// end of get file from database method
                    #endregion
                    #region get file from file sys
                    else
                    {
                        // File-system storage for main documents under SmartStorage\Docs.
                        clacess_filesysem.WSAccessores ws = new clacess_filesysem.WSAccessores();
                        clacess_filesysem.CompressionDecompression comdecom = new clacess_filesysem.CompressionDecompression();
                        clacess_filesysem.EncryptionDycription encdec = new clacess_filesysem.EncryptionDycription();
                        DataTable dtfolder = (BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetAppsettingsInfo), Util.Debug, null, Util.UserId, (int)Util.AppSettings.StoragePath));
                        if (dtfolder.Rows.Count > 0)
                        {
                            string fullpath = dtfolder.Rows[0]["Value"].ToString();
                            // Initial candidates use the current extention, which may already be
                            // ".mp4" when converted playback is on.
                            string diremedia = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + extention);
                            string direpdf = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + ".pdf");
                            try
                            {
                                // OriginalPath starts as PDFPath and ends as the decrypted file
                                // path, which is copied back into PDFPath after the storage
                                // branch.
                                string OriginalPath = PDFPath;
                                if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                {
                                    bool access = true;
                                    if (DocType.Equals("Audio") || DocType.Equals("Video"))
                                    {
                                        // Shared folder, original first: {id}{ext} as HighQuality,
                                        // then {id}.mp4 and {id}_.mp4 as LowQuality; access
                                        // records whether any candidate exists.
                                        if (PlayConvertedMedia() == false)
                                        {
                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                            if (File.Exists(diremedia))
                                            {
                                                access = true;
                                            }
                                            else
                                            {
                                                access = false;
                                                // string.Replace swaps every occurrence of the
                                                // extension text in the path, e.g. Docs\12.wav
                                                // becomes Docs\12.mp4; the target file name changes
                                                // the same way.
                                                diremedia = diremedia.Replace(extention, ".mp4");
                                                FinalMediaName = FinalMediaName.Replace(extention, ".mp4");
                                                if (File.Exists(diremedia))
                                                {
                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                    access = true;
                                                }
                                                else
                                                {
                                                    // Second converted name with an underscore before
                                                    // the extension.
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + "_.mp4");
                                                    if (File.Exists(diremedia))
                                                    {
                                                        CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                        access = true;
                                                    }
                                                    else
                                                    {
                                                        access = false;
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        lbl_Message.Visible = true;
                                                        lbl_Message.Text = "الملف قيد المعالجة";
                                                    }
                                                }
                                            }
                                            // Video quality recomputed from settings and stored
                                            // files, overriding the probe result; audio hides the
                                            // button.
                                            if (DocType.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    // Original .mp4 without the convert-only flag:
                                                    // HighQuality when {id}_.mp4 exists, else
                                                    // LowQuality.
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + "_.mp4")))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + "_.mp4")))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other formats: DeleteVideoAlways gives LowQuality;
                                                        // otherwise HighQuality only if {id}{ext} still
                                                        // exists.
                                                        if (DeleteVideoAlways() == true)
                                                        {
                                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                        }
                                                        else
                                                        {
                                                            if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + ext)))
                                                            {
                                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                            else
                                            {
                                                btn_ViewQuality.Visible = false;
                                            }
                                        }
                                        else
                                        {
                                            // Converted first. extention is already ".mp4" here,
                                            // so this Replace leaves the target unchanged; the
                                            // probe order is {id}_.mp4 (LowQuality), {id}.mp4
                                            // (HighQuality), then {id}{ext} (HighQuality).
                                            FinalMediaName = FinalMediaName.Replace(extention, ".mp4");
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + "_.mp4");
                                            if (File.Exists(diremedia))
                                            {
                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                                access = true;
                                            }
                                            else
                                            {
                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + ".mp4");
                                                if (File.Exists(diremedia))
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();

                                                    access = true;
                                                }
                                                else
                                                {
                                                    // Last candidate, the original; it is still
                                                    // decrypted to the ".mp4" target name prepared
                                                    // above.
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + ext);
                                                    if (File.Exists(diremedia))
                                                    {
                                                        CurrentQuality = HighOrLowQuality.HighQuality.ToString();

                                                        access = true;
                                                    }
                                                    else
                                                    {
                                                        access = false;
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        lbl_Message.Visible = true;
                                                        lbl_Message.Text = "الملف قيد المعالجة";
                                                    }
                                                }
                                            }
                                            if (DocType.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other formats: LowQuality when {id}.mp4 exists
                                                        // beside the original, else HighQuality.
                                                        if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + ".mp4")))
                                                        {
                                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                            else
                                            {
                                                btn_ViewQuality.Visible = false;
                                            }
                                        }
                                        // Only a found candidate is decrypted; FinalMediaName and
                                        // OriginalPath take the path Dycription returns.
                                        if (access)
                                        {
                                            OriginalPath = encdec.Dycription(diremedia, FinalMediaName);
                                            FinalMediaName = OriginalPath;
                                        }
                                    }
                                    else
                                    {
                                        // Non-media: Docs\{id}.pdf is decrypted to PDFPath in the
                                        // view folder.
                                        OriginalPath = encdec.Dycription(direpdf, PDFPath);
                                    }
                                }
                                else if (Util.StorageMethod.Equals("File System-Web Service"))
                                {
                                    // Web-service storage, with the same probe orders as the
                                    // shared folder but checked and fetched through the service.
                                    if (DocType.Equals("Audio") || DocType.Equals("Video"))
                                    {
                                        bool access = true;
                                        // Rebuilt with the current extention, which is ".mp4" when
                                        // converted playback is on.
                                        diremedia = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + extention);

                                        if (PlayConvertedMedia() == false)
                                        {
                                            // Original first; unlike the shared-folder branch,
                                            // extention switches to ".mp4" on fallback so the
                                            // decrypted name matches the converted file.
                                            if (ws.IfExist(diremedia))
                                            {
                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                access = true;
                                            }
                                            else
                                            {
                                                access = false;
                                                // Same string.Replace swap of the extension as in
                                                // the shared-folder branch.
                                                diremedia = diremedia.Replace(extention, ".mp4");
                                                FinalMediaName = FinalMediaName.Replace(extention, ".mp4");
                                                extention = ".mp4";
                                                if (ws.IfExist(diremedia))
                                                {
                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                    access = true;
                                                }
                                                else
                                                {
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + "_.mp4");
                                                    if (ws.IfExist(diremedia))
                                                    {
                                                        CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                        access = true;
                                                    }
                                                    else
                                                    {
                                                        access = false;
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        lbl_Message.Visible = true;
                                                        lbl_Message.Text = "الملف قيد المعالجة";
                                                    }
                                                }
                                            }
                                            if (DocType.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    // Video quality recomputed: .mp4 original without
                                                    // the convert-only flag is HighQuality only when
                                                    // {id}_.mp4 exists on the service.
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                string filepath = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + "_.mp4");
                                                                if (ws.IfExist(filepath))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                string filepath = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + "_.mp4");
                                                                if (ws.IfExist(filepath))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other formats: HighQuality when {id}{ext} exists
                                                        // on the service, else LowQuality, whatever
                                                        // DeleteVideoAlways returns.
                                                        if (DeleteVideoAlways() == true)
                                                        {
                                                            string filepath = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + ext);
                                                            if (ws.IfExist(filepath))
                                                            {
                                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            string filepath = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + ext);
                                                            if (ws.IfExist(filepath))
                                                            {
                                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                            else
                                            {
                                                btn_ViewQuality.Visible = false;
                                            }
                                        }
                                        else
                                        {
                                            // Converted first: {id}_.mp4 (LowQuality), {id}.mp4
                                            // (HighQuality), {id}{ext} (HighQuality), all
                                            // decrypted under an ".mp4" name.
                                            FinalMediaName = FinalMediaName.Replace(extention, ".mp4");
                                            extention = ".mp4";
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + "_.mp4");
                                            if (ws.IfExist(diremedia))
                                            {
                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                access = true;
                                            }
                                            else
                                            {
                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + ".mp4");
                                                if (ws.IfExist(diremedia))
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                    access = true;
                                                }
                                                else
                                                {
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + ext);
                                                    if (ws.IfExist(diremedia))
                                                    {
                                                        CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        access = true;
                                                    }
                                                    else
                                                    {
                                                        access = false;
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        lbl_Message.Visible = true;
                                                        lbl_Message.Text = "الملف قيد المعالجة";
                                                    }
                                                }
                                            }
                                            if (DocType.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Other formats: LowQuality when a converted
                                                        // {id}.mp4 exists on the service, else HighQuality.
                                                        string filepath = Path.Combine(fullpath, "SmartStorage", "Docs", DocID.ToString() + ".mp4");
                                                        if (ws.IfExist(filepath))
                                                        {
                                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                            else
                                            {
                                                btn_ViewQuality.Visible = false;
                                            }
                                        }
                                        if (access)
                                        {
                                            // Downloads to FinalMediaName, then decrypts into
                                            // ProcessFolder as user id plus extention, e.g.
                                            // ProcessFolder\7.mp4, which becomes the playback
                                            // path.
                                            OriginalPath = encdec.Dycription(ws.Get(diremedia, FinalMediaName), ProcessFolder + "\\" + Util.UserId + extention);
                                            FinalMediaName = ProcessFolder + "\\" + Util.UserId + extention;
                                        }
                                    }
                                    else
                                    {
                                        // Non-media: downloads Docs\{id}.pdf to PDFPath, decrypts
                                        // to ProcessFolder\{user}.pdf, and the view folder
                                        // switches to ProcessFolder so the rotate handlers find
                                        // the file there.
                                        OriginalPath = encdec.Dycription(ws.Get(direpdf, PDFPath), ProcessFolder + "\\" + Util.UserId + ".pdf");
                                        AVDViewFile = ProcessFolder;
                                    }
                                }
                                // PDFPath takes the decrypted path; for media this is the
                                // decrypted media file.
                                PDFPath = OriginalPath;
                            }
                            catch (Exception ed)
                            {
                                // Storage or decryption errors show the full exception text; the
                                // display step still runs.
                                MessageBox.Show(ed.ToString());
                            }
                        }
                    }
                    #endregion  end of get file from filesysem 
                    #region Operations after getting file from ws or file system or database
                    // Same caption and not-found rules as the attachment loader; updateMediaPlayer
                    // shows the quality button for video.
                    if (DocType.Equals("Audio") || DocType.Equals("Video"))
                    {
                        if (CurrentQuality == HighOrLowQuality.HighQuality.ToString())
                        {
                            if (btn_ViewQuality.Text == "تشغيل بجودة منخفضة" && FromBtnQuality)
                            {
                                ArchiveMessageBox.Show("لم يتم العثور على جودة منخفضة لهذا الملف");
                                FinalMediaName = "";
                                btn_ViewQuality.Text = "تشغيل بجودة عالية";
                            }
                            else
                            {
                                btn_ViewQuality.Text = "تشغيل بجودة منخفضة";
                            }
                        }
                        else if (btn_ViewQuality.Text == "تشغيل بجودة عالية" && FromBtnQuality)
                        {
                            ArchiveMessageBox.Show("لم يتم العثور على جودة عالية لهذا الملف");
                            FinalMediaName = "";
                            btn_ViewQuality.Text = "تشغيل بجودة منخفضة";
                        }
                        else
                        {
                            btn_ViewQuality.Text = "تشغيل بجودة عالية";
                        }
                        // Media cannot be printed and has no PDF copy, so only the original-copy
                        // save is offered.
                        tsmi_printdoc.Visible = false;
                        updateMediaPlayer();
                        tsm_original.Visible = true;
                        tsm_pdf.Visible = false;
                    }
                    else
                    {
                        // PDF types open in the viewer; UpdateControls then deletes the temporary
                        // folders after the file is open.
                        if (CheckIfImage() || extention.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                            tsm_original.Visible = false;
                        debenuPDFViewer.OpenFile(PDFPath);
                        UpdateControls();
                    }
                    #endregion
                    #endregion
                }
                else
                {
                    #region otherFiletype
                    // Custom type: reset the viewer, log the view, hand off to Util.PreviewDoc and
                    // hide page controls.
                    ResetControls();
                    #region get file ext by id
                    int extid = Convert.ToInt32(dt.Rows[0]["FileExt"].ToString());
                    DataTable dt2 = BusinessLayer.FilesExtentions.GetData(_con, (BusinessLayer.FilesExtentions.StoreProcedures.GetExtentionsInfobyID), Util.Debug, null, Util.UserId, extid);
                    if (dt2.Rows.Count > 0)
                    {
                        extention = dt2.Rows[0]["Extention"].ToString();
                    }
                    #endregion
                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;

                    tsl_docname.Text = dt.Rows[0]["FileName"].ToString();
                    DocumentName = tsl_docname.Text;
                    lbl_DocTypeValue.Text = "ملف رئيسي";
                    UpdateControls();
                    #region log
                    ELNONO_Transaction trans = _con.BeginTransaction();
                    if (Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.عرض, Util.TransTypeAr.ملف_رئيسي, DocID, ""))
                        trans.Commit();
                    else
                        trans.Rollback();
                    #endregion
                    // Opens the main document through the shared helper instead of the embedded
                    // viewer.
                    Util.PreviewDoc(DocID, _con);
                    tsmi_printdoc.Visible = false;
                    tsm_pdf.Visible = false;
                    tsm_original.Visible = true;
                    // Keeps the original blob in database mode so the original-copy save can write
                    // it.
                    if (Util.StorageMethod.Equals("DataBase"))
                    {
                        if (!dt.Rows[0]["OriginalVersion"].Equals(DBNull.Value))
                        {
                            original.Add(dt.Rows[0]["OriginalVersion"]);
                        }
                    }
                    lbl_Message.Visible = true;
                    lbl_Message.Text = "هذا الملف من نوع ملفات مخصصة";
                    tbx_pageIndex.Text = "0";
                    tbx_pageIndex.Visible = false;
                    tsl_totalPages.Text = "0";
                    tssb_rotate.Visible = false;
                    zoomin.Visible = false;
                    zoomout.Visible = false;
                    btn_Back.Visible = false;
                    btn_Next.Visible = false;
                    toolStripSeparator1.Visible = false;
                    toolStripSeparator2.Visible = false;
                    toolStripSeparator3.Visible = false;
                    tsl_pagesS.Visible = false;
                    tsl_totalPages.Visible = false;
                    #endregion //end of not expected file typr
                }
            }
            else
            {
                // No document row: viewer reset to the empty PDF.
                ResetControls();
            }
        }
        /// <summary>
        /// Fallback used while a main document is still pending. It looks up a history record by
        /// document id; if there is none it returns false so the caller shows the pending message.
        /// With a record it plays the stored media version when one is found and returns true, even
        /// if no file was played.
        /// </summary>
        private bool GetHistoryDoc(int ID, string doctype)
        {
            // ID is the main document id; the returned record's own ID names the stored files in
            // SmartStorage\Versions.
            DataTable dt2 = BusinessLayer.HistoryFiles.GetData(_con, BusinessLayer.HistoryFiles.StoreProcedures.GetHistoryFileInfobyID, Util.Debug, null, Util.UserId, ID);
            if (dt2.Rows.Count > 0)
            {
                int ids = Convert.ToInt32(dt2.Rows[0]["ID"].ToString());
                string type = dt2.Rows[0]["DocType"].ToString();

                // The record's type is replaced by the owning file's or attachment's DocType when
                // that lookup returns a row.
                if (type != "Attachment")
                {
                    int FileID = Convert.ToInt32(dt2.Rows[0]["FileID"].ToString());
                    DataTable dtImg = BusinessLayer.Files.GetData(_con, (BusinessLayer.Files.StoreProcedures.GetFileInfoById), Util.Debug, null, Util.UserId, FileID);
                    if (dtImg.Rows.Count > 0)
                    {
                        type = dtImg.Rows[0]["DocType"].ToString();
                    }
                }
                else
                {
                    int AttachID = Convert.ToInt32(dt2.Rows[0]["AttachID"].ToString());
                    DataTable dtImg = BusinessLayer.FilesAttachments.GetData(_con, (BusinessLayer.FilesAttachments.StoreProcedures.GetFilesAttachInfo_By_iD), Util.Debug, null, Util.UserId, AttachID);
                    if (dtImg.Rows.Count > 0)
                    {
                        type = dtImg.Rows[0]["DocType"].ToString();
                    }
                }

                // Extension of the history version, kept in ext as the original while extention is
                // switched during probing.
                int extid = Convert.ToInt32(dt2.Rows[0]["FileExt"].ToString());
                DataTable dt3 = BusinessLayer.FilesExtentions.GetData(_con, (BusinessLayer.FilesExtentions.StoreProcedures.GetExtentionsInfobyID), Util.Debug, null, Util.UserId, extid);
                string ext = "";
                if (dt3.Rows.Count > 0)
                {
                    extention = dt3.Rows[0]["Extention"].ToString();
                    ext = extention;
                }

                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;



                // Database branch: tests the caller's doctype, not the resolved type, and only
                // media is written.
                if (Util.StorageMethod.Equals("DataBase"))
                {
                    object dox = null;
                    if (doctype.Equals("Audio") || doctype.Equals("Video"))
                    {
                        // Original first, then the converted PDFVersion under ".mp4"; each missing
                        // step shows the in-processing message.
                        if (PlayConvertedMedia() == false)
                        {
                            dox = dt2.Rows[0]["OriginalVersion"];
                            if (dox.Equals(DBNull.Value))
                            {
                                dox = dt2.Rows[0]["PDFVersion"];//converted version
                                extention = ".mp4";
                                if (dox.Equals(DBNull.Value))
                                {
                                    ArchiveMessageBox.Show("الملف قيد المعالجة");
                                }
                            }
                        }
                        else
                        {
                            // Converted first, then the original under its own extension.
                            dox = dt2.Rows[0]["PDFVersion"]; // converted version
                            extention = ".mp4";
                            if (dox.Equals(DBNull.Value))
                            {
                                dox = dt2.Rows[0]["OriginalVersion"];
                                extention = ext;
                                if (dox.Equals(DBNull.Value))
                                {
                                    ArchiveMessageBox.Show("الملف قيد المعالجة");
                                }
                            }
                        }
                        // A found blob is written into a fresh view folder created by
                        // CreatViewFolder and played.
                        if (!dox.Equals(DBNull.Value))
                        {
                            CreatViewFolder();
                            try
                            {
                                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                File.WriteAllBytes(FinalMediaName, (byte[])dox);
                                if (doctype.Equals("Audio") || doctype.Equals("Video"))
                                {
                                    updateMediaPlayer();
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                else
                {
                    // File-system branch: candidates under SmartStorage\Versions named by the
                    // history record id.
                    clacess_filesysem.WSAccessores ws = new clacess_filesysem.WSAccessores();
                    clacess_filesysem.CompressionDecompression comdecom = new clacess_filesysem.CompressionDecompression();
                    clacess_filesysem.EncryptionDycription encdec = new clacess_filesysem.EncryptionDycription();
                    DataTable dtfolder = (BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetAppsettingsInfo), Util.Debug, null, Util.UserId, (int)Util.AppSettings.StoragePath));
                    if (dtfolder.Rows.Count > 0)
                    {
                        string fullpath = dtfolder.Rows[0]["Value"].ToString();
                        // First candidate uses the history version's own extension.
                        string diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", ids.ToString() + extention);
                        try
                        {
                            string OriginalPath = "";
                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                            {
                                bool access = true;
                                // Only media is handled here; the resolved type decides.
                                if (type.Equals("Audio") || type.Equals("Video"))
                                {
                                    // Original first: {ids}{ext}, then {ids}.mp4, then {ids}_.mp4.
                                    if (PlayConvertedMedia() == false)
                                    {
                                        if (File.Exists(diremedia))
                                        {
                                            access = true;
                                        }
                                        else
                                        {
                                            access = false;
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", ids.ToString() + ".mp4");
                                            extention = ".mp4";
                                            if (File.Exists(diremedia))
                                            {
                                                access = true;
                                            }
                                            else
                                            {
                                                access = false;
                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", ids.ToString() + "_.mp4");
                                                if (File.Exists(diremedia))
                                                {
                                                    access = true;
                                                }
                                                else
                                                {
                                                    access = false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Converted first: {ids}_.mp4, then {ids}.mp4, then
                                        // {ids}{ext} under the original extension.
                                        extention = ".mp4";
                                        diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", ids.ToString() + "_.mp4");
                                        if (File.Exists(diremedia))
                                        {
                                            access = true;
                                        }
                                        else
                                        {
                                            access = false;
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", ids.ToString() + ".mp4");
                                            if (File.Exists(diremedia))
                                            {
                                                access = true;
                                            }
                                            else
                                            {
                                                extention = ext;
                                                access = false;
                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", ids.ToString() + extention);
                                                if (File.Exists(diremedia))
                                                {
                                                    access = true;
                                                }
                                                else
                                                {
                                                    access = false;
                                                }
                                            }
                                        }
                                    }
                                    // A found file is decrypted into the view folder under the
                                    // last tried extension and played; otherwise the in-processing
                                    // message is shown.
                                    if (access)
                                    {
                                        FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                        FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                        updateMediaPlayer();
                                    }
                                    else
                                    {
                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                    }
                                }
                            }
                            else if (Util.StorageMethod.Equals("File System-Web Service"))
                            {
                                bool access = true;
                                // Web-service variant with the same probe orders, checked and
                                // fetched through the service.
                                if (type.Equals("Audio") || type.Equals("Video"))
                                {
                                    if (PlayConvertedMedia() == false)
                                    {
                                        if (ws.IfExist(diremedia))
                                        {
                                            access = true;
                                        }
                                        else
                                        {
                                            access = false;
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", ids.ToString() + ".mp4");
                                            extention = ".mp4";
                                            if (ws.IfExist(diremedia))
                                            {
                                                access = true;
                                            }
                                            else
                                            {
                                                access = false;
                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", ids.ToString() + "_.mp4");
                                                if (ws.IfExist(diremedia))
                                                {
                                                    access = true;
                                                }
                                                else
                                                {
                                                    access = false;
                                                }
                                            }
                                        }
                                        if (access)
                                        {
                                            // Downloads to ProcessFolder as WS_{user}{ids}{ext},
                                            // decrypts to Ext__{user}_{ids}{ext}, and plays the
                                            // decrypted copy.
                                            FinalMediaName = encdec.Dycription(ws.Get(diremedia, ProcessFolder + "\\" + "WS_" + Util.UserId.ToString() + ids.ToString() + extention), ProcessFolder + "\\" + "Ext__" + Util.UserId.ToString() + "_" + ids.ToString() + extention);
                                            updateMediaPlayer();
                                        }
                                        else
                                        {
                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                        }
                                    }
                                    else
                                    {
                                        // Converted first: {ids}_.mp4, {ids}.mp4, then the
                                        // original extension.
                                        extention = ".mp4";
                                        diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", ids.ToString() + "_.mp4");
                                        if (ws.IfExist(diremedia))
                                        {
                                            access = true;
                                        }
                                        else
                                        {
                                            access = false;
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", ids.ToString() + ".mp4");
                                            if (ws.IfExist(diremedia))
                                            {
                                                access = true;
                                            }
                                            else
                                            {
                                                extention = ext;
                                                access = false;
                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", ids.ToString() + extention);
                                                if (ws.IfExist(diremedia))
                                                {
                                                    access = true;
                                                }
                                                else
                                                {
                                                    access = false;
                                                }
                                            }
                                        }
                                    }
                                    // Downloads, decrypts and plays the file chosen above when
                                    // access is true; otherwise the in-processing message is
                                    // shown.
                                    if (access)
                                    {
                                        FinalMediaName = encdec.Dycription(ws.Get(diremedia, ProcessFolder + "\\" + "WS_" + Util.UserId.ToString() + ids.ToString() + extention), ProcessFolder + "\\" + "Ext__" + Util.UserId.ToString() + "_" + ids.ToString() + extention);
                                        updateMediaPlayer();
                                    }
                                    else
                                    {
                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                    }
                                }
                            }
                        }
                        catch (Exception ed)
                        {
                            MessageBox.Show(ed.ToString());
                        }
                    }
                }
                // True once a history record exists, whether or not a playable file was found.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads a history version by its record id from SmartStorage\Versions or the history row's
        /// blobs. The displayed type comes from the owning file or attachment, and a non-empty
        /// AttachID marks the version as an attachment, which changes the log type and hides the
        /// details and attachment items.
        /// </summary>
        private void GetDocHistoryPro(int DocID)
        {
            #region history preview
            // Unlike GetHistoryDoc, the id here is the history record's own id.
            DataTable dt = BusinessLayer.HistoryFiles.GetData(_con, BusinessLayer.HistoryFiles.StoreProcedures.GetHistoryFileByID, Util.Debug, null, Util.UserId, DocID);

            if (dt.Rows.Count > 0)
            {
                // A fresh view folder is created for this version before anything is written.
                CreatViewFolder();
                // The history row's DocType is replaced by the owner's type when the owner lookup
                // returns a row.
                string type = dt.Rows[0]["DocType"].ToString();
                if (type != "Attachment")
                {
                    int FileID = Convert.ToInt32(dt.Rows[0]["FileID"].ToString());
                    DataTable dtImg = BusinessLayer.Files.GetData(_con, (BusinessLayer.Files.StoreProcedures.GetFileInfoById), Util.Debug, null, Util.UserId, FileID);
                    if (dtImg.Rows.Count > 0)
                    {
                        type = dtImg.Rows[0]["DocType"].ToString();
                    }
                }
                else
                {
                    int AttachID = Convert.ToInt32(dt.Rows[0]["AttachID"].ToString());
                    DataTable dtImg = BusinessLayer.FilesAttachments.GetData(_con, (BusinessLayer.FilesAttachments.StoreProcedures.GetFilesAttachInfo_By_iD), Util.Debug, null, Util.UserId, AttachID);

                    if (dtImg.Rows.Count > 0)
                    {
                        type = dtImg.Rows[0]["DocType"].ToString();
                    }
                }




                // Byte lists cleared so save-as uses this version's blobs.
                pdf.Clear();
                original.Clear();
                int extid = Convert.ToInt32(dt.Rows[0]["FileExt"].ToString());
                DataTable dt2 = BusinessLayer.FilesExtentions.GetData(_con, (BusinessLayer.FilesExtentions.StoreProcedures.GetExtentionsInfobyID), Util.Debug, null, Util.UserId, extid);
                if (dt2.Rows.Count > 0)
                {
                    extention = dt2.Rows[0]["Extention"].ToString();
                }
                // ext keeps the version's original extension; if the lookup returned no row,
                // extention and ext keep the previous value.
                string ext = extention;
                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                // Images and PDFs get no separate original-copy save item.
                if (CheckIfImage() || extention.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                    tsm_original.Visible = false;
                tsl_docname.Text = dt.Rows[0]["FileName"].ToString();
                DocumentName = tsl_docname.Text;
                // An empty AttachID, including a database null whose text is empty, means the
                // version belongs to a main file.
                if (!string.IsNullOrEmpty(dt.Rows[0]["AttachID"].ToString()))
                {
                    lbl_DocTypeValue.Text = "مرفق";

                    ELNONO_Transaction trans = _con.BeginTransaction();
                    // The log note marks the view as coming from the archive.
                    if (Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.عرض, Util.TransTypeAr.مرفق, DocID, "من الارشيف"))
                        trans.Commit();
                    else
                        trans.Rollback();
                    PrintID = DocID;
                    PrintTranstype = Util.TransTypeAr.مرفق;
                    // Attachment versions have no details window or attachment list.
                    tsmi_details.Visible = false;
                    tsmi_ViewAttach.Visible = false;
                }
                else
                {
                    lbl_DocTypeValue.Text = "ملف رئيسي";
                    ELNONO_Transaction trans = _con.BeginTransaction();
                    if (Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.عرض, Util.TransTypeAr.ملف_رئيسي, DocID, "من الارشيف"))
                        trans.Commit();
                    else
                        trans.Rollback();
                    PrintID = DocID;
                    PrintTranstype = Util.TransTypeAr.ملف_رئيسي;
                }
                #region file Document
                // Same routing rule as the other loaders: Files substring or exact Audio/Video.
                if (Files.Contains(type) || type.Equals("Audio") || type.Equals("Video"))
                {
                    if (Util.StorageMethod.Equals("DataBase"))
                    {
                        // Database media: files are written into the view folder as the version's
                        // name plus user id plus extension, e.g. Report7.mp4.
                        if (type.Equals("Audio") || type.Equals("Video"))
                        {

                            tsmi_printdoc.Visible = false;
                            // Original first as HighQuality, then the converted copy under ".mp4"
                            // as LowQuality unless the request came from the button.
                            if (PlayConvertedMedia() == false)
                            {
                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                object convertedVersion = dt.Rows[0]["OriginalVersion"];
                                if (!convertedVersion.Equals(DBNull.Value))
                                {
                                    original.Add(dt.Rows[0]["OriginalVersion"]);
                                    // Written with the display name and user id; Path.GetFileName
                                    // drops any folder parts of the name.
                                    File.WriteAllBytes(Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + extention, (Byte[])convertedVersion);
                                    FinalMediaName = Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + extention;
                                }
                                else
                                {
                                    // Original absent: LowQuality, which the display step reports
                                    // as missing high quality when the button asked for it.
                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                    if (FromBtnQuality)
                                    {
                                        CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                    }
                                    else
                                    {
                                        // Converted fallback; the original list receives the
                                        // converted bytes, so an original-copy save writes them.
                                        extention = ".mp4";
                                        FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                        convertedVersion = dt.Rows[0]["PDFVersion"];
                                        if (!convertedVersion.Equals(DBNull.Value))
                                        {
                                            original.Add(dt.Rows[0]["PDFVersion"]);
                                            File.WriteAllBytes(Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + extention, (Byte[])convertedVersion);
                                            FinalMediaName = Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + extention;
                                        }
                                        else
                                        {
                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Converted first as LowQuality, then the original as HighQuality.
                                extention = ".mp4";
                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;

                                object convertedVersion = dt.Rows[0]["PDFVersion"];
                                if (!convertedVersion.Equals(DBNull.Value))
                                {
                                    original.Add(dt.Rows[0]["PDFVersion"]);
                                    File.WriteAllBytes(Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + extention, (Byte[])convertedVersion);
                                    FinalMediaName = Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + extention;
                                }
                                else
                                {
                                    // Converted copy absent: HighQuality, so a button request for
                                    // low quality is reported as not found; the original is still
                                    // written.
                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                    if (FromBtnQuality)
                                    {
                                        CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                    }
                                    extention = ext;
                                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;

                                    convertedVersion = dt.Rows[0]["OriginalVersion"];
                                    if (!convertedVersion.Equals(DBNull.Value))
                                    {
                                        original.Add(dt.Rows[0]["OriginalVersion"]);
                                        File.WriteAllBytes(Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + extention, (Byte[])convertedVersion);
                                        FinalMediaName = Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + extention;
                                    }
                                    else
                                    {
                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Non-media: the PDF copy is written into the view folder, opened, and
                            // kept as PDFPath.
                            if (!dt.Rows[0]["PDFVersion"].Equals(DBNull.Value))
                            {
                                pdf.Add(dt.Rows[0]["PDFVersion"]);
                                original.Add(dt.Rows[0]["OriginalVersion"]);
                                File.WriteAllBytes(Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + ".pdf", (Byte[])dt.Rows[0]["PDFVersion"]);
                                debenuPDFViewer.OpenFile(Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + ".pdf");
                                PDFPath = Path.Combine(AVDViewFile, Path.GetFileName(tsl_docname.Text + Util.UserId.ToString())) + ".pdf";
                            }
                        }
                    }
                    #region fileSys method
                    else
                    {
                        // File-system storage for versions.
                        clacess_filesysem.WSAccessores ws = new clacess_filesysem.WSAccessores();
                        clacess_filesysem.CompressionDecompression comdecom = new clacess_filesysem.CompressionDecompression();
                        clacess_filesysem.EncryptionDycription encdec = new clacess_filesysem.EncryptionDycription();
                        DataTable dtfolder = (BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetAppsettingsInfo), Util.Debug, null, Util.UserId, (int)Util.AppSettings.StoragePath));
                        if (dtfolder.Rows.Count > 0)
                        {
                            // Another fresh view folder is created, so files go into the newest
                            // folder.
                            CreatViewFolder();
                            string fullpath = dtfolder.Rows[0]["Value"].ToString();
                            // Candidates named by the history id, e.g. Versions\40.mp4 and
                            // Versions\40.pdf.
                            string diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                            string direpdf = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + ".pdf");
                            try
                            {
                                string OriginalPath = "";
                                if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                {
                                    if (type.Equals("Audio") || type.Equals("Video"))
                                    {
                                        tsmi_printdoc.Visible = false;
                                        // Shared folder, converted first: {id}_.mp4 as LowQuality,
                                        // then {id}.mp4 and {id}{ext} as HighQuality; decrypted
                                        // into the view folder.
                                        if (PlayConvertedMedia() == true)
                                        {
                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                            // extention holds "_.mp4" so the remote name and the
                                            // target both end in it.
                                            extention = "_.mp4";
                                            FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                            if (File.Exists(diremedia))
                                            {
                                                FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                            }
                                            else
                                            {
                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();

                                                extention = ".mp4";
                                                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                                if (File.Exists(diremedia))
                                                {
                                                    FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                                }
                                                else
                                                {
                                                    extention = ext;
                                                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                                    if (File.Exists(diremedia))
                                                    {
                                                        FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                                    }
                                                    else
                                                    {
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                    }
                                                }
                                            }
                                            // Video quality recomputed: original .mp4 gives
                                            // LowQuality unless the convert-only flag is set;
                                            // other formats give LowQuality.
                                            if (type.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Non-.mp4 originals are marked LowQuality here
                                                        // without checking stored files.
                                                        CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                            else
                                            {
                                                btn_ViewQuality.Visible = false;
                                            }
                                        }
                                        else
                                        {
                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();



                                            // Original first: yet another view folder is created,
                                            // then {id}{ext} (HighQuality), {id}.mp4 and {id}_.mp4
                                            // (LowQuality) are tried.
                                            CreatViewFolder();
                                            extention = ext;
                                            FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                            if (File.Exists(diremedia))
                                            {
                                                FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                            }
                                            else
                                            {
                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                                extention = ".mp4";
                                                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                                if (File.Exists(diremedia))
                                                {
                                                    FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                                }
                                                else
                                                {
                                                    extention = "_.mp4";
                                                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                                    if (File.Exists(diremedia))
                                                    {
                                                        FinalMediaName = encdec.Dycription(diremedia, FinalMediaName);
                                                    }
                                                    else
                                                    {
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                    }
                                                }
                                            }
                                            // Video quality recomputed from stored files with the
                                            // same rules as the main-document loader.
                                            if (type.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + "_.mp4")))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + "_.mp4")))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (DeleteVideoAlways() == true)
                                                        {
                                                            if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + ext)))
                                                            {
                                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (File.Exists(Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + ext)))
                                                            {
                                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                            else
                                            {
                                                btn_ViewQuality.Visible = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Non-media: Versions\{id}.pdf is decrypted into
                                        // ProcessFolder as Ext_{user}_{id}.pdf.
                                        OriginalPath = encdec.Dycription(direpdf, Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + DocID.ToString() + ".pdf"));
                                    }
                                }
                                else if (Util.StorageMethod.Equals("File System-Web Service"))
                                {
                                    // Web-service storage, same probe orders as the shared folder.
                                    if (type.Equals("Audio") || type.Equals("Video"))
                                    {
                                        if (PlayConvertedMedia() == true)
                                        {
                                            CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                            extention = "_.mp4";
                                            FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                            if (ws.IfExist(diremedia))
                                            {
                                                // Downloads to WS_{user}{id} plus the extension in
                                                // ProcessFolder, decrypts to Ext__{user}_{id} plus
                                                // the extension, and that path is played.
                                                OriginalPath = encdec.Dycription(ws.Get(diremedia, ProcessFolder + "\\" + "WS_" + Util.UserId.ToString() + DocID.ToString() + extention), ProcessFolder + "\\" + "Ext__" + Util.UserId.ToString() + "_" + DocID.ToString() + extention);
                                                FinalMediaName = OriginalPath;
                                            }
                                            else
                                            {
                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();

                                                extention = ".mp4";
                                                FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                                if (ws.IfExist(diremedia))
                                                {
                                                    OriginalPath = encdec.Dycription(ws.Get(diremedia, ProcessFolder + "\\" + "WS_" + Util.UserId.ToString() + DocID.ToString() + extention), ProcessFolder + "\\" + "Ext__" + Util.UserId.ToString() + "_" + DocID.ToString() + extention);
                                                    FinalMediaName = OriginalPath;
                                                }
                                                else
                                                {
                                                    extention = ext;
                                                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                                    if (ws.IfExist(diremedia))
                                                    {
                                                        OriginalPath = encdec.Dycription(ws.Get(diremedia, ProcessFolder + "\\" + "WS_" + Util.UserId.ToString() + DocID.ToString() + extention), ProcessFolder + "\\" + "Ext__" + Util.UserId.ToString() + "_" + DocID.ToString() + extention);
                                                        FinalMediaName = OriginalPath;
                                                    }
                                                    else
                                                    {
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                    }
                                                }
                                            }
                                            if (type.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                            else
                                            {
                                                btn_ViewQuality.Visible = false;
                                            }
                                        }
                                        else
                                        {
                                            // Original first: {id}{ext} (HighQuality), {id}.mp4
                                            // and {id}_.mp4 (LowQuality).
                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();

                                            extention = ext;
                                            diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                            if (ws.IfExist(diremedia))
                                            {
                                                // Decrypted original becomes both OriginalPath and
                                                // the playback path.
                                                OriginalPath = encdec.Dycription(ws.Get(diremedia, ProcessFolder + "\\" + "WS_" + Util.UserId.ToString() + DocID.ToString() + extention), ProcessFolder + "\\" + "Ext__" + Util.UserId.ToString() + "_" + DocID.ToString() + extention);
                                                FinalMediaName = OriginalPath;
                                            }
                                            else
                                            {
                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();

                                                extention = ".mp4";
                                                diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                                if (ws.IfExist(diremedia))
                                                {
                                                    OriginalPath = encdec.Dycription(ws.Get(diremedia, ProcessFolder + "\\" + "WS_" + Util.UserId.ToString() + DocID.ToString() + extention), ProcessFolder + "\\" + "Ext__" + Util.UserId.ToString() + "_" + DocID.ToString() + extention);
                                                    FinalMediaName = OriginalPath;
                                                }
                                                else
                                                {
                                                    extention = "_.mp4";
                                                    diremedia = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + extention);
                                                    if (ws.IfExist(diremedia))
                                                    {
                                                        OriginalPath = encdec.Dycription(ws.Get(diremedia, ProcessFolder + "\\" + "WS_" + Util.UserId.ToString() + DocID.ToString() + extention), ProcessFolder + "\\" + "Ext__" + Util.UserId.ToString() + "_" + DocID.ToString() + extention);
                                                        FinalMediaName = OriginalPath;
                                                    }
                                                    else
                                                    {
                                                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                    }
                                                }
                                            }
                                            // Video quality recomputed from the files present on
                                            // the service.
                                            if (type.Equals("Video"))
                                            {
                                                if (Util.IsConvertMediaFiles(_con))
                                                {
                                                    if (ext.Equals(".mp4"))
                                                    {
                                                        if (ConvertVideoOnlyNWFlag() == false)
                                                        {
                                                            if (DeleteVideoAlways() == true)
                                                            {
                                                                string filepath = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + "_.mp4");
                                                                if (ws.IfExist(filepath))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                string filepath = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + "_.mp4");
                                                                if (ws.IfExist(filepath))
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                                }
                                                                else
                                                                {
                                                                    CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (DeleteVideoAlways() == true)
                                                        {
                                                            string filepath = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + ext);
                                                            if (ws.IfExist(filepath))
                                                            {
                                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            string filepath = Path.Combine(fullpath, "SmartStorage", "Versions", DocID.ToString() + ext);
                                                            if (ws.IfExist(filepath))
                                                            {
                                                                CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                            }
                                                            else
                                                            {
                                                                CurrentQuality = HighOrLowQuality.LowQuality.ToString();
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    CurrentQuality = HighOrLowQuality.HighQuality.ToString();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Non-media over the web service: ws.Get receives the
                                        // storage-relative path Versions\{id}.pdf, and the
                                        // decrypted Ext_{user}_{id}.pdf is opened below.
                                        OriginalPath = encdec.Dycription(ws.Get(Path.Combine("SmartStorage", "Versions", DocID.ToString() + ".pdf"), ProcessFolder + "\\" + "WS_" + Util.UserId.ToString() + DocID.ToString() + ".pdf"), Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + DocID.ToString() + ".pdf"));
                                    }
                                }
                                // For shared-folder media OriginalPath is never assigned, so
                                // PDFPath becomes empty; playback uses FinalMediaName instead.
                                PDFPath = OriginalPath;
                            }
                            catch (Exception e2)
                            {
                                MessageBox.Show(e2.ToString());
                            }
                        }
                    }
                    #endregion
                    // Same caption and not-found rules as the other loaders; the quality button is
                    // shown again for video.
                    if (type.Equals("Audio") || type.Equals("Video"))
                    {
                        if (CurrentQuality == HighOrLowQuality.HighQuality.ToString())
                        {
                            if (btn_ViewQuality.Text == "تشغيل بجودة منخفضة" && FromBtnQuality)
                            {
                                ArchiveMessageBox.Show("لم يتم العثور على جودة منخفضة لهذا الملف");
                                FinalMediaName = "";
                                btn_ViewQuality.Text = "تشغيل بجودة عالية";
                            }
                            else
                            {
                                btn_ViewQuality.Text = "تشغيل بجودة منخفضة";
                            }
                        }
                        else if (btn_ViewQuality.Text == "تشغيل بجودة عالية" && FromBtnQuality)
                        {
                            ArchiveMessageBox.Show("لم يتم العثور على جودة عالية لهذا الملف");
                            FinalMediaName = "";
                            btn_ViewQuality.Text = "تشغيل بجودة منخفضة";
                        }
                        else
                        {
                            btn_ViewQuality.Text = "تشغيل بجودة عالية";
                        }
                        updateMediaPlayer();
                        tsm_original.Visible = true;
                        tsm_pdf.Visible = false;
                        if (type.Equals("Video"))
                        {
                            btn_ViewQuality.Visible = true;
                        }
                    }
                    else
                    {
                        if (CheckIfImage() || extention.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                            tsm_original.Visible = false;
                        debenuPDFViewer.OpenFile(PDFPath);
                        UpdateControls();
                    }
                }
                #endregion
                #region Other file type
                else
                {
                    // Custom type: reset the viewer and hand off to Util.PreviewVersion with the
                    // version id.
                    ResetControls();
                    FinalMediaName = AVDViewFile + "\\" + Util.UserId + extention;
                    UpdateControls();
                    // Opens the version through the shared helper instead of the embedded viewer.
                    Util.PreviewVersion(DocID, _con);
                    tsmi_printdoc.Visible = false;
                    tsm_pdf.Visible = false;
                    tsm_original.Visible = true;
                    if (Util.StorageMethod.Equals("DataBase"))
                        if (!dt.Rows[0]["OriginalVersion"].Equals(DBNull.Value))
                        {
                            original.Add(dt.Rows[0]["OriginalVersion"]);
                        }
                    lbl_Message.Visible = true;
                    lbl_Message.Text = "هذا الملف من نوع ملفات مخصصة";
                    tbx_pageIndex.Text = "0";
                    tbx_pageIndex.Visible = false;
                    tsl_totalPages.Text = "0";
                    tssb_rotate.Visible = false;
                    zoomin.Visible = false;
                    zoomout.Visible = false;
                    btn_Back.Visible = false;
                    btn_Next.Visible = false;
                    toolStripSeparator1.Visible = false;
                    toolStripSeparator2.Visible = false;
                    toolStripSeparator3.Visible = false;
                    tsl_pagesS.Visible = false;
                    tsl_totalPages.Visible = false;
                }
                #endregion
            }
            else
            {
                // No history row: viewer reset to the empty PDF.
                ResetControls();
            }

            #endregion
        }




        /// <summary>
        /// Sets the wait cursor and restores the default at once; index is not read.
        /// </summary>
        private void image(int index)
        {
            this.Cursor = Cursors.WaitCursor;
            this.Cursor = Cursors.Default;
        }
        #endregion
        #region event

        # region viewer buttons
        /// <summary>
        /// Moves one page back. The page is read before moving, so landing on page 1 from page 2
        /// disables Back.
        /// </summary>
        private void tsb_back_Click(object sender, EventArgs e)
        {
            int CurrentPage = debenuPDFViewer.GetCurrentPage();
            int TotalPages = debenuPDFViewer.DQPLPageCount();
            // Example: on page 2, Back is disabled and Next enabled; from any later page both stay
            // enabled.
            if (CurrentPage == 2)
            {
                btn_Next.Enabled = true;
                btn_Back.Enabled = false;
                this.btn_Next.ForeColor = Color.FromArgb(60, 60, 60);

            }
            else
            {
                //this line is responsible for disabling previouse button when the user in page more than one
                btn_Back.Enabled = true;
                btn_Next.Enabled = true;
                this.btn_Back.ForeColor = Color.FromArgb(60, 60, 60);
                this.btn_Next.ForeColor = Color.FromArgb(60, 60, 60);
            }
            // The page box shows the value computed from the page read before the move, e.g. 5
            // becomes 4.
            debenuPDFViewer.PrevPage();
            tbx_pageIndex.Text = (CurrentPage - 1).ToString();

        }

        /// <summary>
        /// Moves one page forward; if the move lands on the last page, Next is disabled.
        /// </summary>
        private void tsb_next_Click(object sender, EventArgs e)
        {
            int CurrentPage = debenuPDFViewer.GetCurrentPage();
            int TotalPages = debenuPDFViewer.DQPLPageCount();
            // Example: with 10 pages, pressing Next on page 9 satisfies 9 >= 9, so Next turns off
            // as the viewer reaches page 10.
            if (CurrentPage >= TotalPages - 1)
            {
                btn_Next.Enabled = false;
                btn_Back.Enabled = true;
                this.btn_Back.ForeColor = Color.FromArgb(60, 60, 60);

            }
            else
            {
                //this line is responsible for disabling next button when the user in the last page
                btn_Back.Enabled = true;
                btn_Next.Enabled = true;
                this.btn_Back.ForeColor = Color.FromArgb(60, 60, 60);
                this.btn_Next.ForeColor = Color.FromArgb(60, 60, 60);

            }
            // Box updated from the pre-move page plus one.
            debenuPDFViewer.NextPage();
            tbx_pageIndex.Text = (CurrentPage + 1).ToString();

        }
        # endregion
        /*  to close the preview window  */
        private void tsmi_cancel_Click(object sender, EventArgs e)
        {
            // Cancel item: drops the owner reference, stops the player, deletes the temporary
            // folders and closes; OnClosed then repeats the player stop and folder cleanup.
            addattachPtr = null;
            if (pnl_MediaPlayer.Visible == true)
            {
                IWMPMedia media = WM_Player.currentMedia;
                if (media != null)
                {
                    WM_Player.currentPlaylist.removeItem(media);
                }
            }
            // The player is stopped, its URL cleared and closed before DeleteDocFolders removes
            // the folders that hold its media file.
            WM_Player.Ctlcontrols.stop();
            WM_Player.URL = "";
            WM_Player.close();

            DeleteDocFolders(); 
            this.Close();
        }


        /// <summary>
        /// Removes this form's temporary folders and the shared SampleVideo folder. As a side
        /// effect, pathToSave and MainFolder are reset to the ArchivingTemp level, creating it when
        /// absent.
        /// </summary>
        private void DeleteDocFolders()
        {
            if (pnl_MediaPlayer.Visible == true)
            {
                IWMPMedia media = WM_Player.currentMedia;
                if (media != null)
                {
                    WM_Player.currentPlaylist.removeItem(media);
                }
            }
            // Deletes the view, process and attachment folders through the Util helper.
            Util.DeleteDirectoryandFils(AVDViewFile);
            Util.DeleteDirectoryandFils(ProcessFolder);
            Util.DeleteDirectoryandFils(AttachFolder);
            try
            {
                pathToSave = Environment.GetEnvironmentVariable("TEMP");
                MainFolder = Path.Combine(pathToSave, "ArchivingTemp");
                if (!Directory.Exists(MainFolder))
                {
                    Directory.CreateDirectory(MainFolder);
                }
                pathToSave = MainFolder;
                // SampleVideo under ArchivingTemp is deleted recursively; any failure here is
                // ignored.
                string tempFoldet = Path.Combine(MainFolder, "SampleVideo");
                if (Directory.Exists(tempFoldet))
                {
                    Directory.Delete(tempFoldet, true);
                }
            }
            catch (Exception)
            {

            }
        }
          

        /// <summary>
        /// Print from the main print item: asks for a page range, saves the viewer's current
        /// document to a scratch file, loads it into PDFDoc, prints when the printer status check
        /// allows, reports further printer states, and logs the print.
        /// </summary>
        private void tsmi_printdoc_Click(object sender, EventArgs e)
        {
            // The dialog receives the page count so a specific page can be chosen within range.
            PrintingSettings ps = new PrintingSettings(debenuPDFViewer.DQPLPageCount());
            if (ps.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Settings are re-read after the dialog because it may have changed the saved
                // printer.
                loadPrinterSettings();
                if (Util.isPrinterSelected)
                {

                    // Print options handle returned by the viewer; PrintDocument receives it as
                    // its last argument.
                    int size = debenuPDFViewer.DQPLPrintOptions(1, 0, tsl_docname.Text);
                    int pagenum1 = 1;
                    int pagenum2 = debenuPDFViewer.DQPLPageCount();
                    // PrintPageSettings 2 prints the current page only and 3 the chosen page; any
                    // other value prints every page from 1 to the count.
                    if (ps.PrintPageSettings == 2)
                    {
                        pagenum1 = debenuPDFViewer.GetCurrentPage();
                        pagenum2 = debenuPDFViewer.GetCurrentPage();
                    }
                    else if (ps.PrintPageSettings == 3)
                    {
                        pagenum1 = ps.SpecificPageNum;
                        pagenum2 = ps.SpecificPageNum;
                    }

                    // The viewer writes "1.pdf" into the working directory, which PDFDoc loads
                    // before the file is deleted, so any rotation shown in the viewer is printed.
                    debenuPDFViewer.DQPLSaveToFile("1.pdf");
                    PDFDoc.LoadFromFile("1.pdf", "");
                    File.Delete("1.pdf");
                    // Printing runs only if this first status query returns 1; PrintDocument's
                    // result then replaces sta.
                    int sta = PDFDoc.RequestPrinterStatus(101);
                    PDFDoc.RequestPrinterStatus(103);
                    if (sta == 1)
                        sta = PDFDoc.PrintDocument(Util.PrinterName, pagenum1, pagenum2, size);

                    PDFDoc.RequestPrinterStatus(402);
                    // After a print that returned 1, each listed status code is queried in turn
                    // and its message shown when it returns 1, so several messages can appear.
                    if (sta == 1)
                    {
                        sta = PDFDoc.RequestPrinterStatus(306);
                        if (sta == 1)
                        {
                            ArchiveMessageBox.Show("الطابعة المختارة غير متصلة بالجهاز يرجى التاكد من توصليها ");
                        }
                        sta = PDFDoc.RequestPrinterStatus(307);
                        if (sta == 1)
                        {
                            ArchiveMessageBox.Show("لا يوجد اوراق في الطابعة يرجى تزويدها بالاوراق ");
                        }
                        sta = PDFDoc.RequestPrinterStatus(310);
                        if (sta == 1)
                        {
                            ArchiveMessageBox.Show("لا يمكن طباعة هذه الوثيقة باستخدام الطابعة المختارة");
                        }
                        sta = PDFDoc.RequestPrinterStatus(305);
                        if (sta == 1)
                        {
                            ArchiveMessageBox.Show("جاري طباعة الوثيقة ");
                        }
                        sta = PDFDoc.RequestPrinterStatus(308);
                        if (sta == 1)
                        {
                            ArchiveMessageBox.Show("تمت طباعة الوثيقة بنجاح");
                        }

                        // The log entry uses the saved printer name from the settings as its note.
                        ELNONO_Transaction trans = _con.BeginTransaction();
                        if (Util.AddToLogFile(_con, trans,
                             Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.طباعة,
                             PrintTranstype, PrintID, Properties.Settings.Default.PrinterName))
                            trans.Commit();
                        else
                            trans.Rollback();
                    }
                    else
                    {
                        // Shown when the status check or PrintDocument did not return 1.
                        ArchiveMessageBox.Show("حدث خطأ اثناء طباعة الوثيقة ");
                    }
                }
                else
                    ArchiveMessageBox.Show("لا يمكنك طباعة الوثيقة قبل اختيار الطابعة");
            }
        }

        /// <summary>
        /// Refreshes the page controls for the PDF viewer. It runs after each PDF load and on every
        /// page change and viewer validation, so each call repeats the settings queries in
        /// chk_toolPermisin and, for non-media types, deletes the temporary folders.
        /// </summary>
        private void UpdateControls()
        {
            // Switches the shared panel to the PDF viewer.
            pnl_MediaPlayer.Visible = false;
            debenuPDFViewer.Visible = true;

            // A current page of 0 is shown as 1, so an empty viewer still displays page 1.
            int CurrentPage = debenuPDFViewer.GetCurrentPage();
            if (CurrentPage == 0)
                CurrentPage = 1;
            tbx_pageIndex.Text = CurrentPage.ToString();

            tsl_totalPages.Enabled = true;
            tbx_pageIndex.Enabled = true;
            tssb_rotate.Enabled = true;
            zoomin.Enabled = true;
            zoomout.Enabled = true;
            toolStripLabel1.Visible = true;
            toolStripLabel2.Visible = true;
            tsl_docname.Visible = true;
            toolStripSeparator2.Visible = true;
            lbl_DocType.Visible = true;
            lbl_DocTypeValue.Visible = true;
            toolStripSeparator4.Visible = true;

            tbx_pageIndex.Visible = true;
            tssb_rotate.Visible = true;
            zoomin.Visible = true;
            zoomout.Visible = true;
            tsl_totalPages.Visible = true;
            tsl_pagesS.Visible = true;
            toolStripSeparator1.Visible = true;
            toolStripSeparator2.Visible = true;
            toolStripSeparator3.Visible = true;
            btn_Back.Visible = true;
            btn_Next.Visible = true;
            lbl_Message.Text = "";
            btn_ViewQuality.Visible = false;

            if (TreeMood == 3)
            {
                lbl_Message.Text = "الوثيقة الحالية من الارشيف";
            }
            // A document with no pages has its print item hidden here.
            int TotalPageCount = debenuPDFViewer.DQPLPageCount();
            tsmi_printdoc.Visible = true;
            if (TotalPageCount == 0)
            {
                tsmi_printdoc.Visible = false;
            }
            // chk_toolPermisin ends by setting print visibility from Util.ShowPrintButton, so that
            // value decides the final state over the page-count rule.
            chk_toolPermisin();
            tsl_totalPages.Text = TotalPageCount.ToString();
            // Example with 10 pages: page 1 enables only Next, page 5 enables both, page 10
            // enables only Back; one page disables both.
            if (TotalPageCount > 1)
            {
                //this line is responsible for disabling next button when the user in the last page
                if (CurrentPage < TotalPageCount)
                {
                    if (CurrentPage > 1)
                    {
                        btn_Next.Enabled = true;
                        btn_Back.Enabled = true;
                    }
                    else
                    {
                        btn_Next.Enabled = true;
                        btn_Back.Enabled = false;
                        Util.ViewerButtons_Disabled(btn_Back);
                    }
                }
                else
                {
                    // On the last page Next is disabled and greyed.
                    btn_Next.Enabled = false;
                    Util.ViewerButtons_Disabled(btn_Next);
                    btn_Back.Enabled = true;
                }
                if (CurrentPage == 1)
                    //this line is responsible for disabling previouse button when the user in page one
                {
                    btn_Back.Enabled = false;
                    Util.ViewerButtons_Disabled(btn_Back);
                }
            }
            else
            {
                // Single-page or empty documents disable both buttons.
                btn_Next.Enabled = false;
                Util.ViewerButtons_Disabled(btn_Next);
                btn_Back.Enabled = false;
                Util.ViewerButtons_Disabled(btn_Back);
            }
            // Stopping the player here is wrapped because the player may not hold any media;
            // errors are ignored.
            try
            {
                WM_Player.Ctlcontrols.stop();
                WM_Player.close();
            }
            catch
            {

            }
            // For non-media items the viewer already holds the file, so the temporary folders are
            // removed right away.
            if (!DocType.Equals("Audio") && !DocType.Equals("Video"))
            {
                DeleteDocFolders();
            }
        }

        /// <summary>
        /// Both bodies are empty; calling them has no effect.
        /// </summary>
        public void UpdateNextPrevouisHistory()
        {
            // no update tobe done
        }
        public void CheckUpdateFromHistory()
        {
            //no update to be done
        }

        /// <summary>
        /// Called by the owner window to select its first attachment row: enables next and prev
        /// from the row count, clears the per-document state, and takes DocumentID from that row's
        /// RowID.
        /// </summary>
        public void CheckUpdateFromAttach()
        {
            if (addattachPtr.dt_Attaches.Rows.Count > 0)
            {
                // current_Index is reset to 0 and SetCurrentIndex_Initial_attach has an empty
                // body, so the index stays 0 below.
                current_Index = 0;
                SetCurrentIndex_Initial_attach();
                // One row disables both directions; with several rows and index 0, next is enabled
                // and prev disabled, e.g. 3 rows give next on and prev off.
                if (addattachPtr.dt_Attaches.Rows.Count == 1)
                {
                    tmsi_nextclass.Enabled = false;
                    tmsi_prevclass.Enabled = false;
                }
                else
                    if (addattachPtr.dt_Attaches.Rows.Count > 1)
                    {
                        if (current_Index == 0)
                        {
                            tmsi_nextclass.Enabled = true;
                            tmsi_prevclass.Enabled = false;
                        }
                        else
                            if (current_Index == addattachPtr.dt_Attaches.Rows.Count - 1)
                            {
                                tmsi_nextclass.Enabled = false;
                                tmsi_prevclass.Enabled = true;
                            }
                            else
                            {
                                tmsi_nextclass.Enabled = true;
                                tmsi_prevclass.Enabled = true;
                            }
                    }
                // FreeViewMemory zeroes DocumentID, which the next line sets again from the
                // selected row.
                FreeViewMemory();
                DocumentID = Convert.ToInt32((addattachPtr.dt_Attaches.Rows[current_Index]["RowID"]));
            }
            else
            {
                // An empty attachment table leaves navigation disabled.
                current_Index = 0;
                tmsi_nextclass.Enabled = false;
                tmsi_prevclass.Enabled = false;
            }
        }

        /// <summary>
        /// Refreshes Util.StorageMethod from the StorageMethod app setting; later loads read that
        /// shared value.
        /// </summary>
        public void CheckUpdateFromSearch()
        {
            CheckStorageType();
        }

        public void CheckUpdateFromReport()
        {
        }

        public void UpdateNextPrevouisTree()
        {
        }

        public void CheckUpdateFromTree()
        {
        }

        private void SetHistoryCurrentIndex_Initial()
        {
        }
        public void SetCurrentIndex_Initial_attach()
        {
        }
        private void SetCurrentIndex_Initial()
        {
        }
        #endregion
        #region normal method
        /// <summary>
        /// Opens the details window in view mode for the current document, unless the file is still
        /// pending and not playable; the gate repeats the pending rules used in GetDocPro.
        /// </summary>
        private void tsmi_details_Click(object sender, EventArgs e)
        {
            // Pending with the convert-only flag off always blocks; with the flag on, only a non
            // web-playable extension blocks.
            if (Util.CheckIfFileIsPending(DocumentID, _con) && ConvertVideoOnlyNWFlag() == false)
            {
                ArchiveMessageBox.Show("الملف قيد المعالجة");
                return;
            }
            else
            {
                if (Util.CheckIfFileIsPending(DocumentID, _con) && ConvertVideoOnlyNWFlag() == true)
                {
                    if (!CheckIfwebSupportExtension(extention))
                    {
                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                        return;
                    }
                }
            }
            // ImportDoc receives DocumentID and the global show-save, show-print and show-email
            // settings.
            ArchivingIntegrationDll.ImportAndExport.ImportDoc importdoc;
            importdoc = new ArchivingIntegrationDll.ImportAndExport.ImportDoc(0, DocumentID, "", "", 0, "", "View", "", Util.ShowSaveAsButton, Util.ShowPrintButton, Util.ShowSendEmailButton); 
            importdoc.Show();
            importdoc.Activate();
        }

        /// <summary>
        /// Resets per-document state: the print dialog counter, the view folder path and
        /// DocumentID, then calls DeleteViewFolder.
        /// </summary>
        public void FreeViewMemory()
        {
            counter = 1; // DPVActiveX print dialog pallet counter
            AVDViewFile = "";
            DocumentID = 0;
            DeleteViewFolder();
        }

        private void tmsi_prevclass_Click(object sender, EventArgs e)
        {
        }

        private void tmsi_nextclass_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hover handler shared by next, prev and details. For Arabic the next item gets the next
        /// icon; for any other language the next and back icons are swapped between the two items.
        /// </summary>
        private void tmsi_nextclass_MouseEnter(object sender, EventArgs e)
        {
            if (sender == this.tmsi_nextclass)
            {
                this.tmsi_nextclass.ForeColor = Color.FromArgb(248, 140, 3);
                this.tmsi_prevclass.ForeColor = Color.FromArgb(60, 60, 60);
                if (Util.SelectedLang == Util.Arabic)
                {
                    this.tmsi_prevclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_back.png");
                    this.tmsi_nextclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb_next.png");
                }
                else
                {
                    this.tmsi_prevclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_next.png");
                    this.tmsi_nextclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb_back.png");
                }
            }
            else if (sender == this.tmsi_prevclass)
            {
                this.tmsi_nextclass.ForeColor = Color.FromArgb(60, 60, 60);
                this.tmsi_prevclass.ForeColor = Color.FromArgb(248, 140, 3);
                if (Util.SelectedLang == Util.Arabic)
                {
                    this.tmsi_prevclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb_back.png");
                    this.tmsi_nextclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_next.png");
                }
                else
                {
                    this.tmsi_prevclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb_next.png");
                    this.tmsi_nextclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_back.png");
                }
            }
            else if (sender == this.tsmi_details)
            {
                this.tsmi_details.ForeColor = Color.FromArgb(248, 140, 3);
                this.tsmi_details.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb-show-details.png");
            }

        }

        /// <summary>
        /// Restores the grey icons for next, prev or details, using the same language-dependent
        /// icon swap as the enter handler.
        /// </summary>
        private void tmsi_nextclass_MouseLeave(object sender, EventArgs e)
        {

            if (sender == this.tmsi_nextclass)
            {
                this.tmsi_prevclass.ForeColor = Color.FromArgb(60, 60, 60);
                this.tmsi_nextclass.ForeColor = Color.FromArgb(60, 60, 60);

                if (Util.SelectedLang == Util.Arabic)
                {
                    this.tmsi_nextclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_next.png");
                    this.tmsi_prevclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_back.png");
                }
                else
                {
                    this.tmsi_nextclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_back.png");
                    this.tmsi_prevclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_next.png");
                }

            }
            else if (sender == this.tmsi_prevclass)
            {
                this.tmsi_nextclass.ForeColor = Color.FromArgb(60, 60, 60);
                this.tmsi_prevclass.ForeColor = Color.FromArgb(60, 60, 60);
                if (Util.SelectedLang == Util.Arabic)
                {
                    this.tmsi_prevclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_back.png");
                    this.tmsi_nextclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_next.png");
                }
                else
                {
                    this.tmsi_prevclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_next.png");
                    this.tmsi_nextclass.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_back.png");
                }

            }
            else if (sender == this.tsmi_details)
            {
                this.tsmi_details.ForeColor = Color.FromArgb(60, 60, 60);
                this.tsmi_details.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/show-details.png");
            }

        }

        /// <summary>
        /// Hover styling for the annotations item, which PreviewDoc_Load hides.
        /// </summary>
        private void tsmi_annotations_MouseEnter(object sender, EventArgs e)
        {
            this.tsmi_annotations.ForeColor = Color.FromArgb(248, 140, 3);
            this.tsmi_annotations.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb-delete-selected.png");
        }

        private void tsmi_annotations_MouseLeave(object sender, EventArgs e)
        {
            this.tsmi_annotations.ForeColor = Color.FromArgb(60, 60, 60);
            this.tsmi_annotations.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/delete-selected.png");

        }

        /// <summary>
        /// Sets the folder browser root to My Computer.
        /// </summary>
        private void SetDialogExt()
        {
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;
        }

        /// <summary>
        /// Writes the PDF copy into directory as DocumentName plus ".pdf". Database mode writes
        /// pdf[0]; file-system modes decrypt the stored copy, picking Docs, Versions (mode 3) or
        /// Attachments (mode 4). A missing folder or stored file returns silently, and the callers
        /// still show their success message.
        /// </summary>
        private void savepdf(string directory)
        {
            // Nothing happens when the chosen directory does not exist.
            if (Directory.Exists(directory))
            {
                if (Util.StorageMethod.Equals("DataBase"))
                {
                    // Throws when pdf is empty, for example for media or custom types; the
                    // caller's catch shows the save error message.
                    File.WriteAllBytes(Path.Combine(directory, DocumentName) + ".pdf", (Byte[])pdf[0]);
                }
                else
                {
                    clacess_filesysem.CompressionDecompression comdecom = new clacess_filesysem.CompressionDecompression();
                    clacess_filesysem.EncryptionDycription encdec = new clacess_filesysem.EncryptionDycription();
                    DataTable dtfolder = (BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetAppsettingsInfo), Util.Debug, null, Util.UserId, (int)Util.AppSettings.StoragePath));
                    clacess_filesysem.WSAccessores ws = new clacess_filesysem.WSAccessores();
                    if (dtfolder.Rows.Count > 0)
                    {
                        string fullpath = dtfolder.Rows[0]["Value"].ToString();
                        string direpdf = Path.Combine(fullpath, "SmartStorage", "Docs", DocumentID.ToString() + ".pdf");
                        // Storage folder depends on the mode: 3 reads Versions, 4 Attachments, and
                        // any other mode Docs.
                        if (TreeMood == 3)
                        {
                            direpdf = Path.Combine(fullpath, "SmartStorage", "Versions", DocumentID.ToString() + ".pdf");
                        }
                        else if (TreeMood == 4)
                        {
                            direpdf = Path.Combine(fullpath, "SmartStorage", "Attachments", DocumentID.ToString() + ".pdf");
                        }
                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                        {
                            if (File.Exists(direpdf))
                            {
                                encdec.Dycription(direpdf, Path.Combine(directory, DocumentName) + ".pdf");
                            }
                        }
                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                        {
                            // Web service: the stored PDF is fetched into ProcessFolder under a
                            // timestamped scratch name and then decrypted into the chosen
                            // directory.
                            if (ws.IfExist(direpdf))
                            {
                                string fn = "";
                                DateTime dt = DateTime.Now;
                                ArrayList user = new ArrayList(dt.ToString().Split(':', '.', '\\', ' ', '-', '/'));
                                foreach (string x1 in user)
                                {
                                    fn += x1;
                                }
                                // The timestamp suffix keeps repeated saves in the same session
                                // from colliding with an earlier scratch file unless they fall
                                // within the same second.
                                encdec.Dycription(ws.Get(direpdf, Path.Combine(ProcessFolder, "Temp_file_saveas" + Util.UserId.ToString() + DocumentID.ToString() + fn)), Path.Combine(directory, DocumentName) + ".pdf");
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Writes the original file into directory as DocumentName plus the current extention.
        /// Database mode writes original[0]; file-system modes locate the stored original, which is
        /// plain for media and gzip-compressed for other types, then extract when needed and
        /// decrypt into the directory.
        /// </summary>
        private void Originalcopy(string directory)
        {
            if (Directory.Exists(directory))
            {
                if (Util.StorageMethod.Equals("DataBase"))
                {
                    // Throws when original is empty; the caller's catch reports the error.
                    File.WriteAllBytes(Path.Combine(directory, DocumentName) + extention, (Byte[])original[0]);
                }
                else
                {
                    // Resets pathToSave and MainFolder to the ArchivingTemp level; ProcessFolder
                    // is not changed.
                    pathtosave();
                    clacess_filesysem.CompressionDecompression comdecom = new clacess_filesysem.CompressionDecompression();
                    clacess_filesysem.EncryptionDycription encdec = new clacess_filesysem.EncryptionDycription();
                    DataTable dtfolder = (BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetAppsettingsInfo), Util.Debug, null, Util.UserId, (int)Util.AppSettings.StoragePath));
                    clacess_filesysem.WSAccessores ws = new clacess_filesysem.WSAccessores();
                    if (dtfolder.Rows.Count > 0)
                    {
                        string fn = "";
                        DateTime dt = DateTime.Now;
                        ArrayList user = new ArrayList(dt.ToString().Split(':', '.', '\\', ' ', '-', '/'));
                        foreach (string x1 in user)
                        {
                            fn += x1;
                        }
                        string fullpath = dtfolder.Rows[0]["Value"].ToString();
                        string direcomp = "";
                        // Source folder: Versions for history, Attachments in mode 4, otherwise
                        // Docs; e.g. document 12 with ".docx" becomes Docs\12.docx.gz.
                        if (isHistoryVersions == false)
                        {
                            if (TreeMood == 4)
                            {
                                if (DocType.Equals("Audio") || DocType.Equals("Video"))
                                {
                                    direcomp = Path.Combine(fullpath, "SmartStorage", "Attachments", DocumentID.ToString() + extention);
                                }
                                else
                                {
                                    // Non-media originals are stored compressed with a ".gz"
                                    // suffix after the extension.
                                    direcomp = Path.Combine(fullpath, "SmartStorage", "Attachments", DocumentID.ToString() + extention + ".gz");
                                }
                            }
                            else
                            {
                                if (DocType.Equals("Audio") || DocType.Equals("Video"))
                                {
                                    direcomp = Path.Combine(fullpath, "SmartStorage", "Docs", DocumentID.ToString() + extention);
                                }
                                else
                                {
                                    direcomp = Path.Combine(fullpath, "SmartStorage", "Docs", DocumentID.ToString() + extention + ".gz");
                                }
                            }
                        }
                        else
                        {
                            if (DocType.Equals("Audio") || DocType.Equals("Video"))
                            {
                                direcomp = Path.Combine(fullpath, "SmartStorage", "Versions", DocumentID.ToString() + extention);
                            }
                            else
                            {
                                direcomp = Path.Combine(fullpath, "SmartStorage", "Versions", DocumentID.ToString() + extention + ".gz");
                            }
                        }

                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                        {
                            if (File.Exists(direcomp))
                            {
                                if (DocType.Equals("Audio") || DocType.Equals("Video"))
                                {

                                    // Media is stored uncompressed, so it is only decrypted.
                                    encdec.Dycription(direcomp, directory + "\\" + DocumentName + extention);
                                }
                                else
                                {
                                    // Extracts the archive into ProcessFolder under a timestamped
                                    // name, then decrypts that into the directory.
                                    encdec.Dycription(comdecom.Extract(direcomp, Path.Combine(ProcessFolder, "ExtExport_" + Util.UserId.ToString() + "_" + DocumentID.ToString() + fn + extention)), Path.Combine(directory, DocumentName) + extention);
                                }
                            }
                        }
                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                        {
                            if (ws.IfExist(direcomp))
                            {
                                if (DocType.Equals("Audio") || DocType.Equals("Video"))
                                {
                                    encdec.Dycription(ws.Get(direcomp, ProcessFolder + "\\" + "TempForExt_" + Util.UserId + DocumentID + fn + extention), Path.Combine(directory, DocumentName) + extention);

                                }
                                else
                                {
                                    // Web service: download the .gz into ProcessFolder, extract it
                                    // there, and decrypt the result into the directory.
                                    encdec.Dycription(comdecom.Extract(ws.Get(direcomp, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + DocumentID.ToString() + fn + extention + ".gz")), Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + DocumentID.ToString() + fn + extention)), Path.Combine(directory, DocumentName) + extention);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Turns the shared extention into ".pdf" for Files types that are not Word, Excel,
        /// PowerPoint or text files, e.g. ".jpg" or ".tif" become ".pdf" while ".docx" stays. The
        /// change persists for later reads of extention.
        /// </summary>
        private void SetExtemtion()
        {
            // Audio and video are not in Files, so their extension is left alone.
            if (Files.Contains(DocType) && !string.Equals(".doc", extention, StringComparison.OrdinalIgnoreCase) && !string.Equals(".docx", extention, StringComparison.OrdinalIgnoreCase) && !string.Equals(".xls", extention, StringComparison.OrdinalIgnoreCase) && !string.Equals(".xlsx", extention, StringComparison.OrdinalIgnoreCase) && !string.Equals(".txt", extention, StringComparison.OrdinalIgnoreCase) && !string.Equals(".ppt", extention, StringComparison.OrdinalIgnoreCase) && !string.Equals(".pptx", extention, StringComparison.OrdinalIgnoreCase))
            {
                extention = ".pdf";
            }
        }

        /// <summary>
        /// Save-as PDF: asks for a folder, writes the PDF copy, shows success and logs a save with
        /// the note for the PDF copy. Any exception shows the save error message.
        /// </summary>
        private void tsm_pdf_Click(object sender, EventArgs e)
        {
            // An empty or blank extension, as before any load, makes the item do nothing.
            if (!String.IsNullOrEmpty(extention) && !String.IsNullOrWhiteSpace(extention))
            {

                try
                {
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // Runs before saving so extention reflects what the original-copy item
                        // decides next time too.
                        SetExtemtion();
                        string dr = folderBrowserDialog1.SelectedPath;
                        savepdf(dr);
                        // Shown after savepdf returns, including when it wrote nothing.
                        ArchiveMessageBox.Show("تم حفظ الوثيقة بنجاح");
                        ELNONO_Transaction trans = _con.BeginTransaction();
                        if (Util.AddToLogFile(_con, trans,
                             Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.حفظ_بإسم,
                             PrintTranstype, PrintID, "نسخة Pdf"))
                            trans.Commit();
                        else
                            trans.Rollback();
                    }
                }
                catch
                {
                    // Covers dialog, write and log failures alike.
                    ArchiveMessageBox.Show("حدث خطأ اثناء حفظ الملف");
                }
            }
        }

        /// <summary>
        /// Save-as original: images and PDF-type files become ".pdf" through SetExtemtion and are
        /// saved as the PDF copy without a log entry; other types go through Originalcopy and are
        /// logged with the original-copy note.
        /// </summary>
        private void tsm_original_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(extention) && !String.IsNullOrWhiteSpace(extention))
            {
                try
                {
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // Must run before the ".pdf" test below, which depends on its result.
                        SetExtemtion();
                        string dr = folderBrowserDialog1.SelectedPath;
                        // Exact, case-sensitive comparison against the value SetExtemtion may have
                        // just set.
                        if (extention.Equals(".pdf"))
                        {
                            savepdf(dr);
                        }
                        else
                        {
                            // Originalcopy writes with the current extention, e.g. Report.docx.
                            Originalcopy(dr);
                            ELNONO_Transaction trans = _con.BeginTransaction();
                            if (Util.AddToLogFile(_con, trans,
                                 Util.UserId, Util.GetTimeFromServer(_con, trans), Util.OperationAr.حفظ_بإسم,
                                 PrintTranstype, PrintID, "نسخة اصلية"))
                                trans.Commit();
                            else
                                trans.Rollback();
                        }
                        ArchiveMessageBox.Show("تم حفظ الوثيقة بنجاح");
                    }
                }
                catch
                {
                    ArchiveMessageBox.Show("حدث خطأ اثناء حفظ الملف");
                }
            }

        }

        private void tsmi_saveas_MouseEnter(object sender, EventArgs e)
        {
            this.tsmi_saveas.ForeColor = Color.FromArgb(248, 140, 3);
            this.tsmi_saveas.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb_save.png");
        }

        private void tsmi_saveas_MouseLeave(object sender, EventArgs e)
        {
            this.tsmi_saveas.ForeColor = Color.FromArgb(60, 60, 60);
            this.tsmi_saveas.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_save.png");
        }

        /// <summary>
        /// Edit item: only applies the pending-file gate; nothing runs after it.
        /// </summary>
        private void tsmi_EditDoc_Click(object sender, EventArgs e)
        {
            if (Util.CheckIfFileIsPending(DocumentID, _con) && ConvertVideoOnlyNWFlag() == false)
            {
                ArchiveMessageBox.Show("الملف قيد المعالجة");
                return;
            }
            else if (Util.CheckIfFileIsPending(DocumentID, _con) && ConvertVideoOnlyNWFlag() == true)
            {
                if (!CheckIfwebSupportExtension(extention))
                {
                    ArchiveMessageBox.Show("الملف قيد المعالجة");
                    return;
                }
            }
        }

        /// <summary>
        /// Change-version item: the same pending-file gate with nothing after it.
        /// </summary>
        private void tsmi_ChangeDoc_Click(object sender, EventArgs e)
        {
            if (Util.CheckIfFileIsPending(DocumentID, _con) && ConvertVideoOnlyNWFlag() == false)
            {
                ArchiveMessageBox.Show("الملف قيد المعالجة");
                return;
            }
            else if (Util.CheckIfFileIsPending(DocumentID, _con) && ConvertVideoOnlyNWFlag() == true)
            {
                if (!CheckIfwebSupportExtension(extention))
                {
                    ArchiveMessageBox.Show("الملف قيد المعالجة");
                    return;
                }
            }
        }

        private void tsmi_EditDoc_MouseEnter(object sender, EventArgs e)
        {
            this.tsmi_EditDoc.ForeColor = Color.FromArgb(248, 140, 3);
            this.tsmi_EditDoc.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb_pin.png");
        }

        private void tsmi_EditDoc_MouseLeave(object sender, EventArgs e)
        {
            this.tsmi_EditDoc.ForeColor = Color.FromArgb(60, 60, 60);
            this.tsmi_EditDoc.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_pin.png");

        }

        private void tsmi_ChangeDoc_MouseEnter(object sender, EventArgs e)
        {
            this.tsmi_ChangeDoc.ForeColor = Color.FromArgb(248, 140, 3);
            this.tsmi_ChangeDoc.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/selected/enb-upload-files.png");
        }

        private void tsmi_ChangeDoc_MouseLeave(object sender, EventArgs e)
        {
            this.tsmi_ChangeDoc.ForeColor = Color.FromArgb(60, 60, 60);
            this.tsmi_ChangeDoc.Image = System.Drawing.Image.FromFile(@"Integration/icons/toolbox/gray not selected/upload-files.png");
        }
        #endregion
        #region viewer method
        /// <summary>
        /// Zoom buttons forward directly to the viewer.
        /// </summary>
        private void zoomin_Click(object sender, EventArgs e)
        {
            debenuPDFViewer.ZoomIn();
        }

        private void zoomout_Click(object sender, EventArgs e)
        {
            debenuPDFViewer.ZoomOut();
        }
        #endregion

        #region Check images extention
        /// <summary>
        /// True when extention is one of the listed image extensions, compared ignoring case, e.g.
        /// ".JPG" and ".tif" match and ".pdf" does not.
        /// </summary>
        private bool CheckIfImage()
        {
            if (string.Equals(extention, ".jpg", StringComparison.OrdinalIgnoreCase) ||
                                            string.Equals(extention, ".jpeg", StringComparison.OrdinalIgnoreCase) || string.Equals(extention, ".png", StringComparison.OrdinalIgnoreCase)
                                            || string.Equals(extention, ".gif", StringComparison.OrdinalIgnoreCase) || string.Equals(extention, ".bmp", StringComparison.OrdinalIgnoreCase) || string.Equals(extention, ".dib", StringComparison.OrdinalIgnoreCase)
                                            || string.Equals(extention, ".rle", StringComparison.OrdinalIgnoreCase) || string.Equals(extention, ".jpe", StringComparison.OrdinalIgnoreCase) || string.Equals(extention, ".jfif", StringComparison.OrdinalIgnoreCase)
                                            || string.Equals(extention, ".tiff", StringComparison.OrdinalIgnoreCase) || string.Equals(extention, ".tif", StringComparison.OrdinalIgnoreCase))
                return true;
            return false;
        }
        #endregion
        #region Operations using this file
        /// <summary>
        /// Final cleanup for every close: stops and clears the player when its panel is visible,
        /// deletes the temporary folders, closes the connection when it was opened, and removes
        /// this document's entry from Util.hsh_PreviewDocs if present.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // Only when media was shown is the playlist item removed and the player stopped here.
            if (pnl_MediaPlayer.Visible == true)
            {
                IWMPMedia media = WM_Player.currentMedia;
                if (media != null)
                {
                    WM_Player.currentPlaylist.removeItem(media);
                }

                WM_Player.Ctlcontrols.stop();
                WM_Player.URL = "";
                WM_Player.close();
            }

            // Folders are deleted after the player has released its media.
            DeleteDocFolders();
            if (_con != null)
            {
                _con.Close();
            }
            // The key is DocumentID as text, so the entry matching the current id is removed.
            if (Util.hsh_PreviewDocs.ContainsKey(DocumentID.ToString()))
            {
                Util.hsh_PreviewDocs.Remove(DocumentID.ToString());
            }
            base.OnClosed(e);
        }

        #endregion
        /// <summary>
        /// Sets the hover tooltips for the menu items and the viewer toolbar.
        /// </summary>
        private void SetToolTips()
        {
            this.msrp_contentToolBar.ShowItemToolTips = true;

            tsmi_saveas.ToolTipText = "حفظ الوثيقة خارج النظام ";
            tsmi_printdoc.ToolTipText = "طباعة الوثيقة ، يجب ضبط اعدادات الطباعة مسبقا من شاشة اعدادات المستخدم";
            tsmi_details.ToolTipText = "عرض تفاصيل الوثيقة";
            tsmi_EditDoc.ToolTipText = "تعديل قيم الحقول التالبعة للوثيقة";
            tsmi_ChangeDoc.ToolTipText = "إضافة اصدار جديد من الوثيقة";
            tsmi_ViewAttach.ToolTipText = "عرض المرفقات التابعة للوثيقة الحالية";
            tmsi_nextclass.ToolTipText = "الذهاب للوثيقة التالية  بناءا على ترتيب الوثيقة الحالية في المكان الذي تم الوصول لها من خلاله";
            tmsi_prevclass.ToolTipText = "الذهاب للوثيقة السابقة بناءا على ترتيب الوثيقة الحالية في المكان الذي تم الوصول لها من خلاله";
            tsmi_cancel.ToolTipText = "خروج";

            this.toolStrip1.ShowItemToolTips = true;
            btn_Back.ToolTipText = "الصفحة السابقة";
            btn_Next.ToolTipText = "الصفحة التالية";
            zoomin.ToolTipText = "تكبير الوثيقة";
            zoomout.ToolTipText = "تصغير الوثيقة";
            tssb_rotate.ToolTipText = "تدوير الصفحة/الوثيقة لليمين";
            tbx_pageIndex.ToolTipText = "رقم الصفحة";
            tsl_docname.ToolTipText = "اسم الوثيقة";
        }
        #region Function  on load form with lang
        /// <summary>
        /// On load: hides the annotations item, maximises the window, attaches the hover handlers
        /// and pageChanged handler in ViewerEvents, and sets tooltips.
        /// </summary>
        private void PreviewDoc_Load(object sender, EventArgs e)
        {
            tsmi_annotations.Visible = false;

            this.WindowState = FormWindowState.Maximized;
            // Runs after the constructor's load, so the hover handlers are attached only after the
            // first item is already shown.
            ViewerEvents();
            SetToolTips();
        }
        /// <summary>
        /// Sets the visibility of the edit, change, save-as and print items from the user's role
        /// and settings. The last two lines override all earlier rules: save-as is always hidden
        /// and print follows Util.ShowPrintButton.
        /// </summary>
        private void chk_toolPermisin()
        {
            // Role 2 cannot edit or add versions.
            if (Util.loginUserRoleIndex == 2)
            {
                tsmi_EditDoc.Visible = false;
                tsmi_ChangeDoc.Visible = false;
            }
            // Default settings rows with Item "SaveAs" or "Print" set the initial visibility from
            // their DefaultValue text.
            DataTable dtd = (BusinessLayer.DefaultSettings.GetData(_con, (BusinessLayer.DefaultSettings.StoreProcedures.GetAllDefaultSettings), "1=1", Util.Debug, null, Util.UserId));
            foreach (DataRow row in dtd.Rows)
            {
                if (row["Item"].ToString() == "SaveAs")
                {
                    tsmi_saveas.Visible = Convert.ToBoolean(row["DefaultValue"].ToString());
                }
                else if (row["Item"].ToString() == "Print")
                {
                    tsmi_printdoc.Visible = Convert.ToBoolean(row["DefaultValue"].ToString());
                }
            }
            // Non-zero roles take per-user overrides by item id; role 0 shows both items.
            if (Util.loginUserRoleIndex != 0)
            {
                DataTable dt1 = (BusinessLayer.User_ItemsSettings.GetData(_con, (BusinessLayer.User_ItemsSettings.StoreProcedures.GetUserItemsSettings), Util.Debug, null, Util.UserId, Util.UserId));
                foreach (DataRow row in dt1.Rows)
                {
                    if (int.Parse(row["ItemID"].ToString()) == (int)Util.ItemsSettingsNames.SaveAs)
                    {
                        tsmi_saveas.Visible = Convert.ToBoolean(row["Value"].ToString());
                    }
                    else if (int.Parse(row["ItemID"].ToString()) == (int)Util.ItemsSettingsNames.Print)
                    {
                        tsmi_printdoc.Visible = Convert.ToBoolean(row["Value"].ToString());
                    }
                }
            }
            else
            {
                // Role 0 sees both save-as and print before the final overrides.
                tsmi_saveas.Visible = true;
                tsmi_printdoc.Visible = true;
            }
            // Types outside Files hide print; an empty DocType is a substring of Files and does
            // not hide it.
            if (!Files.Contains(DocType))
            {
                tsmi_printdoc.Visible = false;
            }
            // These two assignments decide the final state regardless of the rules above.
            tsmi_saveas.Visible = false;
            tsmi_printdoc.Visible = Util.ShowPrintButton;
        }
        #endregion


        /// <summary>
        /// Updates Util.StorageMethod from the StorageMethod setting when a row exists; otherwise
        /// the previous value stays.
        /// </summary>
        private void CheckStorageType()
        {
            DataTable dt = (BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetAppsettingsInfo), Util.Debug, null, Util.UserId, (int)Util.AppSettings.StorageMethod));
            if (dt.Rows.Count > 0)
            {
                Util.StorageMethod = dt.Rows[0]["Value"].ToString();
            }
        }

        /// <summary>
        /// Goes to the page typed in the page box when Enter is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbx_pageIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key (character 13) acts; other keys type normally.
            if (e.KeyChar == (char)13)
            {
                if (tbx_pageIndex.Text != null && tbx_pageIndex.Text != String.Empty)
                {
                    int number;
                    // Accepts only whole numbers from 1 to the page count, e.g. 12 in a 10-page
                    // document is rejected and the box is reset to the current page.
                    if (int.TryParse(tbx_pageIndex.Text, out number) && number <= debenuPDFViewer.DQPLPageCount() && number > 0)
                    {
                        // Jumps, then sets the navigation buttons with the same page rules as
                        // UpdateControls.
                        debenuPDFViewer.GotoPage(int.Parse(tbx_pageIndex.Text));

                        int CurrentPage;
                        int.TryParse(tbx_pageIndex.Text, out CurrentPage);
                        int TotalPages = debenuPDFViewer.DQPLPageCount();
                        tsl_totalPages.Text = TotalPages.ToString();
                        if (TotalPages > 1)
                        {
                            //this line is responsible for disabling next and previous button when the user in a specific page
                            if (CurrentPage < TotalPages)
                            {
                                if (CurrentPage > 1)
                                {
                                    btn_Next.Enabled = true;
                                    btn_Back.Enabled = true;
                                }
                                else
                                {
                                    btn_Next.Enabled = true;
                                    btn_Back.Enabled = false;
                                }
                            }
                            else
                            {
                                btn_Next.Enabled = false;
                                btn_Back.Enabled = true;
                            }
                            if (CurrentPage == 1)
                                //this line is responsible for disabling previouse button when the user in page one
                            {
                                btn_Back.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        // Invalid input is replaced by the viewer's current page number.
                        tbx_pageIndex.Text = debenuPDFViewer.GetCurrentPage().ToString();
                    }

                }
            }
        }

        /// <summary>
        /// Every page change refreshes the toolbar state.
        /// </summary>
        private void debenuPDFViewer_pageChanged(object sender, AxDPVActiveXLib._DDPVActiveXEvents_pageChangedEvent e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Validation of the viewer control also refreshes the toolbar.
        /// </summary>
        private void debenuPDFViewer_Validated(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Rotates all pages, clears the folder holding the current file, saves the rotated
        /// document back to PDFPath and takes the first file found there as the new PDFPath. Any
        /// failure, including an empty folder, is ignored.
        /// </summary>
        private void tsmi_all_Click(object sender, EventArgs e)
        {
            try
            {
                // The viewer rotates its in-memory copy; the saved file is what later printing and
                // reopening use.
                Util.RotateAllPages(debenuPDFViewer);
                // Every file in AVDViewFile is deleted first, so the save leaves that folder with
                // only the rotated copy when PDFPath lies inside it.
                string[] filePaths = Directory.GetFiles(AVDViewFile);
                foreach (String file in filePaths)
                {
                    System.IO.File.Delete(file);
                }
                this.debenuPDFViewer.DQPLSaveToFile(PDFPath);
                filePaths = Directory.GetFiles(AVDViewFile);
                // Throws into the empty catch when the folder holds no file, for example when
                // PDFPath lies outside it.
                PDFPath = filePaths[0];
            }
            catch { }
        }

        /// <summary>
        /// Rotates only the current page, then saves and refreshes PDFPath with the same folder
        /// steps as the rotate-all handler.
        /// </summary>
        private void tsmi_currentPage_Click(object sender, EventArgs e)
        {
            try
            {

                Util.RotatePage(debenuPDFViewer);
                string[] filePaths = Directory.GetFiles(AVDViewFile);
                foreach (String file in filePaths)
                {
                    System.IO.File.Delete(file);
                }
                this.debenuPDFViewer.DQPLSaveToFile(PDFPath);
                filePaths = Directory.GetFiles(AVDViewFile);
                PDFPath = filePaths[0];
            }
            catch { }
        }

        #region Events of the Viewer Buttons

        /// <summary>
        /// Attaches the shared hover handlers to navigation, zoom, rotate and printer items and
        /// subscribes the page-change handler.
        /// </summary>
        private void ViewerEvents()
        {
            #region add Button Events
            btn_Back.MouseEnter += new EventHandler(Viewer_MouseEnter);
            btn_Next.MouseEnter += new EventHandler(Viewer_MouseEnter);

            btn_Back.MouseLeave += new EventHandler(Viewer_MouseLeave);
            btn_Next.MouseLeave += new EventHandler(Viewer_MouseLeave);

            tssb_rotate.MouseEnter += new EventHandler(Viewer_MouseEnter);

            tssb_rotate.MouseLeave += new EventHandler(Viewer_MouseLeave);

            // Each item in the rotate drop-down and its sub-items is cast to ToolStripMenuItem, so
            // any other item type there throws InvalidCastException.
            foreach (ToolStripMenuItem buttom in tssb_rotate.DropDownItems)
            {
                buttom.MouseEnter += new EventHandler(Viewer_MouseEnter);
                buttom.MouseLeave += new EventHandler(Viewer_MouseLeave);

                foreach (ToolStripMenuItem bot in buttom.DropDownItems)
                {
                    bot.MouseEnter += new EventHandler(Viewer_MouseEnter);
                    bot.MouseLeave += new EventHandler(Viewer_MouseLeave);
                }
            }

            zoomin.MouseEnter += new EventHandler(Viewer_MouseEnter);
            zoomin.MouseLeave += new EventHandler(Viewer_MouseLeave);

            zoomout.MouseEnter += new EventHandler(Viewer_MouseEnter);
            zoomout.MouseLeave += new EventHandler(Viewer_MouseLeave);

            tsmi_ChoosePrinter.MouseEnter += new EventHandler(Viewer_MouseEnter);
            tsmi_ChoosePrinter.MouseLeave += new EventHandler(Viewer_MouseLeave);

            tsmi_PrintDocumnet.MouseEnter += new EventHandler(Viewer_MouseEnter);
            tsmi_PrintDocumnet.MouseLeave += new EventHandler(Viewer_MouseLeave);

            // InitializeComponent subscribes the same handler.
            debenuPDFViewer.pageChanged += new AxDPVActiveXLib._DDPVActiveXEvents_pageChangedEventHandler(this.debenuPDFViewer_pageChanged);
            #endregion
        }

        /// <summary>
        /// Hover styling delegated to the Util helper for all viewer toolbar items.
        /// </summary>
        private void Viewer_MouseEnter(object sender, EventArgs e)
        {
            Util.Viewer_btn_MouseEnter(sender);

        }
        private void Viewer_MouseLeave(object sender, EventArgs e)
        {
            Util.Viewer_btn_MouseLeave(sender);
        }

        /// <summary>
        /// Rebuilds the printer sub-menu on every hover from the comma-separated list the viewer
        /// returns, e.g. "A,B" gives two items; a printer name containing a comma would be split.
        /// </summary>
        private void tsmi_ChoosePrinter_MouseEnter(object sender, EventArgs e)
        {
            if (tsmi_ChoosePrinter.DropDownItems.Count > 0)
            {
                tsmi_ChoosePrinter.DropDownItems.Clear();
            }
            // Each hover clears and re-adds the items, so the list reflects printers present at
            // that moment.
            string[] Printers = debenuPDFViewer.DQPLGetPrinterNames().Split(',');
            for (int i = 0; i < Printers.Length; i++)
            {
                tsmi_ChoosePrinter.DropDownItems.Add(Printers[i], null, ChoosenPrinter);
            }

            // New items get the same hover styling as the other viewer items.
            foreach (ToolStripMenuItem buttom in tsmi_ChoosePrinter.DropDownItems)
            {
                buttom.MouseEnter += new EventHandler(Viewer_MouseEnter);
                buttom.MouseLeave += new EventHandler(Viewer_MouseLeave);
            }
        }

        /// <summary>
        /// Stores the clicked printer in Util.PrinterName and marks a printer as selected.
        /// </summary>
        private void ChoosenPrinter(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedItem = (ToolStripMenuItem)sender;
            Util.isPrinterSelected = true;
            // The item is looked up again by index in the drop-down; this yields the clicked item
            // itself.
            PrinterName = tsmi_ChoosePrinter.DropDownItems[(tsmi_ChoosePrinter.DropDownItems.IndexOf(clickedItem))].Text;
            // Drops the first and last characters of the item text, so a text of length n keeps
            // its middle n − 2 characters; a one-character text makes the second Remove throw
            // ArgumentOutOfRangeException.
            PrinterName = PrinterName.Remove(0, 1);
            PrinterName = PrinterName.Remove(PrinterName.Length - 1, 1);
            Util.PrinterName = PrinterName;
        }

        /// <summary>
        /// Quick print of every page to the selected printer, without the page-range dialog.
        /// </summary>
        private void tsmi_PrintDocumnet_Click(object sender, EventArgs e)
        {
            if (Util.isPrinterSelected)
            {
                int size = debenuPDFViewer.DQPLPrintOptions(1, 0, tsl_docname.Text);
                int pagenum2 = debenuPDFViewer.DQPLPageCount();

                // This print path writes the viewer's current state to a scratch file, and does not
                // check printer status or write a log entry.
                debenuPDFViewer.DQPLSaveToFile("1.pdf");
                PDFDoc.LoadFromFile("1.pdf", "");
                File.Delete("1.pdf");
                PDFDoc.PrintDocument(Util.PrinterName, 1, pagenum2, size);
            }
            else
                ArchiveMessageBox.Show("لا يمكنك طباعة الوثيقة قبل اختيار الطابعة");
        }

        private void tsmi_ViewAttach_MouseEnter(object sender, EventArgs e)
        {
            this.tsmi_ViewAttach.ForeColor = Color.FromArgb(248, 140, 3);
            this.tsmi_ViewAttach.BackColor = Color.FromArgb(255, 254, 254);
        }

        private void tsmi_ViewAttach_MouseLeave(object sender, EventArgs e)
        {
            this.tsmi_ViewAttach.ForeColor = Color.FromArgb(60, 60, 60);
            this.tsmi_ViewAttach.BackColor = Color.FromArgb(238, 237, 237);
        }

        /// <summary>
        /// Attachment item: only applies the pending-file gate; nothing runs after it.
        /// </summary>
        private void tsmi_ViewAttach_Click(object sender, EventArgs e)
        {
            if (Util.CheckIfFileIsPending(DocumentID, _con) && ConvertVideoOnlyNWFlag() == false)
            {
                ArchiveMessageBox.Show("الملف قيد المعالجة");
                return;
            }
            else
            {
                if (Util.CheckIfFileIsPending(DocumentID, _con) && ConvertVideoOnlyNWFlag() == true)
                {
                    if (!CheckIfwebSupportExtension(extention))
                    {
                        ArchiveMessageBox.Show("الملف قيد المعالجة");
                        return;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Fills dt_Attaches with one row per attachment of DocumentID, adding type, requirement,
        /// extension and user names from lookups, and, for attachments with a PDF copy, writes or
        /// decrypts the PDF and original into temporary folders and records their paths. No
        /// attachments disables the attachment item.
        /// </summary>
        public void GetClassAttach()
        {
            int ID, FileAttachID, AttachExt, EntryUserID, ModifyUserID;
            int TypeID = 0;
            string AttachName = "", Type = "", Ext = "", EntryUser = "", ModifyUser = "";
            bool Required = false;
            // Lists every attachment of the current document; the loop below issues several
            // lookups per row.
            DataTable dtAttach = (BusinessLayer.FilesAttachments.GetData(_con, (BusinessLayer.FilesAttachments.StoreProcedures.GetFilesAttachInfo), Util.Debug, null, Util.UserId, DocumentID));
            if (dtAttach.Rows.Count > 0)
            {
                // The attachment item turns on as soon as one attachment exists.
                tsmi_ViewAttach.Enabled = true;
                for (int i = 0; i < dtAttach.Rows.Count; i++)
                {
                    ID = Convert.ToInt32(dtAttach.Rows[i]["ID"]);
                    FileAttachID = Convert.ToInt32(dtAttach.Rows[i]["AttachID"]);
                    AttachExt = Convert.ToInt32(dtAttach.Rows[i]["AttachExt"]);
                    EntryUserID = Convert.ToInt32(dtAttach.Rows[i]["EntryUserID"]);
                    ModifyUserID = Convert.ToInt32(dtAttach.Rows[i]["ModifyUserID"]);
                    AttachName = dtAttach.Rows[i]["AttachName"].ToString();
                    string EntryDate = dtAttach.Rows[i]["EntryDate"].ToString();
                    string ModifyDate = dtAttach.Rows[i]["ModifyDate"].ToString();

                    // Type, Required, Ext and the user names are declared outside the loop, so
                    // when a lookup returns no row the value from the previous attachment is
                    // carried into this row.
                    DataTable dtTypeID = (BusinessLayer.ClassAttachments.GetData(_con, (BusinessLayer.ClassAttachments.StoreProcedures.GetClassAttachmentsInfobyID), Util.Debug, null, Util.UserId, FileAttachID));
                    if (dtTypeID.Rows.Count > 0)
                    {
                        TypeID = Convert.ToInt32(dtTypeID.Rows[0]["TypeID"]);
                        // Required is taken from the class-attachment definition, not from the
                        // attachment row.
                        if (Convert.ToBoolean(dtTypeID.Rows[0]["Required"]))
                        {
                            Required = true;
                        }
                        else
                        {
                            Required = false;
                        }
                    }
                    DataTable DTAttType = (BusinessLayer.AttachmentsTypes.GetData(_con, (BusinessLayer.AttachmentsTypes.StoreProcedures.GetAttachtypeInfobyID), Util.Debug, null, Util.UserId, TypeID));
                    if (DTAttType.Rows.Count > 0)
                    {
                        Type = DTAttType.Rows[0]["TypeName"].ToString();
                    }
                    DataTable dtExt = (BusinessLayer.FilesExtentions.GetData(_con, (BusinessLayer.FilesExtentions.StoreProcedures.GetExtentionsInfobyID), Util.Debug, null, Util.UserId, AttachExt));
                    if (dtExt.Rows.Count > 0)
                    {
                        Ext = dtExt.Rows[0]["Extention"].ToString();
                    }
                    // Names are built as first name, space, last name; the same table variable is
                    // reused for the modifying user.
                    DataTable dtEntryU = (BusinessLayer.Users.GetData(_con, (BusinessLayer.Users.StoreProcedures.GetUserInfobyID), Util.Debug, null, Util.UserId, EntryUserID));
                    if (dtEntryU.Rows.Count > 0)
                    {
                        EntryUser = dtEntryU.Rows[0]["FirstName"].ToString() + " " + dtEntryU.Rows[0]["LastName"].ToString();
                    }
                    dtEntryU = (BusinessLayer.Users.GetData(_con, (BusinessLayer.Users.StoreProcedures.GetUserInfobyID), Util.Debug, null, Util.UserId, ModifyUserID));
                    if (dtEntryU.Rows.Count > 0)
                    {
                        ModifyUser = dtEntryU.Rows[0]["FirstName"].ToString() + " " + dtEntryU.Rows[0]["LastName"].ToString();
                    }



                    // Database storage: only attachments with a PDF copy get folders and files.
                    if (Util.StorageMethod.Equals("DataBase"))
                    {
                        object pdfAttach = dtAttach.Rows[i]["PDFVersion"];
                        if (!pdfAttach.Equals(DBNull.Value))
                        {
                            // Each attachment gets its own input and output folders named with its
                            // loop index.
                            CreateFolders_Attach(i);
                            // Writes the PDF as user id plus ".pdf" into the output folder; the
                            // else branch below writes the same file again.
                            CreatePDF((byte[])pdfAttach, Util.UserId.ToString());
                            if (pdfAttach.Equals(DBNull.Value))
                            {
                                dt_Attaches.Rows.Add(ID, FileAttachID, Type, Required, AttachName, AttachExt, Ext, EntryUser, ModifyUser, "", "", "", InputFolder_Attach, OutPutFolder_Attach);
                            }
                            else
                            {
                                // With an original blob the original is written next to the PDF
                                // and its path stored in OrgPath; without it OrgPath stays empty.
                                object orgAttach = dtAttach.Rows[i]["OriginalVersion"];
                                object pdfAttachx = dtAttach.Rows[i]["PDFVersion"];
                                CreatePDF((byte[])pdfAttachx, Util.UserId.ToString());
                                if (orgAttach.Equals(DBNull.Value))
                                {
                                    // AvdPath records an ".avd" name in the output folder; no file
                                    // with that name is written here.
                                    dt_Attaches.Rows.Add(ID, FileAttachID, Type, Required, AttachName, AttachExt, Ext, EntryUser, ModifyUser, Path.Combine(OutPutFolder_Attach, Util.UserId.ToString() + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId.ToString() + ".pdf"), "", InputFolder_Attach, OutPutFolder_Attach);
                                }
                                else
                                {
                                    // e.g. user 7 and ".docx" give {output}\7.docx.
                                    File.WriteAllBytes(Path.Combine(OutPutFolder_Attach, Util.UserId.ToString() + Ext), (Byte[])orgAttach);
                                    dt_Attaches.Rows.Add(ID, FileAttachID, Type, Required, AttachName, AttachExt, Ext, EntryUser, ModifyUser, Path.Combine(OutPutFolder_Attach, Util.UserId.ToString() + ".avd"), Path.Combine(OutPutFolder_Attach, Util.UserId.ToString() + ".pdf"), Path.Combine(OutPutFolder_Attach, Util.UserId.ToString() + Ext), InputFolder_Attach, OutPutFolder_Attach);
                                }
                            }
                        }
                        else
                        {
                            // No PDF copy: the row is added with all path columns empty.
                            dt_Attaches.Rows.Add(ID, FileAttachID, Type, Required, AttachName, AttachExt, Ext, EntryUser, ModifyUser, "", "", "", "", "");
                        }
                    }
                    else
                    {
                        // File-system storage: attachments are named by their row ID under
                        // SmartStorage\Attachments.
                        string dircomp3 = "";
                        string direpdf3 = "";
                        string direorg3 = "";
                        clacess_filesysem.WSAccessores ws = new clacess_filesysem.WSAccessores();
                        clacess_filesysem.CompressionDecompression comdecom = new clacess_filesysem.CompressionDecompression();
                        clacess_filesysem.EncryptionDycription encdec = new clacess_filesysem.EncryptionDycription();
                        DataTable dtfolder = (BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetAppsettingsInfo), Util.Debug, null, Util.UserId, (int)Util.AppSettings.StoragePath));
                        if (dtfolder.Rows.Count > 0)
                        {
                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                            {
                                string fullpath = dtfolder.Rows[0]["Value"].ToString();
                                // Shared folder: without {ID}.pdf the row gets empty file paths
                                // but still the current input and output folder paths.
                                direpdf3 = Path.Combine(fullpath, "SmartStorage", "Attachments", ID + ".pdf");
                                if (File.Exists(direpdf3))
                                {
                                    CreateFolders_Attach(i);
                                    // The PDF is decrypted into ProcessFolder as
                                    // dyc_{ID}_{user}.pdf and that path goes to PdfPath.
                                    direpdf3 = encdec.Dycription(Path.Combine(fullpath, "SmartStorage", "Attachments", ID + ".pdf"), Path.Combine(ProcessFolder, "dyc_" + ID + "_" + Util.UserId + ".pdf"));
                                    dircomp3 = Path.Combine(fullpath, "SmartStorage", "Attachments", ID + Ext + ".gz");
                                    // The compressed original {ID}{Ext}.gz is tested through the
                                    // web-service accessor even in shared-folder mode.
                                    if (ws.IfExist(dircomp3))
                                    {
                                        direorg3 = Path.Combine(fullpath, "SmartStorage", "Attachments", ID + Ext + ".gz");
                                        // Extracted into ProcessFolder as Ext_{ID}_{user}{Ext},
                                        // then decrypted to dyc_{ID}_{user}{Ext}, which goes to
                                        // OrgPath.
                                        direorg3 = encdec.Dycription(comdecom.Extract(Path.Combine(fullpath, "SmartStorage", "Attachments", ID + Ext + ".gz"), Path.Combine(ProcessFolder, "Ext_" + ID + "_" + Util.UserId + Ext)), Path.Combine(ProcessFolder, "dyc_" + ID + "_" + Util.UserId + Ext));
                                        dt_Attaches.Rows.Add(ID, FileAttachID, Type, Required, AttachName, AttachExt, Ext, EntryUser, ModifyUser, "", direpdf3, direorg3, InputFolder_Attach, OutPutFolder_Attach);
                                    }
                                    else
                                    {
                                        dt_Attaches.Rows.Add(ID, FileAttachID, Type, Required, AttachName, AttachExt, Ext, EntryUser, ModifyUser, "", direpdf3, "", InputFolder_Attach, OutPutFolder_Attach);
                                    }
                                }
                                else
                                {
                                    dt_Attaches.Rows.Add(ID, FileAttachID, Type, Required, AttachName, AttachExt, Ext, EntryUser, ModifyUser, "", "", "", InputFolder_Attach, OutPutFolder_Attach);
                                }
                            }
                            else if (Util.StorageMethod.Equals("File System-Web Service"))
                            {
                                string fullpath = dtfolder.Rows[0]["Value"].ToString();
                                direpdf3 = Path.Combine(fullpath, "SmartStorage", "Attachments", ID + ".pdf");
                                // Web service: the PDF is tested with the storage-relative path,
                                // then fetched to Temp_{user}{ID}.pdf and decrypted to
                                // dyc_{ID}_{user}.pdf.
                                if (ws.IfExist(Path.Combine("SmartStorage", "Attachments", ID + ".pdf")))
                                {
                                    CreateFolders_Attach(i);
                                    direpdf3 = encdec.Dycription(ws.Get(Path.Combine("SmartStorage", "Attachments", ID + ".pdf"), Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID + ".pdf")), Path.Combine(ProcessFolder, "dyc_" + ID + "_" + Util.UserId.ToString() + ".pdf"));
                                    dircomp3 = Path.Combine(fullpath, "SmartStorage", "Attachments", ID + Ext + ".gz");
                                    // The compressed original is tested with File.Exists on the
                                    // full storage path before being fetched, extracted and
                                    // decrypted.
                                    if (File.Exists(dircomp3))
                                    {
                                        direorg3 = Path.Combine(fullpath, "SmartStorage", "Attachments", ID + Ext + ".gz");
                                        // Chain: download the .gz to a Temp name, extract to
                                        // Ext_{ID}_{user}{Ext}, decrypt to dyc_{ID}_{user}{Ext}.
                                        direorg3 = encdec.Dycription(comdecom.Extract(ws.Get(Path.Combine(fullpath, "SmartStorage", "Attachments", ID + Ext + ".gz"), Path.Combine(ProcessFolder, "Temp_" + Util.UserId.ToString() + ID + Ext)), Path.Combine(ProcessFolder, "Ext_" + ID + "_" + Util.UserId.ToString() + Ext)), Path.Combine(ProcessFolder, "dyc_" + ID + "_" + Util.UserId.ToString() + Ext));
                                        dt_Attaches.Rows.Add(ID, FileAttachID, Type, Required, AttachName, AttachExt, Ext, EntryUser, ModifyUser, "", direpdf3, direorg3, InputFolder_Attach, OutPutFolder_Attach);
                                    }
                                    else
                                    {
                                        dt_Attaches.Rows.Add(ID, FileAttachID, Type, Required, AttachName, AttachExt, Ext, EntryUser, ModifyUser, "", direpdf3, "", InputFolder_Attach, OutPutFolder_Attach);
                                    }
                                }
                                else
                                {
                                    // No PDF on the service: row added without file paths.
                                    dt_Attaches.Rows.Add(ID, FileAttachID, Type, Required, AttachName, AttachExt, Ext, EntryUser, ModifyUser, "", "", "", InputFolder_Attach, OutPutFolder_Attach);
                                }
                            }
                        }

                    }
                }
            }
            else
            {
                // No attachments: item disabled and given its idle colours by calling the leave
                // handler directly.
                tsmi_ViewAttach.Enabled = false;
                tsmi_ViewAttach_MouseLeave(null, null);
            }
        }

        /// <summary>
        /// Creates the input and output folders for one attachment under AttachFolder and stores
        /// them in the shared fields read by GetClassAttach and CreatePDF. Failures show the
        /// temporary-folder message.
        /// </summary>
        private void CreateFolders_Attach(int index)
        {
            try
            {
                string fn = "";
                DateTime dt = DateTime.Now;
                // Same culture-dependent timestamp as CreatViewFolder.
                ArrayList user = new ArrayList(dt.ToString().Split(':', '.', '\\', ' ', '-', '/'));
                foreach (string x1 in user)
                {
                    fn = fn + x1;
                }
                string root2 = AttachFolder;
                // Name is prefix, timestamp, loop index and user id run together, e.g. index 3 and
                // user 7 give input{stamp}37.
                InputFolder_Attach = Path.Combine(root2, "input" + fn + index + Util.UserId);
                OutPutFolder_Attach = Path.Combine(root2, "output" + fn + index + Util.UserId);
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
        /// Writes the bytes to the current output folder as Name plus ".pdf"; Path.GetFileName
        /// keeps only the last segment of Name.
        /// </summary>
        private void CreatePDF(object PDF, string Name)
        {
            File.WriteAllBytes(Path.Combine(OutPutFolder_Attach, Path.GetFileName(Name)) + ".pdf", (Byte[])PDF);
        }

        /// <summary>
        /// Creates the attachments parent folder under MainFolder with the same timestamp and user
        /// id naming; failures are shown and logged through Util.LogException.
        /// </summary>
        private void CreateAttachFolder()
        {
            try
            {
                string fn = "";
                DateTime dt = DateTime.Now;
                ArrayList user = new ArrayList(dt.ToString().Split(':', '.', '\\', ' ', '-', '/'));
                foreach (string x1 in user)
                {
                    fn = fn + x1;
                }
                string root = MainFolder;
                // e.g. user 7 gives MainAttachements{stamp}7 inside the per-user preview folder.
                AttachFolder = Path.Combine(root, "MainAttachements" + fn + Util.UserId);
                if (!Directory.Exists(AttachFolder))
                {
                    Directory.CreateDirectory(AttachFolder);
                }
            }
            catch (Exception e2)
            {
                ArchiveMessageBox.Show("ليس لديك صلاحية الوصول لمجلد الحفظ المؤقت");
                Util.LogException(e2, _con);
            }
        }

        /// <summary>
        /// Reads the saved printer settings. An empty name marks no printer selected; otherwise a
        /// custom printer is built in PDFDoc from the saved copies, DPI, colour, duplex and
        /// orientation, and its handle replaces the name in PrinterName and Util.PrinterName.
        /// </summary>
        public void loadPrinterSettings()
        {
            // An empty saved name clears the shared printer state so print handlers show the
            // choose-printer message.
            if (Properties.Settings.Default.PrinterName == "")
            {
                Util.PrinterName = "";
                Util.isPrinterSelected = false;
            }
            else
            {
                // Each SetupCustomPrinter call passes an option number and its saved value, paired
                // as written below.
                PrinterName = Properties.Settings.Default.PrinterName;
                int PrinterNumberOfCopies = Properties.Settings.Default.PrinterNumberOfCopies;
                int PrinterDPI = Properties.Settings.Default.PrinterDPI;
                int PrinterColor = Properties.Settings.Default.PrinterColor;
                int PrinterDuplex = Properties.Settings.Default.PrinterDuplex;
                int PrinterOrientation = Properties.Settings.Default.PrinterOrientation;

                Util.PrinterName = PrinterName;
                Util.isPrinterSelected = true;
                // NewCustomPrinter returns a string handle that the setup calls and PrintDocument
                // use in place of the plain printer name.
                string mycus = PDFDoc.NewCustomPrinter(PrinterName);
                PDFDoc.SetupCustomPrinter(mycus, 4, PrinterNumberOfCopies);
                PDFDoc.SetupCustomPrinter(mycus, 5, PrinterDPI);
                PDFDoc.SetupCustomPrinter(mycus, 6, PrinterColor);
                PDFDoc.SetupCustomPrinter(mycus, 7, PrinterDuplex);
                PDFDoc.SetupCustomPrinter(mycus, 11, PrinterOrientation);
                // Print handlers pass Util.PrinterName to PrintDocument, so they use this handle.
                PrinterName = mycus;
                Util.PrinterName = mycus;
            }
        }

        /// <summary>
        /// Decides whether the converted copy is requested. After the quality button was used it
        /// follows the button caption: the low-quality caption means the converted copy. Otherwise
        /// it reads the PlayConvertedMedia app setting, false when no row comes back.
        /// </summary>
        private bool PlayConvertedMedia()
        {
            bool playFromDB = false;
            // The caption is read before the loaders change it, so it names the quality the click
            // requested.
            if (FromBtnQuality)
            {
                if (btn_ViewQuality.Text == "تشغيل بجودة منخفضة")
                {
                    playFromDB = true;
                }
                else
                {
                    playFromDB = false;
                }
            }
            else
            {
                // Loaders call this several times per load, and each call queries the setting
                // again.
                DataTable dt = BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetBool_AppsettingsInfo), Util.Debug, null, Util.UserId, (int)Util.AppSettings.PlayConvertedMedia);
                if (dt.Rows.Count > 0)
                {
                    playFromDB = Convert.ToBoolean(dt.Rows[0][0].ToString());
                }
            }
            return playFromDB;
        }

        /// <summary>
        /// Reads the OnlyConvertVideoAlways setting; false when no row comes back. The pending
        /// gates and video quality rules branch on it.
        /// </summary>
        private bool ConvertVideoOnlyNWFlag()
        {
            DataTable dt = BusinessLayer.AppSettings.GetData(_con, (BusinessLayer.AppSettings.StoreProcedures.GetBool_AppsettingsInfo), true, null, Util.UserId, (int)Util.AppSettings.OnlyConvertVideoAlways);
            if (dt.Rows.Count > 0)
            {
                return Convert.ToBoolean(dt.Rows[0][0].ToString());
            }
            return false;
        }

        /// <summary>
        /// True when ext is a substring of the listed web-playable extensions, compared
        /// case-sensitively: ".mp4" and ".wav" match, ".MP4" and ".avi" do not, and fragments such
        /// as ".mp" also match.
        /// </summary>
        private bool CheckIfwebSupportExtension(string ext)
        {
            if (".webm .mp4 .ogg .mp3 .wav .ogv ".Contains(ext))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hover colours for the quality button; sender is cast with as, so a non-Button sender
        /// gives a null reference.
        /// </summary>
        private void btn_ViewQuality_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(252, 157, 36);
            (sender as Button).ForeColor = Color.White;
            (sender as Button).FlatAppearance.BorderColor = Color.FromArgb(252, 157, 36);
        }

        /// <summary>
        /// Restores the idle colours of the quality button.
        /// </summary>
        private void btn_ViewQuality_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(244, 178, 95);
            (sender as Button).ForeColor = Color.FromArgb(75, 74, 74);
            (sender as Button).FlatAppearance.BorderColor = Color.FromArgb(244, 178, 95);
        }

        /// <summary>
        /// Reloads the current item in the other quality. The caption at click time names the
        /// requested quality, and the loader's display step flips it afterwards. Each reload also
        /// writes another view entry to the log.
        /// </summary>
        private void btn_ViewQuality_Click(object sender, EventArgs e)
        {
            // Stays true for the rest of the form's life, so later loads follow the caption
            // instead of the stored setting.
            FromBtnQuality = true;
            // A fresh view folder resets PDFPath to a folder, which GetDocPro needs before
            // appending the file name.
            CreatViewFolder();
            WM_Player.Ctlcontrols.stop();
            // Modes 1 and 2 reload the main document, 3 the history version and 4 the attachment.
            if (TreeMood == 2 || TreeMood == 1)
            {
                GetDocPro(DocumentID);
            }
            else if (TreeMood == 3)
            {
                GetDocHistoryPro(DocumentID);
            }
            else if (TreeMood == 4)
            {
                GetAttachPro(DocumentID);
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.MenuStrip msrp_contentToolBar;
        private System.Windows.Forms.ToolStripMenuItem tsmi_printdoc;
        private System.Windows.Forms.ToolStripMenuItem tsmi_cancel;
        private System.Windows.Forms.Panel pnl_statusBar;
        private System.Windows.Forms.Label lbl_status;
        private System.Windows.Forms.ToolStripMenuItem tsmi_details;
        private System.Windows.Forms.ToolStripMenuItem tmsi_prevclass;
        private System.Windows.Forms.ToolStripMenuItem tmsi_nextclass;
        private System.Windows.Forms.Panel pnl_drawing;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel tsl_docname;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btn_Back;
        private System.Windows.Forms.ToolStripButton btn_Next;
        private System.Windows.Forms.Panel pnl_MediaPlayer;
        /// <summary>
        /// Media player control; FinalMediaName becomes its URL in updateMediaPlayer.
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer WM_Player;
        private System.Windows.Forms.ToolStripMenuItem tsmi_saveas;
        private System.Windows.Forms.ToolStripMenuItem tsm_pdf;
        private System.Windows.Forms.ToolStripMenuItem tsm_original;
        private System.Windows.Forms.ToolStripMenuItem tsmi_EditDoc;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ChangeDoc;
        private System.Windows.Forms.ToolStripButton zoomout;
        private System.Windows.Forms.ToolStripButton zoomin;
        private System.Windows.Forms.ToolStripMenuItem tsmi_annotations;
        private System.Windows.Forms.ToolStrip toolStripAnnotations;
        private System.Windows.Forms.ToolStripButton tsb_addAnnotation;
        private System.Windows.Forms.ToolStripButton tsb_ShowHideAll;
        private System.Windows.Forms.ToolStripButton tsb_OpenCloseAll;
        private System.Windows.Forms.ToolStripButton tsb_deleteAnnotation;
        private System.Windows.Forms.ToolStripButton tsb_addRight;
        private System.Windows.Forms.ToolStripButton tsb_saveAnnotation;
        private System.Windows.Forms.Label lbl_annot;
        /// <summary>
        /// PDF viewer control; pageChanged and Validated both call UpdateControls.
        /// </summary>
        private AxDPVActiveXLib.AxDPVActiveX debenuPDFViewer;
        private System.Windows.Forms.ToolStripTextBox tbx_pageIndex;
        private System.Windows.Forms.ToolStripLabel tsl_pagesS;
        private System.Windows.Forms.ToolStripLabel tsl_totalPages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSplitButton tssb_rotate;
        private System.Windows.Forms.ToolStripMenuItem tsmi_all;
        private System.Windows.Forms.ToolStripMenuItem tsmi_currentPage;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ChoosePrinter;
        private System.Windows.Forms.ToolStripMenuItem tsmi_PrintDocumnet;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ViewAttach;
        public System.Windows.Forms.Label lbl_Message;
        private System.Windows.Forms.ToolStripLabel lbl_DocType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel lbl_DocTypeValue;
        /// <summary>
        /// Its caption is state as well as a label: PlayConvertedMedia compares it with the
        /// low-quality caption to decide which version a click requests.
        /// </summary>
        private System.Windows.Forms.Button btn_ViewQuality;

        /// <summary>
        /// Disposes designer components when disposing; the connection and temporary folders are
        /// handled in OnClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the menu, status bar, drawing panel, player, viewer and
        /// toolbars, and wires the click, hover, key and viewer event handlers; the annotation
        /// buttons get no click handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewDoc));
            this.msrp_contentToolBar = new System.Windows.Forms.MenuStrip();
            this.tsmi_saveas = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_pdf = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_original = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_printdoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ChoosePrinter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_PrintDocumnet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_details = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_EditDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ChangeDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ViewAttach = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_annotations = new System.Windows.Forms.ToolStripMenuItem();
            this.tmsi_prevclass = new System.Windows.Forms.ToolStripMenuItem();
            this.tmsi_nextclass = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_statusBar = new System.Windows.Forms.Panel();
            this.btn_ViewQuality = new System.Windows.Forms.Button();
            this.lbl_Message = new System.Windows.Forms.Label();
            this.lbl_annot = new System.Windows.Forms.Label();
            this.lbl_status = new System.Windows.Forms.Label();
            this.pnl_drawing = new System.Windows.Forms.Panel();
            this.pnl_MediaPlayer = new System.Windows.Forms.Panel();
            this.WM_Player = new AxWMPLib.AxWindowsMediaPlayer();
            this.debenuPDFViewer = new AxDPVActiveXLib.AxDPVActiveX();
            this.toolStripAnnotations = new System.Windows.Forms.ToolStrip();
            this.tsb_addAnnotation = new System.Windows.Forms.ToolStripButton();
            this.tsb_ShowHideAll = new System.Windows.Forms.ToolStripButton();
            this.tsb_OpenCloseAll = new System.Windows.Forms.ToolStripButton();
            this.tsb_deleteAnnotation = new System.Windows.Forms.ToolStripButton();
            this.tsb_addRight = new System.Windows.Forms.ToolStripButton();
            this.tsb_saveAnnotation = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lbl_DocType = new System.Windows.Forms.ToolStripLabel();
            this.lbl_DocTypeValue = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsl_docname = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Back = new System.Windows.Forms.ToolStripButton();
            this.btn_Next = new System.Windows.Forms.ToolStripButton();
            this.tbx_pageIndex = new System.Windows.Forms.ToolStripTextBox();
            this.tsl_pagesS = new System.Windows.Forms.ToolStripLabel();
            this.tsl_totalPages = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomin = new System.Windows.Forms.ToolStripButton();
            this.zoomout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tssb_rotate = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmi_all = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_currentPage = new System.Windows.Forms.ToolStripMenuItem();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.msrp_contentToolBar.SuspendLayout();
            this.pnl_statusBar.SuspendLayout();
            this.pnl_drawing.SuspendLayout();
            this.pnl_MediaPlayer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WM_Player)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.debenuPDFViewer)).BeginInit();
            this.toolStripAnnotations.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // msrp_contentToolBar
            // 
            this.msrp_contentToolBar.BackColor = System.Drawing.Color.FromArgb(238, 237, 237);
            resources.ApplyResources(this.msrp_contentToolBar, "msrp_contentToolBar");
            this.msrp_contentToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_saveas,
            this.tsmi_printdoc,
            this.tsmi_details,
            this.tsmi_EditDoc,
            this.tsmi_ChangeDoc,
            this.tsmi_ViewAttach,
            this.tsmi_annotations,
            this.tmsi_prevclass,
            this.tmsi_nextclass,
            this.tsmi_cancel});
            this.msrp_contentToolBar.Name = "msrp_contentToolBar";
            this.msrp_contentToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tsmi_saveas
            // 
            this.tsmi_saveas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm_pdf,
            this.tsm_original});
            this.tsmi_saveas.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            resources.ApplyResources(this.tsmi_saveas, "tsmi_saveas");
            this.tsmi_saveas.Name = "tsmi_saveas";
            this.tsmi_saveas.MouseEnter += new System.EventHandler(this.tsmi_saveas_MouseEnter);
            this.tsmi_saveas.MouseLeave += new System.EventHandler(this.tsmi_saveas_MouseLeave);
            // 
            // tsm_pdf
            // 
            this.tsm_pdf.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tsm_pdf.Name = "tsm_pdf";
            resources.ApplyResources(this.tsm_pdf, "tsm_pdf");
            this.tsm_pdf.Click += new System.EventHandler(this.tsm_pdf_Click);
            // 
            // tsm_original
            // 
            this.tsm_original.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tsm_original.Name = "tsm_original";
            resources.ApplyResources(this.tsm_original, "tsm_original");
            this.tsm_original.Click += new System.EventHandler(this.tsm_original_Click);
            // 
            // tsmi_printdoc
            // 
            this.tsmi_printdoc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_ChoosePrinter,
            this.tsmi_PrintDocumnet});
            this.tsmi_printdoc.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            resources.ApplyResources(this.tsmi_printdoc, "tsmi_printdoc");
            this.tsmi_printdoc.Name = "tsmi_printdoc";
            this.tsmi_printdoc.Click += new System.EventHandler(this.tsmi_printdoc_Click);
            this.tsmi_printdoc.MouseEnter += new System.EventHandler(this.tsb_upload_MouseEnter);
            this.tsmi_printdoc.MouseLeave += new System.EventHandler(this.tsb_upload_MouseLeave);
            // 
            // tsmi_ChoosePrinter
            // 
            this.tsmi_ChoosePrinter.Name = "tsmi_ChoosePrinter";
            resources.ApplyResources(this.tsmi_ChoosePrinter, "tsmi_ChoosePrinter");
            this.tsmi_ChoosePrinter.MouseEnter += new System.EventHandler(this.tsmi_ChoosePrinter_MouseEnter);
            // 
            // tsmi_PrintDocumnet
            // 
            this.tsmi_PrintDocumnet.Name = "tsmi_PrintDocumnet";
            resources.ApplyResources(this.tsmi_PrintDocumnet, "tsmi_PrintDocumnet");
            this.tsmi_PrintDocumnet.Click += new System.EventHandler(this.tsmi_PrintDocumnet_Click);
            // 
            // tsmi_details
            // 
            this.tsmi_details.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            resources.ApplyResources(this.tsmi_details, "tsmi_details");
            this.tsmi_details.Name = "tsmi_details";
            this.tsmi_details.Click += new System.EventHandler(this.tsmi_details_Click);
            this.tsmi_details.MouseEnter += new System.EventHandler(this.tmsi_nextclass_MouseEnter);
            this.tsmi_details.MouseLeave += new System.EventHandler(this.tmsi_nextclass_MouseLeave);
            // 
            // tsmi_EditDoc
            // 
            this.tsmi_EditDoc.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            resources.ApplyResources(this.tsmi_EditDoc, "tsmi_EditDoc");
            this.tsmi_EditDoc.Name = "tsmi_EditDoc";
            this.tsmi_EditDoc.Click += new System.EventHandler(this.tsmi_EditDoc_Click);
            this.tsmi_EditDoc.MouseEnter += new System.EventHandler(this.tsmi_EditDoc_MouseEnter);
            this.tsmi_EditDoc.MouseLeave += new System.EventHandler(this.tsmi_EditDoc_MouseLeave);
            // 
            // tsmi_ChangeDoc
            // 
            this.tsmi_ChangeDoc.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            resources.ApplyResources(this.tsmi_ChangeDoc, "tsmi_ChangeDoc");
            this.tsmi_ChangeDoc.Name = "tsmi_ChangeDoc";
            this.tsmi_ChangeDoc.Click += new System.EventHandler(this.tsmi_ChangeDoc_Click);
            this.tsmi_ChangeDoc.MouseEnter += new System.EventHandler(this.tsmi_ChangeDoc_MouseEnter);
            this.tsmi_ChangeDoc.MouseLeave += new System.EventHandler(this.tsmi_ChangeDoc_MouseLeave);
            // 
            // tsmi_ViewAttach
            // 
            this.tsmi_ViewAttach.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tsmi_ViewAttach, "tsmi_ViewAttach");
            this.tsmi_ViewAttach.Name = "tsmi_ViewAttach";
            this.tsmi_ViewAttach.Click += new System.EventHandler(this.tsmi_ViewAttach_Click);
            this.tsmi_ViewAttach.MouseEnter += new System.EventHandler(this.tsmi_ViewAttach_MouseEnter);
            this.tsmi_ViewAttach.MouseLeave += new System.EventHandler(this.tsmi_ViewAttach_MouseLeave);
            // 
            // tsmi_annotations
            // 
            this.tsmi_annotations.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            resources.ApplyResources(this.tsmi_annotations, "tsmi_annotations");
            this.tsmi_annotations.Name = "tsmi_annotations";
            this.tsmi_annotations.MouseEnter += new System.EventHandler(this.tsmi_annotations_MouseEnter);
            this.tsmi_annotations.MouseLeave += new System.EventHandler(this.tsmi_annotations_MouseLeave);
            // 
            // tmsi_prevclass
            // 
            resources.ApplyResources(this.tmsi_prevclass, "tmsi_prevclass");
            this.tmsi_prevclass.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tmsi_prevclass.Name = "tmsi_prevclass";
            this.tmsi_prevclass.Click += new System.EventHandler(this.tmsi_prevclass_Click);
            this.tmsi_prevclass.MouseEnter += new System.EventHandler(this.tmsi_nextclass_MouseEnter);
            this.tmsi_prevclass.MouseLeave += new System.EventHandler(this.tmsi_nextclass_MouseLeave);
            // 
            // tmsi_nextclass
            // 
            resources.ApplyResources(this.tmsi_nextclass, "tmsi_nextclass");
            this.tmsi_nextclass.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tmsi_nextclass.Name = "tmsi_nextclass";
            this.tmsi_nextclass.Click += new System.EventHandler(this.tmsi_nextclass_Click);
            this.tmsi_nextclass.MouseEnter += new System.EventHandler(this.tmsi_nextclass_MouseEnter);
            this.tmsi_nextclass.MouseLeave += new System.EventHandler(this.tmsi_nextclass_MouseLeave);
            // 
            // tsmi_cancel
            // 
            this.tsmi_cancel.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            resources.ApplyResources(this.tsmi_cancel, "tsmi_cancel");
            this.tsmi_cancel.Name = "tsmi_cancel";
            this.tsmi_cancel.Click += new System.EventHandler(this.tsmi_cancel_Click);
            this.tsmi_cancel.MouseEnter += new System.EventHandler(this.tsb_upload_MouseEnter);
            this.tsmi_cancel.MouseLeave += new System.EventHandler(this.tsb_upload_MouseLeave);
            // 
            // pnl_statusBar
            // 
            this.pnl_statusBar.BackColor = System.Drawing.Color.FromArgb(72, 72, 72);
            this.pnl_statusBar.Controls.Add(this.btn_ViewQuality);
            this.pnl_statusBar.Controls.Add(this.lbl_Message);
            this.pnl_statusBar.Controls.Add(this.lbl_annot);
            this.pnl_statusBar.Controls.Add(this.lbl_status);
            resources.ApplyResources(this.pnl_statusBar, "pnl_statusBar");
            this.pnl_statusBar.Name = "pnl_statusBar";
            // 
            // btn_ViewQuality
            // 
            this.btn_ViewQuality.BackColor = System.Drawing.Color.FromArgb(244, 178, 95);
            this.btn_ViewQuality.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btn_ViewQuality, "btn_ViewQuality");
            this.btn_ViewQuality.ForeColor = System.Drawing.Color.FromArgb(75, 74, 74);
            this.btn_ViewQuality.Name = "btn_ViewQuality";
            this.btn_ViewQuality.UseVisualStyleBackColor = false;
            this.btn_ViewQuality.Click += new System.EventHandler(this.btn_ViewQuality_Click);
            this.btn_ViewQuality.MouseEnter += new System.EventHandler(this.btn_ViewQuality_MouseEnter);
            this.btn_ViewQuality.MouseLeave += new System.EventHandler(this.btn_ViewQuality_MouseLeave);
            // 
            // lbl_Message
            // 
            resources.ApplyResources(this.lbl_Message, "lbl_Message");
            this.lbl_Message.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Message.ForeColor = System.Drawing.Color.White;
            this.lbl_Message.Name = "lbl_Message";
            // 
            // lbl_annot
            // 
            resources.ApplyResources(this.lbl_annot, "lbl_annot");
            this.lbl_annot.ForeColor = System.Drawing.Color.White;
            this.lbl_annot.Name = "lbl_annot";
            // 
            // lbl_status
            // 
            resources.ApplyResources(this.lbl_status, "lbl_status");
            this.lbl_status.ForeColor = System.Drawing.Color.White;
            this.lbl_status.Name = "lbl_status";
            // 
            // pnl_drawing
            // 
            resources.ApplyResources(this.pnl_drawing, "pnl_drawing");
            this.pnl_drawing.Controls.Add(this.pnl_MediaPlayer);
            this.pnl_drawing.Controls.Add(this.debenuPDFViewer);
            this.pnl_drawing.Controls.Add(this.toolStripAnnotations);
            this.pnl_drawing.Controls.Add(this.toolStrip1);
            this.pnl_drawing.Name = "pnl_drawing";
            // 
            // pnl_MediaPlayer
            // 
            resources.ApplyResources(this.pnl_MediaPlayer, "pnl_MediaPlayer");
            this.pnl_MediaPlayer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_MediaPlayer.Controls.Add(this.WM_Player);
            this.pnl_MediaPlayer.Name = "pnl_MediaPlayer";
            // 
            // WM_Player
            // 
            resources.ApplyResources(this.WM_Player, "WM_Player");
            this.WM_Player.Name = "WM_Player";
            this.WM_Player.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("WM_Player.OcxState")));
            // 
            // debenuPDFViewer
            // 
            resources.ApplyResources(this.debenuPDFViewer, "debenuPDFViewer");
            this.debenuPDFViewer.Name = "debenuPDFViewer";
            this.debenuPDFViewer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("debenuPDFViewer.OcxState")));
            this.debenuPDFViewer.pageChanged += new AxDPVActiveXLib._DDPVActiveXEvents_pageChangedEventHandler(this.debenuPDFViewer_pageChanged);
            this.debenuPDFViewer.Validated += new System.EventHandler(this.debenuPDFViewer_Validated);
            // 
            // toolStripAnnotations
            // 
            resources.ApplyResources(this.toolStripAnnotations, "toolStripAnnotations");
            this.toolStripAnnotations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_addAnnotation,
            this.tsb_ShowHideAll,
            this.tsb_OpenCloseAll,
            this.tsb_deleteAnnotation,
            this.tsb_addRight,
            this.tsb_saveAnnotation});
            this.toolStripAnnotations.Name = "toolStripAnnotations";
            // 
            // tsb_addAnnotation
            // 
            this.tsb_addAnnotation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsb_addAnnotation, "tsb_addAnnotation");
            this.tsb_addAnnotation.Name = "tsb_addAnnotation";
            // 
            // tsb_ShowHideAll
            // 
            this.tsb_ShowHideAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsb_ShowHideAll, "tsb_ShowHideAll");
            this.tsb_ShowHideAll.Name = "tsb_ShowHideAll";
            // 
            // tsb_OpenCloseAll
            // 
            this.tsb_OpenCloseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsb_OpenCloseAll, "tsb_OpenCloseAll");
            this.tsb_OpenCloseAll.Name = "tsb_OpenCloseAll";
            // 
            // tsb_deleteAnnotation
            // 
            this.tsb_deleteAnnotation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsb_deleteAnnotation, "tsb_deleteAnnotation");
            this.tsb_deleteAnnotation.Name = "tsb_deleteAnnotation";
            // 
            // tsb_addRight
            // 
            this.tsb_addRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsb_addRight, "tsb_addRight");
            this.tsb_addRight.Name = "tsb_addRight";
            // 
            // tsb_saveAnnotation
            // 
            this.tsb_saveAnnotation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsb_saveAnnotation, "tsb_saveAnnotation");
            this.tsb_saveAnnotation.Name = "tsb_saveAnnotation";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbl_DocType,
            this.lbl_DocTypeValue,
            this.toolStripSeparator4,
            this.toolStripLabel1,
            this.toolStripLabel2,
            this.tsl_docname,
            this.toolStripSeparator2,
            this.btn_Back,
            this.btn_Next,
            this.tbx_pageIndex,
            this.tsl_pagesS,
            this.tsl_totalPages,
            this.toolStripSeparator1,
            this.zoomin,
            this.zoomout,
            this.toolStripSeparator3,
            this.tssb_rotate});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // lbl_DocType
            // 
            this.lbl_DocType.Name = "lbl_DocType";
            resources.ApplyResources(this.lbl_DocType, "lbl_DocType");
            // 
            // lbl_DocTypeValue
            // 
            this.lbl_DocTypeValue.Name = "lbl_DocTypeValue";
            resources.ApplyResources(this.lbl_DocTypeValue, "lbl_DocTypeValue");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // tsl_docname
            // 
            this.tsl_docname.Name = "tsl_docname";
            resources.ApplyResources(this.tsl_docname, "tsl_docname");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // btn_Back
            // 
            this.btn_Back.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btn_Back, "btn_Back");
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Click += new System.EventHandler(this.tsb_back_Click);
            this.btn_Back.MouseEnter += new System.EventHandler(this.tsb_MouseEnter);
            this.btn_Back.MouseLeave += new System.EventHandler(this.tsb_MouseLeave);
            // 
            // btn_Next
            // 
            this.btn_Next.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btn_Next, "btn_Next");
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Click += new System.EventHandler(this.tsb_next_Click);
            this.btn_Next.MouseEnter += new System.EventHandler(this.tsb_MouseEnter);
            this.btn_Next.MouseLeave += new System.EventHandler(this.tsb_MouseLeave);
            // 
            // tbx_pageIndex
            // 
            this.tbx_pageIndex.Name = "tbx_pageIndex";
            resources.ApplyResources(this.tbx_pageIndex, "tbx_pageIndex");
            this.tbx_pageIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_pageIndex_KeyPress);
            // 
            // tsl_pagesS
            // 
            this.tsl_pagesS.Name = "tsl_pagesS";
            resources.ApplyResources(this.tsl_pagesS, "tsl_pagesS");
            // 
            // tsl_totalPages
            // 
            this.tsl_totalPages.Name = "tsl_totalPages";
            resources.ApplyResources(this.tsl_totalPages, "tsl_totalPages");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // zoomin
            // 
            this.zoomin.AutoToolTip = false;
            this.zoomin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.zoomin, "zoomin");
            this.zoomin.Name = "zoomin";
            this.zoomin.Click += new System.EventHandler(this.zoomin_Click);
            // 
            // zoomout
            // 
            this.zoomout.AutoToolTip = false;
            resources.ApplyResources(this.zoomout, "zoomout");
            this.zoomout.ForeColor = System.Drawing.Color.Black;
            this.zoomout.Name = "zoomout";
            this.zoomout.Click += new System.EventHandler(this.zoomout_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tssb_rotate
            // 
            this.tssb_rotate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_all,
            this.tsmi_currentPage});
            resources.ApplyResources(this.tssb_rotate, "tssb_rotate");
            this.tssb_rotate.Name = "tssb_rotate";
            // 
            // tsmi_all
            // 
            this.tsmi_all.Name = "tsmi_all";
            resources.ApplyResources(this.tsmi_all, "tsmi_all");
            this.tsmi_all.Click += new System.EventHandler(this.tsmi_all_Click);
            // 
            // tsmi_currentPage
            // 
            this.tsmi_currentPage.Name = "tsmi_currentPage";
            resources.ApplyResources(this.tsmi_currentPage, "tsmi_currentPage");
            this.tsmi_currentPage.Click += new System.EventHandler(this.tsmi_currentPage_Click);
            // 
            // PreviewDoc
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 250, 245);
            this.Controls.Add(this.pnl_drawing);
            this.Controls.Add(this.pnl_statusBar);
            this.Controls.Add(this.msrp_contentToolBar);
            this.ForeColor = System.Drawing.Color.FromArgb(92, 90, 90);
            this.Name = "PreviewDoc";
            this.Load += new System.EventHandler(this.PreviewDoc_Load);
            this.msrp_contentToolBar.ResumeLayout(false);
            this.msrp_contentToolBar.PerformLayout();
            this.pnl_statusBar.ResumeLayout(false);
            this.pnl_statusBar.PerformLayout();
            this.pnl_drawing.ResumeLayout(false);
            this.pnl_drawing.PerformLayout();
            this.pnl_MediaPlayer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WM_Player)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.debenuPDFViewer)).EndInit();
            this.toolStripAnnotations.ResumeLayout(false);
            this.toolStripAnnotations.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
