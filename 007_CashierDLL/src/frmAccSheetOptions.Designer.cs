namespace CashierDLL
{
    partial class frmAccSheetOptions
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkCalcCheques = new System.Windows.Forms.CheckBox();
            this.chkChequesDet = new System.Windows.Forms.CheckBox();
            this.chkVoucherDet = new System.Windows.Forms.CheckBox();
            this.chkExeclude = new System.Windows.Forms.CheckBox();
            this.chkAllCurr = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboCurr = new System.Windows.Forms.ComboBox();
            this.dateToDate = new System.Windows.Forms.DateTimePicker();
            this.dateFromDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFromAcc = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtToAcc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSearchTo = new System.Windows.Forms.Button();
            this.btnSearchFrom = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(469, 290);
            this.panel1.TabIndex = 47;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox1.Controls.Add(this.chkCalcCheques);
            this.groupBox1.Controls.Add(this.chkChequesDet);
            this.groupBox1.Controls.Add(this.chkVoucherDet);
            this.groupBox1.Controls.Add(this.btnSearchTo);
            this.groupBox1.Controls.Add(this.btnSearchFrom);
            this.groupBox1.Controls.Add(this.chkExeclude);
            this.groupBox1.Controls.Add(this.chkAllCurr);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.comboCurr);
            this.groupBox1.Controls.Add(this.dateToDate);
            this.groupBox1.Controls.Add(this.dateFromDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtFromAcc);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtToAcc);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox1.Location = new System.Drawing.Point(4, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox1.Size = new System.Drawing.Size(460, 274);
            this.groupBox1.TabIndex = 48;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "خيارات كشف حساب";
            // 
            // chkCalcCheques
            // 
            this.chkCalcCheques.AutoSize = true;
            this.chkCalcCheques.Location = new System.Drawing.Point(194, 208);
            this.chkCalcCheques.Name = "chkCalcCheques";
            this.chkCalcCheques.Size = new System.Drawing.Size(258, 20);
            this.chkCalcCheques.TabIndex = 60;
            this.chkCalcCheques.Text = "إحتساب الرصيد مع الشيكات غير المصروفة";
            this.chkCalcCheques.UseVisualStyleBackColor = true;
            this.chkCalcCheques.Visible = false;
            // 
            // chkChequesDet
            // 
            this.chkChequesDet.AutoSize = true;
            this.chkChequesDet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkChequesDet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.chkChequesDet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.chkChequesDet.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkChequesDet.Location = new System.Drawing.Point(301, 188);
            this.chkChequesDet.Name = "chkChequesDet";
            this.chkChequesDet.Size = new System.Drawing.Size(150, 20);
            this.chkChequesDet.TabIndex = 59;
            this.chkChequesDet.Text = "إظهار تفاصيل الشيكات";
            this.chkChequesDet.UseVisualStyleBackColor = true;
            this.chkChequesDet.Enter += new System.EventHandler(this.chkVoucherDet_Enter);
            // 
            // chkVoucherDet
            // 
            this.chkVoucherDet.AutoSize = true;
            this.chkVoucherDet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkVoucherDet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.chkVoucherDet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.chkVoucherDet.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkVoucherDet.Location = new System.Drawing.Point(308, 154);
            this.chkVoucherDet.Name = "chkVoucherDet";
            this.chkVoucherDet.Size = new System.Drawing.Size(143, 20);
            this.chkVoucherDet.TabIndex = 58;
            this.chkVoucherDet.Text = "إظهار تفاصيل الفواتير";
            this.chkVoucherDet.UseVisualStyleBackColor = true;
            this.chkVoucherDet.Enter += new System.EventHandler(this.chkVoucherDet_Enter);
            // 
            // chkExeclude
            // 
            this.chkExeclude.AutoSize = true;
            this.chkExeclude.Checked = true;
            this.chkExeclude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExeclude.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkExeclude.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.chkExeclude.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.chkExeclude.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkExeclude.Location = new System.Drawing.Point(279, 228);
            this.chkExeclude.Name = "chkExeclude";
            this.chkExeclude.Size = new System.Drawing.Size(172, 20);
            this.chkExeclude.TabIndex = 61;
            this.chkExeclude.Text = "إستثناء قيود تحويل العملة";
            this.chkExeclude.UseVisualStyleBackColor = true;
            this.chkExeclude.Enter += new System.EventHandler(this.chkVoucherDet_Enter);
            // 
            // chkAllCurr
            // 
            this.chkAllCurr.AutoSize = true;
            this.chkAllCurr.Checked = true;
            this.chkAllCurr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllCurr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkAllCurr.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.chkAllCurr.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.chkAllCurr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkAllCurr.Location = new System.Drawing.Point(39, 115);
            this.chkAllCurr.Name = "chkAllCurr";
            this.chkAllCurr.Size = new System.Drawing.Size(183, 20);
            this.chkAllCurr.TabIndex = 57;
            this.chkAllCurr.Text = "إظهار الحركات بعملات أخرى";
            this.chkAllCurr.UseVisualStyleBackColor = true;
            this.chkAllCurr.Enter += new System.EventHandler(this.chkVoucherDet_Enter);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(407, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 16);
            this.label4.TabIndex = 61;
            this.label4.Text = "العملة";
            // 
            // comboCurr
            // 
            this.comboCurr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCurr.FormattingEnabled = true;
            this.comboCurr.Location = new System.Drawing.Point(251, 113);
            this.comboCurr.MaxDropDownItems = 10;
            this.comboCurr.Name = "comboCurr";
            this.comboCurr.Size = new System.Drawing.Size(135, 23);
            this.comboCurr.TabIndex = 56;
            // 
            // dateToDate
            // 
            this.dateToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateToDate.Location = new System.Drawing.Point(9, 66);
            this.dateToDate.Name = "dateToDate";
            this.dateToDate.RightToLeftLayout = true;
            this.dateToDate.Size = new System.Drawing.Size(132, 23);
            this.dateToDate.TabIndex = 55;
            // 
            // dateFromDate
            // 
            this.dateFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateFromDate.Location = new System.Drawing.Point(251, 66);
            this.dateFromDate.Name = "dateFromDate";
            this.dateFromDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dateFromDate.RightToLeftLayout = true;
            this.dateFromDate.Size = new System.Drawing.Size(135, 23);
            this.dateFromDate.TabIndex = 54;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(398, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 16);
            this.label1.TabIndex = 57;
            this.label1.Text = "من تاريخ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(165, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 16);
            this.label2.TabIndex = 55;
            this.label2.Text = "إلى تاريخ";
            // 
            // txtFromAcc
            // 
            this.txtFromAcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFromAcc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFromAcc.Location = new System.Drawing.Point(277, 24);
            this.txtFromAcc.MaxLength = 8;
            this.txtFromAcc.Name = "txtFromAcc";
            this.txtFromAcc.Size = new System.Drawing.Size(109, 23);
            this.txtFromAcc.TabIndex = 52;
            this.txtFromAcc.Enter += new System.EventHandler(this.txtFromAcc_Enter);
            this.txtFromAcc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFromAcc_KeyDown);
            this.txtFromAcc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFromAcc_KeyPress);
            this.txtFromAcc.Leave += new System.EventHandler(this.txtFromAcc_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(391, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 16);
            this.label5.TabIndex = 53;
            this.label5.Text = " رقم زبون";
            // 
            // txtToAcc
            // 
            this.txtToAcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtToAcc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtToAcc.Location = new System.Drawing.Point(32, 21);
            this.txtToAcc.MaxLength = 8;
            this.txtToAcc.Name = "txtToAcc";
            this.txtToAcc.Size = new System.Drawing.Size(109, 23);
            this.txtToAcc.TabIndex = 53;
            this.txtToAcc.Visible = false;
            this.txtToAcc.Leave += new System.EventHandler(this.txtToAcc_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(141, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 16);
            this.label3.TabIndex = 40;
            this.label3.Text = "إلى رقم زبون";
            this.label3.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Image = global::CashierDLL.Properties.Resources.delete;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(242, 296);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 37);
            this.btnCancel.TabIndex = 63;
            this.btnCancel.Text = "&اغلاق";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnOk.FlatAppearance.BorderSize = 2;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.btnOk.Image = global::CashierDLL.Properties.Resources.Yes1;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(136, 296);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 37);
            this.btnOk.TabIndex = 62;
            this.btnOk.Text = "&موافق";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSearchTo
            // 
            this.btnSearchTo.BackColor = System.Drawing.Color.Linen;
            this.btnSearchTo.BackgroundImage = global::CashierDLL.Properties.Resources.Search;
            this.btnSearchTo.ForeColor = System.Drawing.Color.Moccasin;
            this.btnSearchTo.Location = new System.Drawing.Point(6, 22);
            this.btnSearchTo.Name = "btnSearchTo";
            this.btnSearchTo.Size = new System.Drawing.Size(24, 23);
            this.btnSearchTo.TabIndex = 62;
            this.btnSearchTo.TabStop = false;
            this.btnSearchTo.UseVisualStyleBackColor = false;
            this.btnSearchTo.Visible = false;
            this.btnSearchTo.Click += new System.EventHandler(this.btnSearchTo_Click);
            // 
            // btnSearchFrom
            // 
            this.btnSearchFrom.BackColor = System.Drawing.Color.Linen;
            this.btnSearchFrom.BackgroundImage = global::CashierDLL.Properties.Resources.Search;
            this.btnSearchFrom.ForeColor = System.Drawing.Color.Moccasin;
            this.btnSearchFrom.Location = new System.Drawing.Point(251, 24);
            this.btnSearchFrom.Name = "btnSearchFrom";
            this.btnSearchFrom.Size = new System.Drawing.Size(24, 23);
            this.btnSearchFrom.TabIndex = 61;
            this.btnSearchFrom.TabStop = false;
            this.btnSearchFrom.UseVisualStyleBackColor = false;
            this.btnSearchFrom.Click += new System.EventHandler(this.btnSearchFrom_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 290);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(469, 50);
            this.pnlButtons.TabIndex = 46;
            this.pnlButtons.TabStop = false;
            this.pnlButtons.Click += new System.EventHandler(this.pnlButtons_Click);
            // 
            // frmAccSheetOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 340);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccSheetOptions";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "خيارات كشف حساب ذمم";
            this.Load += new System.EventHandler(this.frmAccSheetOptions_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAccSheetOptions_KeyDown);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pnlButtons;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkExeclude;
        private System.Windows.Forms.CheckBox chkAllCurr;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboCurr;
        private System.Windows.Forms.DateTimePicker dateToDate;
        private System.Windows.Forms.DateTimePicker dateFromDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFromAcc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtToAcc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSearchTo;
        private System.Windows.Forms.Button btnSearchFrom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.CheckBox chkCalcCheques;
        private System.Windows.Forms.CheckBox chkChequesDet;
        private System.Windows.Forms.CheckBox chkVoucherDet;
    }
}
