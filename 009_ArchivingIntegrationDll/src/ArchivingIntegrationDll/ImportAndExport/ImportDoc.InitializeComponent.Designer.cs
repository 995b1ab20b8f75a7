namespace ArchivingIntegrationDll.ImportAndExport
{
    partial class ImportDoc
    {
        /**************************Controls****************************/

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDoc));
            Telerik.WinControls.UI.GridViewTextBoxColumn column1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn column2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn column3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn column4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCommandColumn column5 = new Telerik.WinControls.UI.GridViewCommandColumn();
            Telerik.WinControls.Data.SortDescriptor sortDescriptor1 = new Telerik.WinControls.Data.SortDescriptor();
            Telerik.WinControls.Data.SortDescriptor sortDescriptor2 = new Telerik.WinControls.Data.SortDescriptor();
            Telerik.WinControls.UI.GridViewTextBoxColumn column6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewImageColumn column7 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn column8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.Data.SortDescriptor sortDescriptor3 = new Telerik.WinControls.Data.SortDescriptor();
            this.rgv_addField = new Telerik.WinControls.UI.RadGridView();
            this.radGridView1 = new Telerik.WinControls.UI.RadGridView();
            this.Dialog_Files = new System.Windows.Forms.OpenFileDialog();
            this.Dialog_Images = new System.Windows.Forms.OpenFileDialog();
            this.msrp_contentToolBar = new System.Windows.Forms.MenuStrip();
            this.tsmi_Images = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_PDFDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Office = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Media = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_CustomDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_CustomFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_CustomFolders = new System.Windows.Forms.ToolStripMenuItem();
            this.tss_AddDoc2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_ViewCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_attaches = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_AddNewVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ViewHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Annotations = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_email = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_EmailSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_OdbcSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SaveAS = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SavePDF = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SaveOriginal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_statusBar = new System.Windows.Forms.Panel();
            this.pnl_NextPrev = new System.Windows.Forms.Panel();
            this.Cbx_EditAutofield = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.SaveProgBar = new System.Windows.Forms.ProgressBar();
            this.btn_prevclass = new System.Windows.Forms.Button();
            this.btn_nextclass = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tmsi_nextclasss = new System.Windows.Forms.ToolStripMenuItem();
            this.tmsi_prevclasss = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_status = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rtbx_docDesc = new System.Windows.Forms.RichTextBox();
            this.ckb_empty = new System.Windows.Forms.CheckBox();
            this.gbx_docInfo = new System.Windows.Forms.GroupBox();
            this.lbl_DocSize = new System.Windows.Forms.Label();
            this.lbl_DocType = new System.Windows.Forms.Label();
            this.tbx_DocSize = new System.Windows.Forms.TextBox();
            this.tbx_DocType = new System.Windows.Forms.TextBox();
            this.tbx_EntryTime = new System.Windows.Forms.TextBox();
            this.lbl_EntryTime = new System.Windows.Forms.Label();
            this.tbx_EntryDate = new System.Windows.Forms.TextBox();
            this.lbl_EntryDate = new System.Windows.Forms.Label();
            this.tbx_UserName = new System.Windows.Forms.TextBox();
            this.lbl_UserName = new System.Windows.Forms.Label();
            this.lbl_reqRightName = new System.Windows.Forms.Label();
            this.tbx_className = new System.Windows.Forms.TextBox();
            this.txt_docName = new System.Windows.Forms.TextBox();
            this.lbl_reqClassName = new System.Windows.Forms.Label();
            this.txt_folderName = new System.Windows.Forms.TextBox();
            this.lbl_className = new System.Windows.Forms.Label();
            this.btn_folderName = new System.Windows.Forms.Button();
            this.btn_className = new System.Windows.Forms.Button();
            this.lbl_reqFolderName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_FolderName = new System.Windows.Forms.Label();
            this.panel_viewDoc = new System.Windows.Forms.Panel();
            this.debenuPDFViewer = new AxDPVActiveXLib.AxDPVActiveX();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Back = new System.Windows.Forms.ToolStripButton();
            this.btn_Next = new System.Windows.Forms.ToolStripButton();
            this.tbx_pageIndex = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.lbl_PageCount = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomin = new System.Windows.Forms.ToolStripButton();
            this.zoomout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tssb_rotate = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmi_all = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_currentPage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsl_pagesS = new System.Windows.Forms.ToolStripLabel();
            this.tsl_totalPages = new System.Windows.Forms.ToolStripLabel();
            this.tsb_view = new System.Windows.Forms.ToolStripButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.toolTipCal = new System.Windows.Forms.ToolTip(this.components);
            this.radDock1 = new Telerik.WinControls.UI.Docking.RadDock();
            this.toolWindow2 = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnl_NewVersionOptions = new System.Windows.Forms.Panel();
            this.gbx_NewVersion = new System.Windows.Forms.GroupBox();
            this.rbtn_DeletePage = new System.Windows.Forms.RadioButton();
            this.rbtn_AddPages = new System.Windows.Forms.RadioButton();
            this.rbtn_ChangeDoc = new System.Windows.Forms.RadioButton();
            this.toolTabStrip1 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.toolWindow1 = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.pnl_MediaViewer = new System.Windows.Forms.Panel();
            this.WM_Player = new AxWMPLib.AxWindowsMediaPlayer();
            this.toolTabStrip3 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            this.ts_Scanner = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsb_Feeder = new System.Windows.Forms.ToolStripButton();
            this.tsb_Flat = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_ScannerSettings = new System.Windows.Forms.ToolStripButton();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.ConvertingWorker = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this._SaveWorker = new System.ComponentModel.BackgroundWorker();
            this._DataWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.rgv_addField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgv_addField.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).BeginInit();
            this.msrp_contentToolBar.SuspendLayout();
            this.pnl_statusBar.SuspendLayout();
            this.pnl_NextPrev.SuspendLayout();
            this.panel4.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.gbx_docInfo.SuspendLayout();
            this.panel_viewDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.debenuPDFViewer)).BeginInit();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radDock1)).BeginInit();
            this.radDock1.SuspendLayout();
            this.toolWindow2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnl_NewVersionOptions.SuspendLayout();
            this.gbx_NewVersion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip1)).BeginInit();
            this.toolTabStrip1.SuspendLayout();
            this.toolWindow1.SuspendLayout();
            this.pnl_MediaViewer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WM_Player)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip3)).BeginInit();
            this.toolTabStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
            this.ts_Scanner.SuspendLayout();
            this.SuspendLayout();
            // 
            // rgv_addField
            // 
            resources.ApplyResources(this.rgv_addField, "rgv_addField");
            this.rgv_addField.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(245)))));
            this.rgv_addField.Cursor = System.Windows.Forms.Cursors.Default;
            this.rgv_addField.ForeColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.rgv_addField.MasterTemplate.AllowAddNewRow = false;
            this.rgv_addField.MasterTemplate.AllowDeleteRow = false;
            this.rgv_addField.MasterTemplate.AutoGenerateColumns = false;
            this.rgv_addField.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            column1.EnableExpressionEditor = false;
            column1.Name = "Number";
            column1.ReadOnly = true;
            column1.SortOrder = Telerik.WinControls.UI.RadSortOrder.Ascending;
            column1.Width = 28;
            column2.Name = "Field";
            column2.ReadOnly = true;
            column2.Width = 110;
            column3.Name = "Value";
            column3.Width = 149;
            column4.IsVisible = false;
            column4.Name = "sugested";
            column4.ReadOnly = true;
            column4.Width = 47;
            column5.IsVisible = false;
            column5.Name = "GetSuggested";
            column5.Width = 75;
            this.rgv_addField.MasterTemplate.Columns.Add(column1);
            this.rgv_addField.MasterTemplate.Columns.Add(column2);
            this.rgv_addField.MasterTemplate.Columns.Add(column3);
            this.rgv_addField.MasterTemplate.Columns.Add(column4);
            this.rgv_addField.MasterTemplate.Columns.Add(column5);
            this.rgv_addField.MasterTemplate.ShowFilteringRow = false;
            sortDescriptor1.PropertyName = "Number";
            sortDescriptor2.Direction = System.ComponentModel.ListSortDirection.Descending;
            sortDescriptor2.PropertyName = "DrawField";
            this.rgv_addField.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] {
            sortDescriptor1,
            sortDescriptor2});
            this.rgv_addField.Name = "rgv_addField";
            // 
            // 
            // 
            this.rgv_addField.RootElement.AccessibleDescription = resources.GetString("rgv_addField.RootElement.AccessibleDescription");
            this.rgv_addField.RootElement.AccessibleName = resources.GetString("rgv_addField.RootElement.AccessibleName");
            this.rgv_addField.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rgv_addField.RootElement.Alignment")));
            this.rgv_addField.RootElement.AngleTransform = ((float)(resources.GetObject("rgv_addField.RootElement.AngleTransform")));
            this.rgv_addField.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.Auto;
            this.rgv_addField.RootElement.FlipText = ((bool)(resources.GetObject("rgv_addField.RootElement.FlipText")));
            this.rgv_addField.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rgv_addField.RootElement.Margin")));
            this.rgv_addField.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.rgv_addField.RootElement.Text = resources.GetString("rgv_addField.RootElement.Text");
            this.rgv_addField.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rgv_addField.RootElement.TextOrientation")));
            this.rgv_addField.ShowGroupPanel = false;
            this.rgv_addField.ThemeName = "Office2010Silver";
            this.toolTipCal.SetToolTip(this.rgv_addField, resources.GetString("rgv_addField.ToolTip"));
            this.rgv_addField.EditorRequired += new Telerik.WinControls.UI.EditorRequiredEventHandler(this.rgv_addField_EditorRequired);
            this.rgv_addField.CellBeginEdit += new Telerik.WinControls.UI.GridViewCellCancelEventHandler(this.rgv_addField_CellBeginEdit);
            this.rgv_addField.CellEditorInitialized += new Telerik.WinControls.UI.GridViewCellEventHandler(this.rgv_addField_CellEditorInitialized);
            this.rgv_addField.CellEndEdit += new Telerik.WinControls.UI.GridViewCellEventHandler(this.rgv_addField_CellEndEdit);
            this.rgv_addField.CellValidating += new Telerik.WinControls.UI.CellValidatingEventHandler(this.rgv_addField_CellValidating);
            this.rgv_addField.CellValidated += new Telerik.WinControls.UI.CellValidatedEventHandler(this.rgv_addField_CellValidated);
            this.rgv_addField.SelectionChanged += new System.EventHandler(this.rgv_addField_SelectionChanged);
            this.rgv_addField.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.rgv_addField_CellClick);
            this.rgv_addField.CellValueChanged += new Telerik.WinControls.UI.GridViewCellEventHandler(this.rgv_addField_CellValueChanged);
            this.rgv_addField.CommandCellClick += new Telerik.WinControls.UI.CommandCellClickEventHandler(this.rgv_addField_CommandCellClick);
            this.rgv_addField.Click += new System.EventHandler(this.rgv_addField_Click);
            this.rgv_addField.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rgv_addField_KeyDown);
            this.rgv_addField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rgv_addField_KeyPress);
            // 
            // radGridView1
            // 
            this.radGridView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(245)))));
            resources.ApplyResources(this.radGridView1, "radGridView1");
            this.radGridView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.radGridView1.ForeColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.radGridView1.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            column6.EnableExpressionEditor = false;
            column6.Name = "Number";
            column6.SortOrder = Telerik.WinControls.UI.RadSortOrder.Ascending;
            column6.Width = 25;
            column7.EnableExpressionEditor = false;
            column7.Name = "RecycleBin";
            column7.Width = 34;
            column8.EnableExpressionEditor = false;
            column8.Name = "KeyWord";
            column8.Width = 96;
            this.radGridView1.MasterTemplate.Columns.Add(column6);
            this.radGridView1.MasterTemplate.Columns.Add(column7);
            this.radGridView1.MasterTemplate.Columns.Add(column8);
            this.radGridView1.MasterTemplate.EnableGrouping = false;
            sortDescriptor3.PropertyName = "Number";
            this.radGridView1.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] {
            sortDescriptor3});
            this.radGridView1.Name = "radGridView1";
            // 
            // 
            // 
            this.radGridView1.RootElement.AccessibleDescription = resources.GetString("radGridView1.RootElement.AccessibleDescription");
            this.radGridView1.RootElement.AccessibleName = resources.GetString("radGridView1.RootElement.AccessibleName");
            this.radGridView1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radGridView1.RootElement.Alignment")));
            this.radGridView1.RootElement.AngleTransform = ((float)(resources.GetObject("radGridView1.RootElement.AngleTransform")));
            this.radGridView1.RootElement.FlipText = ((bool)(resources.GetObject("radGridView1.RootElement.FlipText")));
            this.radGridView1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radGridView1.RootElement.Margin")));
            this.radGridView1.RootElement.Text = resources.GetString("radGridView1.RootElement.Text");
            this.radGridView1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radGridView1.RootElement.TextOrientation")));
            this.radGridView1.ThemeName = "Office2010Silver";
            this.toolTipCal.SetToolTip(this.radGridView1, resources.GetString("radGridView1.ToolTip"));
            this.radGridView1.CurrentCellChanged += new Telerik.WinControls.UI.CurrentCellChangedEventHandler(this.radGridView1_CurrentCellChanged);
            this.radGridView1.UserAddingRow += new Telerik.WinControls.UI.GridViewRowCancelEventHandler(this.radGridView1_UserAddingRow);
            this.radGridView1.UserAddedRow += new Telerik.WinControls.UI.GridViewRowEventHandler(this.radGridView1_UserAddedRow);
            this.radGridView1.UserDeletingRow += new Telerik.WinControls.UI.GridViewRowCancelEventHandler(this.radGridView1_UserDeletingRow);
            this.radGridView1.UserDeletedRow += new Telerik.WinControls.UI.GridViewRowEventHandler(this.radGridView1_UserDeletedRow);
            this.radGridView1.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.radGridView1_CellClick);
            this.radGridView1.CellMouseMove += new Telerik.WinControls.UI.CellMouseMoveEventHandler(this.radGridView1_CellMouseMove);
            this.radGridView1.CellValueChanged += new Telerik.WinControls.UI.GridViewCellEventHandler(this.radGridView1_CellValueChanged);
            this.radGridView1.Click += new System.EventHandler(this.radGridView1_Click);
            // 
            // Dialog_Images
            // 
            this.Dialog_Images.FilterIndex = 2;
            // 
            // msrp_contentToolBar
            // 
            this.msrp_contentToolBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            resources.ApplyResources(this.msrp_contentToolBar, "msrp_contentToolBar");
            this.msrp_contentToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Images,
            this.tsmi_PDFDoc,
            this.tsmi_Office,
            this.tsmi_Media,
            this.tsmi_CustomDoc,
            this.tss_AddDoc2,
            this.tsmi_ViewCustom,
            this.tsmi_attaches,
            this.tsmi_AddNewVersion,
            this.tsmi_ViewHistory,
            this.tsmi_Annotations,
            this.tsmi_email,
            this.tsmi_EmailSettings,
            this.tsmi_OdbcSettings,
            this.tsmi_SaveAS,
            this.tsmi_Save,
            this.tsmi_cancel});
            this.msrp_contentToolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.msrp_contentToolBar.Name = "msrp_contentToolBar";
            this.msrp_contentToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.msrp_contentToolBar.ShowItemToolTips = true;
            // 
            // tsmi_Images
            // 
            resources.ApplyResources(this.tsmi_Images, "tsmi_Images");
            this.tsmi_Images.Name = "tsmi_Images";
            this.tsmi_Images.Click += new System.EventHandler(this.tsmi_Images_Click);
            // 
            // tsmi_PDFDoc
            // 
            resources.ApplyResources(this.tsmi_PDFDoc, "tsmi_PDFDoc");
            this.tsmi_PDFDoc.Name = "tsmi_PDFDoc";
            this.tsmi_PDFDoc.Click += new System.EventHandler(this.tsmi_PDFDoc_Click);
            // 
            // tsmi_Office
            // 
            resources.ApplyResources(this.tsmi_Office, "tsmi_Office");
            this.tsmi_Office.Name = "tsmi_Office";
            this.tsmi_Office.Click += new System.EventHandler(this.tsmi_Office_Click);
            // 
            // tsmi_Media
            // 
            resources.ApplyResources(this.tsmi_Media, "tsmi_Media");
            this.tsmi_Media.ForeColor = System.Drawing.Color.Black;
            this.tsmi_Media.Name = "tsmi_Media";
            this.tsmi_Media.Click += new System.EventHandler(this.tsmi_Media_Click);
            // 
            // tsmi_CustomDoc
            // 
            this.tsmi_CustomDoc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_CustomFiles,
            this.tsmi_CustomFolders});
            resources.ApplyResources(this.tsmi_CustomDoc, "tsmi_CustomDoc");
            this.tsmi_CustomDoc.Name = "tsmi_CustomDoc";
            // 
            // tsmi_CustomFiles
            // 
            this.tsmi_CustomFiles.Name = "tsmi_CustomFiles";
            resources.ApplyResources(this.tsmi_CustomFiles, "tsmi_CustomFiles");
            this.tsmi_CustomFiles.Click += new System.EventHandler(this.tsmi_CustomFiles_Click);
            // 
            // tsmi_CustomFolders
            // 
            this.tsmi_CustomFolders.Name = "tsmi_CustomFolders";
            resources.ApplyResources(this.tsmi_CustomFolders, "tsmi_CustomFolders");
            this.tsmi_CustomFolders.Click += new System.EventHandler(this.tsmi_CustomFolders_Click);
            // 
            // tss_AddDoc2
            // 
            this.tss_AddDoc2.Name = "tss_AddDoc2";
            resources.ApplyResources(this.tss_AddDoc2, "tss_AddDoc2");
            // 
            // tsmi_ViewCustom
            // 
            resources.ApplyResources(this.tsmi_ViewCustom, "tsmi_ViewCustom");
            this.tsmi_ViewCustom.ForeColor = System.Drawing.Color.Black;
            this.tsmi_ViewCustom.Name = "tsmi_ViewCustom";
            this.tsmi_ViewCustom.Click += new System.EventHandler(this.tsmi_ViewCustom_Click);
            // 
            // tsmi_attaches
            // 
            resources.ApplyResources(this.tsmi_attaches, "tsmi_attaches");
            this.tsmi_attaches.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.tsmi_attaches.Name = "tsmi_attaches";
            this.tsmi_attaches.Click += new System.EventHandler(this.tsmi_attaches_Click);
            // 
            // tsmi_AddNewVersion
            // 
            this.tsmi_AddNewVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            resources.ApplyResources(this.tsmi_AddNewVersion, "tsmi_AddNewVersion");
            this.tsmi_AddNewVersion.Name = "tsmi_AddNewVersion";
            this.tsmi_AddNewVersion.Click += new System.EventHandler(this.tsmi_AddNewVersion_Click);
            // 
            // tsmi_ViewHistory
            // 
            resources.ApplyResources(this.tsmi_ViewHistory, "tsmi_ViewHistory");
            this.tsmi_ViewHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.tsmi_ViewHistory.Name = "tsmi_ViewHistory";
            // 
            // tsmi_Annotations
            // 
            this.tsmi_Annotations.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tsmi_Annotations, "tsmi_Annotations");
            this.tsmi_Annotations.Name = "tsmi_Annotations";
            this.tsmi_Annotations.Click += new System.EventHandler(this.tsmi_Annotations_Click);
            // 
            // tsmi_email
            // 
            this.tsmi_email.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tsmi_email, "tsmi_email");
            this.tsmi_email.Name = "tsmi_email";
            this.tsmi_email.Click += new System.EventHandler(this.tsmi_email_Click);
            // 
            // tsmi_EmailSettings
            // 
            resources.ApplyResources(this.tsmi_EmailSettings, "tsmi_EmailSettings");
            this.tsmi_EmailSettings.ForeColor = System.Drawing.Color.Black;
            this.tsmi_EmailSettings.Name = "tsmi_EmailSettings";
            this.tsmi_EmailSettings.Padding = new System.Windows.Forms.Padding(4, 12, 4, 0);
            this.tsmi_EmailSettings.Click += new System.EventHandler(this.tsmi_EmailSettings_Click);
            // 
            // tsmi_OdbcSettings
            // 
            this.tsmi_OdbcSettings.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tsmi_OdbcSettings, "tsmi_OdbcSettings");
            this.tsmi_OdbcSettings.Name = "tsmi_OdbcSettings";
            this.tsmi_OdbcSettings.Click += new System.EventHandler(this.tsmi_OdbcSettings_Click);
            // 
            // tsmi_SaveAS
            // 
            this.tsmi_SaveAS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_SavePDF,
            this.tsmi_SaveOriginal});
            resources.ApplyResources(this.tsmi_SaveAS, "tsmi_SaveAS");
            this.tsmi_SaveAS.Name = "tsmi_SaveAS";
            // 
            // tsmi_SavePDF
            // 
            this.tsmi_SavePDF.Name = "tsmi_SavePDF";
            resources.ApplyResources(this.tsmi_SavePDF, "tsmi_SavePDF");
            this.tsmi_SavePDF.Click += new System.EventHandler(this.tsmi_PDF_Click);
            // 
            // tsmi_SaveOriginal
            // 
            this.tsmi_SaveOriginal.Name = "tsmi_SaveOriginal";
            resources.ApplyResources(this.tsmi_SaveOriginal, "tsmi_SaveOriginal");
            this.tsmi_SaveOriginal.Click += new System.EventHandler(this.tsmi_saveOrigin_Click);
            // 
            // tsmi_Save
            // 
            resources.ApplyResources(this.tsmi_Save, "tsmi_Save");
            this.tsmi_Save.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.tsmi_Save.Name = "tsmi_Save";
            this.tsmi_Save.Click += new System.EventHandler(this.tsb_Save_Click);
            // 
            // tsmi_cancel
            // 
            resources.ApplyResources(this.tsmi_cancel, "tsmi_cancel");
            this.tsmi_cancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.tsmi_cancel.Name = "tsmi_cancel";
            this.tsmi_cancel.Click += new System.EventHandler(this.tsmi_cancel_Click);
            // 
            // pnl_statusBar
            // 
            this.pnl_statusBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.pnl_statusBar.Controls.Add(this.pnl_NextPrev);
            this.pnl_statusBar.Controls.Add(this.menuStrip1);
            this.pnl_statusBar.Controls.Add(this.label4);
            this.pnl_statusBar.Controls.Add(this.label3);
            this.pnl_statusBar.Controls.Add(this.lbl_status);
            this.pnl_statusBar.Controls.Add(this.label2);
            this.pnl_statusBar.Controls.Add(this.rtbx_docDesc);
            this.pnl_statusBar.Controls.Add(this.ckb_empty);
            resources.ApplyResources(this.pnl_statusBar, "pnl_statusBar");
            this.pnl_statusBar.Name = "pnl_statusBar";
            // 
            // pnl_NextPrev
            // 
            this.pnl_NextPrev.Controls.Add(this.Cbx_EditAutofield);
            this.pnl_NextPrev.Controls.Add(this.panel4);
            this.pnl_NextPrev.Controls.Add(this.btn_prevclass);
            this.pnl_NextPrev.Controls.Add(this.btn_nextclass);
            resources.ApplyResources(this.pnl_NextPrev, "pnl_NextPrev");
            this.pnl_NextPrev.Name = "pnl_NextPrev";
            // 
            // Cbx_EditAutofield
            // 
            resources.ApplyResources(this.Cbx_EditAutofield, "Cbx_EditAutofield");
            this.Cbx_EditAutofield.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Cbx_EditAutofield.Name = "Cbx_EditAutofield";
            this.Cbx_EditAutofield.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.SaveProgBar);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // SaveProgBar
            // 
            this.SaveProgBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(243)))));
            resources.ApplyResources(this.SaveProgBar, "SaveProgBar");
            this.SaveProgBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.SaveProgBar.Name = "SaveProgBar";
            this.SaveProgBar.Step = 1;
            // 
            // btn_prevclass
            // 
            resources.ApplyResources(this.btn_prevclass, "btn_prevclass");
            this.btn_prevclass.Name = "btn_prevclass";
            this.toolTipCal.SetToolTip(this.btn_prevclass, resources.GetString("btn_prevclass.ToolTip"));
            this.btn_prevclass.UseVisualStyleBackColor = true;
            this.btn_prevclass.MouseEnter += new System.EventHandler(this.tmsi_prevclass_MouseEnter);
            this.btn_prevclass.MouseLeave += new System.EventHandler(this.tmsi_prevclass_MouseLeave);
            // 
            // btn_nextclass
            // 
            resources.ApplyResources(this.btn_nextclass, "btn_nextclass");
            this.btn_nextclass.Name = "btn_nextclass";
            this.toolTipCal.SetToolTip(this.btn_nextclass, resources.GetString("btn_nextclass.ToolTip"));
            this.btn_nextclass.UseVisualStyleBackColor = true;
            this.btn_nextclass.MouseEnter += new System.EventHandler(this.tmsi_prevclass_MouseEnter);
            this.btn_nextclass.MouseLeave += new System.EventHandler(this.tmsi_prevclass_MouseLeave);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmsi_nextclasss,
            this.tmsi_prevclasss});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.ShowItemToolTips = true;
            // 
            // tmsi_nextclasss
            // 
            resources.ApplyResources(this.tmsi_nextclasss, "tmsi_nextclasss");
            this.tmsi_nextclasss.ForeColor = System.Drawing.Color.White;
            this.tmsi_nextclasss.Name = "tmsi_nextclasss";
            this.tmsi_nextclasss.MouseEnter += new System.EventHandler(this.tmsi_prevclass_MouseEnter);
            this.tmsi_nextclasss.MouseLeave += new System.EventHandler(this.tmsi_prevclass_MouseLeave);
            // 
            // tmsi_prevclasss
            // 
            this.tmsi_prevclasss.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tmsi_prevclasss, "tmsi_prevclasss");
            this.tmsi_prevclasss.ForeColor = System.Drawing.Color.White;
            this.tmsi_prevclasss.Name = "tmsi_prevclasss";
            this.tmsi_prevclasss.MouseEnter += new System.EventHandler(this.tmsi_prevclass_MouseEnter);
            this.tmsi_prevclasss.MouseLeave += new System.EventHandler(this.tmsi_prevclass_MouseLeave);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // lbl_status
            // 
            resources.ApplyResources(this.lbl_status, "lbl_status");
            this.lbl_status.ForeColor = System.Drawing.Color.White;
            this.lbl_status.Name = "lbl_status";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.UseWaitCursor = true;
            // 
            // rtbx_docDesc
            // 
            resources.ApplyResources(this.rtbx_docDesc, "rtbx_docDesc");
            this.rtbx_docDesc.ForeColor = System.Drawing.Color.Black;
            this.rtbx_docDesc.Name = "rtbx_docDesc";
            this.rtbx_docDesc.MouseEnter += new System.EventHandler(this.txt_folderName_MouseEnter);
            this.rtbx_docDesc.MouseLeave += new System.EventHandler(this.txt_folderName_MouseLeave);
            // 
            // ckb_empty
            // 
            resources.ApplyResources(this.ckb_empty, "ckb_empty");
            this.ckb_empty.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ckb_empty.Name = "ckb_empty";
            this.ckb_empty.UseVisualStyleBackColor = true;
            this.ckb_empty.CheckedChanged += new System.EventHandler(this.ckb_empty_CheckedChanged);
            // 
            // gbx_docInfo
            // 
            resources.ApplyResources(this.gbx_docInfo, "gbx_docInfo");
            this.gbx_docInfo.Controls.Add(this.lbl_DocSize);
            this.gbx_docInfo.Controls.Add(this.lbl_DocType);
            this.gbx_docInfo.Controls.Add(this.tbx_DocSize);
            this.gbx_docInfo.Controls.Add(this.tbx_DocType);
            this.gbx_docInfo.Controls.Add(this.tbx_EntryTime);
            this.gbx_docInfo.Controls.Add(this.lbl_EntryTime);
            this.gbx_docInfo.Controls.Add(this.tbx_EntryDate);
            this.gbx_docInfo.Controls.Add(this.lbl_EntryDate);
            this.gbx_docInfo.Controls.Add(this.tbx_UserName);
            this.gbx_docInfo.Controls.Add(this.lbl_UserName);
            this.gbx_docInfo.Controls.Add(this.lbl_reqRightName);
            this.gbx_docInfo.Controls.Add(this.tbx_className);
            this.gbx_docInfo.Controls.Add(this.txt_docName);
            this.gbx_docInfo.Controls.Add(this.lbl_reqClassName);
            this.gbx_docInfo.Controls.Add(this.txt_folderName);
            this.gbx_docInfo.Controls.Add(this.lbl_className);
            this.gbx_docInfo.Controls.Add(this.btn_folderName);
            this.gbx_docInfo.Controls.Add(this.btn_className);
            this.gbx_docInfo.Controls.Add(this.lbl_reqFolderName);
            this.gbx_docInfo.Controls.Add(this.label1);
            this.gbx_docInfo.Controls.Add(this.lbl_FolderName);
            this.gbx_docInfo.ForeColor = System.Drawing.Color.Black;
            this.gbx_docInfo.Name = "gbx_docInfo";
            this.gbx_docInfo.TabStop = false;
            this.gbx_docInfo.Enter += new System.EventHandler(this.gbx_docInfo_Enter);
            // 
            // lbl_DocSize
            // 
            resources.ApplyResources(this.lbl_DocSize, "lbl_DocSize");
            this.lbl_DocSize.Name = "lbl_DocSize";
            this.lbl_DocSize.UseWaitCursor = true;
            // 
            // lbl_DocType
            // 
            resources.ApplyResources(this.lbl_DocType, "lbl_DocType");
            this.lbl_DocType.Name = "lbl_DocType";
            this.lbl_DocType.UseWaitCursor = true;
            // 
            // tbx_DocSize
            // 
            resources.ApplyResources(this.tbx_DocSize, "tbx_DocSize");
            this.tbx_DocSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(243)))));
            this.tbx_DocSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbx_DocSize.ForeColor = System.Drawing.Color.Black;
            this.tbx_DocSize.Name = "tbx_DocSize";
            // 
            // tbx_DocType
            // 
            resources.ApplyResources(this.tbx_DocType, "tbx_DocType");
            this.tbx_DocType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(243)))));
            this.tbx_DocType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbx_DocType.ForeColor = System.Drawing.Color.Black;
            this.tbx_DocType.Name = "tbx_DocType";
            // 
            // tbx_EntryTime
            // 
            resources.ApplyResources(this.tbx_EntryTime, "tbx_EntryTime");
            this.tbx_EntryTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(243)))));
            this.tbx_EntryTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbx_EntryTime.ForeColor = System.Drawing.Color.Black;
            this.tbx_EntryTime.Name = "tbx_EntryTime";
            this.toolTipCal.SetToolTip(this.tbx_EntryTime, resources.GetString("tbx_EntryTime.ToolTip"));
            // 
            // lbl_EntryTime
            // 
            resources.ApplyResources(this.lbl_EntryTime, "lbl_EntryTime");
            this.lbl_EntryTime.Name = "lbl_EntryTime";
            this.lbl_EntryTime.UseWaitCursor = true;
            // 
            // tbx_EntryDate
            // 
            resources.ApplyResources(this.tbx_EntryDate, "tbx_EntryDate");
            this.tbx_EntryDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(243)))));
            this.tbx_EntryDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbx_EntryDate.ForeColor = System.Drawing.Color.Black;
            this.tbx_EntryDate.Name = "tbx_EntryDate";
            this.toolTipCal.SetToolTip(this.tbx_EntryDate, resources.GetString("tbx_EntryDate.ToolTip"));
            // 
            // lbl_EntryDate
            // 
            resources.ApplyResources(this.lbl_EntryDate, "lbl_EntryDate");
            this.lbl_EntryDate.Name = "lbl_EntryDate";
            this.lbl_EntryDate.UseWaitCursor = true;
            // 
            // tbx_UserName
            // 
            resources.ApplyResources(this.tbx_UserName, "tbx_UserName");
            this.tbx_UserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(243)))));
            this.tbx_UserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbx_UserName.ForeColor = System.Drawing.Color.Black;
            this.tbx_UserName.Name = "tbx_UserName";
            this.toolTipCal.SetToolTip(this.tbx_UserName, resources.GetString("tbx_UserName.ToolTip"));
            // 
            // lbl_UserName
            // 
            resources.ApplyResources(this.lbl_UserName, "lbl_UserName");
            this.lbl_UserName.Name = "lbl_UserName";
            this.lbl_UserName.UseWaitCursor = true;
            // 
            // lbl_reqRightName
            // 
            resources.ApplyResources(this.lbl_reqRightName, "lbl_reqRightName");
            this.lbl_reqRightName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_reqRightName.ForeColor = System.Drawing.Color.Red;
            this.lbl_reqRightName.Name = "lbl_reqRightName";
            // 
            // tbx_className
            // 
            resources.ApplyResources(this.tbx_className, "tbx_className");
            this.tbx_className.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(243)))));
            this.tbx_className.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbx_className.ForeColor = System.Drawing.Color.Black;
            this.tbx_className.Name = "tbx_className";
            this.tbx_className.ReadOnly = true;
            this.tbx_className.MouseEnter += new System.EventHandler(this.txt_folderName_MouseEnter);
            this.tbx_className.MouseLeave += new System.EventHandler(this.txt_folderName_MouseLeave);
            // 
            // txt_docName
            // 
            resources.ApplyResources(this.txt_docName, "txt_docName");
            this.txt_docName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(243)))));
            this.txt_docName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_docName.ForeColor = System.Drawing.Color.Black;
            this.txt_docName.Name = "txt_docName";
            this.toolTipCal.SetToolTip(this.txt_docName, resources.GetString("txt_docName.ToolTip"));
            this.txt_docName.TextChanged += new System.EventHandler(this.txt_docName_TextChanged);
            this.txt_docName.MouseEnter += new System.EventHandler(this.txt_folderName_MouseEnter);
            this.txt_docName.MouseLeave += new System.EventHandler(this.txt_folderName_MouseLeave);
            // 
            // lbl_reqClassName
            // 
            resources.ApplyResources(this.lbl_reqClassName, "lbl_reqClassName");
            this.lbl_reqClassName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_reqClassName.ForeColor = System.Drawing.Color.Red;
            this.lbl_reqClassName.Name = "lbl_reqClassName";
            // 
            // txt_folderName
            // 
            resources.ApplyResources(this.txt_folderName, "txt_folderName");
            this.txt_folderName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(243)))));
            this.txt_folderName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_folderName.ForeColor = System.Drawing.Color.Black;
            this.txt_folderName.Name = "txt_folderName";
            this.txt_folderName.ReadOnly = true;
            this.txt_folderName.MouseEnter += new System.EventHandler(this.txt_folderName_MouseEnter);
            this.txt_folderName.MouseLeave += new System.EventHandler(this.txt_folderName_MouseLeave);
            // 
            // lbl_className
            // 
            resources.ApplyResources(this.lbl_className, "lbl_className");
            this.lbl_className.ForeColor = System.Drawing.Color.Black;
            this.lbl_className.Name = "lbl_className";
            // 
            // btn_folderName
            // 
            resources.ApplyResources(this.btn_folderName, "btn_folderName");
            this.btn_folderName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_folderName.FlatAppearance.BorderSize = 0;
            this.btn_folderName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_folderName.Name = "btn_folderName";
            this.toolTipCal.SetToolTip(this.btn_folderName, resources.GetString("btn_folderName.ToolTip"));
            this.btn_folderName.UseVisualStyleBackColor = false;
            this.btn_folderName.MouseEnter += new System.EventHandler(this.btn_folderName_MouseEnter);
            this.btn_folderName.MouseLeave += new System.EventHandler(this.btn_folderName_MouseLeave);
            // 
            // btn_className
            // 
            resources.ApplyResources(this.btn_className, "btn_className");
            this.btn_className.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_className.FlatAppearance.BorderSize = 0;
            this.btn_className.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_className.Name = "btn_className";
            this.toolTipCal.SetToolTip(this.btn_className, resources.GetString("btn_className.ToolTip"));
            this.btn_className.UseVisualStyleBackColor = false;
            this.btn_className.MouseEnter += new System.EventHandler(this.btn_folderName_MouseEnter);
            this.btn_className.MouseLeave += new System.EventHandler(this.btn_folderName_MouseLeave);
            // 
            // lbl_reqFolderName
            // 
            resources.ApplyResources(this.lbl_reqFolderName, "lbl_reqFolderName");
            this.lbl_reqFolderName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_reqFolderName.ForeColor = System.Drawing.Color.Red;
            this.lbl_reqFolderName.Name = "lbl_reqFolderName";
            this.lbl_reqFolderName.UseWaitCursor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.UseWaitCursor = true;
            // 
            // lbl_FolderName
            // 
            resources.ApplyResources(this.lbl_FolderName, "lbl_FolderName");
            this.lbl_FolderName.ForeColor = System.Drawing.Color.Black;
            this.lbl_FolderName.Name = "lbl_FolderName";
            // 
            // panel_viewDoc
            // 
            resources.ApplyResources(this.panel_viewDoc, "panel_viewDoc");
            this.panel_viewDoc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_viewDoc.Controls.Add(this.debenuPDFViewer);
            this.panel_viewDoc.Controls.Add(this.toolStrip2);
            this.panel_viewDoc.Name = "panel_viewDoc";
            // 
            // debenuPDFViewer
            // 
            resources.ApplyResources(this.debenuPDFViewer, "debenuPDFViewer");
            this.debenuPDFViewer.Name = "debenuPDFViewer";
            this.debenuPDFViewer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("debenuPDFViewer.OcxState")));
            this.toolTipCal.SetToolTip(this.debenuPDFViewer, resources.GetString("debenuPDFViewer.ToolTip"));
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4,
            this.btn_Back,
            this.btn_Next,
            this.tbx_pageIndex,
            this.toolStripLabel1,
            this.lbl_PageCount,
            this.toolStripSeparator5,
            this.zoomin,
            this.zoomout,
            this.toolStripSeparator7,
            this.tssb_rotate,
            this.tsl_pagesS,
            this.tsl_totalPages,
            this.tsb_view});
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // btn_Back
            // 
            resources.ApplyResources(this.btn_Back, "btn_Back");
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Next
            // 
            resources.ApplyResources(this.btn_Next, "btn_Next");
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // tbx_pageIndex
            // 
            this.tbx_pageIndex.Name = "tbx_pageIndex";
            resources.ApplyResources(this.tbx_pageIndex, "tbx_pageIndex");
            this.tbx_pageIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_pageIndex_KeyPress);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // lbl_PageCount
            // 
            this.lbl_PageCount.Name = "lbl_PageCount";
            resources.ApplyResources(this.lbl_PageCount, "lbl_PageCount");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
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
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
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
            // tsb_view
            // 
            resources.ApplyResources(this.tsb_view, "tsb_view");
            this.tsb_view.Name = "tsb_view";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // radDock1
            // 
            this.radDock1.ActiveWindow = this.toolWindow2;
            this.radDock1.Controls.Add(this.toolTabStrip1);
            this.radDock1.Controls.Add(this.toolTabStrip3);
            this.radDock1.Controls.Add(this.documentContainer1);
            resources.ApplyResources(this.radDock1, "radDock1");
            this.radDock1.IsCleanUpTarget = true;
            this.radDock1.MainDocumentContainer = this.documentContainer1;
            this.radDock1.MainDocumentContainerVisible = false;
            this.radDock1.Name = "radDock1";
            // 
            // 
            // 
            this.radDock1.RootElement.AccessibleDescription = resources.GetString("radDock1.RootElement.AccessibleDescription");
            this.radDock1.RootElement.AccessibleName = resources.GetString("radDock1.RootElement.AccessibleName");
            this.radDock1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radDock1.RootElement.Alignment")));
            this.radDock1.RootElement.AngleTransform = ((float)(resources.GetObject("radDock1.RootElement.AngleTransform")));
            this.radDock1.RootElement.FitToSizeMode = Telerik.WinControls.RadFitToSizeMode.FitToParentBounds;
            this.radDock1.RootElement.FlipText = ((bool)(resources.GetObject("radDock1.RootElement.FlipText")));
            this.radDock1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radDock1.RootElement.Margin")));
            this.radDock1.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.radDock1.RootElement.Text = resources.GetString("radDock1.RootElement.Text");
            this.radDock1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radDock1.RootElement.TextOrientation")));
            this.radDock1.SplitterWidth = 3;
            this.radDock1.TabStop = false;
            this.radDock1.ThemeName = "Office2010Silver";
            this.radDock1.Click += new System.EventHandler(this.radDock1_Click);
            this.radDock1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radDock1_KeyDown);
            this.radDock1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radDock1_KeyPress);
            // 
            // toolWindow2
            // 
            this.toolWindow2.Caption = null;
            this.toolWindow2.Controls.Add(this.panel1);
            this.toolWindow2.Controls.Add(this.pnl_NewVersionOptions);
            this.toolWindow2.Controls.Add(this.gbx_docInfo);
            resources.ApplyResources(this.toolWindow2, "toolWindow2");
            this.toolWindow2.Name = "toolWindow2";
            this.toolWindow2.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Floating;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rgv_addField);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radGridView1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // pnl_NewVersionOptions
            // 
            this.pnl_NewVersionOptions.Controls.Add(this.gbx_NewVersion);
            resources.ApplyResources(this.pnl_NewVersionOptions, "pnl_NewVersionOptions");
            this.pnl_NewVersionOptions.Name = "pnl_NewVersionOptions";
            // 
            // gbx_NewVersion
            // 
            this.gbx_NewVersion.Controls.Add(this.rbtn_DeletePage);
            this.gbx_NewVersion.Controls.Add(this.rbtn_AddPages);
            this.gbx_NewVersion.Controls.Add(this.rbtn_ChangeDoc);
            resources.ApplyResources(this.gbx_NewVersion, "gbx_NewVersion");
            this.gbx_NewVersion.ForeColor = System.Drawing.Color.Black;
            this.gbx_NewVersion.Name = "gbx_NewVersion";
            this.gbx_NewVersion.TabStop = false;
            // 
            // rbtn_DeletePage
            // 
            resources.ApplyResources(this.rbtn_DeletePage, "rbtn_DeletePage");
            this.rbtn_DeletePage.Name = "rbtn_DeletePage";
            this.rbtn_DeletePage.TabStop = true;
            this.rbtn_DeletePage.UseVisualStyleBackColor = true;
            this.rbtn_DeletePage.CheckedChanged += new System.EventHandler(this.rbtn_DeletePage_CheckedChanged);
            this.rbtn_DeletePage.Click += new System.EventHandler(this.rbtn_DeletePage_Click);
            // 
            // rbtn_AddPages
            // 
            resources.ApplyResources(this.rbtn_AddPages, "rbtn_AddPages");
            this.rbtn_AddPages.Name = "rbtn_AddPages";
            this.rbtn_AddPages.TabStop = true;
            this.rbtn_AddPages.UseVisualStyleBackColor = true;
            this.rbtn_AddPages.Click += new System.EventHandler(this.rbtn_AddPages_Click);
            // 
            // rbtn_ChangeDoc
            // 
            resources.ApplyResources(this.rbtn_ChangeDoc, "rbtn_ChangeDoc");
            this.rbtn_ChangeDoc.Name = "rbtn_ChangeDoc";
            this.rbtn_ChangeDoc.TabStop = true;
            this.rbtn_ChangeDoc.UseVisualStyleBackColor = true;
            this.rbtn_ChangeDoc.CheckedChanged += new System.EventHandler(this.rbtn_ChangeDoc_CheckedChanged);
            this.rbtn_ChangeDoc.TextChanged += new System.EventHandler(this.rbtn_ChangeDoc_TextChanged);
            this.rbtn_ChangeDoc.Click += new System.EventHandler(this.rbtn_ChangeDoc_Click);
            // 
            // toolTabStrip1
            // 
            this.toolTabStrip1.CanUpdateChildIndex = true;
            this.toolTabStrip1.Controls.Add(this.toolWindow1);
            resources.ApplyResources(this.toolTabStrip1, "toolTabStrip1");
            this.toolTabStrip1.Name = "toolTabStrip1";
            // 
            // 
            // 
            this.toolTabStrip1.RootElement.AccessibleDescription = resources.GetString("toolTabStrip1.RootElement.AccessibleDescription");
            this.toolTabStrip1.RootElement.AccessibleName = resources.GetString("toolTabStrip1.RootElement.AccessibleName");
            this.toolTabStrip1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("toolTabStrip1.RootElement.Alignment")));
            this.toolTabStrip1.RootElement.AngleTransform = ((float)(resources.GetObject("toolTabStrip1.RootElement.AngleTransform")));
            this.toolTabStrip1.RootElement.FlipText = ((bool)(resources.GetObject("toolTabStrip1.RootElement.FlipText")));
            this.toolTabStrip1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip1.RootElement.Margin")));
            this.toolTabStrip1.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.toolTabStrip1.RootElement.Text = resources.GetString("toolTabStrip1.RootElement.Text");
            this.toolTabStrip1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("toolTabStrip1.RootElement.TextOrientation")));
            this.toolTabStrip1.SelectedIndex = 0;
            this.toolTabStrip1.SizeInfo.AbsoluteSize = new System.Drawing.Size(515, 200);
            this.toolTabStrip1.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0.01618707F, 0F);
            this.toolTabStrip1.SizeInfo.SplitterCorrection = new System.Drawing.Size(330, 0);
            this.toolTabStrip1.TabStop = false;
            this.toolTabStrip1.ThemeName = "Office2010Silver";
            // 
            // toolWindow1
            // 
            this.toolWindow1.Caption = null;
            this.toolWindow1.Controls.Add(this.pnl_MediaViewer);
            this.toolWindow1.Controls.Add(this.panel_viewDoc);
            resources.ApplyResources(this.toolWindow1, "toolWindow1");
            this.toolWindow1.Name = "toolWindow1";
            this.toolWindow1.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Floating;
            // 
            // pnl_MediaViewer
            // 
            this.pnl_MediaViewer.BackColor = System.Drawing.Color.White;
            this.pnl_MediaViewer.Controls.Add(this.WM_Player);
            resources.ApplyResources(this.pnl_MediaViewer, "pnl_MediaViewer");
            this.pnl_MediaViewer.Name = "pnl_MediaViewer";
            // 
            // WM_Player
            // 
            resources.ApplyResources(this.WM_Player, "WM_Player");
            this.WM_Player.Name = "WM_Player";
            this.WM_Player.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("WM_Player.OcxState")));
            // 
            // toolTabStrip3
            // 
            this.toolTabStrip3.AutoHidePosition = Telerik.WinControls.UI.Docking.AutoHidePosition.Right;
            this.toolTabStrip3.CanUpdateChildIndex = true;
            this.toolTabStrip3.Controls.Add(this.toolWindow2);
            resources.ApplyResources(this.toolTabStrip3, "toolTabStrip3");
            this.toolTabStrip3.Name = "toolTabStrip3";
            // 
            // 
            // 
            this.toolTabStrip3.RootElement.AccessibleDescription = resources.GetString("toolTabStrip3.RootElement.AccessibleDescription");
            this.toolTabStrip3.RootElement.AccessibleName = resources.GetString("toolTabStrip3.RootElement.AccessibleName");
            this.toolTabStrip3.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("toolTabStrip3.RootElement.Alignment")));
            this.toolTabStrip3.RootElement.AngleTransform = ((float)(resources.GetObject("toolTabStrip3.RootElement.AngleTransform")));
            this.toolTabStrip3.RootElement.FlipText = ((bool)(resources.GetObject("toolTabStrip3.RootElement.FlipText")));
            this.toolTabStrip3.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip3.RootElement.Margin")));
            this.toolTabStrip3.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.toolTabStrip3.RootElement.Text = resources.GetString("toolTabStrip3.RootElement.Text");
            this.toolTabStrip3.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("toolTabStrip3.RootElement.TextOrientation")));
            this.toolTabStrip3.SelectedIndex = 0;
            this.toolTabStrip3.SizeInfo.AbsoluteSize = new System.Drawing.Size(490, 200);
            this.toolTabStrip3.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(-0.01618704F, 0F);
            this.toolTabStrip3.SizeInfo.SplitterCorrection = new System.Drawing.Size(321, 0);
            this.toolTabStrip3.TabStop = false;
            this.toolTabStrip3.ThemeName = "Office2010Silver";
            // 
            // documentContainer1
            // 
            this.documentContainer1.Collapsed = true;
            this.documentContainer1.Name = "documentContainer1";
            // 
            // 
            // 
            this.documentContainer1.RootElement.AccessibleDescription = resources.GetString("documentContainer1.RootElement.AccessibleDescription");
            this.documentContainer1.RootElement.AccessibleName = resources.GetString("documentContainer1.RootElement.AccessibleName");
            this.documentContainer1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("documentContainer1.RootElement.Alignment")));
            this.documentContainer1.RootElement.AngleTransform = ((float)(resources.GetObject("documentContainer1.RootElement.AngleTransform")));
            this.documentContainer1.RootElement.FlipText = ((bool)(resources.GetObject("documentContainer1.RootElement.FlipText")));
            this.documentContainer1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("documentContainer1.RootElement.Margin")));
            this.documentContainer1.RootElement.Text = resources.GetString("documentContainer1.RootElement.Text");
            this.documentContainer1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("documentContainer1.RootElement.TextOrientation")));
            this.documentContainer1.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            this.documentContainer1.SplitterWidth = 3;
            resources.ApplyResources(this.documentContainer1, "documentContainer1");
            this.documentContainer1.ThemeName = "Office2010Silver";
            // 
            // ts_Scanner
            // 
            this.ts_Scanner.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.tsb_Feeder,
            this.tsb_Flat,
            this.toolStripSeparator1,
            this.tsb_ScannerSettings});
            resources.ApplyResources(this.ts_Scanner, "ts_Scanner");
            this.ts_Scanner.Name = "ts_Scanner";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // tsb_Feeder
            // 
            this.tsb_Feeder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_Feeder.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tsb_Feeder, "tsb_Feeder");
            this.tsb_Feeder.Name = "tsb_Feeder";
            this.tsb_Feeder.Click += new System.EventHandler(this.tsbi_feeder_Click);
            this.tsb_Feeder.MouseEnter += new System.EventHandler(this.tsb_Flat_MouseEnter);
            this.tsb_Feeder.MouseLeave += new System.EventHandler(this.tsb_Flat_MouseLeave);
            // 
            // tsb_Flat
            // 
            this.tsb_Flat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_Flat.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tsb_Flat, "tsb_Flat");
            this.tsb_Flat.Name = "tsb_Flat";
            this.tsb_Flat.Click += new System.EventHandler(this.tsbi_flat_Click);
            this.tsb_Flat.MouseEnter += new System.EventHandler(this.tsb_Flat_MouseEnter);
            this.tsb_Flat.MouseLeave += new System.EventHandler(this.tsb_Flat_MouseLeave);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.ForeColor = System.Drawing.Color.Black;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsb_ScannerSettings
            // 
            this.tsb_ScannerSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_ScannerSettings.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tsb_ScannerSettings, "tsb_ScannerSettings");
            this.tsb_ScannerSettings.Name = "tsb_ScannerSettings";
            this.tsb_ScannerSettings.Click += new System.EventHandler(this.tsmi_ScannerSetings_Click);
            this.tsb_ScannerSettings.MouseEnter += new System.EventHandler(this.tsb_Flat_MouseEnter);
            this.tsb_ScannerSettings.MouseLeave += new System.EventHandler(this.tsb_Flat_MouseLeave);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.WorkerReportsProgress = true;
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker2_ProgressChanged);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // ConvertingWorker
            // 
            this.ConvertingWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ConvertingWorker_DoWork);
            this.ConvertingWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ConvertingWorker_RunWorkerCompleted);
            // 
            // _SaveWorker
            // 
            this._SaveWorker.WorkerReportsProgress = true;
            this._SaveWorker.WorkerSupportsCancellation = true;
            this._SaveWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._SaveWorker_DoWork);
            this._SaveWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this._SaveWorker_ProgressChanged);
            this._SaveWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._SaveWorker_RunWorkerCompleted);
            // 
            // _DataWorker
            // 
            this._DataWorker.WorkerReportsProgress = true;
            this._DataWorker.WorkerSupportsCancellation = true;
            this._DataWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._DataWorker_DoWork);
            this._DataWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._DataWorker_RunWorkerCompleted);
            // 
            // ImportDoc
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(245)))));
            this.Controls.Add(this.ts_Scanner);
            this.Controls.Add(this.radDock1);
            this.Controls.Add(this.pnl_statusBar);
            this.Controls.Add(this.msrp_contentToolBar);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.Name = "ImportDoc";
            this.toolTipCal.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.ImportDoc_Load);
            this.Shown += new System.EventHandler(this.ImportDoc_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.rgv_addField.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgv_addField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).EndInit();
            this.msrp_contentToolBar.ResumeLayout(false);
            this.msrp_contentToolBar.PerformLayout();
            this.pnl_statusBar.ResumeLayout(false);
            this.pnl_statusBar.PerformLayout();
            this.pnl_NextPrev.ResumeLayout(false);
            this.pnl_NextPrev.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.gbx_docInfo.ResumeLayout(false);
            this.gbx_docInfo.PerformLayout();
            this.panel_viewDoc.ResumeLayout(false);
            this.panel_viewDoc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.debenuPDFViewer)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radDock1)).EndInit();
            this.radDock1.ResumeLayout(false);
            this.toolWindow2.ResumeLayout(false);
            this.toolWindow2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnl_NewVersionOptions.ResumeLayout(false);
            this.gbx_NewVersion.ResumeLayout(false);
            this.gbx_NewVersion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip1)).EndInit();
            this.toolTabStrip1.ResumeLayout(false);
            this.toolWindow1.ResumeLayout(false);
            this.pnl_MediaViewer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WM_Player)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip3)).EndInit();
            this.toolTabStrip3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
            this.ts_Scanner.ResumeLayout(false);
            this.ts_Scanner.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolTip toolTipCal;
        private AxWMPLib.AxWindowsMediaPlayer WM_Player;
    }
}
