namespace ArchivingIntegrationDll
{
    partial class PrintingSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintingSettings));
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem7 = new Telerik.WinControls.UI.RadListDataItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbx_PageNumber = new System.Windows.Forms.TextBox();
            this.rbtn_SpecificPage = new System.Windows.Forms.RadioButton();
            this.rbtn_CurrentPage = new System.Windows.Forms.RadioButton();
            this.rbtn_allPages = new System.Windows.Forms.RadioButton();
            this.nup_NumberofCopies = new System.Windows.Forms.NumericUpDown();
            this.rddl_Duplex = new Telerik.WinControls.UI.RadDropDownList();
            this.label4 = new System.Windows.Forms.Label();
            this.rddl_PrinterOrientation = new Telerik.WinControls.UI.RadDropDownList();
            this.lbl_Orientation = new System.Windows.Forms.Label();
            this.rddl_PrinterColor = new Telerik.WinControls.UI.RadDropDownList();
            this.lbl_PrinterColor = new System.Windows.Forms.Label();
            this.rddl_PrinterDpi = new Telerik.WinControls.UI.RadDropDownList();
            this.lbl_PrinterDpi = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rddl_PrinterName = new Telerik.WinControls.UI.RadDropDownList();
            this.lbl_PrinterName = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_NumberofCopies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_Duplex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_PrinterOrientation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_PrinterColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_PrinterDpi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_PrinterName)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.nup_NumberofCopies);
            this.groupBox1.Controls.Add(this.rddl_Duplex);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.rddl_PrinterOrientation);
            this.groupBox1.Controls.Add(this.lbl_Orientation);
            this.groupBox1.Controls.Add(this.rddl_PrinterColor);
            this.groupBox1.Controls.Add(this.lbl_PrinterColor);
            this.groupBox1.Controls.Add(this.rddl_PrinterDpi);
            this.groupBox1.Controls.Add(this.lbl_PrinterDpi);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rddl_PrinterName);
            this.groupBox1.Controls.Add(this.lbl_PrinterName);
            this.groupBox1.Controls.Add(this.panel2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbx_PageNumber);
            this.groupBox2.Controls.Add(this.rbtn_SpecificPage);
            this.groupBox2.Controls.Add(this.rbtn_CurrentPage);
            this.groupBox2.Controls.Add(this.rbtn_allPages);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tbx_PageNumber
            // 
            resources.ApplyResources(this.tbx_PageNumber, "tbx_PageNumber");
            this.tbx_PageNumber.Name = "tbx_PageNumber";
            this.tbx_PageNumber.TextChanged += new System.EventHandler(this.tbx_PageNumber_TextChanged);
            // 
            // rbtn_SpecificPage
            // 
            resources.ApplyResources(this.rbtn_SpecificPage, "rbtn_SpecificPage");
            this.rbtn_SpecificPage.Name = "rbtn_SpecificPage";
            this.rbtn_SpecificPage.TabStop = true;
            this.rbtn_SpecificPage.UseVisualStyleBackColor = true;
            this.rbtn_SpecificPage.CheckedChanged += new System.EventHandler(this.RadioButtton_CheckedChanged);
            // 
            // rbtn_CurrentPage
            // 
            resources.ApplyResources(this.rbtn_CurrentPage, "rbtn_CurrentPage");
            this.rbtn_CurrentPage.Name = "rbtn_CurrentPage";
            this.rbtn_CurrentPage.TabStop = true;
            this.rbtn_CurrentPage.UseVisualStyleBackColor = true;
            this.rbtn_CurrentPage.CheckedChanged += new System.EventHandler(this.RadioButtton_CheckedChanged);
            // 
            // rbtn_allPages
            // 
            resources.ApplyResources(this.rbtn_allPages, "rbtn_allPages");
            this.rbtn_allPages.Checked = true;
            this.rbtn_allPages.Name = "rbtn_allPages";
            this.rbtn_allPages.TabStop = true;
            this.rbtn_allPages.UseVisualStyleBackColor = true;
            this.rbtn_allPages.CheckedChanged += new System.EventHandler(this.RadioButtton_CheckedChanged);
            // 
            // nup_NumberofCopies
            // 
            this.nup_NumberofCopies.BackColor = System.Drawing.Color.White;
            this.nup_NumberofCopies.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nup_NumberofCopies, "nup_NumberofCopies");
            this.nup_NumberofCopies.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nup_NumberofCopies.Name = "nup_NumberofCopies";
            this.nup_NumberofCopies.ReadOnly = true;
            this.nup_NumberofCopies.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rddl_Duplex
            // 
            this.rddl_Duplex.AllowShowFocusCues = false;
            this.rddl_Duplex.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.rddl_Duplex, "rddl_Duplex");
            radListDataItem1.Text = "وجه واحد";
            resources.ApplyResources(radListDataItem1, "radListDataItem1");
            radListDataItem2.Text = "وجهين افقي";
            resources.ApplyResources(radListDataItem2, "radListDataItem2");
            radListDataItem3.Text = "وجهين عمودي";
            resources.ApplyResources(radListDataItem3, "radListDataItem3");
            this.rddl_Duplex.Items.Add(radListDataItem1);
            this.rddl_Duplex.Items.Add(radListDataItem2);
            this.rddl_Duplex.Items.Add(radListDataItem3);
            this.rddl_Duplex.Name = "rddl_Duplex";
            this.rddl_Duplex.RootElement.AccessibleDescription = resources.GetString("rddl_Duplex.RootElement.AccessibleDescription");
            this.rddl_Duplex.RootElement.AccessibleName = resources.GetString("rddl_Duplex.RootElement.AccessibleName");
            this.rddl_Duplex.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rddl_Duplex.RootElement.Alignment")));
            this.rddl_Duplex.RootElement.AngleTransform = ((float)(resources.GetObject("rddl_Duplex.RootElement.AngleTransform")));
            this.rddl_Duplex.RootElement.FlipText = ((bool)(resources.GetObject("rddl_Duplex.RootElement.FlipText")));
            this.rddl_Duplex.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rddl_Duplex.RootElement.Margin")));
            this.rddl_Duplex.RootElement.Text = resources.GetString("rddl_Duplex.RootElement.Text");
            this.rddl_Duplex.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rddl_Duplex.RootElement.TextOrientation")));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // rddl_PrinterOrientation
            // 
            this.rddl_PrinterOrientation.AllowShowFocusCues = false;
            this.rddl_PrinterOrientation.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.rddl_PrinterOrientation, "rddl_PrinterOrientation");
            radListDataItem4.Text = "عمودي";
            resources.ApplyResources(radListDataItem4, "radListDataItem4");
            radListDataItem5.Text = "أفقي";
            resources.ApplyResources(radListDataItem5, "radListDataItem5");
            this.rddl_PrinterOrientation.Items.Add(radListDataItem4);
            this.rddl_PrinterOrientation.Items.Add(radListDataItem5);
            this.rddl_PrinterOrientation.Name = "rddl_PrinterOrientation";
            this.rddl_PrinterOrientation.RootElement.AccessibleDescription = resources.GetString("rddl_PrinterOrientation.RootElement.AccessibleDescription");
            this.rddl_PrinterOrientation.RootElement.AccessibleName = resources.GetString("rddl_PrinterOrientation.RootElement.AccessibleName");
            this.rddl_PrinterOrientation.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rddl_PrinterOrientation.RootElement.Alignment")));
            this.rddl_PrinterOrientation.RootElement.AngleTransform = ((float)(resources.GetObject("rddl_PrinterOrientation.RootElement.AngleTransform")));
            this.rddl_PrinterOrientation.RootElement.FlipText = ((bool)(resources.GetObject("rddl_PrinterOrientation.RootElement.FlipText")));
            this.rddl_PrinterOrientation.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rddl_PrinterOrientation.RootElement.Margin")));
            this.rddl_PrinterOrientation.RootElement.Text = resources.GetString("rddl_PrinterOrientation.RootElement.Text");
            this.rddl_PrinterOrientation.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rddl_PrinterOrientation.RootElement.TextOrientation")));
            // 
            // lbl_Orientation
            // 
            resources.ApplyResources(this.lbl_Orientation, "lbl_Orientation");
            this.lbl_Orientation.Name = "lbl_Orientation";
            // 
            // rddl_PrinterColor
            // 
            this.rddl_PrinterColor.AllowShowFocusCues = false;
            this.rddl_PrinterColor.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.rddl_PrinterColor, "rddl_PrinterColor");
            radListDataItem6.Text = "ابيض و اسود";
            resources.ApplyResources(radListDataItem6, "radListDataItem6");
            radListDataItem7.Text = "ملون";
            resources.ApplyResources(radListDataItem7, "radListDataItem7");
            this.rddl_PrinterColor.Items.Add(radListDataItem6);
            this.rddl_PrinterColor.Items.Add(radListDataItem7);
            this.rddl_PrinterColor.Name = "rddl_PrinterColor";
            this.rddl_PrinterColor.RootElement.AccessibleDescription = resources.GetString("rddl_PrinterColor.RootElement.AccessibleDescription");
            this.rddl_PrinterColor.RootElement.AccessibleName = resources.GetString("rddl_PrinterColor.RootElement.AccessibleName");
            this.rddl_PrinterColor.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rddl_PrinterColor.RootElement.Alignment")));
            this.rddl_PrinterColor.RootElement.AngleTransform = ((float)(resources.GetObject("rddl_PrinterColor.RootElement.AngleTransform")));
            this.rddl_PrinterColor.RootElement.FlipText = ((bool)(resources.GetObject("rddl_PrinterColor.RootElement.FlipText")));
            this.rddl_PrinterColor.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rddl_PrinterColor.RootElement.Margin")));
            this.rddl_PrinterColor.RootElement.Text = resources.GetString("rddl_PrinterColor.RootElement.Text");
            this.rddl_PrinterColor.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rddl_PrinterColor.RootElement.TextOrientation")));
            // 
            // lbl_PrinterColor
            // 
            resources.ApplyResources(this.lbl_PrinterColor, "lbl_PrinterColor");
            this.lbl_PrinterColor.Name = "lbl_PrinterColor";
            // 
            // rddl_PrinterDpi
            // 
            this.rddl_PrinterDpi.AllowShowFocusCues = false;
            this.rddl_PrinterDpi.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.rddl_PrinterDpi, "rddl_PrinterDpi");
            this.rddl_PrinterDpi.Name = "rddl_PrinterDpi";
            this.rddl_PrinterDpi.RootElement.AccessibleDescription = resources.GetString("rddl_PrinterDpi.RootElement.AccessibleDescription");
            this.rddl_PrinterDpi.RootElement.AccessibleName = resources.GetString("rddl_PrinterDpi.RootElement.AccessibleName");
            this.rddl_PrinterDpi.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rddl_PrinterDpi.RootElement.Alignment")));
            this.rddl_PrinterDpi.RootElement.AngleTransform = ((float)(resources.GetObject("rddl_PrinterDpi.RootElement.AngleTransform")));
            this.rddl_PrinterDpi.RootElement.FlipText = ((bool)(resources.GetObject("rddl_PrinterDpi.RootElement.FlipText")));
            this.rddl_PrinterDpi.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rddl_PrinterDpi.RootElement.Margin")));
            this.rddl_PrinterDpi.RootElement.Text = resources.GetString("rddl_PrinterDpi.RootElement.Text");
            this.rddl_PrinterDpi.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rddl_PrinterDpi.RootElement.TextOrientation")));
            // 
            // lbl_PrinterDpi
            // 
            resources.ApplyResources(this.lbl_PrinterDpi, "lbl_PrinterDpi");
            this.lbl_PrinterDpi.Name = "lbl_PrinterDpi";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rddl_PrinterName
            // 
            this.rddl_PrinterName.AllowShowFocusCues = false;
            this.rddl_PrinterName.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.rddl_PrinterName, "rddl_PrinterName");
            this.rddl_PrinterName.Name = "rddl_PrinterName";
            this.rddl_PrinterName.RootElement.AccessibleDescription = resources.GetString("rddl_PrinterName.RootElement.AccessibleDescription");
            this.rddl_PrinterName.RootElement.AccessibleName = resources.GetString("rddl_PrinterName.RootElement.AccessibleName");
            this.rddl_PrinterName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rddl_PrinterName.RootElement.Alignment")));
            this.rddl_PrinterName.RootElement.AngleTransform = ((float)(resources.GetObject("rddl_PrinterName.RootElement.AngleTransform")));
            this.rddl_PrinterName.RootElement.FlipText = ((bool)(resources.GetObject("rddl_PrinterName.RootElement.FlipText")));
            this.rddl_PrinterName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rddl_PrinterName.RootElement.Margin")));
            this.rddl_PrinterName.RootElement.Text = resources.GetString("rddl_PrinterName.RootElement.Text");
            this.rddl_PrinterName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rddl_PrinterName.RootElement.TextOrientation")));
            this.rddl_PrinterName.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.rddl_PrinterName_SelectedIndexChanged);
            // 
            // lbl_PrinterName
            // 
            resources.ApplyResources(this.lbl_PrinterName, "lbl_PrinterName");
            this.lbl_PrinterName.Name = "lbl_PrinterName";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_cancel);
            this.panel2.Controls.Add(this.btn_ok);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.UseVisualStyleBackColor = false;
            this.btn_cancel.MouseEnter += new System.EventHandler(this.btn_ok_MouseEnter);
            this.btn_cancel.MouseLeave += new System.EventHandler(this.btn_ok_MouseLeave);
            // 
            // btn_ok
            // 
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_ok.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_ok.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            this.btn_ok.MouseEnter += new System.EventHandler(this.btn_ok_MouseEnter);
            this.btn_ok.MouseLeave += new System.EventHandler(this.btn_ok_MouseLeave);
            // 
            // PrintingSettings
            // 
            this.AcceptButton = this.btn_ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(245)))));
            this.CancelButton = this.btn_cancel;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintingSettings";
            this.Load += new System.EventHandler(this.PrintingSettings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_NumberofCopies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_Duplex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_PrinterOrientation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_PrinterColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_PrinterDpi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddl_PrinterName)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.NumericUpDown nup_NumberofCopies;
        private Telerik.WinControls.UI.RadDropDownList rddl_Duplex;
        private System.Windows.Forms.Label label4;
        private Telerik.WinControls.UI.RadDropDownList rddl_PrinterOrientation;
        private System.Windows.Forms.Label lbl_Orientation;
        private Telerik.WinControls.UI.RadDropDownList rddl_PrinterColor;
        private System.Windows.Forms.Label lbl_PrinterColor;
        private Telerik.WinControls.UI.RadDropDownList rddl_PrinterDpi;
        private System.Windows.Forms.Label lbl_PrinterDpi;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadDropDownList rddl_PrinterName;
        private System.Windows.Forms.Label lbl_PrinterName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbx_PageNumber;
        private System.Windows.Forms.RadioButton rbtn_SpecificPage;
        private System.Windows.Forms.RadioButton rbtn_CurrentPage;
        private System.Windows.Forms.RadioButton rbtn_allPages;
    }
}
