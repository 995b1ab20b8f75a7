/*
 * Holds the state and the designer-created controls of a Windows Forms dialog for adding, editing
 * and viewing archived documents and their attachments, plus six methods that each set the Arabic
 * tooltip text for one of those modes. The tooltips are assigned in code, so the form picks the
 * method that matches its current mode and must call it only after the controls are created,
 * because each method dereferences them directly. The remaining fields are shared state
 * (connections, folder paths, mode flags and dynamic-field lists) that the form's other methods
 * read and write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Security.AccessControl;
using ELNONO_DB_Classes;
using MessageBox = System.Windows.Forms.MessageBox;
using TextBox = System.Windows.Forms.TextBox;
using Screen = System.Windows.Forms.Screen;
using CultureInfo = System.Globalization.CultureInfo;
using Point = System.Drawing.Point;
using Timer = System.Windows.Forms.Timer;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;

namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {
        #region Definitions

        /// <summary>
        /// Fields declared without an initializer start at their type's default: false for bool, 0
        /// for int and null for strings, lists and tables, so code reading them before assignment
        /// must allow for those values.
        /// </summary>
        private bool DocChnagedFlag;
        /// <summary>
        /// Public, so other code in the same assembly can read and change the index; it starts at
        /// 0.
        /// </summary>
        public int current_Index = 0;

        // this is for connection to Database
        private ELNONO_Connection _con;
        /// <summary>
        /// DocType and AttachDoctype are two separate values of the same type, so document and
        /// attachment settings can be held side by side without one overwriting the other.
        /// </summary>
        private DocTypes DocType;
        private DocTypes AttachDoctype;
        
        /// <summary>
        /// FileType and TempFileType share a type; the second lets a value be held aside while the
        /// first changes.
        /// </summary>
        private FileAttType FileType;
        private FileAttType TempFileType;
        
        /// <summary>
        /// Public grid column field; assigning a column here does not add it to any grid, that has
        /// to be done where the grid's columns are built.
        /// </summary>
        public GridViewCommandColumn GetSugested;
        
        /// <summary>
        /// Separate results for the two open-file dialogs, so the outcome of one dialog is not lost
        /// when the other is shown.
        /// </summary>
        private DialogResult resultFiles;
        private DialogResult resultImages;
        private string File_name;
        private string extension;
        private string pathToSave;
        private string MainFolder;
        private string OriginalFilePath;
        
        /// <summary>
        /// These four fields have no access modifier and are therefore private, like the explicitly
        /// private fields around them.
        /// </summary>
        string inputFolder;
        string outputFolder;
        string doneFolder;
        string AttachFolder;
        
        private string ClassName;
        private string scanFolder;
        private string FilePath;
        private string folderName;
        
        /// <summary>
        /// Both fields start at their enum's zero value until code assigns them.
        /// </summary>
        private NewVersionMode ExchangeType;
        private insertMode InsertMode;

        private int Attach_Flag;
        private int File_Count;
        int classId;
        int folderId;
        int sugestedIndex;
        int flageisclearing;
        int rowIndex;
        /// <summary>
        /// Explicit 0 initializers here and on flagrepeated and FirstFillFlage match the int
        /// default, so they change no behaviour.
        /// </summary>
        int flageismessageshown = 0;
        int isFile;
        int FirstTimeDelete;
        int First_TIme_Append;
        /// <summary>
        /// Three separate path lists; they stay null until code assigns them, so adding to one
        /// before it is created would throw.
        /// </summary>
        IList<string> pathes;
        IList<string> formPathes;
        IList<string> finalFormPathes;
        int count_filenodes;
        public int serial;

        int saveflag;

        int mood;
        int TreeMood;
        int DocID;
        int versionID;
        int Append_Flag;
        int flagrepeated = 0;
        int FirstFillFlage = 0;
        /******For Dynamic Fields ************************/
        private ArrayList FieldID;
        /// <summary>
        /// Non-generic ArrayList and Hashtable store every element as object, so each read needs a
        /// cast and a wrong element type only fails at run time. Several names below differ from
        /// other fields only by case, such as FieldName and fieldName; C# is case-sensitive, so
        /// these are distinct fields.
        /// </summary>
        private ArrayList FieldName;
        private ArrayList ValueType;
        private ArrayList FieldType;
        private ArrayList Required;
        private ArrayList FieldMaxSize;
        private ArrayList FieldStatus;
        private ArrayList HighligtedFlag;
        private ArrayList AddedFieldID;
        private ArrayList KeyWords;
        private ArrayList DrawnFieldID;
        private ArrayList PageID;
        private ArrayList XCoordinate;
        private ArrayList YCoordinate;
        private ArrayList FieldWidth;
        private ArrayList FieldHeight;
        private ArrayList classData;
        private Hashtable FieldsValuesIDsFrmDB;
        private DataTable dt;
        private DataTable dtKeyword;
        private int fieldId;
        private int fieldIndex;
        private string fieldName;
        private string fieldValue;
        private string selectedNam;
        private Hashtable FieldsValues;
        /// <summary>
        /// Keywords is a different field from KeyWords above because of the case difference;
        /// Keywords and KeywordsID are created with the form, so they are empty rather than null
        /// before first use.
        /// </summary>
        private ArrayList Keywords = new ArrayList();
        private ArrayList KeywordsID = new ArrayList();

        private DataTable dtTime;
        private Hashtable OCRFieldsValues;
        private bool showCal = false;
        private DateTime dateTimeValue;
        /// <summary>
        /// Public, so code outside this class in the assembly can switch this flag; it starts
        /// false.
        /// </summary>
        public bool AddPagesMode = false;
        private TimeConverter convert_time = new TimeConverter();
        /// <summary>
        /// A BackgroundWorker runs DoWork on a thread-pool thread; the controls of this form may
        /// only be touched from its ProgressChanged or RunWorkerCompleted handlers, or through
        /// Invoke.
        /// </summary>
        private BackgroundWorker worker;
        private BaseGridEditor _gridEditor;
        private bool ExchangeMood = false;
        private string InputFolder_Attach;
        private string OutPutFolder_Attach;
        private bool IntegSaveSuccess;
        private int IntegSaveFileID;
        private int integTaskID;
        private int ThAppUserID;
        private bool isIntegThirdApp = false;
        /// <summary>
        /// Created with no columns and no rows, so code must define its columns before adding rows.
        /// </summary>
        private DataTable Dt_MultiScanMasSubKeys = new DataTable();

        private int ____TaskID;
        private int ____IntegFileID;
        private string ____MasterkeyValue;
        private string ____SubkeyValue;
        private int ____ThirdPartyUserID;
        private string ____MainFilePath;
        private string ____integMood;
        private string _____saveMood;
        private Boolean ____isDownload;
        private Boolean ____isPrint;
        private Boolean ____isSendEmail;
        /// <summary>
        /// Starts null, so any connection opened from it must wait until a value is assigned.
        /// </summary>
        private string ConnectionString;
        private string ValuesSourceName;
        private string MasterKey;

        private bool IsError;
        private bool isTherePendingFIles;
        private bool SaveIsFinished;
        private int TesserExceptionFlage;
        /// <summary>
        /// Because of the alias at the top, this is the Windows Forms Timer, whose Tick event runs
        /// on the UI thread, so its handler may touch controls directly but must stay short to
        /// avoid freezing the form.
        /// </summary>
        private Timer tttt;
        private bool ValidForPressEvent;
        private int FolderID;
        private int defaultnamingfield;

        private int Append_Flag_Ready;
        /// <summary>
        /// flagemessageshown is a separate field from flageismessageshown; both start at 0.
        /// </summary>
        private int flagemessageshown = 0;
        private int AppendStartPage;

        bool status = false;
        private int scanMode;

        private int documentPagesCount;
        private RadGridView TempGrid;
        #endregion
        /// <summary>
        /// Declared after the Definitions region but follow the same defaults: null strings, 0 ints
        /// and false for SolvedFirstLetter.
        /// </summary>
        string AvdPath;
        string PdfPath;
        string OrgPath;
        int deleteattachflage;
        int tempAttachFlag;
        PreviewDoc viewfile;
        private bool SolvedFirstLetter;
        /// <summary>
        /// A second connection field, separate from _con, so the two can be opened and closed
        /// independently.
        /// </summary>
        private ELNONO_Connection _WorkerCon;

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog Dialog_Files;
        private System.Windows.Forms.OpenFileDialog Dialog_Images;
        private System.Windows.Forms.MenuStrip msrp_contentToolBar;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Save;
        private System.Windows.Forms.Panel pnl_statusBar;
        private System.Windows.Forms.Label lbl_status;
        private System.Windows.Forms.Panel panel_viewDoc;
        private System.Windows.Forms.GroupBox gbx_docInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox rtbx_docDesc;
        private System.Windows.Forms.Label lbl_reqFolderName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_reqRightName;
        private System.Windows.Forms.Label lbl_FolderName;
        private System.Windows.Forms.Label lbl_reqClassName;
        private System.Windows.Forms.Label lbl_className;
        private System.Windows.Forms.TextBox txt_docName;
        private System.Windows.Forms.TextBox tbx_className;
        private System.Windows.Forms.Button btn_className;
        private System.Windows.Forms.TextBox txt_folderName;
        private System.Windows.Forms.Button btn_folderName;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Telerik.WinControls.UI.Docking.RadDock radDock1;
        private Telerik.WinControls.UI.Docking.ToolWindow toolWindow1;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip1;
        private Telerik.WinControls.UI.Docking.ToolWindow toolWindow2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private Telerik.WinControls.UI.RadGridView radGridView1;
        private System.Windows.Forms.ToolStripMenuItem tsmi_attaches;
        private System.Windows.Forms.CheckBox ckb_empty;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btn_Back;
        private System.Windows.Forms.ToolStripButton btn_Next;
        private System.Windows.Forms.ToolStripTextBox tbx_pageIndex;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel lbl_PageCount;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSplitButton tssb_rotate;
        private System.Windows.Forms.ToolStripMenuItem tsmi_all;
        private System.Windows.Forms.ToolStripMenuItem tsmi_currentPage;
        private System.Windows.Forms.ToolStripLabel tsl_pagesS;
        private System.Windows.Forms.ToolStripLabel tsl_totalPages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsb_view;
        /// <summary>
        /// Wrapper for a hosted ActiveX control; like any ActiveX control on a form it needs the UI
        /// thread to be a single-threaded apartment.
        /// </summary>
        private AxDPVActiveXLib.AxDPVActiveX debenuPDFViewer;
        private System.Windows.Forms.ToolStripButton zoomin;
        private System.Windows.Forms.ToolStripButton zoomout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Office;
        private System.Windows.Forms.ToolStripMenuItem tsmi_PDFDoc;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Images;
        private System.Windows.Forms.ToolStripMenuItem tsmi_CustomDoc;
        private System.Windows.Forms.ToolStripMenuItem tsmi_cancel;
        private System.Windows.Forms.ToolStripSeparator tss_AddDoc2;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip3;
        private System.Windows.Forms.ToolStripMenuItem tsmi_CustomFiles;
        private System.Windows.Forms.ToolStripMenuItem tsmi_CustomFolders;
        /// <summary>
        /// Public, unlike the other controls, so other code in the assembly can reach this grid and
        /// its rows directly.
        /// </summary>
        public Telerik.WinControls.UI.RadGridView rgv_addField;
        private System.Windows.Forms.Panel pnl_NewVersionOptions;
        private System.Windows.Forms.GroupBox gbx_NewVersion;
        private System.Windows.Forms.RadioButton rbtn_DeletePage;
        private System.Windows.Forms.RadioButton rbtn_AddPages;
        private System.Windows.Forms.RadioButton rbtn_ChangeDoc;
        private System.Windows.Forms.TextBox tbx_EntryTime;
        private System.Windows.Forms.Label lbl_EntryTime;
        private System.Windows.Forms.TextBox tbx_EntryDate;
        private System.Windows.Forms.Label lbl_EntryDate;
        private System.Windows.Forms.TextBox tbx_UserName;
        private System.Windows.Forms.Label lbl_UserName;
        private Telerik.WinControls.UI.Docking.DocumentContainer documentContainer1;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ViewCustom;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Media;
        private System.Windows.Forms.Panel pnl_MediaViewer;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tmsi_prevclasss;
        private System.Windows.Forms.ToolStripMenuItem tmsi_nextclasss;
        private System.Windows.Forms.ToolStripMenuItem tsmi_SaveAS;
        private System.Windows.Forms.Label lbl_DocType;
        private System.Windows.Forms.TextBox tbx_DocType;
        private System.Windows.Forms.Panel pnl_NextPrev;
        private System.Windows.Forms.Button btn_prevclass;
        private System.Windows.Forms.Button btn_nextclass;
        private System.Windows.Forms.ToolStripMenuItem tsmi_SavePDF;
        private System.Windows.Forms.ToolStripMenuItem tsmi_SaveOriginal;
        private System.Windows.Forms.CheckBox Cbx_EditAutofield;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Annotations;
        private System.Windows.Forms.ToolStripMenuItem tsmi_email;
        private System.ComponentModel.BackgroundWorker ConvertingWorker;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ViewHistory;
        private System.Windows.Forms.ToolStripMenuItem tsmi_AddNewVersion;
        private System.Windows.Forms.Label lbl_DocSize;
        private System.Windows.Forms.TextBox tbx_DocSize;
        private System.Windows.Forms.ProgressBar SaveProgBar;
        private System.ComponentModel.BackgroundWorker backgroundWorker3;
        private System.ComponentModel.BackgroundWorker _SaveWorker;
        private System.Windows.Forms.Panel panel4;
        private System.ComponentModel.BackgroundWorker _DataWorker;
        private System.Windows.Forms.ToolStripMenuItem tsmi_OdbcSettings;
        private System.Windows.Forms.ToolStrip ts_Scanner;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton tsb_Feeder;
        private System.Windows.Forms.ToolStripButton tsb_Flat;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsb_ScannerSettings;
        private System.Windows.Forms.ToolStripMenuItem tsmi_EmailSettings;

        #endregion

        /// <summary>
        /// Tooltips for adding a new document: beyond the shared navigation and zoom items it also
        /// covers the folder and class buttons, the document-name box and the Office, PDF and image
        /// menu items.
        /// </summary>
        private void InsertDocToolTips()
        {
            // SetToolTip on the form sets the tip shown over the form's own surface; calling it
            // again for the same control replaces the text rather than adding a second tip.
            toolTipCal.SetToolTip(this, "إضافة وثائق");
            toolTipCal.SetToolTip(btn_folderName, "اختيار المجلد الذي سيتم الحفظ فيه من خزانة الوثائق");
            toolTipCal.SetToolTip(btn_className, "اختيار التصنيف الذي سيتم ربط الوثيقة به ");
            toolTipCal.SetToolTip(txt_docName, "اسم الوثيقة الذي يتم تصميمه تلقائيا -بناءا على التصنيف المختار وقيمة الحقل المستخدم للتسمية- والذي يمكن تعديله ");
            // ToolTipText on a menu item shows only if its owning strip has ShowItemToolTips
            // turned on, which a MenuStrip has off by default, unlike a ToolStrip.
            tsmi_Office.ToolTipText = "اختيار ملف من نوع ملفات اوفيس او ملف نصي";
            tsmi_PDFDoc.ToolTipText = "اختيار ملف من نوع PDF";
            tsmi_Images.ToolTipText = "اختيار صورة او اكثر من نفس النوع";
            tsmi_attaches.ToolTipText = "ادخال المرفقات التابعة للوثيقة الحالية";
            tsmi_Save.ToolTipText = "حفظ";
            tsmi_cancel.ToolTipText = "خروج";
            tsb_view.ToolTipText = "عرض الوثيقة ";
            btn_Next.ToolTipText = " الصفحة التالية";
            btn_Back.ToolTipText = "الصفحة السابقة";
            tbx_pageIndex.ToolTipText = "رقم الصفحة ";
            zoomin.ToolTipText = "تكبير";
            zoomout.ToolTipText = "تصغير";

        }
        /// <summary>
        /// Attachment variant of the insert tooltips; it skips the folder, class and name controls,
        /// which keep whatever tip an earlier call gave them.
        /// </summary>
        private void InsertAttachToolTips()
        {
            toolTipCal.SetToolTip(this, "إضافة مرفقات");
            tsmi_Office.ToolTipText = "اختيار مرفق من نوع ملفات اوفيس او ملف نصي";
            tsmi_PDFDoc.ToolTipText = "اختيار مرفق من نوع PDF";
            tsmi_Images.ToolTipText = "اختيار صورة او اكثر من نفس النوع";
            tsmi_attaches.ToolTipText = "الرجوع للوثيقة الرئيسية";
            tsmi_Save.ToolTipText = "حفظ ";
            tsmi_cancel.ToolTipText = "خروج";
            tsb_view.ToolTipText = "عرض المرفق";
            btn_Next.ToolTipText = " الصفحة التالية";
            btn_Back.ToolTipText = "الصفحة السابقة";
            tbx_pageIndex.ToolTipText = "رقم الصفحة ";
            zoomin.ToolTipText = "تكبير";
            zoomout.ToolTipText = "تصغير";

        }
        /// <summary>
        /// Editing sets only the name box and the shared items; the Office, PDF, image and view
        /// items are not reset, so switching from insert mode leaves their insert texts in place.
        /// </summary>
        private void EditDocToolTips()
        {
            toolTipCal.SetToolTip(this, "تعديل الوثيقة");
            toolTipCal.SetToolTip(txt_docName, "اسم الوثيقة الذي يتم تصميمه تلقائيا بناءا على التصنيف المختار وقيمة الحقل المستخدم للتسمية والذي يمكن تعديله ");
            tsmi_attaches.ToolTipText = "تعديل المرفقات";
            tsmi_Save.ToolTipText = "حفظ";
            tsmi_cancel.ToolTipText = "خروج";
            btn_Next.ToolTipText = " الصفحة التالية";
            btn_Back.ToolTipText = "الصفحة السابقة";
            tbx_pageIndex.ToolTipText = "رقم الصفحة ";
            zoomin.ToolTipText = "تكبير";
            zoomout.ToolTipText = "تصغير";

        }
        /// <summary>
        /// Same set as EditDocToolTips minus the name box, plus the view button, with the
        /// attachments item pointing back to the main document.
        /// </summary>
        private void EditAttachToolTips()
        {
            toolTipCal.SetToolTip(this, "تعديل المرفقات");
            tsmi_attaches.ToolTipText = "الرجوع للوثيقة الرئيسية";
            tsmi_Save.ToolTipText = "حفظ ";
            tsmi_cancel.ToolTipText = "خروج";
            tsb_view.ToolTipText = "عرض المرفق";
            btn_Next.ToolTipText = " الصفحة التالية";
            btn_Back.ToolTipText = "الصفحة السابقة";
            tbx_pageIndex.ToolTipText = "رقم الصفحة ";
            zoomin.ToolTipText = "تكبير";
            zoomout.ToolTipText = "تصغير";

        }
        /// <summary>
        /// The view-only document mode sets neither the save item nor the view button, so any
        /// earlier tip on them remains.
        /// </summary>
        private void DetailsDocToolTips()
        {
            toolTipCal.SetToolTip(this, "تفاصيل الوثيقة");
            tsmi_attaches.ToolTipText = "عرض المرفقات";
            tsmi_cancel.ToolTipText = "خروج";
            btn_Next.ToolTipText = " الصفحة التالية";
            btn_Back.ToolTipText = "الصفحة السابقة";
            tbx_pageIndex.ToolTipText = "رقم الصفحة ";
            zoomin.ToolTipText = "تكبير";
            zoomout.ToolTipText = "تصغير";

        }
        /// <summary>
        /// Unlike DetailsDocToolTips, this one does set the save and view items, so their earlier
        /// text is replaced here.
        /// </summary>
        private void DetailsAttachToolTips()
        {
            toolTipCal.SetToolTip(this, "عرض المرفقات");
            tsmi_attaches.ToolTipText = "الرجوع للوثيقة الرئيسية";
            tsmi_Save.ToolTipText = "حفظ ";
            tsmi_cancel.ToolTipText = "خروج";
            tsb_view.ToolTipText = "عرض المرفق";
            btn_Next.ToolTipText = " الصفحة التالية";
            btn_Back.ToolTipText = "الصفحة السابقة";
            tbx_pageIndex.ToolTipText = "رقم الصفحة ";
            zoomin.ToolTipText = "تكبير";
            zoomout.ToolTipText = "تصغير";

        }
        
    }
}
