namespace CashierDLL
{
    partial class frmTransactions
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridTransactions = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCustSearech = new System.Windows.Forms.Button();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCashierPos = new System.Windows.Forms.TextBox();
            this.btnSerial = new System.Windows.Forms.Button();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnCashier = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtCashier = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPayment = new System.Windows.Forms.ComboBox();
            this.chkVoucherDet = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.dateToDate = new System.Windows.Forms.DateTimePicker();
            this.dateFromDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransactions)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridTransactions
            // 
            this.gridTransactions.AllowUserToAddRows = false;
            this.gridTransactions.AllowUserToDeleteRows = false;
            this.gridTransactions.AllowUserToOrderColumns = true;
            this.gridTransactions.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.gridTransactions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTransactions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridTransactions.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.gridTransactions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridTransactions.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Times New Roman", 20F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridTransactions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridTransactions.ColumnHeadersHeight = 15;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Times New Roman", 25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTransactions.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridTransactions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTransactions.GridColor = System.Drawing.Color.SkyBlue;
            this.gridTransactions.Location = new System.Drawing.Point(0, 0);
            this.gridTransactions.Name = "gridTransactions";
            this.gridTransactions.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Times New Roman", 12F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridTransactions.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridTransactions.RowHeadersVisible = false;
            this.gridTransactions.RowHeadersWidth = 15;
            this.gridTransactions.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridTransactions.RowTemplate.Height = 20;
            this.gridTransactions.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.gridTransactions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridTransactions.Size = new System.Drawing.Size(903, 585);
            this.gridTransactions.TabIndex = 72;
            this.gridTransactions.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridTransactions_RowsAdded);
            this.gridTransactions.DoubleClick += new System.EventHandler(this.gridTransactions_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(903, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(259, 585);
            this.panel1.TabIndex = 73;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox1.Controls.Add(this.btnCustSearech);
            this.groupBox1.Controls.Add(this.txtCustomer);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtCashierPos);
            this.groupBox1.Controls.Add(this.btnSerial);
            this.groupBox1.Controls.Add(this.txtSerial);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.btnCashier);
            this.groupBox1.Controls.Add(this.btnOk);
            this.groupBox1.Controls.Add(this.txtCashier);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbPayment);
            this.groupBox1.Controls.Add(this.chkVoucherDet);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbType);
            this.groupBox1.Controls.Add(this.dateToDate);
            this.groupBox1.Controls.Add(this.dateFromDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox1.Size = new System.Drawing.Size(259, 585);
            this.groupBox1.TabIndex = 48;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "خيارات حركات الكاشير";
            // 
            // btnCustSearech
            // 
            this.btnCustSearech.BackColor = System.Drawing.Color.Linen;
            this.btnCustSearech.BackgroundImage = global::CashierDLL.Properties.Resources.Search;
            this.btnCustSearech.ForeColor = System.Drawing.Color.Moccasin;
            this.btnCustSearech.Location = new System.Drawing.Point(31, 316);
            this.btnCustSearech.Name = "btnCustSearech";
            this.btnCustSearech.Size = new System.Drawing.Size(24, 23);
            this.btnCustSearech.TabIndex = 83;
            this.btnCustSearech.TabStop = false;
            this.btnCustSearech.UseVisualStyleBackColor = false;
            this.btnCustSearech.Click += new System.EventHandler(this.btnCustSearech_Click);
            // 
            // txtCustomer
            // 
            this.txtCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustomer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCustomer.Location = new System.Drawing.Point(57, 316);
            this.txtCustomer.MaxLength = 8;
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Size = new System.Drawing.Size(110, 23);
            this.txtCustomer.TabIndex = 82;
            this.txtCustomer.Enter += new System.EventHandler(this.txtCustomer_Enter);
            this.txtCustomer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCustomer_KeyDown);
            this.txtCustomer.Leave += new System.EventHandler(this.txtCustomer_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(186, 318);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 16);
            this.label7.TabIndex = 81;
            this.label7.Text = "رقم الزبون";
            // 
            // txtCashierPos
            // 
            this.txtCashierPos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCashierPos.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCashierPos.Location = new System.Drawing.Point(57, 200);
            this.txtCashierPos.MaxLength = 8;
            this.txtCashierPos.Name = "txtCashierPos";
            this.txtCashierPos.Size = new System.Drawing.Size(88, 23);
            this.txtCashierPos.TabIndex = 80;
            this.txtCashierPos.Visible = false;
            // 
            // btnSerial
            // 
            this.btnSerial.BackColor = System.Drawing.Color.Linen;
            this.btnSerial.BackgroundImage = global::CashierDLL.Properties.Resources.Search;
            this.btnSerial.ForeColor = System.Drawing.Color.Moccasin;
            this.btnSerial.Location = new System.Drawing.Point(32, 271);
            this.btnSerial.Name = "btnSerial";
            this.btnSerial.Size = new System.Drawing.Size(24, 23);
            this.btnSerial.TabIndex = 79;
            this.btnSerial.TabStop = false;
            this.btnSerial.UseVisualStyleBackColor = false;
            this.btnSerial.Click += new System.EventHandler(this.btnSerial_Click);
            // 
            // txtSerial
            // 
            this.txtSerial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerial.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSerial.Location = new System.Drawing.Point(58, 271);
            this.txtSerial.MaxLength = 3;
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(88, 23);
            this.txtSerial.TabIndex = 78;
            this.txtSerial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSerial_KeyDown);
            this.txtSerial.Leave += new System.EventHandler(this.txtSerial_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(182, 273);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 16);
            this.label6.TabIndex = 77;
            this.label6.Text = "رقم الوردية";
            // 
            // btnCashier
            // 
            this.btnCashier.BackColor = System.Drawing.Color.Linen;
            this.btnCashier.BackgroundImage = global::CashierDLL.Properties.Resources.Search;
            this.btnCashier.ForeColor = System.Drawing.Color.Moccasin;
            this.btnCashier.Location = new System.Drawing.Point(32, 223);
            this.btnCashier.Name = "btnCashier";
            this.btnCashier.Size = new System.Drawing.Size(24, 23);
            this.btnCashier.TabIndex = 76;
            this.btnCashier.TabStop = false;
            this.btnCashier.UseVisualStyleBackColor = false;
            this.btnCashier.Click += new System.EventHandler(this.btnCashier_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnOk.FlatAppearance.BorderSize = 2;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.btnOk.Image = global::CashierDLL.Properties.Resources.Yes1;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(59, 425);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(163, 37);
            this.btnOk.TabIndex = 69;
            this.btnOk.Text = "&عرض البيانات";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtCashier
            // 
            this.txtCashier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCashier.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCashier.Location = new System.Drawing.Point(57, 223);
            this.txtCashier.MaxLength = 5;
            this.txtCashier.Name = "txtCashier";
            this.txtCashier.Size = new System.Drawing.Size(88, 23);
            this.txtCashier.TabIndex = 75;
            this.txtCashier.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCashier_KeyDown);
            this.txtCashier.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCashier_KeyPress);
            this.txtCashier.Leave += new System.EventHandler(this.txtCashier_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(182, 226);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 16);
            this.label5.TabIndex = 74;
            this.label5.Text = "رقم الكاشير";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(175, 175);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 63;
            this.label3.Text = "طريقة الدفع";
            // 
            // cmbPayment
            // 
            this.cmbPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayment.FormattingEnabled = true;
            this.cmbPayment.Location = new System.Drawing.Point(32, 171);
            this.cmbPayment.MaxDropDownItems = 10;
            this.cmbPayment.Name = "cmbPayment";
            this.cmbPayment.Size = new System.Drawing.Size(135, 23);
            this.cmbPayment.TabIndex = 4;
            this.cmbPayment.SelectedIndexChanged += new System.EventHandler(this.cmbPayment_SelectedIndexChanged);
            this.cmbPayment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbPayment_KeyDown);
            // 
            // chkVoucherDet
            // 
            this.chkVoucherDet.AutoSize = true;
            this.chkVoucherDet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkVoucherDet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.chkVoucherDet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.chkVoucherDet.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkVoucherDet.Location = new System.Drawing.Point(107, 367);
            this.chkVoucherDet.Name = "chkVoucherDet";
            this.chkVoucherDet.Size = new System.Drawing.Size(143, 20);
            this.chkVoucherDet.TabIndex = 5;
            this.chkVoucherDet.Text = "إظهار تفاصيل الفواتير";
            this.chkVoucherDet.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(219, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 16);
            this.label4.TabIndex = 61;
            this.label4.Text = "النوع";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(32, 123);
            this.cmbType.MaxDropDownItems = 10;
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(135, 23);
            this.cmbType.TabIndex = 3;
            this.cmbType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbType_KeyDown);
            // 
            // dateToDate
            // 
            this.dateToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateToDate.Location = new System.Drawing.Point(34, 80);
            this.dateToDate.Name = "dateToDate";
            this.dateToDate.RightToLeftLayout = true;
            this.dateToDate.Size = new System.Drawing.Size(132, 23);
            this.dateToDate.TabIndex = 2;
            this.dateToDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateToDate_KeyDown);
            // 
            // dateFromDate
            // 
            this.dateFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateFromDate.Location = new System.Drawing.Point(34, 49);
            this.dateFromDate.Name = "dateFromDate";
            this.dateFromDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dateFromDate.RightToLeftLayout = true;
            this.dateFromDate.Size = new System.Drawing.Size(132, 23);
            this.dateFromDate.TabIndex = 1;
            this.dateFromDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateFromDate_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(202, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 16);
            this.label1.TabIndex = 57;
            this.label1.Text = "من تاريخ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(198, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 16);
            this.label2.TabIndex = 55;
            this.label2.Text = "إلى تاريخ";
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 585);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1162, 50);
            this.pnlButtons.TabIndex = 70;
            this.pnlButtons.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Image = global::CashierDLL.Properties.Resources.delete;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(1016, 591);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(134, 37);
            this.btnCancel.TabIndex = 71;
            this.btnCancel.Text = "&اغلاق";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gridTransactions);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1162, 585);
            this.panel2.TabIndex = 74;
            // 
            // frmTransactions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1162, 635);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.Name = "frmTransactions";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "استعلام حركات الكاشير";
            this.Load += new System.EventHandler(this.frmTransactions_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTransactions_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridTransactions)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pnlButtons;
        private System.Windows.Forms.DataGridView gridTransactions;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPayment;
        private System.Windows.Forms.CheckBox chkVoucherDet;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.DateTimePicker dateToDate;
        private System.Windows.Forms.DateTimePicker dateFromDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtCashierPos;
        private System.Windows.Forms.Button btnSerial;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnCashier;
        private System.Windows.Forms.TextBox txtCashier;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCustSearech;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.Label label7;
    }
}
