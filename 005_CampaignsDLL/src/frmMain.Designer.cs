namespace CampaignsDLL
{
    partial class frmMain
    {
        /// <summary>
        /// The new, copy and delete jobs sit on btnUpdatePrices, btnDownload and btnGetWeight: the
        /// buttons that frmMain_Shown disables with the other actions for a read-only campaign.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCampCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCampName = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.FromDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.ToDate = new System.Windows.Forms.DateTimePicker();
            this.TimeType = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.FromTime = new System.Windows.Forms.DateTimePicker();
            this.label16 = new System.Windows.Forms.Label();
            this.ToTime = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.comboPriceClass = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboStore = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMaxQnty = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtStores = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCampNote = new System.Windows.Forms.TextBox();
            this.LblError1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.txtFromTotal = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtToTotal = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtDiscountPerc = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.Cond1 = new System.Windows.Forms.RadioButton();
            this.Cond2 = new System.Windows.Forms.RadioButton();
            this.txtCond2 = new System.Windows.Forms.TextBox();
            this.Cond3 = new System.Windows.Forms.RadioButton();
            this.txtCond3 = new System.Windows.Forms.TextBox();
            this.lblGrid1Count = new System.Windows.Forms.Label();
            this.btnAddItem1 = new System.Windows.Forms.Button();
            this.gridData = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.Cond4 = new System.Windows.Forms.RadioButton();
            this.Cond5 = new System.Windows.Forms.RadioButton();
            this.txtCond5 = new System.Windows.Forms.TextBox();
            this.Cond6 = new System.Windows.Forms.RadioButton();
            this.txtCond6 = new System.Windows.Forms.TextBox();
            this.lblGrid2Count = new System.Windows.Forms.Label();
            this.btnAddItem2 = new System.Windows.Forms.Button();
            this.gridData2 = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnUpdatePrices = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnGetWeight = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            this.mnuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripCopyDiscount = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripCopyDiscountPerc = new System.Windows.Forms.ToolStripMenuItem();
            this.timerImportOnLoad = new System.Windows.Forms.Timer(this.components);
            this.workerLoding = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.mnuGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridData2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(1190, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = "رقم الحملة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCampCode
            // 
            this.txtCampCode.Location = new System.Drawing.Point(1040, 12);
            this.txtCampCode.Name = "txtCampCode";
            this.txtCampCode.Size = new System.Drawing.Size(145, 22);
            this.txtCampCode.TabIndex = 1;
            this.txtCampCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCampCode_KeyPress);
            this.txtCampCode.Enter += new System.EventHandler(this.txtCampCode_Enter);
            this.txtCampCode.Leave += new System.EventHandler(this.txtCampCode_Leave);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(950, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = "اسم الحملة";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCampName
            // 
            this.txtCampName.Location = new System.Drawing.Point(560, 12);
            this.txtCampName.Name = "txtCampName";
            this.txtCampName.Size = new System.Drawing.Size(385, 22);
            this.txtCampName.TabIndex = 2;
            this.txtCampName.Enter += new System.EventHandler(this.txtCampName_Enter);
            this.txtCampName.TextChanged += new System.EventHandler(this.txtCampName_TextChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(330, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(220, 24);
            this.label14.Text = "";
            this.label14.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(1190, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 20);
            this.label3.Text = "من تاريخ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FromDate
            // 
            this.FromDate.Location = new System.Drawing.Point(1040, 46);
            this.FromDate.Name = "FromDate";
            this.FromDate.Size = new System.Drawing.Size(145, 22);
            this.FromDate.TabIndex = 3;
            this.FromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.FromDate.ValueChanged += new System.EventHandler(this.FromDate_ValueChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(950, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 20);
            this.label4.Text = "الى تاريخ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ToDate
            // 
            this.ToDate.Location = new System.Drawing.Point(800, 46);
            this.ToDate.Name = "ToDate";
            this.ToDate.Size = new System.Drawing.Size(145, 22);
            this.ToDate.TabIndex = 4;
            this.ToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ToDate.ValueChanged += new System.EventHandler(this.ToDate_ValueChanged);
            // 
            // TimeType
            // 
            this.TimeType.Location = new System.Drawing.Point(620, 46);
            this.TimeType.Name = "TimeType";
            this.TimeType.Size = new System.Drawing.Size(145, 22);
            this.TimeType.TabIndex = 5;
            this.TimeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TimeType.Items.AddRange(new object[] {
            "طوال اليوم",
            "فترة محددة"});
            this.TimeType.SelectedIndexChanged += new System.EventHandler(this.TimeType_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(520, 47);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(90, 20);
            this.label15.Text = "من وقت";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FromTime
            // 
            this.FromTime.Location = new System.Drawing.Point(380, 46);
            this.FromTime.Name = "FromTime";
            this.FromTime.Size = new System.Drawing.Size(135, 22);
            this.FromTime.TabIndex = 6;
            this.FromTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.FromTime.ShowUpDown = true;
            this.FromTime.ValueChanged += new System.EventHandler(this.FromTime_ValueChanged);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(290, 47);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 20);
            this.label16.Text = "الى وقت";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ToTime
            // 
            this.ToTime.Location = new System.Drawing.Point(150, 46);
            this.ToTime.Name = "ToTime";
            this.ToTime.Size = new System.Drawing.Size(135, 22);
            this.ToTime.TabIndex = 7;
            this.ToTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.ToTime.ShowUpDown = true;
            this.ToTime.ValueChanged += new System.EventHandler(this.ToTime_ValueChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(1190, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 20);
            this.label6.Text = "فئة السعر";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboPriceClass
            // 
            this.comboPriceClass.Location = new System.Drawing.Point(1040, 80);
            this.comboPriceClass.Name = "comboPriceClass";
            this.comboPriceClass.Size = new System.Drawing.Size(145, 22);
            this.comboPriceClass.TabIndex = 8;
            this.comboPriceClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPriceClass.SelectedIndexChanged += new System.EventHandler(this.comboPriceClass_SelectedIndexChanged);
            this.comboPriceClass.Enter += new System.EventHandler(this.comboPriceClass_Enter);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(950, 81);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 20);
            this.label7.Text = "المستودع";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboStore
            // 
            this.comboStore.Location = new System.Drawing.Point(800, 80);
            this.comboStore.Name = "comboStore";
            this.comboStore.Size = new System.Drawing.Size(145, 22);
            this.comboStore.TabIndex = 9;
            this.comboStore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStore.SelectedIndexChanged += new System.EventHandler(this.comboStore_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(700, 81);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 20);
            this.label8.Text = "الحد الأقصى";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMaxQnty
            // 
            this.txtMaxQnty.Location = new System.Drawing.Point(560, 80);
            this.txtMaxQnty.Name = "txtMaxQnty";
            this.txtMaxQnty.Size = new System.Drawing.Size(135, 22);
            this.txtMaxQnty.TabIndex = 10;
            this.txtMaxQnty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxQnty_KeyPress);
            this.txtMaxQnty.TextChanged += new System.EventHandler(this.txtMaxQnty_TextChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(470, 81);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 20);
            this.label17.Text = "المخازن";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStores
            // 
            this.txtStores.Location = new System.Drawing.Point(330, 80);
            this.txtStores.Name = "txtStores";
            this.txtStores.Size = new System.Drawing.Size(135, 22);
            this.txtStores.TabIndex = 11;
            this.txtStores.ReadOnly = true;
            this.txtStores.Text = "0";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(295, 79);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 24);
            this.button1.TabIndex = 12;
            this.button1.Text = "...";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(1090, 114);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(180, 24);
            this.radioButton1.TabIndex = 13;
            this.radioButton1.Text = "خصم على الأصناف";
            this.radioButton1.Checked = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(900, 114);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(180, 24);
            this.radioButton2.TabIndex = 14;
            this.radioButton2.Text = "بشرط الأصناف";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(710, 114);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(180, 24);
            this.radioButton3.TabIndex = 15;
            this.radioButton3.Text = "بشرط الفاتورة";
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.Location = new System.Drawing.Point(520, 114);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(180, 24);
            this.radioButton4.TabIndex = 16;
            this.radioButton4.Text = "الأصناف والفاتورة معا";
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(1190, 149);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 20);
            this.label5.Text = "ملاحظات";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCampNote
            // 
            this.txtCampNote.Location = new System.Drawing.Point(560, 148);
            this.txtCampNote.Name = "txtCampNote";
            this.txtCampNote.Size = new System.Drawing.Size(625, 22);
            this.txtCampNote.TabIndex = 17;
            // 
            // LblError1
            // 
            this.LblError1.Location = new System.Drawing.Point(1000, 190);
            this.LblError1.Name = "LblError1";
            this.LblError1.Size = new System.Drawing.Size(270, 20);
            this.LblError1.Text = "يوجد أصناف تغير سعرها منذ حفظ الحملة";
            this.LblError1.ForeColor = System.Drawing.Color.Red;
            this.LblError1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.txtFromTotal);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txtToTotal);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.txtDiscountPerc);
            this.panel2.Location = new System.Drawing.Point(31, 182);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(950, 44);
            this.panel2.TabIndex = 18;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Visible = false;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(790, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(150, 20);
            this.label10.Text = "من مبلغ اجمالي";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFromTotal
            // 
            this.txtFromTotal.Location = new System.Drawing.Point(670, 10);
            this.txtFromTotal.Name = "txtFromTotal";
            this.txtFromTotal.Size = new System.Drawing.Size(110, 22);
            this.txtFromTotal.TabIndex = 19;
            this.txtFromTotal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFromTotal_KeyPress);
            this.txtFromTotal.TextChanged += new System.EventHandler(this.txtFromTotal_TextChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(510, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(150, 20);
            this.label11.Text = "الى مبلغ اجمالي";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtToTotal
            // 
            this.txtToTotal.Location = new System.Drawing.Point(390, 10);
            this.txtToTotal.Name = "txtToTotal";
            this.txtToTotal.Size = new System.Drawing.Size(110, 22);
            this.txtToTotal.TabIndex = 20;
            this.txtToTotal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtToTotal_KeyPress);
            this.txtToTotal.Leave += new System.EventHandler(this.txtToTotal_Leave);
            this.txtToTotal.TextChanged += new System.EventHandler(this.txtToTotal_TextChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(230, 11);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(150, 20);
            this.label12.Text = "نسبة خصم الفاتورة";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDiscountPerc
            // 
            this.txtDiscountPerc.Location = new System.Drawing.Point(110, 10);
            this.txtDiscountPerc.Name = "txtDiscountPerc";
            this.txtDiscountPerc.Size = new System.Drawing.Size(110, 22);
            this.txtDiscountPerc.TabIndex = 21;
            this.txtDiscountPerc.Leave += new System.EventHandler(this.txtDiscountPerc_Leave);
            this.txtDiscountPerc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscountPerc_KeyPress);
            this.txtDiscountPerc.TextChanged += new System.EventHandler(this.txtDiscountPerc_TextChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.Cond1);
            this.panel1.Controls.Add(this.Cond2);
            this.panel1.Controls.Add(this.txtCond2);
            this.panel1.Controls.Add(this.Cond3);
            this.panel1.Controls.Add(this.txtCond3);
            this.panel1.Location = new System.Drawing.Point(31, 244);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(950, 48);
            this.panel1.TabIndex = 22;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Visible = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(800, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(140, 20);
            this.label9.Text = "أصناف الشراء";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Cond1
            // 
            this.Cond1.Location = new System.Drawing.Point(680, 12);
            this.Cond1.Name = "Cond1";
            this.Cond1.Size = new System.Drawing.Size(110, 24);
            this.Cond1.TabIndex = 23;
            this.Cond1.Text = "بدون شرط";
            this.Cond1.CheckedChanged += new System.EventHandler(this.Cond1_CheckedChanged);
            // 
            // Cond2
            // 
            this.Cond2.Location = new System.Drawing.Point(540, 12);
            this.Cond2.Name = "Cond2";
            this.Cond2.Size = new System.Drawing.Size(130, 24);
            this.Cond2.TabIndex = 24;
            this.Cond2.Text = "عدد الأصناف";
            this.Cond2.CheckedChanged += new System.EventHandler(this.Cond2_CheckedChanged);
            // 
            // txtCond2
            // 
            this.txtCond2.Location = new System.Drawing.Point(460, 13);
            this.txtCond2.Name = "txtCond2";
            this.txtCond2.Size = new System.Drawing.Size(70, 22);
            this.txtCond2.TabIndex = 25;
            this.txtCond2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCond2_KeyPress);
            // 
            // Cond3
            // 
            this.Cond3.Location = new System.Drawing.Point(320, 12);
            this.Cond3.Name = "Cond3";
            this.Cond3.Size = new System.Drawing.Size(130, 24);
            this.Cond3.TabIndex = 26;
            this.Cond3.Text = "الكمية";
            this.Cond3.CheckedChanged += new System.EventHandler(this.Cond3_CheckedChanged);
            // 
            // txtCond3
            // 
            this.txtCond3.Location = new System.Drawing.Point(240, 13);
            this.txtCond3.Name = "txtCond3";
            this.txtCond3.Size = new System.Drawing.Size(70, 22);
            this.txtCond3.TabIndex = 27;
            this.txtCond3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCond3_KeyPress);
            // 
            // lblGrid1Count
            // 
            this.lblGrid1Count.Location = new System.Drawing.Point(1000, 263);
            this.lblGrid1Count.Name = "lblGrid1Count";
            this.lblGrid1Count.Size = new System.Drawing.Size(145, 20);
            this.lblGrid1Count.Text = "عدد الاصناف: 0";
            this.lblGrid1Count.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnAddItem1
            // 
            this.btnAddItem1.Location = new System.Drawing.Point(1150, 256);
            this.btnAddItem1.Name = "btnAddItem1";
            this.btnAddItem1.Size = new System.Drawing.Size(120, 32);
            this.btnAddItem1.TabIndex = 28;
            this.btnAddItem1.Text = "اضافة صنف";
            this.btnAddItem1.Click += new System.EventHandler(this.btnAddItems1_click);
            // 
            // gridData
            // 
            this.gridData.Location = new System.Drawing.Point(0, 295);
            this.gridData.Name = "gridData";
            this.gridData.Size = new System.Drawing.Size(1280, 400);
            this.gridData.TabIndex = 29;
            this.gridData.AllowUserToAddRows = false;
            this.gridData.AllowUserToDeleteRows = false;
            this.gridData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridData.ContextMenuStrip = this.mnuGrid;
            this.gridData.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridData_CellBeginEdit);
            this.gridData.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData_CellClick);
            this.gridData.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData_CellContentClick);
            this.gridData.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData_CellEndEdit);
            this.gridData.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData_CellEnter);
            this.gridData.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData_CellLeave);
            this.gridData.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridData_CellValidating);
            this.gridData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData_CellValueChanged);
            this.gridData.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridData_EditingControlShowing);
            this.gridData.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridData_RowHeaderMouseClick);
            this.gridData.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridData_RowsAdded);
            this.gridData.SelectionChanged += new System.EventHandler(this.gridData_SelectionChanged);
            this.gridData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridData_KeyDown);
            this.gridData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridData_KeyUp);
            this.gridData.Leave += new System.EventHandler(this.gridData_Leave);
            this.gridData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridData_MouseDown);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label13);
            this.panel3.Controls.Add(this.Cond4);
            this.panel3.Controls.Add(this.Cond5);
            this.panel3.Controls.Add(this.txtCond5);
            this.panel3.Controls.Add(this.Cond6);
            this.panel3.Controls.Add(this.txtCond6);
            this.panel3.Location = new System.Drawing.Point(31, 525);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(950, 48);
            this.panel3.TabIndex = 30;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Visible = false;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(800, 13);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(140, 20);
            this.label13.Text = "الأصناف المضافة";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Cond4
            // 
            this.Cond4.Location = new System.Drawing.Point(680, 12);
            this.Cond4.Name = "Cond4";
            this.Cond4.Size = new System.Drawing.Size(110, 24);
            this.Cond4.TabIndex = 31;
            this.Cond4.Text = "بدون شرط";
            this.Cond4.CheckedChanged += new System.EventHandler(this.Cond4_CheckedChanged);
            // 
            // Cond5
            // 
            this.Cond5.Location = new System.Drawing.Point(540, 12);
            this.Cond5.Name = "Cond5";
            this.Cond5.Size = new System.Drawing.Size(130, 24);
            this.Cond5.TabIndex = 32;
            this.Cond5.Text = "عدد الأصناف";
            this.Cond5.CheckedChanged += new System.EventHandler(this.Cond5_CheckedChanged);
            // 
            // txtCond5
            // 
            this.txtCond5.Location = new System.Drawing.Point(460, 13);
            this.txtCond5.Name = "txtCond5";
            this.txtCond5.Size = new System.Drawing.Size(70, 22);
            this.txtCond5.TabIndex = 33;
            this.txtCond5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCond5_KeyPress);
            // 
            // Cond6
            // 
            this.Cond6.Location = new System.Drawing.Point(320, 12);
            this.Cond6.Name = "Cond6";
            this.Cond6.Size = new System.Drawing.Size(130, 24);
            this.Cond6.TabIndex = 34;
            this.Cond6.Text = "الكمية";
            this.Cond6.CheckedChanged += new System.EventHandler(this.Cond6_CheckedChanged);
            // 
            // txtCond6
            // 
            this.txtCond6.Location = new System.Drawing.Point(240, 13);
            this.txtCond6.Name = "txtCond6";
            this.txtCond6.Size = new System.Drawing.Size(70, 22);
            this.txtCond6.TabIndex = 35;
            this.txtCond6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCond6_KeyPress);
            // 
            // lblGrid2Count
            // 
            this.lblGrid2Count.Location = new System.Drawing.Point(1000, 547);
            this.lblGrid2Count.Name = "lblGrid2Count";
            this.lblGrid2Count.Size = new System.Drawing.Size(145, 20);
            this.lblGrid2Count.Text = "عدد الاصناف: 0";
            this.lblGrid2Count.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblGrid2Count.Visible = false;
            // 
            // btnAddItem2
            // 
            this.btnAddItem2.Location = new System.Drawing.Point(1150, 545);
            this.btnAddItem2.Name = "btnAddItem2";
            this.btnAddItem2.Size = new System.Drawing.Size(120, 32);
            this.btnAddItem2.TabIndex = 36;
            this.btnAddItem2.Text = "اضافة صنف";
            this.btnAddItem2.Visible = false;
            this.btnAddItem2.Click += new System.EventHandler(this.btnAddItems2_click);
            // 
            // gridData2
            // 
            this.gridData2.Location = new System.Drawing.Point(0, 586);
            this.gridData2.Name = "gridData2";
            this.gridData2.Size = new System.Drawing.Size(1280, 194);
            this.gridData2.TabIndex = 37;
            this.gridData2.AllowUserToAddRows = false;
            this.gridData2.AllowUserToDeleteRows = false;
            this.gridData2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridData2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridData2.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridData2_CellBeginEdit);
            this.gridData2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData2_CellClick);
            this.gridData2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData2_CellDoubleClick);
            this.gridData2.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData2_CellEndEdit);
            this.gridData2.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData2_CellEnter);
            this.gridData2.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData2_CellLeave);
            this.gridData2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData2_CellValueChanged);
            this.gridData2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridData2_EditingControlShowing);
            this.gridData2.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridData2_RowHeaderMouseClick);
            this.gridData2.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridData2_RowsAdded);
            this.gridData2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridData2_KeyDown);
            this.gridData2.Leave += new System.EventHandler(this.gridData2_Leave);
            this.gridData2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridData2_MouseDown);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(1170, 795);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 40);
            this.btnSave.TabIndex = 38;
            this.btnSave.Text = "&حفظ";
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnUpdatePrices
            // 
            this.btnUpdatePrices.Location = new System.Drawing.Point(1065, 795);
            this.btnUpdatePrices.Name = "btnUpdatePrices";
            this.btnUpdatePrices.Size = new System.Drawing.Size(100, 40);
            this.btnUpdatePrices.TabIndex = 39;
            this.btnUpdatePrices.Text = "&جديد";
            this.btnUpdatePrices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdatePrices.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnUpdatePrices.UseVisualStyleBackColor = false;
            this.btnUpdatePrices.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnUpdatePrices.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(960, 795);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(100, 40);
            this.btnDownload.TabIndex = 40;
            this.btnDownload.Text = "&نسخ";
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnDownload.UseVisualStyleBackColor = false;
            this.btnDownload.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDownload.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnGetWeight
            // 
            this.btnGetWeight.Location = new System.Drawing.Point(855, 795);
            this.btnGetWeight.Name = "btnGetWeight";
            this.btnGetWeight.Size = new System.Drawing.Size(100, 40);
            this.btnGetWeight.TabIndex = 41;
            this.btnGetWeight.Text = "حذف";
            this.btnGetWeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGetWeight.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnGetWeight.UseVisualStyleBackColor = false;
            this.btnGetWeight.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnGetWeight.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(750, 795);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(100, 40);
            this.btnStop.TabIndex = 42;
            this.btnStop.Text = "ايقاف";
            this.btnStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStop.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnStop.UseVisualStyleBackColor = false;
            this.btnStop.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(645, 795);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(100, 40);
            this.btnPrevious.TabIndex = 43;
            this.btnPrevious.Text = "السابق";
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(540, 795);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(100, 40);
            this.btnNext.TabIndex = 44;
            this.btnNext.Text = "التالي";
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(435, 795);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(100, 40);
            this.btnSettings.TabIndex = 45;
            this.btnSettings.Text = "الاعدادات";
            this.btnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSettings.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnSettings.UseVisualStyleBackColor = false;
            this.btnSettings.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(10, 795);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 40);
            this.btnClose.TabIndex = 46;
            this.btnClose.Text = "&اغلاق";
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(1280, 60);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 785);
            this.pnlButtons.TabStop = false;
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            // 
            // mnuGrid
            // 
            this.mnuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCopyDiscount,
            this.toolStripSeparator5,
            this.toolStripCopyDiscountPerc});
            this.mnuGrid.Name = "mnuGrid";
            this.mnuGrid.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.mnuGrid.Size = new System.Drawing.Size(200, 54);
            this.mnuGrid.Opening += new System.ComponentModel.CancelEventHandler(this.mnuGrid_Opening);
            this.mnuGrid.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuGrid_ItemClicked);
            // 
            // toolStripCopyDiscount
            // 
            this.toolStripCopyDiscount.Name = "toolStripCopyDiscount";
            this.toolStripCopyDiscount.Size = new System.Drawing.Size(199, 22);
            this.toolStripCopyDiscount.Text = "نسخ مبلغ الخصم للأسفل";
            this.toolStripCopyDiscount.Click += new System.EventHandler(this.toolStripCopyDiscount_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(196, 6);
            // 
            // toolStripCopyDiscountPerc
            // 
            this.toolStripCopyDiscountPerc.Name = "toolStripCopyDiscountPerc";
            this.toolStripCopyDiscountPerc.Size = new System.Drawing.Size(199, 22);
            this.toolStripCopyDiscountPerc.Text = "نسخ نسبة الخصم للأسفل";
            this.toolStripCopyDiscountPerc.Click += new System.EventHandler(this.toolStripCopyDiscountPercent_Click);
            // 
            // timerImportOnLoad
            // 
            this.timerImportOnLoad.Interval = 500;
            this.timerImportOnLoad.Tick += new System.EventHandler(this.timerImportOnLoad_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1280, 845);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCampCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCampName);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.FromDate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ToDate);
            this.Controls.Add(this.TimeType);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.FromTime);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.ToTime);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboPriceClass);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboStore);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtMaxQnty);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtStores);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtCampNote);
            this.Controls.Add(this.LblError1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblGrid1Count);
            this.Controls.Add(this.btnAddItem1);
            this.Controls.Add(this.gridData);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblGrid2Count);
            this.Controls.Add(this.btnAddItem2);
            this.Controls.Add(this.gridData2);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnUpdatePrices);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnGetWeight);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.Name = "frmMain";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "إدارة الحملات";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridData2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.mnuGrid.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
