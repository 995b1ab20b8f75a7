namespace CyteRo
{
    partial class frmFeedBackList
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
            this.pnlFillters = new System.Windows.Forms.Panel();
            this.btnShowPnlFillters1 = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnToExcel = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.lblTransDate = new System.Windows.Forms.Label();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.grdMain = new System.Windows.Forms.DataGridView();

            this.pnlFillters.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFillters
            // 
            this.pnlFillters.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.pnlFillters.Controls.Add(this.btnShowPnlFillters1);
            this.pnlFillters.Controls.Add(this.btnPrint);
            this.pnlFillters.Controls.Add(this.btnToExcel);
            this.pnlFillters.Controls.Add(this.btnView);
            this.pnlFillters.Controls.Add(this.btnDelete);
            this.pnlFillters.Location = new System.Drawing.Point(262, 12);
            this.pnlFillters.Name = "pnlFillters";
            this.pnlFillters.Size = new System.Drawing.Size(665, 54);
            this.pnlFillters.TabIndex = 6;
            // 
            // btnShowPnlFillters1
            // 
            this.btnShowPnlFillters1.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnShowPnlFillters1.FlatAppearance.BorderSize = 0;
            this.btnShowPnlFillters1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(175, 183, 1);
            this.btnShowPnlFillters1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 237, 118);
            this.btnShowPnlFillters1.ForeColor = System.Drawing.Color.Black;
            this.btnShowPnlFillters1.Location = new System.Drawing.Point(73, 18);
            this.btnShowPnlFillters1.Name = "btnShowPnlFillters1";
            this.btnShowPnlFillters1.Size = new System.Drawing.Size(75, 23);
            this.btnShowPnlFillters1.TabIndex = 1;
            this.btnShowPnlFillters1.Text = "خيارات الفلترة";
            this.btnShowPnlFillters1.UseVisualStyleBackColor = false;
            this.btnShowPnlFillters1.Visible = false;
            this.btnShowPnlFillters1.Click += new System.EventHandler(this.btnShowPnlFillters_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(175, 183, 1);
            this.btnPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 237, 118);
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.Location = new System.Drawing.Point(154, 18);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.TabStop = false;
            this.btnPrint.Text = "معاينة طباعة";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnToExcel
            // 
            this.btnToExcel.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnToExcel.FlatAppearance.BorderSize = 0;
            this.btnToExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(175, 183, 1);
            this.btnToExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 237, 118);
            this.btnToExcel.ForeColor = System.Drawing.Color.Black;
            this.btnToExcel.Location = new System.Drawing.Point(3, 18);
            this.btnToExcel.Name = "btnToExcel";
            this.btnToExcel.Size = new System.Drawing.Size(75, 23);
            this.btnToExcel.TabIndex = 4;
            this.btnToExcel.TabStop = false;
            this.btnToExcel.Text = "تحويل الى اكسل";
            this.btnToExcel.UseVisualStyleBackColor = false;
            this.btnToExcel.Visible = false;
            this.btnToExcel.Click += new System.EventHandler(this.btnToExcel_Click);
            // 
            // btnView
            // 
            this.btnView.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnView.FlatAppearance.BorderSize = 0;
            this.btnView.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(175, 183, 1);
            this.btnView.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 237, 118);
            this.btnView.ForeColor = System.Drawing.Color.Black;
            this.btnView.Location = new System.Drawing.Point(587, 18);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(75, 23);
            this.btnView.TabIndex = 3;
            this.btnView.Text = "تنفيذ";
            this.btnView.UseVisualStyleBackColor = false;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(175, 183, 1);
            this.btnDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 237, 118);
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.Location = new System.Drawing.Point(474, 18);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(107, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.TabStop = false;
            this.btnDelete.Text = "اعادة تهيئة التقرير";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btndelete_Click);
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.dtpToDate);
            this.GroupBox2.Controls.Add(this.lblTransDate);
            this.GroupBox2.Controls.Add(this.dtpFromDate);
            this.GroupBox2.Location = new System.Drawing.Point(602, 72);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(325, 49);
            this.GroupBox2.TabIndex = 0;
            this.GroupBox2.TabStop = false;
            // 
            // dtpToDate
            // 
            this.dtpToDate.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpToDate.Location = new System.Drawing.Point(37, 17);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(83, 20);
            this.dtpToDate.TabIndex = 1;



            // 
            // lblTransDate
            // 
            this.lblTransDate.BackColor = System.Drawing.Color.Transparent;
            this.lblTransDate.ForeColor = System.Drawing.Color.FromArgb(77, 78, 78);
            this.lblTransDate.Location = new System.Drawing.Point(213, 19);
            this.lblTransDate.Name = "lblTransDate";
            this.lblTransDate.Size = new System.Drawing.Size(100, 23);
            this.lblTransDate.TabIndex = 0;
            this.lblTransDate.Text = "تاريخ ادخال الطلبية";
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFromDate.Location = new System.Drawing.Point(120, 17);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(83, 20);
            this.dtpFromDate.TabIndex = 3;
            this.dtpFromDate.Leave += new System.EventHandler(this.dtpFromDate_Leave);
            // 
            // grdMain
            // 
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Location = new System.Drawing.Point(1, 127);
            this.grdMain.Name = "grdMain";
            this.grdMain.Size = new System.Drawing.Size(926, 396);
            this.grdMain.TabIndex = 7;
            // 
            // frmFeedBackList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.ClientSize = new System.Drawing.Size(935, 532);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.pnlFillters);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmFeedBackList";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowIcon = false;
            this.Text = "متابعة طلباتي";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFeedBackList_FormClosed);
            this.Load += new System.EventHandler(this.frmFeedBackList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmInventoryDetailedReport_KeyDown);
           
            this.pnlFillters.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlFillters;
        private System.Windows.Forms.Button btnShowPnlFillters1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnToExcel;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.GroupBox GroupBox2;
        private System.Windows.Forms.Label lblTransDate;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.DataGridView grdMain;
        private string _haspCode;
        private string _userName;
        private int _userID;
        private string _productName;
        private string _release;
    }
}
