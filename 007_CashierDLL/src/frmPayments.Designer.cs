namespace CashierDLL
{
    partial class frmPayments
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBatchTotal = new System.Windows.Forms.TextBox();
            this.lblreturn = new System.Windows.Forms.Label();
            this.txtCurr = new System.Windows.Forms.TextBox();
            this.txtReturnAmount = new System.Windows.Forms.TextBox();
            this.txtPayedAmount = new System.Windows.Forms.TextBox();
            this.gridPayments = new System.Windows.Forms.DataGridView();
            this.Tabs = new System.Windows.Forms.TabControl();
            this.CashTab = new System.Windows.Forms.TabPage();
            this.ChequeTab = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtCheq = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboCurr = new System.Windows.Forms.ComboBox();
            this.txtBranchName = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txtBranch = new System.Windows.Forms.TextBox();
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.txtBank = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCheqAmount = new System.Windows.Forms.TextBox();
            this.dateDueDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAcc = new System.Windows.Forms.TextBox();
            this.txtCustName = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCustomerCode = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBatchAmount = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtChequeCurr = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.txtPayedAmnt = new System.Windows.Forms.TextBox();
            this.CardTab = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtCardAmount = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboCardPaymentCurr = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.comboCardType = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.comboCardCurr = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtCardNumber = new System.Windows.Forms.TextBox();
            this.dateCardExpDate = new System.Windows.Forms.DateTimePicker();
            this.label18 = new System.Windows.Forms.Label();
            this.txtCardCustomerName = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtCardCustomer = new System.Windows.Forms.TextBox();
            this.btnBrowsCust = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtCardBatchAmount = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtCardRemainCurr = new System.Windows.Forms.TextBox();
            this.txtCardRemain = new System.Windows.Forms.TextBox();
            this.txtCardPayedAmount = new System.Windows.Forms.TextBox();
            this.ThemamTab = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtThAmount = new System.Windows.Forms.TextBox();
            this.txtThemamCustomerName = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtThemamCustomer = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtThemamBatchAmount = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtThemamCurr = new System.Windows.Forms.TextBox();
            this.txtThemamRemain = new System.Windows.Forms.TextBox();
            this.txtThemamPayedAmount = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCash = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            this.btnMulti = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPayments)).BeginInit();
            this.Tabs.SuspendLayout();
            this.CashTab.SuspendLayout();
            this.ChequeTab.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.CardTab.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.ThemamTab.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtBatchTotal);
            this.groupBox1.Controls.Add(this.lblreturn);
            this.groupBox1.Controls.Add(this.txtCurr);
            this.groupBox1.Controls.Add(this.txtReturnAmount);
            this.groupBox1.Controls.Add(this.txtPayedAmount);
            this.groupBox1.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox1.Location = new System.Drawing.Point(-1, 199);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox1.Size = new System.Drawing.Size(667, 132);
            this.groupBox1.TabIndex = 47;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "تفاصيل الدفع";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(578, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 16);
            this.label1.TabIndex = 53;
            this.label1.Text = "مبلغ الفاتورة";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(569, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 54;
            this.label2.Text = "المدفوع-مقيم";
            // 
            // txtBatchTotal
            // 
            this.txtBatchTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBatchTotal.Enabled = false;
            this.txtBatchTotal.Location = new System.Drawing.Point(294, 25);
            this.txtBatchTotal.Name = "txtBatchTotal";
            this.txtBatchTotal.Size = new System.Drawing.Size(261, 23);
            this.txtBatchTotal.TabIndex = 37;
            // 
            // lblreturn
            // 
            this.lblreturn.AutoSize = true;
            this.lblreturn.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblreturn.Location = new System.Drawing.Point(561, 96);
            this.lblreturn.Name = "lblreturn";
            this.lblreturn.Size = new System.Drawing.Size(93, 19);
            this.lblreturn.TabIndex = 55;
            this.lblreturn.Text = "الباقي للدفع";
            // 
            // txtCurr
            // 
            this.txtCurr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCurr.Enabled = false;
            this.txtCurr.Location = new System.Drawing.Point(85, 88);
            this.txtCurr.Name = "txtCurr";
            this.txtCurr.Size = new System.Drawing.Size(203, 23);
            this.txtCurr.TabIndex = 53;
            // 
            // txtReturnAmount
            // 
            this.txtReturnAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReturnAmount.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReturnAmount.ForeColor = System.Drawing.Color.Red;
            this.txtReturnAmount.Location = new System.Drawing.Point(294, 83);
            this.txtReturnAmount.Name = "txtReturnAmount";
            this.txtReturnAmount.ReadOnly = true;
            this.txtReturnAmount.Size = new System.Drawing.Size(261, 47);
            this.txtReturnAmount.TabIndex = 51;
            // 
            // txtPayedAmount
            // 
            this.txtPayedAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPayedAmount.Enabled = false;
            this.txtPayedAmount.Location = new System.Drawing.Point(294, 54);
            this.txtPayedAmount.Name = "txtPayedAmount";
            this.txtPayedAmount.Size = new System.Drawing.Size(261, 23);
            this.txtPayedAmount.TabIndex = 41;
            // 
            // gridPayments
            // 
            this.gridPayments.AllowUserToAddRows = false;
            this.gridPayments.AllowUserToDeleteRows = false;
            this.gridPayments.AllowUserToResizeColumns = false;
            this.gridPayments.AllowUserToResizeRows = false;
            this.gridPayments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPayments.Location = new System.Drawing.Point(-6, 0);
            this.gridPayments.Name = "gridPayments";
            this.gridPayments.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gridPayments.RowHeadersVisible = false;
            this.gridPayments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gridPayments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPayments.Size = new System.Drawing.Size(673, 194);
            this.gridPayments.TabIndex = 43;
            this.gridPayments.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridPayments_CellBeginEdit);
            this.gridPayments.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPayments_CellEndEdit);
            this.gridPayments.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPayments_CellEnter);
            this.gridPayments.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPayments_KeyDown);
            this.gridPayments.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridPayments_KeyPress);
            // 
            // Tabs
            // 
            this.Tabs.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.Tabs.Controls.Add(this.CashTab);
            this.Tabs.Controls.Add(this.ChequeTab);
            this.Tabs.Controls.Add(this.CardTab);
            this.Tabs.Controls.Add(this.ThemamTab);
            this.Tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tabs.ItemSize = new System.Drawing.Size(100, 20);
            this.Tabs.Location = new System.Drawing.Point(0, 0);
            this.Tabs.Name = "Tabs";
            this.Tabs.RightToLeftLayout = true;
            this.Tabs.SelectedIndex = 0;
            this.Tabs.Size = new System.Drawing.Size(678, 361);
            this.Tabs.TabIndex = 51;
            this.Tabs.SelectedIndexChanged += new System.EventHandler(this.Tabs_SelectedIndexChanged);
            this.Tabs.TabIndexChanged += new System.EventHandler(this.Tabs_TabIndexChanged);
            this.Tabs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Tabs_KeyDown);
            // 
            // CashTab
            // 
            this.CashTab.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.CashTab.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CashTab.Controls.Add(this.gridPayments);
            this.CashTab.Controls.Add(this.groupBox1);
            this.CashTab.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CashTab.Location = new System.Drawing.Point(4, 24);
            this.CashTab.Name = "CashTab";
            this.CashTab.Padding = new System.Windows.Forms.Padding(3);
            this.CashTab.Size = new System.Drawing.Size(670, 333);
            this.CashTab.TabIndex = 0;
            this.CashTab.Text = "نقـــدا F3";
            // 
            // ChequeTab
            // 
            this.ChequeTab.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.ChequeTab.Controls.Add(this.groupBox3);
            this.ChequeTab.Controls.Add(this.groupBox2);
            this.ChequeTab.Location = new System.Drawing.Point(4, 24);
            this.ChequeTab.Name = "ChequeTab";
            this.ChequeTab.Padding = new System.Windows.Forms.Padding(3);
            this.ChequeTab.Size = new System.Drawing.Size(670, 333);
            this.ChequeTab.TabIndex = 1;
            this.ChequeTab.Text = "شيكات F2";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox3.Controls.Add(this.txtCheq);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.comboCurr);
            this.groupBox3.Controls.Add(this.txtBranchName);
            this.groupBox3.Controls.Add(this.button3);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.txtBranch);
            this.groupBox3.Controls.Add(this.txtBankName);
            this.groupBox3.Controls.Add(this.button2);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.txtBank);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.txtCheqAmount);
            this.groupBox3.Controls.Add(this.dateDueDate);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.txtAcc);
            this.groupBox3.Controls.Add(this.txtCustName);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtCustomerCode);
            this.groupBox3.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.groupBox3.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox3.Size = new System.Drawing.Size(668, 195);
            this.groupBox3.TabIndex = 56;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "تفاصيل الشيك";
            // 
            // txtCheq
            // 
            this.txtCheq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCheq.Location = new System.Drawing.Point(177, 62);
            this.txtCheq.MaxLength = 8;
            this.txtCheq.Name = "txtCheq";
            this.txtCheq.Size = new System.Drawing.Size(128, 23);
            this.txtCheq.TabIndex = 61;
            this.txtCheq.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCheq_KeyDown);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(127, 104);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(44, 16);
            this.label13.TabIndex = 75;
            this.label13.Text = "العملة";
            // 
            // comboCurr
            // 
            this.comboCurr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCurr.Enabled = false;
            this.comboCurr.FormattingEnabled = true;
            this.comboCurr.Location = new System.Drawing.Point(23, 98);
            this.comboCurr.MaxDropDownItems = 10;
            this.comboCurr.Name = "comboCurr";
            this.comboCurr.Size = new System.Drawing.Size(87, 23);
            this.comboCurr.TabIndex = 64;
            this.comboCurr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboCurr_KeyDown);
            // 
            // txtBranchName
            // 
            this.txtBranchName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBranchName.Enabled = false;
            this.txtBranchName.Location = new System.Drawing.Point(23, 166);
            this.txtBranchName.Name = "txtBranchName";
            this.txtBranchName.Size = new System.Drawing.Size(361, 23);
            this.txtBranchName.TabIndex = 73;
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.Silver;
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button3.FlatAppearance.BorderSize = 2;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.button3.Image = global::CashierDLL.Properties.Resources.Search;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.Location = new System.Drawing.Point(392, 166);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(34, 26);
            this.button3.TabIndex = 72;
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(599, 169);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(62, 16);
            this.label12.TabIndex = 71;
            this.label12.Text = "رقم الفرع";
            // 
            // txtBranch
            // 
            this.txtBranch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBranch.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBranch.Location = new System.Drawing.Point(428, 166);
            this.txtBranch.MaxLength = 4;
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.Size = new System.Drawing.Size(128, 23);
            this.txtBranch.TabIndex = 66;
            this.txtBranch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBranch_KeyDown);
            this.txtBranch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBranch_KeyPress);
            this.txtBranch.Leave += new System.EventHandler(this.txtBranch_Leave);
            // 
            // txtBankName
            // 
            this.txtBankName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBankName.Enabled = false;
            this.txtBankName.Location = new System.Drawing.Point(23, 136);
            this.txtBankName.Name = "txtBankName";
            this.txtBankName.Size = new System.Drawing.Size(361, 23);
            this.txtBankName.TabIndex = 69;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Silver;
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button2.FlatAppearance.BorderSize = 2;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.button2.Image = global::CashierDLL.Properties.Resources.Search;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(392, 136);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(34, 26);
            this.button2.TabIndex = 68;
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(602, 140);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 16);
            this.label11.TabIndex = 67;
            this.label11.Text = "رقم البنك";
            // 
            // txtBank
            // 
            this.txtBank.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBank.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBank.Location = new System.Drawing.Point(428, 136);
            this.txtBank.MaxLength = 4;
            this.txtBank.Name = "txtBank";
            this.txtBank.Size = new System.Drawing.Size(128, 23);
            this.txtBank.TabIndex = 65;
            this.txtBank.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBank_KeyDown);
            this.txtBank.Leave += new System.EventHandler(this.txtBank_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(345, 101);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 16);
            this.label10.TabIndex = 65;
            this.label10.Text = "المبلغ";
            // 
            // txtCheqAmount
            // 
            this.txtCheqAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCheqAmount.Location = new System.Drawing.Point(177, 98);
            this.txtCheqAmount.MaxLength = 7;
            this.txtCheqAmount.Name = "txtCheqAmount";
            this.txtCheqAmount.Size = new System.Drawing.Size(128, 23);
            this.txtCheqAmount.TabIndex = 63;
            this.txtCheqAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAmount_KeyDown);
            this.txtCheqAmount.Leave += new System.EventHandler(this.txtCheqAmount_Leave);
            // 
            // dateDueDate
            // 
            this.dateDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateDueDate.Location = new System.Drawing.Point(392, 98);
            this.dateDueDate.Name = "dateDueDate";
            this.dateDueDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dateDueDate.RightToLeftLayout = true;
            this.dateDueDate.Size = new System.Drawing.Size(164, 23);
            this.dateDueDate.TabIndex = 62;
            this.dateDueDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateDueDate_KeyDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(567, 104);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 16);
            this.label9.TabIndex = 63;
            this.label9.Text = "تاريخ الاستحقاق";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(320, 66);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 16);
            this.label8.TabIndex = 61;
            this.label8.Text = "رقم الشيك";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(586, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 16);
            this.label7.TabIndex = 59;
            this.label7.Text = "رقم الحساب";
            // 
            // txtAcc
            // 
            this.txtAcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAcc.Location = new System.Drawing.Point(392, 62);
            this.txtAcc.MaxLength = 11;
            this.txtAcc.Name = "txtAcc";
            this.txtAcc.Size = new System.Drawing.Size(164, 23);
            this.txtAcc.TabIndex = 60;
            this.txtAcc.TextChanged += new System.EventHandler(this.textBox6_TextChanged);
            this.txtAcc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAcc_KeyDown);
            // 
            // txtCustName
            // 
            this.txtCustName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustName.Enabled = false;
            this.txtCustName.Location = new System.Drawing.Point(23, 25);
            this.txtCustName.Name = "txtCustName";
            this.txtCustName.Size = new System.Drawing.Size(361, 23);
            this.txtCustName.TabIndex = 57;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Silver;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button1.FlatAppearance.BorderSize = 2;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.button1.Image = global::CashierDLL.Properties.Resources.Search;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(392, 25);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(34, 26);
            this.button1.TabIndex = 56;
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(595, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 16);
            this.label6.TabIndex = 53;
            this.label6.Text = "رقم الزبون";
            // 
            // txtCustomerCode
            // 
            this.txtCustomerCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustomerCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCustomerCode.Location = new System.Drawing.Point(428, 25);
            this.txtCustomerCode.MaxLength = 8;
            this.txtCustomerCode.Name = "txtCustomerCode";
            this.txtCustomerCode.Size = new System.Drawing.Size(128, 23);
            this.txtCustomerCode.TabIndex = 57;
            this.txtCustomerCode.Enter += new System.EventHandler(this.txtCustomerCode_Enter);
            this.txtCustomerCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCustomerCode_KeyDown);
            this.txtCustomerCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCustomerCode_KeyPress);
            this.txtCustomerCode.Leave += new System.EventHandler(this.txtCustomerCode_Leave);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtBatchAmount);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtChequeCurr);
            this.groupBox2.Controls.Add(this.textBox3);
            this.groupBox2.Controls.Add(this.txtPayedAmnt);
            this.groupBox2.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.groupBox2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox2.Location = new System.Drawing.Point(0, 198);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox2.Size = new System.Drawing.Size(670, 134);
            this.groupBox2.TabIndex = 48;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "تفاصيل الدفع";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(582, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 16);
            this.label3.TabIndex = 53;
            this.label3.Text = "مبلغ الفاتورة";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(573, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 16);
            this.label4.TabIndex = 54;
            this.label4.Text = "المدفوع-مقيم";
            // 
            // txtBatchAmount
            // 
            this.txtBatchAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBatchAmount.Enabled = false;
            this.txtBatchAmount.Location = new System.Drawing.Point(294, 25);
            this.txtBatchAmount.Name = "txtBatchAmount";
            this.txtBatchAmount.Size = new System.Drawing.Size(263, 23);
            this.txtBatchAmount.TabIndex = 37;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(571, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 19);
            this.label5.TabIndex = 55;
            this.label5.Text = "الباقي للدفع";
            // 
            // txtChequeCurr
            // 
            this.txtChequeCurr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtChequeCurr.Enabled = false;
            this.txtChequeCurr.Location = new System.Drawing.Point(85, 88);
            this.txtChequeCurr.Name = "txtChequeCurr";
            this.txtChequeCurr.Size = new System.Drawing.Size(203, 23);
            this.txtChequeCurr.TabIndex = 53;
            // 
            // textBox3
            // 
            this.textBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox3.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 24F, System.Drawing.FontStyle.Bold);
            this.textBox3.Location = new System.Drawing.Point(294, 85);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(263, 47);
            this.textBox3.TabIndex = 51;
            // 
            // txtPayedAmnt
            // 
            this.txtPayedAmnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPayedAmnt.Enabled = false;
            this.txtPayedAmnt.Location = new System.Drawing.Point(294, 56);
            this.txtPayedAmnt.Name = "txtPayedAmnt";
            this.txtPayedAmnt.Size = new System.Drawing.Size(263, 23);
            this.txtPayedAmnt.TabIndex = 41;
            // 
            // CardTab
            // 
            this.CardTab.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.CardTab.Controls.Add(this.groupBox4);
            this.CardTab.Controls.Add(this.groupBox5);
            this.CardTab.Location = new System.Drawing.Point(4, 24);
            this.CardTab.Name = "CardTab";
            this.CardTab.Padding = new System.Windows.Forms.Padding(3);
            this.CardTab.Size = new System.Drawing.Size(670, 333);
            this.CardTab.TabIndex = 2;
            this.CardTab.Text = "فيزا F4";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.txtCardAmount);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.comboCardPaymentCurr);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.comboCardType);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.comboCardCurr);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.txtCardNumber);
            this.groupBox4.Controls.Add(this.dateCardExpDate);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.txtCardCustomerName);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.txtCardCustomer);
            this.groupBox4.Controls.Add(this.btnBrowsCust);
            this.groupBox4.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.groupBox4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox4.Location = new System.Drawing.Point(-1, 1);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox4.Size = new System.Drawing.Size(668, 201);
            this.groupBox4.TabIndex = 58;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "تفاصيل الفيزا";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label16.Location = new System.Drawing.Point(305, 85);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 16);
            this.label16.TabIndex = 81;
            this.label16.Text = "المبلغ";
            // 
            // txtCardAmount
            // 
            this.txtCardAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCardAmount.Location = new System.Drawing.Point(154, 81);
            this.txtCardAmount.MaxLength = 7;
            this.txtCardAmount.Name = "txtCardAmount";
            this.txtCardAmount.Size = new System.Drawing.Size(115, 23);
            this.txtCardAmount.TabIndex = 80;
            this.txtCardAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardAmount_KeyDown);
            this.txtCardAmount.Leave += new System.EventHandler(this.txtCardAmount_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(583, 49);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(79, 16);
            this.label15.TabIndex = 79;
            this.label15.Text = "عملة التسديد";
            // 
            // comboCardPaymentCurr
            // 
            this.comboCardPaymentCurr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCardPaymentCurr.Enabled = false;
            this.comboCardPaymentCurr.FormattingEnabled = true;
            this.comboCardPaymentCurr.Location = new System.Drawing.Point(393, 46);
            this.comboCardPaymentCurr.MaxDropDownItems = 10;
            this.comboCardPaymentCurr.Name = "comboCardPaymentCurr";
            this.comboCardPaymentCurr.Size = new System.Drawing.Size(164, 23);
            this.comboCardPaymentCurr.TabIndex = 78;
            this.comboCardPaymentCurr.SelectedIndexChanged += new System.EventHandler(this.comboCardPaymentCurr_SelectedIndexChanged);
            this.comboCardPaymentCurr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboCardPaymentCurr_KeyDown);
            this.comboCardPaymentCurr.Leave += new System.EventHandler(this.comboCardPaymentCurr_Leave);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label19.Location = new System.Drawing.Point(275, 46);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(60, 16);
            this.label19.TabIndex = 77;
            this.label19.Text = "نوع الفيزا";
            // 
            // comboCardType
            // 
            this.comboCardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCardType.FormattingEnabled = true;
            this.comboCardType.Location = new System.Drawing.Point(104, 42);
            this.comboCardType.MaxDropDownItems = 10;
            this.comboCardType.Name = "comboCardType";
            this.comboCardType.Size = new System.Drawing.Size(165, 23);
            this.comboCardType.TabIndex = 76;
            this.comboCardType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboCardType_KeyDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(96, 83);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 16);
            this.label14.TabIndex = 75;
            this.label14.Text = "العملة";
            // 
            // comboCardCurr
            // 
            this.comboCardCurr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCardCurr.Enabled = false;
            this.comboCardCurr.FormattingEnabled = true;
            this.comboCardCurr.Location = new System.Drawing.Point(13, 80);
            this.comboCardCurr.MaxDropDownItems = 10;
            this.comboCardCurr.Name = "comboCardCurr";
            this.comboCardCurr.Size = new System.Drawing.Size(73, 23);
            this.comboCardCurr.TabIndex = 74;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(601, 85);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(61, 16);
            this.label17.TabIndex = 65;
            this.label17.Text = "رقم الفيزا";
            // 
            // txtCardNumber
            // 
            this.txtCardNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCardNumber.Location = new System.Drawing.Point(392, 85);
            this.txtCardNumber.MaxLength = 30;
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Size = new System.Drawing.Size(166, 23);
            this.txtCardNumber.TabIndex = 64;
            this.txtCardNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNumber_KeyDown);
            // 
            // dateCardExpDate
            // 
            this.dateCardExpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateCardExpDate.Location = new System.Drawing.Point(443, 121);
            this.dateCardExpDate.Name = "dateCardExpDate";
            this.dateCardExpDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dateCardExpDate.RightToLeftLayout = true;
            this.dateCardExpDate.Size = new System.Drawing.Size(115, 23);
            this.dateCardExpDate.TabIndex = 62;
            this.dateCardExpDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateCardExpDate_KeyDown);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.Location = new System.Drawing.Point(586, 124);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(76, 16);
            this.label18.TabIndex = 63;
            this.label18.Text = "تاريخ الانتهاء";
            // 
            // txtCardCustomerName
            // 
            this.txtCardCustomerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCardCustomerName.Enabled = false;
            this.txtCardCustomerName.Location = new System.Drawing.Point(24, 159);
            this.txtCardCustomerName.Name = "txtCardCustomerName";
            this.txtCardCustomerName.Size = new System.Drawing.Size(361, 23);
            this.txtCardCustomerName.TabIndex = 57;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(596, 163);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(66, 16);
            this.label21.TabIndex = 53;
            this.label21.Text = "رقم الزبون";
            // 
            // txtCardCustomer
            // 
            this.txtCardCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCardCustomer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCardCustomer.Location = new System.Drawing.Point(429, 159);
            this.txtCardCustomer.MaxLength = 8;
            this.txtCardCustomer.Name = "txtCardCustomer";
            this.txtCardCustomer.Size = new System.Drawing.Size(128, 23);
            this.txtCardCustomer.TabIndex = 37;
            this.txtCardCustomer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCustomer_KeyDown);
            this.txtCardCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCustomer_KeyPress);
            this.txtCardCustomer.Leave += new System.EventHandler(this.txtCustomer_Leave);
            // 
            // btnBrowsCust
            // 
            this.btnBrowsCust.BackColor = System.Drawing.Color.Silver;
            this.btnBrowsCust.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBrowsCust.FlatAppearance.BorderSize = 2;
            this.btnBrowsCust.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowsCust.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnBrowsCust.Image = global::CashierDLL.Properties.Resources.Search;
            this.btnBrowsCust.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowsCust.Location = new System.Drawing.Point(392, 159);
            this.btnBrowsCust.Name = "btnBrowsCust";
            this.btnBrowsCust.Size = new System.Drawing.Size(34, 24);
            this.btnBrowsCust.TabIndex = 56;
            this.btnBrowsCust.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrowsCust.UseVisualStyleBackColor = false;
            this.btnBrowsCust.Click += new System.EventHandler(this.btnBrowsCust_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox5.Controls.Add(this.label22);
            this.groupBox5.Controls.Add(this.label23);
            this.groupBox5.Controls.Add(this.txtCardBatchAmount);
            this.groupBox5.Controls.Add(this.label24);
            this.groupBox5.Controls.Add(this.txtCardRemainCurr);
            this.groupBox5.Controls.Add(this.txtCardRemain);
            this.groupBox5.Controls.Add(this.txtCardPayedAmount);
            this.groupBox5.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.groupBox5.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox5.Location = new System.Drawing.Point(-1, 208);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox5.Size = new System.Drawing.Size(670, 134);
            this.groupBox5.TabIndex = 57;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "تفاصيل الدفع";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(583, 28);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(79, 16);
            this.label22.TabIndex = 53;
            this.label22.Text = "مبلغ الفاتورة";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(574, 54);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 16);
            this.label23.TabIndex = 54;
            this.label23.Text = "المدفوع-مقيم";
            // 
            // txtCardBatchAmount
            // 
            this.txtCardBatchAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCardBatchAmount.Enabled = false;
            this.txtCardBatchAmount.Location = new System.Drawing.Point(294, 25);
            this.txtCardBatchAmount.Name = "txtCardBatchAmount";
            this.txtCardBatchAmount.Size = new System.Drawing.Size(263, 23);
            this.txtCardBatchAmount.TabIndex = 37;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(573, 91);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(93, 19);
            this.label24.TabIndex = 55;
            this.label24.Text = "الباقي للدفع";
            // 
            // txtCardRemainCurr
            // 
            this.txtCardRemainCurr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCardRemainCurr.Enabled = false;
            this.txtCardRemainCurr.Location = new System.Drawing.Point(85, 88);
            this.txtCardRemainCurr.Name = "txtCardRemainCurr";
            this.txtCardRemainCurr.Size = new System.Drawing.Size(203, 23);
            this.txtCardRemainCurr.TabIndex = 53;
            // 
            // txtCardRemain
            // 
            this.txtCardRemain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCardRemain.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 24F, System.Drawing.FontStyle.Bold);
            this.txtCardRemain.Location = new System.Drawing.Point(294, 77);
            this.txtCardRemain.Name = "txtCardRemain";
            this.txtCardRemain.ReadOnly = true;
            this.txtCardRemain.Size = new System.Drawing.Size(263, 47);
            this.txtCardRemain.TabIndex = 51;
            // 
            // txtCardPayedAmount
            // 
            this.txtCardPayedAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCardPayedAmount.Enabled = false;
            this.txtCardPayedAmount.Location = new System.Drawing.Point(294, 51);
            this.txtCardPayedAmount.Name = "txtCardPayedAmount";
            this.txtCardPayedAmount.Size = new System.Drawing.Size(263, 23);
            this.txtCardPayedAmount.TabIndex = 41;
            // 
            // ThemamTab
            // 
            this.ThemamTab.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.ThemamTab.Controls.Add(this.groupBox6);
            this.ThemamTab.Controls.Add(this.groupBox7);
            this.ThemamTab.Location = new System.Drawing.Point(4, 24);
            this.ThemamTab.Name = "ThemamTab";
            this.ThemamTab.Padding = new System.Windows.Forms.Padding(3);
            this.ThemamTab.Size = new System.Drawing.Size(670, 333);
            this.ThemamTab.TabIndex = 3;
            this.ThemamTab.Text = "ذمم F5";
            // 
            // groupBox6
            // 
            this.groupBox6.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.txtThAmount);
            this.groupBox6.Controls.Add(this.txtThemamCustomerName);
            this.groupBox6.Controls.Add(this.label28);
            this.groupBox6.Controls.Add(this.txtThemamCustomer);
            this.groupBox6.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.groupBox6.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox6.Location = new System.Drawing.Point(-1, 1);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox6.Size = new System.Drawing.Size(668, 199);
            this.groupBox6.TabIndex = 60;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "تفاصيل الزبون";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(616, 116);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(41, 16);
            this.label20.TabIndex = 82;
            this.label20.Text = "المبلغ";
            // 
            // txtThAmount
            // 
            this.txtThAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtThAmount.Location = new System.Drawing.Point(429, 111);
            this.txtThAmount.MaxLength = 7;
            this.txtThAmount.Name = "txtThAmount";
            this.txtThAmount.Size = new System.Drawing.Size(128, 23);
            this.txtThAmount.TabIndex = 81;
            this.txtThAmount.Leave += new System.EventHandler(this.txtThAmount_Leave);
            // 
            // txtThemamCustomerName
            // 
            this.txtThemamCustomerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtThemamCustomerName.Enabled = false;
            this.txtThemamCustomerName.Location = new System.Drawing.Point(24, 59);
            this.txtThemamCustomerName.Name = "txtThemamCustomerName";
            this.txtThemamCustomerName.Size = new System.Drawing.Size(397, 23);
            this.txtThemamCustomerName.TabIndex = 57;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(594, 63);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(66, 16);
            this.label28.TabIndex = 53;
            this.label28.Text = "رقم الزبون";
            // 
            // txtThemamCustomer
            // 
            this.txtThemamCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtThemamCustomer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtThemamCustomer.Location = new System.Drawing.Point(429, 59);
            this.txtThemamCustomer.MaxLength = 8;
            this.txtThemamCustomer.Name = "txtThemamCustomer";
            this.txtThemamCustomer.Size = new System.Drawing.Size(128, 23);
            this.txtThemamCustomer.TabIndex = 37;
            this.txtThemamCustomer.TextChanged += new System.EventHandler(this.txtThemamCustomer_TextChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox7.Controls.Add(this.label29);
            this.groupBox7.Controls.Add(this.label30);
            this.groupBox7.Controls.Add(this.txtThemamBatchAmount);
            this.groupBox7.Controls.Add(this.label31);
            this.groupBox7.Controls.Add(this.txtThemamCurr);
            this.groupBox7.Controls.Add(this.txtThemamRemain);
            this.groupBox7.Controls.Add(this.txtThemamPayedAmount);
            this.groupBox7.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.groupBox7.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox7.Location = new System.Drawing.Point(-1, 203);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox7.Size = new System.Drawing.Size(670, 134);
            this.groupBox7.TabIndex = 59;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "تفاصيل الدفع";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(573, 28);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(79, 16);
            this.label29.TabIndex = 53;
            this.label29.Text = "مبلغ الفاتورة";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(573, 59);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(88, 16);
            this.label30.TabIndex = 54;
            this.label30.Text = "المدفوع-مقيم";
            // 
            // txtThemamBatchAmount
            // 
            this.txtThemamBatchAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtThemamBatchAmount.Enabled = false;
            this.txtThemamBatchAmount.Location = new System.Drawing.Point(294, 25);
            this.txtThemamBatchAmount.Name = "txtThemamBatchAmount";
            this.txtThemamBatchAmount.Size = new System.Drawing.Size(263, 23);
            this.txtThemamBatchAmount.TabIndex = 37;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(574, 91);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(80, 16);
            this.label31.TabIndex = 55;
            this.label31.Text = "الباقي للدفع";
            // 
            // txtThemamCurr
            // 
            this.txtThemamCurr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtThemamCurr.Enabled = false;
            this.txtThemamCurr.Location = new System.Drawing.Point(85, 88);
            this.txtThemamCurr.Name = "txtThemamCurr";
            this.txtThemamCurr.Size = new System.Drawing.Size(203, 23);
            this.txtThemamCurr.TabIndex = 53;
            // 
            // txtThemamRemain
            // 
            this.txtThemamRemain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtThemamRemain.Enabled = false;
            this.txtThemamRemain.Location = new System.Drawing.Point(294, 88);
            this.txtThemamRemain.Name = "txtThemamRemain";
            this.txtThemamRemain.Size = new System.Drawing.Size(263, 23);
            this.txtThemamRemain.TabIndex = 51;
            // 
            // txtThemamPayedAmount
            // 
            this.txtThemamPayedAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtThemamPayedAmount.Enabled = false;
            this.txtThemamPayedAmount.Location = new System.Drawing.Point(294, 56);
            this.txtThemamPayedAmount.Name = "txtThemamPayedAmount";
            this.txtThemamPayedAmount.Size = new System.Drawing.Size(263, 23);
            this.txtThemamPayedAmount.TabIndex = 41;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnClose.FlatAppearance.BorderSize = 2;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.btnClose.Image = global::CashierDLL.Properties.Resources.delete;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(410, 367);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(98, 37);
            this.btnClose.TabIndex = 61;
            this.btnClose.Text = "&اغلاق";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click_1);
            // 
            // btnCash
            // 
            this.btnCash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnCash.FlatAppearance.BorderSize = 2;
            this.btnCash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCash.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.btnCash.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCash.Location = new System.Drawing.Point(187, 367);
            this.btnCash.Name = "btnCash";
            this.btnCash.Size = new System.Drawing.Size(98, 37);
            this.btnCash.TabIndex = 65;
            this.btnCash.Text = "&حفظ";
            this.btnCash.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCash.UseVisualStyleBackColor = false;
            this.btnCash.Click += new System.EventHandler(this.btnCash_Click_1);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 361);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(678, 50);
            this.pnlButtons.TabIndex = 46;
            this.pnlButtons.TabStop = false;
            this.pnlButtons.Click += new System.EventHandler(this.pnlButtons_Click);
            // 
            // btnMulti
            // 
            this.btnMulti.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnMulti.FlatAppearance.BorderSize = 2;
            this.btnMulti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMulti.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.btnMulti.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMulti.Location = new System.Drawing.Point(286, 367);
            this.btnMulti.Name = "btnMulti";
            this.btnMulti.Size = new System.Drawing.Size(123, 37);
            this.btnMulti.TabIndex = 66;
            this.btnMulti.Text = "&قبض متعدد F8";
            this.btnMulti.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMulti.UseVisualStyleBackColor = false;
            this.btnMulti.Click += new System.EventHandler(this.btnMulti_Click);
            // 
            // frmPayments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(678, 411);
            this.Controls.Add(this.btnMulti);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCash);
            this.Controls.Add(this.Tabs);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 8.249999F, System.Drawing.FontStyle.Bold);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPayments";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تفاصيل الدفع";
            this.Load += new System.EventHandler(this.frmPayments_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPayments_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPayments)).EndInit();
            this.Tabs.ResumeLayout(false);
            this.CashTab.ResumeLayout(false);
            this.ChequeTab.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.CardTab.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ThemamTab.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtReturnAmount;
        private System.Windows.Forms.TextBox txtPayedAmount;
        private System.Windows.Forms.TextBox txtBatchTotal;
        private System.Windows.Forms.DataGridView gridPayments;
        private System.Windows.Forms.PictureBox pnlButtons;
        private System.Windows.Forms.TextBox txtCurr;
        private System.Windows.Forms.TabControl Tabs;
        private System.Windows.Forms.TabPage CashTab;
        private System.Windows.Forms.TabPage ChequeTab;
        private System.Windows.Forms.TabPage CardTab;
        private System.Windows.Forms.TabPage ThemamTab;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblreturn;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCash;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtCustomerCode;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBatchAmount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtChequeCurr;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox txtPayedAmnt;
        private System.Windows.Forms.TextBox txtCustName;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtAcc;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtBranchName;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtBranch;
        private System.Windows.Forms.TextBox txtBankName;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtBank;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtCheqAmount;
        private System.Windows.Forms.DateTimePicker dateDueDate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboCurr;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comboCardCurr;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCardNumber;
        private System.Windows.Forms.DateTimePicker dateCardExpDate;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtCardCustomerName;
        private System.Windows.Forms.Button btnBrowsCust;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtCardCustomer;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtCardBatchAmount;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtCardRemainCurr;
        private System.Windows.Forms.TextBox txtCardRemain;
        private System.Windows.Forms.TextBox txtCardPayedAmount;
        private System.Windows.Forms.TextBox txtCheq;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox comboCardType;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboCardPaymentCurr;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox txtThemamCustomerName;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtThemamCustomer;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtThemamBatchAmount;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtThemamCurr;
        private System.Windows.Forms.TextBox txtThemamRemain;
        private System.Windows.Forms.TextBox txtThemamPayedAmount;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtCardAmount;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtThAmount;
        private System.Windows.Forms.Button btnMulti;
    }
}
