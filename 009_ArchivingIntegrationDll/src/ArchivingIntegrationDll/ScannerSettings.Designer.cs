namespace ArchivingIntegrationDll
{
    partial class ScannerSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScannerSettings));
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            this.pnl_statusBar = new System.Windows.Forms.Panel();
            this.lbl_status = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grbx_ScannSettings = new System.Windows.Forms.GroupBox();
            this.rdsp_PdfRes = new Telerik.WinControls.UI.RadSpinEditor();
            this.pnl_ScannerSettings = new System.Windows.Forms.Panel();
            this.rdsp_Brightness = new Telerik.WinControls.UI.RadSpinEditor();
            this.lbl_ScannerError = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.rddl_ScanningDuplex = new Telerik.WinControls.UI.RadDropDownList();
            this.rddl_ScanerDpi = new Telerik.WinControls.UI.RadDropDownList();
            this.rddl_ScannerColor = new Telerik.WinControls.UI.RadDropDownList();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_Dpi = new System.Windows.Forms.Label();
            this.lbl_ScannerName = new System.Windows.Forms.Label();
            this.rddl_ScannerName = new Telerik.WinControls.UI.RadDropDownList();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_ScanningColor = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_SearchPorts = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbx_timeout = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbx_PortNum = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.rdb_remote = new System.Windows.Forms.RadioButton();
            this.rdb_Local = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.msrp_contentToolBar = new System.Windows.Forms.MenuStrip();
            this.tsmi_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_statusBar.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grbx_ScannSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdsp_PdfRes)).BeginInit();
            this.pnl_ScannerSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdsp_Brightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_ScanningDuplex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_ScanerDpi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_ScannerColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_ScannerName)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.msrp_contentToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_statusBar
            // 
            this.pnl_statusBar.BackColor = System.Drawing.Color.FromArgb(72, 72, 72);
            this.pnl_statusBar.Controls.Add(this.lbl_status);
            resources.ApplyResources(this.pnl_statusBar, "pnl_statusBar");
            this.pnl_statusBar.Name = "pnl_statusBar";
            // 
            // lbl_status
            // 
            resources.ApplyResources(this.lbl_status, "lbl_status");
            this.lbl_status.ForeColor = System.Drawing.Color.White;
            this.lbl_status.Name = "lbl_status";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(255, 250, 245);
            this.panel1.Controls.Add(this.grbx_ScannSettings);
            this.panel1.Controls.Add(this.pnl_statusBar);
            this.panel1.Name = "panel1";
            // 
            // grbx_ScannSettings
            // 
            this.grbx_ScannSettings.Controls.Add(this.rdsp_PdfRes);
            this.grbx_ScannSettings.Controls.Add(this.pnl_ScannerSettings);
            this.grbx_ScannSettings.Controls.Add(this.groupBox1);
            this.grbx_ScannSettings.Controls.Add(this.label9);
            this.grbx_ScannSettings.Controls.Add(this.label8);
            resources.ApplyResources(this.grbx_ScannSettings, "grbx_ScannSettings");
            this.grbx_ScannSettings.Name = "grbx_ScannSettings";
            this.grbx_ScannSettings.TabStop = false;
            // 
            // rdsp_PdfRes
            // 
            resources.ApplyResources(this.rdsp_PdfRes, "rdsp_PdfRes");
            this.rdsp_PdfRes.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.rdsp_PdfRes.Name = "rdsp_PdfRes";
            this.rdsp_PdfRes.RootElement.AccessibleDescription = resources.GetString("rdsp_PdfRes.RootElement.AccessibleDescription");
            this.rdsp_PdfRes.RootElement.AccessibleName = resources.GetString("rdsp_PdfRes.RootElement.AccessibleName");
            this.rdsp_PdfRes.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rdsp_PdfRes.RootElement.Alignment")));
            this.rdsp_PdfRes.RootElement.AngleTransform = ((float)(resources.GetObject("rdsp_PdfRes.RootElement.AngleTransform")));
            this.rdsp_PdfRes.RootElement.FlipText = ((bool)(resources.GetObject("rdsp_PdfRes.RootElement.FlipText")));
            this.rdsp_PdfRes.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rdsp_PdfRes.RootElement.Margin")));
            this.rdsp_PdfRes.RootElement.Text = resources.GetString("rdsp_PdfRes.RootElement.Text");
            this.rdsp_PdfRes.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rdsp_PdfRes.RootElement.TextOrientation")));
            this.rdsp_PdfRes.TabStop = false;
            // 
            // pnl_ScannerSettings
            // 
            resources.ApplyResources(this.pnl_ScannerSettings, "pnl_ScannerSettings");
            this.pnl_ScannerSettings.Controls.Add(this.rdsp_Brightness);
            this.pnl_ScannerSettings.Controls.Add(this.lbl_ScannerError);
            this.pnl_ScannerSettings.Controls.Add(this.label4);
            this.pnl_ScannerSettings.Controls.Add(this.label7);
            this.pnl_ScannerSettings.Controls.Add(this.label1);
            this.pnl_ScannerSettings.Controls.Add(this.label5);
            this.pnl_ScannerSettings.Controls.Add(this.rddl_ScanningDuplex);
            this.pnl_ScannerSettings.Controls.Add(this.rddl_ScanerDpi);
            this.pnl_ScannerSettings.Controls.Add(this.rddl_ScannerColor);
            this.pnl_ScannerSettings.Controls.Add(this.label2);
            this.pnl_ScannerSettings.Controls.Add(this.label3);
            this.pnl_ScannerSettings.Controls.Add(this.lbl_Dpi);
            this.pnl_ScannerSettings.Controls.Add(this.lbl_ScannerName);
            this.pnl_ScannerSettings.Controls.Add(this.rddl_ScannerName);
            this.pnl_ScannerSettings.Controls.Add(this.label6);
            this.pnl_ScannerSettings.Controls.Add(this.lbl_ScanningColor);
            this.pnl_ScannerSettings.Name = "pnl_ScannerSettings";
            // 
            // rdsp_Brightness
            // 
            resources.ApplyResources(this.rdsp_Brightness, "rdsp_Brightness");
            this.rdsp_Brightness.Name = "rdsp_Brightness";
            this.rdsp_Brightness.RootElement.AccessibleDescription = resources.GetString("rdsp_Brightness.RootElement.AccessibleDescription");
            this.rdsp_Brightness.RootElement.AccessibleName = resources.GetString("rdsp_Brightness.RootElement.AccessibleName");
            this.rdsp_Brightness.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rdsp_Brightness.RootElement.Alignment")));
            this.rdsp_Brightness.RootElement.AngleTransform = ((float)(resources.GetObject("rdsp_Brightness.RootElement.AngleTransform")));
            this.rdsp_Brightness.RootElement.FlipText = ((bool)(resources.GetObject("rdsp_Brightness.RootElement.FlipText")));
            this.rdsp_Brightness.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rdsp_Brightness.RootElement.Margin")));
            this.rdsp_Brightness.RootElement.Text = resources.GetString("rdsp_Brightness.RootElement.Text");
            this.rdsp_Brightness.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rdsp_Brightness.RootElement.TextOrientation")));
            this.rdsp_Brightness.TabStop = false;
            // 
            // lbl_ScannerError
            // 
            resources.ApplyResources(this.lbl_ScannerError, "lbl_ScannerError");
            this.lbl_ScannerError.BackColor = System.Drawing.Color.FromArgb(255, 250, 245);
            this.lbl_ScannerError.ForeColor = System.Drawing.Color.Red;
            this.lbl_ScannerError.Name = "lbl_ScannerError";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Name = "label4";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Name = "label7";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // rddl_ScanningDuplex
            // 
            this.rddl_ScanningDuplex.AllowShowFocusCues = false;
            resources.ApplyResources(this.rddl_ScanningDuplex, "rddl_ScanningDuplex");
            this.rddl_ScanningDuplex.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "وجه واحد";
            resources.ApplyResources(radListDataItem1, "radListDataItem1");
            radListDataItem2.Text = "مزدوج (Duplex)";
            resources.ApplyResources(radListDataItem2, "radListDataItem2");
            this.rddl_ScanningDuplex.Items.Add(radListDataItem1);
            this.rddl_ScanningDuplex.Items.Add(radListDataItem2);
            this.rddl_ScanningDuplex.Name = "rddl_ScanningDuplex";
            this.rddl_ScanningDuplex.RootElement.AccessibleDescription = resources.GetString("rddl_ScanningDuplex.RootElement.AccessibleDescription");
            this.rddl_ScanningDuplex.RootElement.AccessibleName = resources.GetString("rddl_ScanningDuplex.RootElement.AccessibleName");
            this.rddl_ScanningDuplex.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rddl_ScanningDuplex.RootElement.Alignment")));
            this.rddl_ScanningDuplex.RootElement.AngleTransform = ((float)(resources.GetObject("rddl_ScanningDuplex.RootElement.AngleTransform")));
            this.rddl_ScanningDuplex.RootElement.FlipText = ((bool)(resources.GetObject("rddl_ScanningDuplex.RootElement.FlipText")));
            this.rddl_ScanningDuplex.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rddl_ScanningDuplex.RootElement.Margin")));
            this.rddl_ScanningDuplex.RootElement.StretchVertically = true;
            this.rddl_ScanningDuplex.RootElement.Text = resources.GetString("rddl_ScanningDuplex.RootElement.Text");
            this.rddl_ScanningDuplex.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rddl_ScanningDuplex.RootElement.TextOrientation")));
            // 
            // rddl_ScanerDpi
            // 
            this.rddl_ScanerDpi.AllowShowFocusCues = false;
            resources.ApplyResources(this.rddl_ScanerDpi, "rddl_ScanerDpi");
            this.rddl_ScanerDpi.Name = "rddl_ScanerDpi";
            this.rddl_ScanerDpi.RootElement.AccessibleDescription = resources.GetString("rddl_ScanerDpi.RootElement.AccessibleDescription");
            this.rddl_ScanerDpi.RootElement.AccessibleName = resources.GetString("rddl_ScanerDpi.RootElement.AccessibleName");
            this.rddl_ScanerDpi.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rddl_ScanerDpi.RootElement.Alignment")));
            this.rddl_ScanerDpi.RootElement.AngleTransform = ((float)(resources.GetObject("rddl_ScanerDpi.RootElement.AngleTransform")));
            this.rddl_ScanerDpi.RootElement.FlipText = ((bool)(resources.GetObject("rddl_ScanerDpi.RootElement.FlipText")));
            this.rddl_ScanerDpi.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rddl_ScanerDpi.RootElement.Margin")));
            this.rddl_ScanerDpi.RootElement.StretchVertically = true;
            this.rddl_ScanerDpi.RootElement.Text = resources.GetString("rddl_ScanerDpi.RootElement.Text");
            this.rddl_ScanerDpi.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rddl_ScanerDpi.RootElement.TextOrientation")));
            // 
            // rddl_ScannerColor
            // 
            this.rddl_ScannerColor.AllowShowFocusCues = false;
            resources.ApplyResources(this.rddl_ScannerColor, "rddl_ScannerColor");
            this.rddl_ScannerColor.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.rddl_ScannerColor.ForeColor = System.Drawing.Color.FromArgb(57, 56, 56);
            radListDataItem3.Text = "أبيض وأسود";
            radListDataItem3.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(radListDataItem3, "radListDataItem3");
            radListDataItem4.Text = "رمادي";
            radListDataItem4.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(radListDataItem4, "radListDataItem4");
            radListDataItem5.Text = "ملون";
            radListDataItem5.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(radListDataItem5, "radListDataItem5");
            this.rddl_ScannerColor.Items.Add(radListDataItem3);
            this.rddl_ScannerColor.Items.Add(radListDataItem4);
            this.rddl_ScannerColor.Items.Add(radListDataItem5);
            this.rddl_ScannerColor.Name = "rddl_ScannerColor";
            this.rddl_ScannerColor.RootElement.AccessibleDescription = resources.GetString("rddl_ScannerColor.RootElement.AccessibleDescription");
            this.rddl_ScannerColor.RootElement.AccessibleName = resources.GetString("rddl_ScannerColor.RootElement.AccessibleName");
            this.rddl_ScannerColor.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rddl_ScannerColor.RootElement.Alignment")));
            this.rddl_ScannerColor.RootElement.AngleTransform = ((float)(resources.GetObject("rddl_ScannerColor.RootElement.AngleTransform")));
            this.rddl_ScannerColor.RootElement.FlipText = ((bool)(resources.GetObject("rddl_ScannerColor.RootElement.FlipText")));
            this.rddl_ScannerColor.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rddl_ScannerColor.RootElement.Margin")));
            this.rddl_ScannerColor.RootElement.StretchVertically = true;
            this.rddl_ScannerColor.RootElement.Text = resources.GetString("rddl_ScannerColor.RootElement.Text");
            this.rddl_ScannerColor.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rddl_ScannerColor.RootElement.TextOrientation")));
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.rddl_ScannerColor.GetChildAt(0))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft")));
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.rddl_ScannerColor.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Name = "label3";
            // 
            // lbl_Dpi
            // 
            resources.ApplyResources(this.lbl_Dpi, "lbl_Dpi");
            this.lbl_Dpi.Name = "lbl_Dpi";
            // 
            // lbl_ScannerName
            // 
            resources.ApplyResources(this.lbl_ScannerName, "lbl_ScannerName");
            this.lbl_ScannerName.Name = "lbl_ScannerName";
            // 
            // rddl_ScannerName
            // 
            this.rddl_ScannerName.AllowShowFocusCues = false;
            resources.ApplyResources(this.rddl_ScannerName, "rddl_ScannerName");
            this.rddl_ScannerName.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.rddl_ScannerName.ForeColor = System.Drawing.Color.FromArgb(57, 56, 56);
            this.rddl_ScannerName.Name = "rddl_ScannerName";
            this.rddl_ScannerName.RootElement.AccessibleDescription = resources.GetString("rddl_ScannerName.RootElement.AccessibleDescription");
            this.rddl_ScannerName.RootElement.AccessibleName = resources.GetString("rddl_ScannerName.RootElement.AccessibleName");
            this.rddl_ScannerName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rddl_ScannerName.RootElement.Alignment")));
            this.rddl_ScannerName.RootElement.AngleTransform = ((float)(resources.GetObject("rddl_ScannerName.RootElement.AngleTransform")));
            this.rddl_ScannerName.RootElement.FlipText = ((bool)(resources.GetObject("rddl_ScannerName.RootElement.FlipText")));
            this.rddl_ScannerName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rddl_ScannerName.RootElement.Margin")));
            this.rddl_ScannerName.RootElement.StretchVertically = true;
            this.rddl_ScannerName.RootElement.Text = resources.GetString("rddl_ScannerName.RootElement.Text");
            this.rddl_ScannerName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rddl_ScannerName.RootElement.TextOrientation")));
            this.rddl_ScannerName.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.rddl_ScannerName_SelectedIndexChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.rddl_ScannerName.GetChildAt(0))).RightToLeft = ((bool)(resources.GetObject("resource.RightToLeft1")));
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.rddl_ScannerName.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Name = "label6";
            // 
            // lbl_ScanningColor
            // 
            resources.ApplyResources(this.lbl_ScanningColor, "lbl_ScanningColor");
            this.lbl_ScanningColor.Name = "lbl_ScanningColor";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btn_SearchPorts);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.tbx_timeout);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.tbx_PortNum);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.rdb_remote);
            this.groupBox1.Controls.Add(this.rdb_Local);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btn_SearchPorts
            // 
            resources.ApplyResources(this.btn_SearchPorts, "btn_SearchPorts");
            this.btn_SearchPorts.Name = "btn_SearchPorts";
            this.btn_SearchPorts.UseVisualStyleBackColor = true;
            this.btn_SearchPorts.Click += new System.EventHandler(this.btn_SearchPorts_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tbx_timeout
            // 
            resources.ApplyResources(this.tbx_timeout, "tbx_timeout");
            this.tbx_timeout.Name = "tbx_timeout";
            this.tbx_timeout.TextChanged += new System.EventHandler(this.tbx_timeout_TextChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // tbx_PortNum
            // 
            resources.ApplyResources(this.tbx_PortNum, "tbx_PortNum");
            this.tbx_PortNum.Name = "tbx_PortNum";
            this.tbx_PortNum.TextChanged += new System.EventHandler(this.tbx_PortNum_TextChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // rdb_remote
            // 
            resources.ApplyResources(this.rdb_remote, "rdb_remote");
            this.rdb_remote.Name = "rdb_remote";
            this.rdb_remote.TabStop = true;
            this.rdb_remote.UseVisualStyleBackColor = true;
            this.rdb_remote.Click += new System.EventHandler(this.rdb_remote_Click);
            // 
            // rdb_Local
            // 
            resources.ApplyResources(this.rdb_Local, "rdb_Local");
            this.rdb_Local.Name = "rdb_Local";
            this.rdb_Local.TabStop = true;
            this.rdb_Local.UseVisualStyleBackColor = true;
            this.rdb_Local.CheckedChanged += new System.EventHandler(this.rdb_Local_CheckedChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // msrp_contentToolBar
            // 
            this.msrp_contentToolBar.BackColor = System.Drawing.Color.FromArgb(238, 237, 237);
            resources.ApplyResources(this.msrp_contentToolBar, "msrp_contentToolBar");
            this.msrp_contentToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Save,
            this.tsmi_cancel});
            this.msrp_contentToolBar.Name = "msrp_contentToolBar";
            this.msrp_contentToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tsmi_Save
            // 
            resources.ApplyResources(this.tsmi_Save, "tsmi_Save");
            this.tsmi_Save.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tsmi_Save.Name = "tsmi_Save";
            this.tsmi_Save.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsmi_cancel
            // 
            resources.ApplyResources(this.tsmi_cancel, "tsmi_cancel");
            this.tsmi_cancel.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tsmi_cancel.Name = "tsmi_cancel";
            this.tsmi_cancel.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // ScannerSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.msrp_contentToolBar);
            this.Name = "ScannerSettings";
            this.Load += new System.EventHandler(this.UserSettings_Load);
            this.Shown += new System.EventHandler(this.ScannerSettings_Shown);
            this.pnl_statusBar.ResumeLayout(false);
            this.pnl_statusBar.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.grbx_ScannSettings.ResumeLayout(false);
            this.grbx_ScannSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdsp_PdfRes)).EndInit();
            this.pnl_ScannerSettings.ResumeLayout(false);
            this.pnl_ScannerSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdsp_Brightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_ScanningDuplex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_ScanerDpi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_ScannerColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_ScannerName)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.msrp_contentToolBar.ResumeLayout(false);
            this.msrp_contentToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnl_statusBar;
        private System.Windows.Forms.Label lbl_status;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MenuStrip msrp_contentToolBar;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Save;
        private System.Windows.Forms.ToolStripMenuItem tsmi_cancel;
        private System.Windows.Forms.GroupBox grbx_ScannSettings;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private Telerik.WinControls.UI.RadDropDownList rddl_ScanningDuplex;
        private Telerik.WinControls.UI.RadDropDownList rddl_ScanerDpi;
        private Telerik.WinControls.UI.RadDropDownList rddl_ScannerColor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbl_Dpi;
        private System.Windows.Forms.Label lbl_ScannerName;
        private Telerik.WinControls.UI.RadDropDownList rddl_ScannerName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl_ScanningColor;
        private System.Windows.Forms.Label lbl_ScannerError;
        private Telerik.WinControls.UI.RadSpinEditor rdsp_Brightness;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadSpinEditor rdsp_PdfRes;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel pnl_ScannerSettings;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbx_timeout;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbx_PortNum;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton rdb_remote;
        private System.Windows.Forms.RadioButton rdb_Local;
        private System.Windows.Forms.Button btn_SearchPorts;
    }
}
