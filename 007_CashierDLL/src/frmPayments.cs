/*
 * Collects how an invoice is paid, in cash, by cheque, by card or on the customer's account, and
 * hands the result back to the cashier form through public and static fields. Load opens one OleDb
 * connection and builds a grid with one row per currency. The cashier's currency is row 0 and is
 * pre-filled with batchTotal; the other currencies follow in Pos order at zero. Grid edits and the
 * Leave handlers of the cheque, card and account amount boxes recompute what has been paid and
 * what remains, and show it on all four tabs. SaveData finishes with the method of the selected
 * tab, and SaveDataMulti combines several methods. Either one sets isDone, fills objCheq and
 * objCard, writes frmCashier.RetValue and closes the form. The caller must set batchTotal,
 * batchType, PaymentType and CurrentBatch before the form loads, because Load reads them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CashierDLL
{
    public partial class frmPayments : Form
    {
        /// <summary>
        /// Opened in frmPayments_Shown and shared by every query in the form, so every lookup below
        /// depends on Load having run.
        /// </summary>
        System.Data.OleDb.OleDbConnection con;
        /// <summary>
        /// Invoice total in the cashier's currency, set by the caller. Load puts it in the first
        /// grid row, and every completeness and overpayment check compares against it.
        /// </summary>
        public double batchTotal = 0;
        /// <summary>
        /// Cash paid, converted into the cashier's currency: the sum of the MainCurrAmount column.
        /// Load starts it at batchTotal, and CellEndEdit rebuilds it from all rows. The cheque,
        /// card and account amounts are kept out of it and added separately wherever a remainder is
        /// shown.
        /// </summary>
        double totalAmount = 0;
        /// <summary>
        /// Result code for the caller. It starts at -1; SaveData sets 1 for cash, 2 for cheque, 4
        /// for card and 8 for account. SaveDataMulti stores the bit sum from checkPaymentType, for
        /// example 3 for cash plus cheque. Closing with Esc or the close button leaves it
        /// unchanged.
        /// </summary>
        public int isDone = -1;
        /// <summary>
        /// Zero permits cheque and card payments. checkCardValues, checkCheqValues and
        /// Tabs_SelectedIndexChanged reject any non-zero value, while SaveData and SaveDataMulti
        /// test for 1 specifically.
        /// </summary>
        public int batchType=-1;
        /// <summary>
        /// Chooses what Load pre-fills. 0 loads nothing, 1 opens the cheque tab with the stored
        /// cheque, 2 opens the card tab with the stored card, and 50 opens the account tab. Any
        /// other value reloads every stored payment line of CurrentBatch from PDetails.
        /// </summary>
        public int PaymentType = 0;
        /// <summary>
        /// Batch key for the PDetails, PosCheq and ccard lookups. The duplicate-cheque query in
        /// fillCheq excludes it, so a batch that is being edited does not clash with its own stored
        /// cheque.
        /// </summary>
        public string CurrentBatch = "";
        /// <summary>
        /// These are static, so the cheque, card and amount values filled here stay on the type
        /// after the form closes for the cashier's save to read. The cashier clears them when it
        /// starts a new invoice.
        /// </summary>
        public static Cheq objCheq = new Cheq();
        /// <summary>
        /// Filled only by fillCard. Its Amount is batchTotal for a single card save, or the typed
        /// card amount when called from SaveDataMulti.
        /// </summary>
        public static Card objCard = new Card();
        /// <summary>
        /// Written only by SaveDataMulti. A single account save through SaveData leaves it at
        /// whatever value it already held.
        /// </summary>
        public static double ThemamAmount = 0;
        /// <summary>
        /// Set by SaveDataMulti to batchTotal minus the cheque, card and account amounts, just
        /// before the confirmation prompt. Example: batch 100 with a 60 cheque gives 40.
        /// </summary>
        public static double CashAmount = 0;
        /// <summary>
        /// Armed by CellBeginEdit and consumed by CellEndEdit. The conversion and total
        /// recalculation run only after an edit that really began; a CellEndEdit raised without a
        /// preceding begin does no arithmetic.
        /// </summary>
        bool _grid_list_cellEndEdit = false;

        /// <summary>
        /// Builds the controls only. All data loading waits for the Load event, so public fields
        /// assigned between construction and ShowDialog are the values Load sees.
        /// </summary>
        public frmPayments()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OleDb binds '?' markers by position, so the generated names p0, p1 and so on are only
        /// labels. Calls must follow the order of the markers in the SQL. Each value is sent as its
        /// ToString text, and null is sent as an empty string.
        /// </summary>
        private static void AddParam(System.Data.OleDb.OleDbCommand cmd, object value)
        {
            cmd.Parameters.AddWithValue("p" + cmd.Parameters.Count, value == null ? "" : value.ToString());
        }

        /// <summary>
        /// Runs the loading logic. The finally block applies the colours and puts the caret in the
        /// Amount column (index 2) of row 0, so the cashier can type a cash amount at once, even
        /// when loading threw and was logged.
        /// </summary>
        private void frmPayments_Load(object sender, EventArgs e)
        {
            try
            {
                frmPayments_Shown();
               
            }
            catch (Exception ex) { Utility.WriteLog(ex.ToString()); }
            finally { ApplyTheme(); this.ActiveControl = gridPayments; gridPayments.CurrentCell = gridPayments[2, 0]; }
        }

        /// <summary>
        /// Starts every button and the bottom strip on a fixed blue with white text. When
        /// frmCashier.DefaultColors is 0, it overrides them from Utility.Colors: entry 0 sets the
        /// button text, entry 2 the button and strip background, and entry 1 the form and group-box
        /// background. Any exception is logged and the colours applied so far stay.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {
                pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                btnCash.BackColor=Color.FromArgb(69, 97, 157); ;
                btnMulti.BackColor = Color.FromArgb(69, 97, 157); ;
                btnClose.BackColor = Color.FromArgb(69, 97, 157); ;
                btnCash.ForeColor= Color.White;
                btnMulti.ForeColor = Color.White;
                btnClose.ForeColor= Color.White;
                if (frmCashier.DefaultColors == 0)
                {
                    // Each colour is packed with red in the low byte, green in the next and blue
                    // in the third. Example: 0x00332211 gives R=0x11 (17), G=0x22 (34) and B=0x33
                    // (51).
                    int R = System.Convert.ToInt32(Utility.Colors[0]) & 255;
                    int G = System.Convert.ToInt32(Utility.Colors[0]) >> 8 & 255;
                    int B = System.Convert.ToInt32(Utility.Colors[0]) >> 16 & 255;
                    btnCash.ForeColor = Color.FromArgb(R, G, B);
                    btnClose.ForeColor = Color.FromArgb(R, G, B);
                    btnMulti.ForeColor = Color.FromArgb(R, G, B);
                    // Entries 2 and 1 are applied only when they are above zero, so 0 keeps the
                    // blue or designer background. Entry 0 has no such guard, so a 0 there gives
                    // black button text.
                    if (Utility.Colors[2] > 0)
                    {
                        R = System.Convert.ToInt32(Utility.Colors[2]) & 255;
                        G = System.Convert.ToInt32(Utility.Colors[2]) >> 8 & 255;
                        B = System.Convert.ToInt32(Utility.Colors[2]) >> 16 & 255;
                        pnlButtons.BackColor = Color.FromArgb(R, G, B);
                        btnCash.BackColor = Color.FromArgb(R, G, B); 
                        btnMulti.BackColor = Color.FromArgb(R, G, B); 
                        btnClose.BackColor = Color.FromArgb(R, G, B); 
                    }
                    if (Utility.Colors[1] > 0)
                    {
                        R = System.Convert.ToInt32(Utility.Colors[1]) & 255;
                        G = System.Convert.ToInt32(Utility.Colors[1]) >> 8 & 255;
                        B = System.Convert.ToInt32(Utility.Colors[1]) >> 16 & 255;
                        this.BackColor = Color.FromArgb(R, G, B);
                        groupBox1.BackColor = Color.FromArgb(R, G, B);
                        groupBox2.BackColor = Color.FromArgb(R, G, B);
                        groupBox3.BackColor = Color.FromArgb(R, G, B);
                        groupBox4.BackColor = Color.FromArgb(R, G, B);
                        groupBox5.BackColor = Color.FromArgb(R, G, B);
                        groupBox6.BackColor = Color.FromArgb(R, G, B);
                        groupBox7.BackColor = Color.FromArgb(R, G, B);
                    }
                    
                  
                }
            }
            catch (Exception ex) { Utility.WriteLog(ex.ToString()); }
        }

        /// <summary>
        /// Builds the payment grid and pre-fills every tab. The row order matters throughout the
        /// form: the cashier's currency comes first, then the others by Pos. The three currency
        /// combos receive their items in the same order, so a combo's SelectedIndex doubles as a
        /// grid row index and as an index into frmCashier.paymentAmounts.
        /// </summary>
        private void frmPayments_Shown()
        {
            try
            {
                // Connects through the Pervasive OLE DB provider, using the database and server
                // names held in Utility.
                String strocon = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() +
                      "; Location=" + Utility.ServerName.Trim() + ";User ID=dbuser;Password=<password>";
                con = new System.Data.OleDb.OleDbConnection(strocon);
                con.Open();
                gridPayments.Columns.Clear();
                // Columns: Curr is the currency code, CurrName its name, Amount the value typed in
                // that currency, MainCurrAmount the value converted into the cashier's currency,
                // and Rate the latest rate, which stays hidden but is read by name.
                DataTable dt=new DataTable();
                dt.Columns.Add("Curr");
                dt.Columns.Add("CurrName");
                dt.Columns.Add("Amount",typeof(double));
                dt.Columns.Add("MainCurrAmount", typeof(double));
                dt.Columns.Add("Rate", typeof(double));
                gridPayments.DataSource = dt;
                gridPaymentsProp();
                // The reader is read by position: column 0 is the currency code and column 1 its
                // name.
                String sqlString = "select * from currency where Curr=?";
                using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                {
                    AddParam(cmd, frmCashier.CashierCurr);
                    System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                    // If the cashier's currency is missing from the currency table, no first row
                    // is added, batchTotal appears in no grid cell, and totalAmount stays 0.
                    if (reader.Read())
                    {
               
                        DataRow row = dt.NewRow();
                        row["Curr"] = reader[0];
                        row["CurrName"] = reader[1];
                        // Each code goes into all three combos at the same position as its grid
                        // row, which keeps the index alignment described above.
                        comboCurr.Items.Add(reader[0].ToString());
                        comboCardCurr.Items.Add(reader[0].ToString());
                        comboCardPaymentCurr.Items.Add(reader[0].ToString());
                        row["Amount"] = batchTotal;
                        // Slot 0 of the shared amounts array belongs to the cashier's currency,
                        // matching grid row 0.
                        frmCashier.paymentAmounts[0] = batchTotal;
                        row["MainCurrAmount"] = batchTotal;
                        // Ordering by date descending and reading only the first row takes the
                        // most recent rate. When no rate exists, the Rate cell stays empty.
                        sqlString = "select Rate from rates where currency=? order by date desc";
                        using (System.Data.OleDb.OleDbCommand rCmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                        {
                            AddParam(rCmd, reader[0]);
                            System.Data.OleDb.OleDbDataReader rReader = rCmd.ExecuteReader();
                            if (rReader.Read())
                            {
                                row["Rate"] = rReader[0];
                            }
                            rReader.Close();
                        }
                        dt.Rows.Add(row);
                        txtCurr.Text = reader[1].ToString();
                        txtThemamCurr.Text = reader[1].ToString();
                        txtCardRemainCurr.Text = reader[1].ToString();
                        txtChequeCurr.Text = reader[1].ToString();
                        // Starting totalAmount at batchTotal lets an untouched cash save pass
                        // checkReturnValue with zero change.
                        totalAmount = batchTotal;

                    }
                    reader.Close();
                }
                // The remaining currencies exclude the cashier's one and start at 0 paid.
                sqlString = "select * from currency where Curr<>?  order by Pos";
                using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                {
                    AddParam(cmd, frmCashier.CashierCurr);
                    System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        DataRow row = dt.NewRow();
                        row["Curr"] = reader[0];
                        comboCurr.Items.Add(reader[0].ToString());
                        comboCardCurr.Items.Add(reader[0].ToString());
                        comboCardPaymentCurr.Items.Add(reader[0].ToString());
                        row["CurrName"] = reader[1];
                        row["Amount"] = 0;
                        row["MainCurrAmount"] = 0;
                        sqlString = "select Rate from rates where currency=? order by date desc";
                        using (System.Data.OleDb.OleDbCommand rCmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                        {
                            AddParam(rCmd, reader[0]);
                            System.Data.OleDb.OleDbDataReader rReader = rCmd.ExecuteReader();
                            if (rReader.Read())
                            {
                               
                                row["Rate"] = rReader[0];
                            }
                            rReader.Close();
                        }
                        dt.Rows.Add(row);
                    }
                    reader.Close();
                    // Rebinding replaces the columns, so the widths, headers and read-only flags
                    // are applied again by column name.
                    gridPayments.DataSource = dt;
                    gridPaymentsProp();
                }
                // Every tab starts out showing the invoice as fully paid in cash, with nothing
                // remaining.
                txtBatchTotal.Text = batchTotal.ToString();
                txtPayedAmount.Text = batchTotal.ToString();
                txtBatchAmount.Text = batchTotal.ToString();
                txtThemamBatchAmount.Text = batchTotal.ToString();
                txtThemamPayedAmount.Text = batchTotal.ToString();
                txtPayedAmnt.Text = batchTotal.ToString();
                txtCardPayedAmount.Text = batchTotal.ToString();
                txtCardBatchAmount.Text = batchTotal.ToString();
                txtCardRemain.Text = "0";
                txtReturnAmount.Text = "0";
                txtThemamRemain.Text = "0";
                // The cheque currency defaults to index 0, the cashier's currency.
                comboCurr.SelectedIndex = 0;
                txtCheqAmount.Text = "0";
                txtCardAmount.Text = "0";
                txtThAmount.Text = "0";
                // Selecting the tab raises Tabs_SelectedIndexChanged, which returns to the cash
                // tab when batchType is non-zero. FillCheq still runs afterwards.
                if (PaymentType == 1) { Tabs.SelectedTab = ChequeTab; FillCheq(); }
                // The card combos must be set before Display_Cards, which filters card types by
                // the text of comboCardPaymentCurr and copies its index to comboCardCurr.
                comboCardCurr.SelectedIndex = 0;
                comboCardPaymentCurr.SelectedIndex = 0;
                Display_Cards();
                // Only one of these branches runs, so PaymentType 2 and 50 never reach the
                // PDetails reload below.
                if (PaymentType == 2) { Tabs.SelectedTab = CardTab; FillCard(); }
                else if (PaymentType == 50) { Tabs.SelectedTab = ThemamTab; }
                else if (PaymentType != 0)
                {
                    // Reloads a saved split payment. totalAmount is reset and then rebuilt only
                    // from the cash line, while the cheque, card and account lines refill their
                    // own boxes.
                    totalAmount = 0;
                    // A batch may hold several lines, one per payment type. Ordering by PayType
                    // processes cash (0) before the others.
                    sqlString = "select * from PDetails where Batch=?  order by PayType";
                    using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                    {
                        AddParam(cmd, CurrentBatch);
                        int payTp=0;
                        System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            payTp = int.Parse(reader["paytype"].ToString());
                            switch (payTp)
                            {
                                case 0://cash
                                    string AMNT = "";
                                    int cnt=1;
                                    // Columns total_curr1 to total_currN map in order to grid rows
                                    // 0 to N-1. Example: row 1 reads total_curr2; a stored 10 at
                                    // Rate 3.5 gives 35 in MainCurrAmount, and 35 is added to
                                    // totalAmount.
                                    for (int i = 0; i < gridPayments.Rows.Count; i++)
                                    {
                                        AMNT = "total_curr" + cnt.ToString();
                                        gridPayments.Rows[i].Cells[2].Value = reader[AMNT]?.ToString();
                                        
                                        // double.Parse needs both the stored value and the row's
                                        // Rate cell to be numeric text. An empty Rate throws, and
                                        // the outer catch logs the error and ends the rest of the
                                        // load.
                                        double amntInMain = double.Parse(reader[AMNT].ToString()) * double.Parse(gridPayments.Rows[i].Cells["Rate"].Value.ToString());
                                        gridPayments.Rows[i].Cells[3].Value= amntInMain.ToString();
                                        totalAmount += amntInMain;
                                        cnt++;
                                    }
                                    break;
                                case 1://cheq
                                    FillCheq();
                                    break;
                                case 2:
                                    FillCard();
                                    break;
                                case 50:
                                    // The account amount comes from the line's total column.
                                    txtThAmount.Text = reader["total"].ToString();
                                    break;
                            }

                        }
                    }
                    
                    // After a reload, paid is cash plus card, cheque and account, and remaining is
                    // batchTotal minus all four. Example: batch 100, cash 70, cheque 30 gives paid
                    // 100 and remaining 0. A negative result is shown with its sign here, while
                    // the Leave handlers show its absolute value.
                    double cardamnt = 0;
                    double.TryParse(txtCardAmount.Text, out cardamnt);
                    double cheqamnt = 0;
                    double.TryParse(txtCheqAmount.Text, out cheqamnt);
                    double themamamnt = 0;
                    double.TryParse(txtThAmount.Text, out themamamnt);
                    txtPayedAmount.Text = (totalAmount + cardamnt+cheqamnt + themamamnt).ToString();
                    double retAmnt=batchTotal-cardamnt-cheqamnt-themamamnt-totalAmount;
                    txtReturnAmount.Text =retAmnt.ToString();
                }
                // The account tab defaults to the customer already chosen on the cashier form.
                // Display_Cust(2) normalises that code and shows the name, or clears both boxes
                // when the code is not found.
                txtThemamCustomer.Text = frmCashier.CustomerCode;
                Display_Cust(2);
            }
            catch (Exception ex) { Utility.WriteLog(ex.ToString()); }
        }

        /// <summary>
        /// Loads the first PosCheq row of CurrentBatch into the cheque tab. Each code is followed
        /// at once by its Display_ call, so the code is normalised and its name looked up before
        /// the next field is filled.
        /// </summary>
        private void FillCheq()
        {
            try
            {
                string sqlString = "select * from PosCheq where Batch=?";
                using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                {
                    AddParam(cmd, CurrentBatch);
                    System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        txtCustomerCode.Text = reader["Cust_Code"].ToString();
                        Display_Cust(0);
                        txtAcc.Text = reader["account"].ToString();
                        txtCheq.Text = reader["Cheq_no"].ToString();
                        txtBank.Text = reader["Bank"].ToString();
                        Display_Bank();
                        txtBranch.Text = reader["Branch"].ToString();
                        Display_Branch();
                        txtCheqAmount.Text = reader["Amount"].ToString();
                        comboCurr.SelectedText = reader["Curr"].ToString();
                        // The due date is assigned as text, so the stored value has to be in a
                        // form the date picker accepts.
                        dateDueDate.Text = reader["due_date"].ToString();
                        txtCustomerCode.Focus();
                    }
                    reader.Close();
                }

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                MessageBox.Show("حدث خطأ في جلب معلومات البطاقة");
            }
        }

        /// <summary>
        /// Loads the first ccard row of CurrentBatch into the card tab.
        /// </summary>
        private void FillCard()
        {
            try
            {
                string sqlString = "select * from ccard where Batch=?";
                using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                {
                    AddParam(cmd, CurrentBatch);
                    System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        // The stored type is 1-based, while fillCard saves SelectedIndex + 1, so
                        // this line reverses it. Example: a stored 3 selects item 2. The item list
                        // is the one Display_Cards built for the current payment currency.
                        int p = int.Parse(reader["type"].ToString()) - 1;
                        comboCardType.SelectedIndex = p;
                        txtCardCustomer.Text = reader["CustCode"].ToString();
                        Display_Cust(0);
                        comboCardPaymentCurr.SelectedText = reader["card_Curr"].ToString();
                        txtCardNumber.Text = reader["id"].ToString();
                        dateCardExpDate.Text = reader["exp_date"].ToString();
                        comboCardCurr.SelectedText = reader["card_Curr"].ToString();
                        txtCardAmount.Text = reader["amount"].ToString();
                    }
                    reader.Close();
                }

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                MessageBox.Show("حدث خطأ في جلب معلومات البطاقة");
            }
        }

        private void Display(int payType)
        {
            try
            {
            }
            catch (Exception ex) { Utility.WriteLog(ex.ToString()); }
        }

        /// <summary>
        /// Only the Amount column is editable. Rate is hidden but stays in the grid, because
        /// CellEndEdit, checkCheqValues and the reload read it by name.
        /// </summary>
        private void gridPaymentsProp()
        {
            try
            {
                gridPayments.Columns["Curr"].Width = 90;
                gridPayments.Columns["Curr"].ReadOnly = true;
                gridPayments.Columns["Curr"].HeaderText = "العملة";

                gridPayments.Columns["CurrName"].Width = 240;
                gridPayments.Columns["CurrName"].ReadOnly = true;
                gridPayments.Columns["CurrName"].HeaderText = "اسم العملة";

                gridPayments.Columns["Amount"].Width = 150;
                gridPayments.Columns["Amount"].ReadOnly = false;
                gridPayments.Columns["Amount"].HeaderText = "المدفوع";

                gridPayments.Columns["MainCurrAmount"].Width = 180;
                gridPayments.Columns["MainCurrAmount"].ReadOnly = true;
                gridPayments.Columns["MainCurrAmount"].HeaderText = "المبلغ مقيم";

                gridPayments.Columns["Rate"].Width = 110;
                gridPayments.Columns["Rate"].ReadOnly = true;
                gridPayments.Columns["Rate"].Visible = false;
                gridPayments.Columns["Rate"].HeaderText = "سعر الصرف";

                GridProper.SetGridColor(gridPayments);
            }
            catch (Exception ex) { Utility.WriteLog(ex.ToString()); }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            isDone = 0;
            this.Close();
        }

        /// <summary>
        /// Filters keys that reach the grid: only control keys, digits and '.' pass, so no sign or
        /// letters can be typed. Text such as "1.2.3" still passes the filter, and the later
        /// TryParse reads it as 0.
        /// </summary>
        private void gridPayments_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

   
        /// <summary>
        /// Arms the flag that lets the next CellEndEdit recalculate.
        /// </summary>
        private void gridPayments_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _grid_list_cellEndEdit = true;
        }
        /// <summary>
        /// After an Amount edit, converts that row into the cashier's currency, rebuilds
        /// totalAmount and the shared amount and rate arrays from every row, then refreshes the
        /// paid and remaining figures and their colours on all four tabs. Finally it moves to the
        /// next row.
        /// </summary>
        private void gridPayments_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (_grid_list_cellEndEdit)
                {
                    _grid_list_cellEndEdit = false;
                    // Conversion happens only for column 2 (Amount). The totals below are
                    // recomputed for any armed edit.
                    int col_idx = gridPayments.CurrentCell.ColumnIndex;
                    if (col_idx == 2)
                    {
                        string currId = gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["Curr"].FormattedValue.ToString();
                        // A payment in the cashier's own currency is copied across unchanged.
                        if (currId == frmCashier.CashierCurr)
                        {
                            gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["MainCurrAmount"].Value = gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["Amount"].FormattedValue.ToString();
                        }
                        else if (frmCashier.CashierCurr == frmCashier.Base_Curr)
                        {
                            // When the cashier's currency is the base currency, the amount is
                            // multiplied by the paid currency's latest rate; the code treats each
                            // rate as base units per unit of that currency. Example: 20 at rate
                            // 3.5 gives 70. With no rate row, the amount is copied across 1:1.
                            string sqlString = "select Rate from rates where currency=? order by date desc";
                            using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                            {
                                AddParam(cmd, currId);
                                System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                                if (reader.Read())
                                {
                                    // TryParse writes 0 when the text fails to parse, so an
                                    // unreadable rate gives 0 rather than the initial 1.
                                    double rate = 1; double.TryParse(reader[0].ToString(), out rate);
                                    double currAmnt = 0; double.TryParse(gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["Amount"].FormattedValue.ToString(), out currAmnt);
                                    currAmnt = currAmnt * rate;
                                    gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["MainCurrAmount"].Value = currAmnt;
                                }
                                else
                                {
                                    gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["MainCurrAmount"].Value = gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["Amount"].FormattedValue.ToString();
                                }
                            }
                        }
                        else if (currId == frmCashier.Base_Curr)
                        {
                            // A payment in the base currency while the cashier works in another
                            // currency is divided by the cashier currency's rate and rounded to 3
                            // places. Example: 100 at rate 4 gives 25. A rate of 0 skips the
                            // division and leaves the amount as typed.
                            string sqlString = "select Rate from rates where currency=? order by date desc";
                            using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                            {
                                AddParam(cmd, frmCashier.CashierCurr);
                                System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                                if (reader.Read())
                                {
                                    double rate = 1; double.TryParse(reader[0].ToString(), out rate);
                                    double currAmnt = 0; double.TryParse(gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["Amount"].FormattedValue.ToString(), out currAmnt);
                                    if (rate > 0)
                                        currAmnt = currAmnt / rate;
                                    gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["MainCurrAmount"].Value = Math.Round(currAmnt, 3);
                                }
                                else
                                {
                                    gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["MainCurrAmount"].Value = gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["Amount"].FormattedValue.ToString();
                                }
                            }

                        }
                        else if (currId != frmCashier.Base_Curr && currId != frmCashier.CashierCurr)
                        {
                            // Between two non-base currencies the amount is scaled by rate1/rate2,
                            // each defaulting to 1 when no rate row exists. Example: 10 with rate1
                            // 3.5 and rate2 4 gives 8.75.
                            double rate1 = 1;
                            double rate2 = 1;
                            string sqlString = "select Rate from rates where currency=? order by date desc";
                            using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                            {
                                AddParam(cmd, currId);
                                System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                                if (reader.Read())
                                {
                                    double rate = 1; double.TryParse(reader[0].ToString(), out rate);
                                    rate1 = rate;
                                }

                            }
                            sqlString = "select Rate from rates where currency=? order by date desc";
                            using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                            {
                                AddParam(cmd, frmCashier.CashierCurr);
                                System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                                if (reader.Read())
                                {
                                    double rate = 1; double.TryParse(reader[0].ToString(), out rate);
                                    rate2 = rate;
                                }
                            }
                            double amnt = 0;
                            double.TryParse(gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["Amount"].FormattedValue.ToString(), out amnt);
                            gridPayments.Rows[gridPayments.CurrentRow.Index].Cells["MainCurrAmount"].Value = Math.Round(amnt * (rate1 / rate2), 3);
                        }
                    }

                    // Rebuilt from scratch on every edit. The same loop also copies each row's
                    // Amount and Rate into frmCashier.paymentAmounts and paymentRates at the row's
                    // index, so both arrays need at least RowCount slots.
                    double paymeAmnt = 0;
                    totalAmount = 0;
                    for (int i = 0; i < gridPayments.RowCount; i++)
                    {
                        double.TryParse(gridPayments.Rows[i].Cells["MainCurrAmount"].FormattedValue.ToString(), out paymeAmnt);
                        double.TryParse(gridPayments.Rows[i].Cells["Amount"].FormattedValue.ToString(), out frmCashier.paymentAmounts[i]);
                        double.TryParse(gridPayments.Rows[i].Cells["Rate"].FormattedValue.ToString(), out frmCashier.paymentRates[i]);
                        totalAmount += paymeAmnt;
                    }
                    double cardamnt = 0; 
                    double.TryParse(txtCardAmount.Text,  out cardamnt);
                    double cheqamnt = 0;
                    double.TryParse(txtCheqAmount.Text, out cheqamnt);
                    double themamamnt = 0;
                    double.TryParse(txtThAmount.Text, out themamamnt);
                    // Positive means still owed and negative means change due. Example: batch 100
                    // with 120 in cash gives -20, which is shown as 20 to return, and RetValue is
                    // set to 20.
                    double retAmnt = batchTotal - cardamnt-cheqamnt-themamamnt-totalAmount;
                    // RetValue is written only in this branch. SaveData and SaveDataMulti write it
                    // again on every successful save.
                    if (retAmnt < 0)
                    {
                        lblreturn.Text = "الباقي للإرجاع";
                        label24.Text = "الباقي للإرجاع";
                        label5.Text = "الباقي للإرجاع";
                        label31.Text = "الباقي للإرجاع";
                        retAmnt = retAmnt * -1;
                        frmCashier.RetValue = retAmnt;
                        lblreturn.ForeColor = Color.Green;
                        label5.ForeColor = Color.Green;
                        label24.ForeColor = Color.Green;
                        label31.ForeColor = Color.Green;
                        txtReturnAmount.ForeColor = Color.Green;
                        txtCardRemain.ForeColor = Color.Green;
                        textBox3.ForeColor = Color.Green;
                        txtThemamRemain.ForeColor=Color.Green;
                    }
                    else
                    {
                        lblreturn.Text = "الباقي للدفع";
                        lblreturn.ForeColor = Color.Red;
                        txtReturnAmount.ForeColor = Color.Red;
                        label24.Text = "الباقي للدفع";
                        label24.ForeColor = Color.Red;
                        txtCardRemain.ForeColor = Color.Red;
                        label5.Text = "الباقي للدفع";
                        label5.ForeColor = Color.Red;
                        textBox3.ForeColor = Color.Red;
                        label31.Text = "الباقي للدفع";
                        label31.ForeColor = Color.Red;
                        txtThemamRemain.ForeColor=Color.Red;

                    }
                    // An exact zero overrides the red set by the else branch with neutral colours:
                    // white labels and black values.
                    if(retAmnt==0)
                    {
                        lblreturn.ForeColor = Color.White;
                        txtReturnAmount.ForeColor = Color.Black;
                        label24.ForeColor = Color.White;
                        txtCardRemain.ForeColor = Color.Black;
                        label5.ForeColor = Color.White;
                        textBox3.ForeColor = Color.Black;
                        label31.ForeColor = Color.White;
                        txtThemamRemain.ForeColor = Color.Black;
                    }
                    // The same value is shown on all four tabs, so whichever tab is open agrees.
                    txtReturnAmount.Text = retAmnt.ToString();
                    txtCardRemain.Text = retAmnt.ToString();
                    textBox3.Text = retAmnt.ToString();
                    txtThemamRemain.Text = retAmnt.ToString();

                    // Paid is the sum of all four methods, shown identically on every tab.
                    double totalPayed = cardamnt + cheqamnt+themamamnt+totalAmount;
                    txtPayedAmount.Text = totalPayed.ToString();
                    txtPayedAmnt.Text = totalPayed.ToString();
                    txtCardPayedAmount.Text = totalPayed.ToString(); 
                    txtThemamPayedAmount.Text=totalPayed.ToString();
                }
            }
            catch (Exception ex) { Utility.WriteLog(ex.ToString()); }
            finally
            {
                // The caret moves to the next row's Amount even when the edit was not armed. On
                // the last row it stays where it is.
                if (gridPayments.CurrentRow.Index < gridPayments.RowCount - 1)
                {
                    DataGridViewCell Cell = gridPayments.Rows[gridPayments.CurrentRow.Index + 1].Cells[2];
                    gridPayments.CurrentCell = Cell;
                }
            }
        }

        /// <summary>
        /// Closes with code 8, a payment on the customer's account, only when a customer is
        /// selected.
        /// </summary>
        private void btnCustomer_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(frmCashier.CustomerCode))
            {
                MessageBox.Show("لا يمكن القبض ذمم لم يتم تحديد زبون");
                return;
            }
            isDone = 8;
            this.Close();
        }

        /// <summary>
        /// Checks only the cash total. It passes when cash in the cashier's currency reaches the
        /// invoice. Example: 99.5 against 100 fails; 100 or more passes.
        /// </summary>
        private bool checkReturnValue()
        {
            double totalPayed = totalAmount;
            if((totalPayed-batchTotal)<0)
            {
                MessageBox.Show("يجب تسديد كامل مبلغ الفاتورة");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates the card tab and then fills objCard. With fromMulti 0 the card alone must
        /// equal the invoice exactly, because the two checks below reject less and more. With
        /// fromMulti 1 only an amount above the invoice is rejected. Example: batch 100 and a card
        /// worth 60: the single save is refused, the multi save is accepted.
        /// </summary>
        private bool checkCardValues(int fromMulti=0)
        {
            try
            {
                if (batchType != 0)
                {
                    MessageBox.Show("لا يمكن القبض بطاقات في المردودات");
                    return false;
                }
                if (comboCardType.SelectedIndex == -1)
                {
                    MessageBox.Show("يجب تحديد نوع البطاقة");
                    comboCardType.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(txtCardNumber.Text))
                {
                    MessageBox.Show("يجب إدخال رقم البطاقة");
                    txtCardNumber.Focus();
                    return false;
                }
              
                // The rate comes from get_rate with the card currency.
                double rate = get_rate(comboCardCurr.Text);
                // double.Parse throws on empty or non-numeric text. The catch logs it, shows an
                // error and returns false.
                double inAmnt = double.Parse(txtCardAmount.Text);
                // The typed amount is converted into the cashier's currency before it is compared
                // with batchTotal.
                inAmnt *= rate;
                if (fromMulti == 0)
                {
                    if ((inAmnt - batchTotal) < 0)
                    {
                        MessageBox.Show("يجب تسديد كامل مبلغ الفاتورة");
                        return false;
                    }
                }
                if(inAmnt>batchTotal)
                {
                    MessageBox.Show("المبلغ المسدد اكبر من مبلغ الفاتورة لا يمكن الاستمرار");
                    return false;
                }
                // objCard is filled only after every check has passed.
                if (!fillCard(fromMulti)) return false;
                return true;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                MessageBox.Show("حصل خطأ في حفظ البطاقة يرجى مراجعة ملف الأخطاء");
                return false;
            }
        }

        /// <summary>
        /// Confirms that the chosen card type exists in CardType and copies the card fields into
        /// the static objCard. The id is SelectedIndex + 1, the same 1-based number FillCard
        /// reverses.
        /// </summary>
        private bool fillCard(int fromMulti=0)
        {
            try
            {
                int type = comboCardType.SelectedIndex + 1;
                string sqlString = "select * from CardType where id=" + type;
                using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                {
                    System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        // Parses the picker's displayed text with the current culture and stores
                        // it as yyyy-MM-dd.
                        DateTime dt = DateTime.Parse(dateCardExpDate.Text);
                        objCard.Expdate = dt.ToString("yyyy-MM-dd");
                        objCard.CustCode = txtCardCustomer.Text;
                        objCard.CardCurr = comboCardCurr.Text;
                        objCard.id = txtCardNumber.Text;
                        objCard.Type = type;
                        // A single card save records the whole invoice total. The multi path
                        // replaces it with the amount typed, which is not converted.
                        objCard.Amount = batchTotal;
                        if (fromMulti == 1) objCard.Amount =double.Parse(txtCardAmount.Text);
                    }
                    else
                    {
                        MessageBox.Show("لم يتم العثور على معلومات البطاقة لا يمكن الاستمرار");
                        return false;
                    }
                    reader.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Validates the cheque tab in order: batch type, customer, cheque number, amount, bank and
        /// branch. It focuses the first missing field, then applies the same exact and
        /// not-exceeding rules as checkCardValues, and fills objCheq.
        /// </summary>
        private bool checkCheqValues(int fromMulti=0)
        {
            try
            {
                if (batchType != 0)
                {
                    MessageBox.Show("لا يمكن القبض شيك في المردودات");
                    return false;
                }
                if (string.IsNullOrEmpty(txtCustomerCode.Text))
                {
                    MessageBox.Show("يجب إدخال رقم الزبون");
                    txtCustomerCode.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(txtCheq.Text))
                {
                    MessageBox.Show("يجب إدخال رقم الشيك");
                    txtCheq.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(txtCheqAmount.Text))
                {
                    MessageBox.Show("يجب إدخال قيمة الشيك");
                    txtCheqAmount.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(txtBank.Text))
                {
                    MessageBox.Show("يجب إدخال رقم البنك");
                    txtBank.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(txtBranch.Text))
                {
                    MessageBox.Show("يجب إدخال رقم الفرع");
                    txtBranch.Focus();
                    return false;
                }
                double rate = 1;
                // The rate is taken from the grid row at comboCurr.SelectedIndex, which relies on
                // the combo and grid having the same order. An empty Rate cell makes TryParse
                // return 0, so inAmnt becomes 0.
                double.TryParse(gridPayments.Rows[comboCurr.SelectedIndex].Cells["Rate"].FormattedValue.ToString(),out rate);
                double inAmnt =double.Parse(txtCheqAmount.Text);
                inAmnt *= rate;
                if (fromMulti == 0)
                {
                    if ((inAmnt - batchTotal) < 0)
                    {
                        MessageBox.Show("يجب تسديد كامل مبلغ الفاتورة");
                        return false;
                    }
                }
                if (inAmnt > batchTotal)
                {
                    MessageBox.Show("مبلغ الشيك اكبر من مبلغ الفاتورة لا يمكن الاستمرار");
                    return false;
                }
                // objCheq is filled only when the duplicate check inside fillCheq passes.
                if (!fillCheq()) return false;
                return true;
            }
            catch(Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                MessageBox.Show("حصل خطأ في حفظ الشيك يرجى مراجعة ملف الأخطاء");
                return false;
            }
        }

        /// <summary>
        /// Pads the account and cheque number with trailing spaces, rejects a cheque already stored
        /// under another batch, and copies the cheque fields into the static objCheq.
        /// </summary>
        private bool fillCheq()
        {
            try
            {
                string acc = txtAcc.Text;
                int l = acc.Length;
                // The account is padded to 12 characters. Example: "123" gets 9 spaces.
                if (l < 12)
                {
                    for (int i = 12; i > l; i--)
                        acc += " ";
                }
                string ckno = txtCheq.Text;
                l = ckno.Length;
                // The loop pads the cheque number to 8 characters. Example: "12345" becomes
                // "12345" followed by 3 spaces.
                if (l < 12)
                {
                    for (int i = 8; i > l; i--)
                        ckno += " ";
                }
                // Account and CheqNum are assigned before the duplicate check, so they keep the
                // padded values even when the check fails.
                objCheq.Account = acc;
                objCheq.CheqNum = ckno;
                // Looks for the same padded account and number in any other batch; any match
                // aborts the save.
                string sqlString = "select * from poscheq  where account=? and cheq_no = ? and batch <>?";
                using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                {
                    AddParam(cmd, acc);
                    AddParam(cmd, ckno);
                    AddParam(cmd, CurrentBatch);
                    System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                    if (reader.HasRows)
                    {
                        MessageBox.Show("الشيك المدخل موجود مع فاتورة اخرى يرجى التأكد من المعلومات المدخلة");
                        return false;
                    }
                }
                objCheq.Amount = double.Parse(txtCheqAmount.Text);
                objCheq.Curr = comboCurr.Text;
                objCheq.CustCode = txtCustomerCode.Text;
                // The due date is stored as the picker's displayed text, unlike the card's expiry,
                // which is reformatted.
                objCheq.dueDate = dateDueDate.Text;
                objCheq.Bank = txtBank.Text;
                objCheq.Branch = txtBranch.Text;
                return true;
            }
            catch(Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                return false;
            }
        }

        private void btnCash_Click(object sender, EventArgs e)
        {
            if (!checkReturnValue()) return;
            isDone = 1;
            this.Close();
        }

        /// <summary>
        /// The Save button finishes with the method of the tab that is currently open.
        /// </summary>
        private void btnCash_Click_1(object sender, EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// Returns the factor that turns one unit of curr into the cashier's currency, using the
        /// same cases as CellEndEdit. The cashier's own currency gives 1. When the cashier uses the
        /// base currency, the factor is curr's latest rate. When curr is the base currency, it is
        /// the cashier currency's rate. Otherwise it is rate1/rate2 rounded to 3 places.
        /// </summary>
        private double get_rate(string curr)
        {
            try
            {
                double rate = 1;
                if (curr == frmCashier.CashierCurr)
                {
                    rate = 1;
                }
                else if (frmCashier.CashierCurr == frmCashier.Base_Curr)
                {
                    string sqlString = "select Rate from rates where currency=? order by date desc";
                    using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                    {
                        AddParam(cmd, curr);
                        System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            // TryParse writes 0 when the text fails to parse, so an unreadable
                            // rate returns 0 rather than 1.
                            double.TryParse(reader[0].ToString(), out rate);
                        }
                        reader.Close();
                    }
                }
                else if (curr == frmCashier.Base_Curr)
                {
                    string sqlString = "select Rate from rates where currency=? order by date desc";
                    using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                    {
                        AddParam(cmd, frmCashier.CashierCurr);
                        System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            double.TryParse(reader[0].ToString(), out rate);
                        }
                        reader.Close();
                    }

                }
                else if (curr != frmCashier.Base_Curr && curr != frmCashier.CashierCurr)
                {
                    double rate1 = 1;
                    double rate2 = 1;
                    string sqlString = "select Rate from rates where currency=? order by date desc";
                    using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                    {
                        AddParam(cmd, curr);
                        System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            double.TryParse(reader[0].ToString(), out rate1);
                        }
                        reader.Close();
                    }
                    sqlString = "select Rate from rates where currency=? order by date desc";
                    using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
                    {
                        AddParam(cmd, frmCashier.CashierCurr);
                        System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            double.TryParse(reader[0].ToString(), out rate2);
                        }
                        reader.Close();
                    }
                    // Example: rate1 3.5 and rate2 4 give 0.875. A rate2 of 0 leaves the factor at
                    // 1.
                    if (rate2 > 0)
                        rate = Math.Round(rate1 / rate2, 3);
                }
                // Any exception is logged and the factor falls back to 1.
                return rate;
            }
            catch (Exception ex) { Utility.WriteLog(ex.ToString()); return 1; }
        }

        /// <summary>
        /// Returns a bit set of the methods in use. 1 means any grid row has Amount above 0; the
        /// scan stops at the first one. 2 means the cheque amount is above 0. 4 means a card number
        /// is present and the card amount is above 0. 8 means an account customer is present and
        /// the account amount is above 0. Example: cash plus card gives 5. The cheque, card and
        /// account texts are parsed with double.Parse, so empty text throws to the caller.
        /// </summary>
        private int checkPaymentType()
        {
            int retVal = 0;
            double t = 0;

            for (int j = 0; j < gridPayments.RowCount; j++)
            {
               
                double.TryParse(gridPayments.Rows[j].Cells["Amount"].FormattedValue.ToString(), out t);
                if (t > 0) 
                { 
                    retVal++; 
                    break;
                }
            }
            if (double.Parse(txtCheqAmount.Text) > 0) { retVal += 2; }
            if (!string.IsNullOrEmpty(txtCardNumber.Text) && double.Parse(txtCardAmount.Text)>0) { retVal += 4; }
            if (!string.IsNullOrEmpty(txtThemamCustomer.Text) && double.Parse(txtThAmount.Text) > 0) { retVal += 8; }
            return retVal;
        }

        /// <summary>
        /// Saves a payment split across several methods. Each method present is checked, the
        /// amounts are summed, the sum is compared with the invoice, and the user confirms before
        /// the form closes. isDone keeps the bit set it was given here.
        /// </summary>
        private void SaveDataMulti()
        {
            try
            {
                isDone = checkPaymentType();
                // When only one method is used, the work goes to SaveData, which acts on the
                // currently selected tab. With no method at all, total stays 0 and the
                // below-invoice message stops the save.
                if (isDone == 1 || isDone == 2 || isDone == 4 || isDone == 8) { SaveData(); return; }
                // Clears the first five amount slots. The loop below refills them from the grid,
                // and the cheque, card and account amounts are then added to the slot of their
                // currency's row.
                for (int i = 0; i < 5; i++)
                    frmCashier.paymentAmounts[i] =0;
                string s = "";
                int to = 0;
                double total=0;
                double checkTotal = 0;

                // Bit 1 is the cash part. Its converted total is added to total, while the raw
                // per-row amounts go into the shared array.
                bool hasIsrael = Convert.ToBoolean(isDone & 1);
                if (hasIsrael)
                {
                    total += totalAmount;
                    for (int i = 0; i < gridPayments.Rows.Count; i++)
                    {
                        double.TryParse(gridPayments.Rows[i].Cells["Amount"].FormattedValue.ToString(), out frmCashier.paymentAmounts[i]);
                    }
                  
                    s = s + "المبلغ نقدي : " + totalAmount.ToString() +"  ";
                    to++;
                }
                bool hasCheq = Convert.ToBoolean(isDone & 2);
                if (hasCheq)
                {
                    if (batchType == 1) { MessageBox.Show("لا يمكن ادخال شيك في الارجاع"); return; }
                    // Permission check through Utility.GetAccess; a false result ends the save
                    // silently here.
                    if(!Utility.GetAccess(7))
                        return;
                    if(!checkCheqValues(1))
                    {
                        // On a failed cheque check, the cheque tab is opened so the field focused
                        // by checkCheqValues is visible.
                        Tabs.SelectedIndex = 1;
                        return;
                    }
                    // Indexed by comboCurr.SelectedIndex, which matches the cheque currency's grid
                    // row.
                    frmCashier.paymentAmounts[comboCurr.SelectedIndex] += double.Parse(txtCheqAmount.Text);
                    double cheqAmnt = double.Parse(txtCheqAmount.Text);
                    s = s + "المبلغ شيكات : " + cheqAmnt.ToString() + "   ";
                    total +=cheqAmnt;
                    // checkTotal collects only the non-cash methods; it is used for the
                    // overpayment limits below.
                    checkTotal += cheqAmnt;
                    to++;
                }
                bool hasVisa = Convert.ToBoolean(isDone & 4);
                if (hasVisa)
                {
                    if (batchType == 1) { MessageBox.Show("لا يمكن ادخال بطاقة في الارجاع"); return; }
                    if (!Utility.GetAccess(12))
                        return;
                    if (!checkCardValues(1))
                    {
                        // On a failed card check, the card tab is opened.
                        Tabs.SelectedIndex = 2;
                        return;
                    }
                    frmCashier.paymentAmounts[comboCardCurr.SelectedIndex] += double.Parse(txtCardAmount.Text);
                    double cardAmnt = double.Parse(txtCardAmount.Text);
                    s = s + "المبلغ فيزا : " + cardAmnt.ToString() + "   ";
                    total += cardAmnt;
                    checkTotal += cardAmnt;
                    to++;
                }
                bool hasThemam = Convert.ToBoolean(isDone & 8);
                if (hasThemam)
                {
                    if (!Utility.GetAccess(187))
                        return;
                    if (string.IsNullOrEmpty(frmCashier.CustomerCode))
                    {
                        MessageBox.Show("لا يمكن القبض ذمم لم يتم تحديد زبون");
                        return;
                    }
                    // 'to' counts the cash, cheque and card parts. An account payment may join at
                    // most one of them. Example: cash plus account gives to=1 and is allowed;
                    // cash, cheque and account give to=2 and are refused.
                    if(to>1)
                    {
                        MessageBox.Show("لا يمكن القبض ذمم مع اكثر من طريقة دفع اخرى");
                        return;
                    }
                    ThemamAmount = double.Parse(txtThAmount.Text);
                    s = s + "المبلغ ذمم : " + ThemamAmount.ToString() + "   ";
                    // The account amount is added to slot 0, the cashier's currency.
                    frmCashier.paymentAmounts[0] += double.Parse(txtThAmount.Text);
                    total += double.Parse(txtThAmount.Text);
                    checkTotal += double.Parse(txtThAmount.Text);
                }

                // The combined total must reach the invoice. An overpayment is allowed only when
                // the non-cash sum stays within the invoice and the excess is no larger than the
                // cash given. Example: batch 100, cheque 60, cash 50: total 110, checkTotal 60,
                // excess 10 against 50 cash, so it is accepted with 10 to return.
                if (total<batchTotal)
                {
                    MessageBox.Show("مجموع المبالغ المدخلة اقل من مجموع الفاتورة لا يمكن الاستمرار");
                    return;
                }
                if (total > batchTotal)
                {
                    if (checkTotal > batchTotal)
                    {
                        MessageBox.Show("مجموع المبالغ المدخلة للشيكات والبطاقات والذمم اكبر من مجموع الفاتورة لا يمكن الاستمرار");
                        return;
                    }
                    if ((total-batchTotal) > totalAmount)
                    {
                        MessageBox.Show("الصافي للارجاع اكبر من المبلغ النقدي المدخل لا يمكن الاستمرار");
                        return;
                    }
                }
                // The change to return is the excess over the invoice, 0 for an exact payment.
                frmCashier.RetValue = (total-batchTotal);

                s += "\n";
                s = s + "الصافي للارجاع : " + frmCashier.RetValue.ToString();
                s += "\n";
                s += "هل تريد الاستمرار؟";
                CashAmount = batchTotal-checkTotal;
                // Answering No keeps the form open, with isDone already holding the bit set.
                DialogResult res=MessageBox.Show(s, "البيع بالتجزئة", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.No) return;
                this.Close();
            }
            catch(Exception ex) { Utility.WriteLog(ex.ToString()); }
        }

        /// <summary>
        /// Completes a single-method payment for the selected tab. Tab 0 is cash, 1 cheque, 2 card
        /// and 3 account. Each branch validates, sets RetValue and isDone, and closes the form; any
        /// failure returns with the form still open.
        /// </summary>
        private void SaveData()
        {
            try
            {
                if (Tabs.SelectedIndex == 0)
                {
                    if (!checkReturnValue()) return;
                    // Change due, never negative here because checkReturnValue has passed.
                    // Example: 120 paid against 100 gives 20.
                    frmCashier.RetValue = totalAmount - batchTotal;
                    isDone = 1;
                    this.Close();
                }
                else if (Tabs.SelectedIndex == 1) // Cheq
                {
                    // A batchType of 1 blocks a cheque before the permission check;
                    // checkCheqValues also rejects any other non-zero value.
                    if (batchType == 1) { MessageBox.Show("لا يمكن ادخال شيك في المردودات"); return; }
                    if (!Utility.GetAccess(11))
                        return;
                    if (!checkCheqValues(0))
                    {
                        return;
                    }
                    // Non-cash single payments must match the invoice exactly, so there is no
                    // change.
                    frmCashier.RetValue = 0;
                    isDone = 2;
                    this.Close();
                }
                else if (Tabs.SelectedIndex == 2)//Card
                {
                    if (batchType == 1) { MessageBox.Show("لا يمكن ادخال بطاقة في المردودات"); return; }
                    if (!Utility.GetAccess(12))
                        return;
                    if (!checkCardValues(0))
                    {
                        return;
                    }
                    frmCashier.RetValue = 0;
                    isDone = 4;
                    this.Close();
                }
                else if(Tabs.SelectedIndex==3)//Themam
                {
                    if (!Utility.GetAccess(187))
                        return;
                    if (string.IsNullOrEmpty(frmCashier.CustomerCode))
                    {
                        MessageBox.Show("لا يمكن القبض ذمم لم يتم تحديد زبون");
                        return;
                    }
                    // An account save checks only permission and that a customer is selected; the
                    // typed account amount is not examined on this path.
                    frmCashier.RetValue = 0;
                    isDone = 8;
                    this.Close();
                }
            }
            catch (Exception ex) { Utility.WriteLog(ex.ToString()); }
        }

        private void textBox6_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter in the card customer box moves focus to Save.
        /// </summary>
        private void txtCustomer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnCash.Focus();
        }

        private void txtCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
          
        }

        /// <summary>
        /// On leaving, the card customer code is normalised and its name looked up; an unknown code
        /// clears both boxes.
        /// </summary>
        private void txtCustomer_Leave(object sender, EventArgs e)
        {
            Display_Cust(1);
        }

        /// <summary>
        /// Enter moves on to the account number. F10 opens the customer search.
        /// </summary>
        private void txtCustomerCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtAcc.Focus();
            else if (e.KeyCode == Keys.F10)
            {
                button1_Click(null, null);
            }
        }

        private void txtCustomerCode_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// On leaving, the cheque customer code is normalised and its name looked up.
        /// </summary>
        private void txtCustomerCode_Leave(object sender, EventArgs e)
        {
            Display_Cust(0);
        }

        /// <summary>
        /// 'from' picks the source box: 0 the cheque customer, 1 the card customer, 2 the account
        /// customer. An empty code returns at once. Otherwise the code is normalised by
        /// Utility.adjustCode with length 8, written back, and its com_name looked up. This method
        /// has no try block, so a failed query reaches the caller.
        /// </summary>
        private void Display_Cust(int from)
        {
            string custCode = txtCustomerCode.Text;
            if (from == 1)
            {
                custCode = txtCardCustomer.Text;
            }
            else if (from == 2)
            {
                custCode = txtThemamCustomer.Text;
            }
            if (string.IsNullOrEmpty(custCode)) return;
            custCode = Utility.adjustCode(custCode, 8);
            if (from == 1) txtCardCustomer.Text = custCode;
            else if (from == 2) txtThemamCustomer.Text = custCode;
            else txtCustomerCode.Text = custCode;
            String sqlString = "select com_name from customer where Code = ?";
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con);
            AddParam(cmd, custCode);
            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                if(from==0)
                    txtCustName.Text = reader["com_name"].ToString();
                else if(from ==1)
                    txtCardCustomerName.Text = reader["com_name"].ToString();
                else if(from==2)
                    txtThemamCustomerName.Text = reader["com_name"].ToString();
            }
            else
            {
                // An unknown cheque customer keeps its text and takes focus back; an unknown card
                // or account customer is cleared together with its name.
                if (from == 0)
                    txtCustomerCode.Focus();
                else if (from == 1)
                {
                    txtCardCustomer.Text = "";
                    txtCardCustomerName.Text = "";
                }
                else if (from == 2)
                {
                    txtThemamCustomer.Text = "";
                    txtThemamCustomerName.Text = "";
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Enter moves
        /// to the next control and Esc closes with isDone unchanged. F3, F2, F4 and F5 open the
        /// cash, cheque, card or account tab and save at once. F8 runs the multi-method save.
        /// </summary>
        private void frmPayments_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            else if (e.KeyCode == Keys.Escape)
                this.Close();
            else if (e.KeyCode == Keys.F3)
            {
                // The tab is switched before SaveData because SaveData decides the method from
                // Tabs.SelectedIndex.
                Tabs.SelectedTab = CashTab;
                SaveData();
            }
            else if (e.KeyCode == Keys.F2)
            {
                Tabs.SelectedTab = ChequeTab;
                SaveData();
            }
            else if (e.KeyCode == Keys.F4)
            {
                Tabs.SelectedTab = CardTab;
                SaveData();
            }
            else if(e.KeyCode == Keys.F5)
            {
                Tabs.SelectedTab = ThemamTab;
                SaveData();
            }
            else if (e.KeyCode == Keys.F8)
            {
                SaveDataMulti();
            }
        }

        /// <summary>
        /// Handles Enter and Esc while the tab strip itself has focus.
        /// </summary>
        private void Tabs_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void Tabs_TabIndexChanged(object sender, EventArgs e)
        {
            if (TabIndex == 0)
            {
            }
            else if (TabIndex == 1)
            {
            }

        }

        /// <summary>
        /// Switches the keyboard layout to US English while the cheque customer code is typed.
        /// </summary>
        private void txtCustomerCode_Enter(object sender, EventArgs e)
        {
            System.Globalization.CultureInfo culture= new System.Globalization.CultureInfo("en-us");
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(culture);
        }

        /// <summary>
        /// Keeps cheque and card out of non-zero batch types. Setting SelectedTab back to the cash
        /// tab raises this event again with index 0, which does nothing; the message follows, and
        /// the focus call still runs.
        /// </summary>
        private void Tabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Tabs.SelectedIndex == 0)
            {
            }
            else if (Tabs.SelectedIndex == 1)
            {
                if (batchType != 0)
                {
                    Tabs.SelectedTab = CashTab;
                    MessageBox.Show("لا يمكن ادخال شيك في المردودات");
                }
                txtCustomerCode.Focus();
            }
            else if(Tabs.SelectedIndex == 2)
            {
                if (batchType != 0)
                {
                    Tabs.SelectedTab = CashTab;
                    MessageBox.Show("لا يمكن ادخال بطاقة في المردودات");
                }
                comboCardPaymentCurr.Focus();
            }
        }

        /// <summary>
        /// Fills the cheque customer from the search dialog and moves on to the account number.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            frmSearchCustomers frm = new frmSearchCustomers();
            frm.ShowDialog();
            if (frm.isDone)
            {
                txtCustName.Text = frm.selectedCustName;
                txtCustomerCode.Text = frm.selectedCust;
                txtAcc.Focus();
            }
        }

        /// <summary>
        /// On leaving, the bank code is normalised and its name looked up.
        /// </summary>
        private void txtBank_Leave(object sender, EventArgs e)
        {
            Display_Bank();
        }

        /// <summary>
        /// Normalises the bank code with length 4 and shows the bank name. An unknown code clears
        /// the code and the name.
        /// </summary>
        private void Display_Bank()
        {
            try
            {

                string code = txtBank.Text;
                if (string.IsNullOrEmpty(code)) return;
                code = Utility.adjustCode(code, 4);
                txtBank.Text = code;
                string sqlString = "select Name from Banks where Code = ?";
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con);
                AddParam(cmd, code);
                System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    txtBankName.Text = reader["Name"].ToString();
                }
                else
                {
                    txtBank.Text = "";
                    txtBankName.Text = "";
                    txtBankName.Focus();
                }
                reader.Close();
            }
            catch (Exception ex) { Utility.WriteLog(ex.ToString()); }
        }

        private void txtBranch_Leave(object sender, EventArgs e)
        {
            Display_Branch();
        }

        /// <summary>
        /// Branches are keyed by bank and branch together, so the bank box must hold the right bank
        /// before the branch is looked up. Both codes are normalised with length 4. An unknown pair
        /// clears the branch, and focus returns to the branch box.
        /// </summary>
        private void Display_Branch()
        {
            try
            {
                string code = txtBranch.Text;
                string bank = txtBank.Text;
                if (string.IsNullOrEmpty(code)) return;
                code = Utility.adjustCode(code, 4);
                bank = Utility.adjustCode(bank, 4);
                txtBranch.Text = code;
                string sqlString = "select Name from Branches where \"Bank ID\" = ? and \"Branch ID\"=?";
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con);
                AddParam(cmd, bank);
                AddParam(cmd, code);
                System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    txtBranchName.Text = reader["Name"].ToString();
                }
                else
                {
                    txtBranch.Text = "";
                    txtBranchName.Text = "";
                    txtBranch.Focus();
                }
                reader.Close();
            }
            catch (Exception ex) { Utility.WriteLog(ex.ToString()); }
        }

        /// <summary>
        /// Choosing a new bank clears the branch, because a branch code only has meaning within its
        /// bank.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            frmSearchBanks frm = new frmSearchBanks();
            frm.ShowDialog();
            if (frm.isDone)
            {
                txtBank.Text = frm.selectedBank;
                txtBankName.Text = frm.selectedBankName;
                txtBranch.Text = "";
                txtBranchName.Text = "";
                txtBranch.Focus();
            }
        }

        /// <summary>
        /// Opens the same search form in branch mode (Type 1) for the current bank; the chosen
        /// branch comes back through the selectedBank fields.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            frmSearchBanks frm = new frmSearchBanks();
            frm.BankID = txtBank.Text;
            frm.Type = 1;
            frm.ShowDialog();
            if (frm.isDone)
            {
                txtBranch.Text = frm.selectedBank;
                txtBranchName.Text = frm.selectedBankName;
                btnCash.Focus();
            }
        }

        /// <summary>
        /// The close button wired in the designer; it closes without changing isDone.
        /// </summary>
        private void btnClose_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtBranch_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Enter moves to Save. F10 opens the branch search.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnCash.Focus();
            else if (e.KeyCode == Keys.F10)
            {
                button3_Click(null, null);
            }
        }

        /// <summary>
        /// Enter-key chain on the cheque tab: account, cheque number, due date, amount, bank,
        /// branch, then Save.
        /// </summary>
        private void txtAcc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtCheq.Focus();
        }

        private void txtCheq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                dateDueDate.Focus();
        }

        private void dateDueDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtCheqAmount.Focus();
        }

        private void txtAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtBank.Focus();
        }

        private void comboCurr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtBank.Focus();
        }

        private void txtBank_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtBranch.Focus();
            else if (e.KeyCode == Keys.F10)
            {
                button2_Click(null, null);
            }
        }

        /// <summary>
        /// Changing the payment currency reloads the card types offered for it.
        /// </summary>
        private void comboCardPaymentCurr_SelectedIndexChanged(object sender, EventArgs e)
        {
            Display_Cards();
        }

        /// <summary>
        /// Lists the card types whose currency is the payment currency, showing column 2 of
        /// CardType. The first is selected, or none when the list is empty. comboCardCurr is then
        /// set to the same index, so the card currency follows the payment currency.
        /// </summary>
        private void Display_Cards()
        {
            comboCardType.Items.Clear();
            int cnt = 0;
            string curr = comboCardPaymentCurr.Text;
            string sqlString = "select * from cardType where curr=?";
            using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlString, con))
            {
                AddParam(cmd, curr);
                System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    comboCardType.Items.Add(reader[2].ToString());
                    cnt++;
                }
                reader.Close();
            }
            if (cnt > 0) comboCardType.SelectedIndex = 0;
            else comboCardType.SelectedIndex = -1;
            comboCardCurr.SelectedIndex = comboCardPaymentCurr.SelectedIndex;
        }

        private void comboCardPaymentCurr_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enter-key chain on the card tab: payment currency, type, number, amount, expiry,
        /// customer, then Save.
        /// </summary>
        private void comboCardPaymentCurr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                comboCardType.Focus();
        }

        private void comboCardType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtCardNumber.Focus();
        }

        private void txtCardNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtCardAmount.Focus();
        }

        private void txtThemamCustomer_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the card customer from the search dialog.
        /// </summary>
        private void btnBrowsCust_Click(object sender, EventArgs e)
        {
            frmSearchCustomers frm = new frmSearchCustomers();
            frm.ShowDialog();
            if (frm.isDone)
            {
                txtCardCustomer.Text = frm.selectedCust;
                txtCardCustomerName.Text = frm.selectedCustName;
                txtAcc.Focus();
            }
        }

        private void pnlButtons_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The multi-payment button, the same action as F8.
        /// </summary>
        private void btnMulti_Click(object sender, EventArgs e)
        {
            SaveDataMulti();
        }

        private void txtCardAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                dateCardExpDate.Focus();
        }

        private void dateCardExpDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtCardCustomer.Focus();

        }

        /// <summary>
        /// Refreshes the remaining and paid figures after the card amount changes. It reuses the
        /// stored cash totalAmount rather than re-reading the grid. Example: batch 100, cash 40 and
        /// card 60 give remaining 0, neutral colours and paid 100.
        /// </summary>
        private void txtCardAmount_Leave(object sender, EventArgs e)
        {
            double cardamnt = 0;
            double.TryParse(txtCardAmount.Text, out cardamnt);
            double cheqamnt = 0;
            double.TryParse(txtCheqAmount.Text, out cheqamnt);
            double themamamnt = 0;
            double.TryParse(txtThAmount.Text, out themamamnt);
            double retAmnt = batchTotal - cardamnt - cheqamnt - themamamnt - totalAmount;
            if (retAmnt < 0)
            {
                lblreturn.Text = "الباقي للإرجاع";
                label24.Text = "الباقي للإرجاع";
                label5.Text = "الباقي للإرجاع";
                label31.Text = "الباقي للإرجاع";
                retAmnt = retAmnt * -1;
                frmCashier.RetValue = retAmnt;
                lblreturn.ForeColor = Color.Green;
                label5.ForeColor = Color.Green;
                label24.ForeColor = Color.Green;
                label31.ForeColor = Color.Green;
                txtReturnAmount.BackColor = txtReturnAmount.BackColor;
                txtReturnAmount.ForeColor = Color.Green;
                txtCardRemain.BackColor = txtCardRemain.BackColor;
                txtCardRemain.ForeColor = Color.Green;
                textBox3.BackColor = textBox3.BackColor ;
                textBox3.ForeColor = Color.Green;
                txtThemamRemain.BackColor = txtThemamRemain.BackColor;
                txtThemamRemain.ForeColor = Color.Green;
            }
            else
            {
                lblreturn.Text = "الباقي للدفع";
                lblreturn.ForeColor = Color.Red;
                txtReturnAmount.BackColor = txtReturnAmount.BackColor;
                txtReturnAmount.ForeColor = Color.Red;
                label24.Text = "الباقي للدفع";
                label24.ForeColor = Color.Red;
                txtCardRemain.BackColor = txtCardRemain.BackColor;
                txtCardRemain.ForeColor = Color.Red;
                label5.Text = "الباقي للدفع";
                label5.ForeColor = Color.Red;
                textBox3.BackColor = textBox3.BackColor;
                textBox3.ForeColor = Color.Red;
                label31.Text = "الباقي للدفع";
                label31.ForeColor = Color.Red;
                txtThemamRemain.BackColor = txtThemamRemain.BackColor;
                txtThemamRemain.ForeColor = Color.Red;
            }
            if (retAmnt == 0)
            {
                lblreturn.ForeColor = Color.White;
                txtReturnAmount.ForeColor = Color.Black;
                label24.ForeColor = Color.White;
                txtCardRemain.ForeColor = Color.Black;
                label5.ForeColor = Color.White;
                textBox3.ForeColor = Color.Black;
                label31.ForeColor = Color.White;
                txtThemamRemain.ForeColor = Color.Black;
            }
            txtReturnAmount.Text = retAmnt.ToString();
            txtCardRemain.Text = retAmnt.ToString();
            textBox3.Text = retAmnt.ToString();
            txtThemamRemain.Text = retAmnt.ToString();

            double totalPayed = cardamnt + cheqamnt + themamamnt + totalAmount;
            txtPayedAmount.Text = totalPayed.ToString();
            txtPayedAmnt.Text = totalPayed.ToString();
            txtCardPayedAmount.Text = totalPayed.ToString();
            txtThemamPayedAmount.Text = totalPayed.ToString();
        }

        /// <summary>
        /// Same refresh as the card handler, run when the account amount box loses focus.
        /// </summary>
        private void txtThAmount_Leave(object sender, EventArgs e)
        {
            double cardamnt = 0;
            double.TryParse(txtCardAmount.Text, out cardamnt);
            double cheqamnt = 0;
            double.TryParse(txtCheqAmount.Text, out cheqamnt);
            double themamamnt = 0;
            double.TryParse(txtThAmount.Text, out themamamnt);
            double retAmnt = batchTotal - cardamnt - cheqamnt - themamamnt - totalAmount;
            if (retAmnt < 0)
            {
                lblreturn.Text = "الباقي للإرجاع";
                label24.Text = "الباقي للإرجاع";
                label5.Text = "الباقي للإرجاع";
                label31.Text = "الباقي للإرجاع";
                retAmnt = retAmnt * -1;
                frmCashier.RetValue = retAmnt;
                lblreturn.ForeColor = Color.Green;
                label5.ForeColor = Color.Green;
                label24.ForeColor = Color.Green;
                label31.ForeColor = Color.Green;
                txtReturnAmount.BackColor = txtReturnAmount.BackColor;
                txtReturnAmount.ForeColor = Color.Green;
                txtCardRemain.BackColor = txtCardRemain.BackColor;
                txtCardRemain.ForeColor = Color.Green;
                textBox3.BackColor = textBox3.BackColor;
                textBox3.ForeColor = Color.Green;
                txtThemamRemain.BackColor = txtThemamRemain.BackColor;
                txtThemamRemain.ForeColor = Color.Green;
            }
            else
            {
                lblreturn.Text = "الباقي للدفع";
                lblreturn.ForeColor = Color.Red;
                txtReturnAmount.BackColor = txtReturnAmount.BackColor;
                txtReturnAmount.ForeColor = Color.Red;
                label24.Text = "الباقي للدفع";
                label24.ForeColor = Color.Red;
                txtCardRemain.BackColor = txtCardRemain.BackColor;
                txtCardRemain.ForeColor = Color.Red;
                label5.Text = "الباقي للدفع";
                label5.ForeColor = Color.Red;
                textBox3.BackColor = textBox3.BackColor;
                textBox3.ForeColor = Color.Red;
                label31.Text = "الباقي للدفع";
                label31.ForeColor = Color.Red;
                txtThemamRemain.BackColor = txtThemamRemain.BackColor;
                txtThemamRemain.ForeColor = Color.Red;
            }
            if (retAmnt == 0)
            {
                lblreturn.ForeColor = Color.White;
                txtReturnAmount.ForeColor = Color.Black;
                label24.ForeColor = Color.White;
                txtCardRemain.ForeColor = Color.Black;
                label5.ForeColor = Color.White;
                textBox3.ForeColor = Color.Black;
                label31.ForeColor = Color.White;
                txtThemamRemain.ForeColor = Color.Black;
            }
            txtReturnAmount.Text = retAmnt.ToString();
            txtCardRemain.Text = retAmnt.ToString();
            textBox3.Text = retAmnt.ToString();
            txtThemamRemain.Text = retAmnt.ToString();

            double totalPayed = cardamnt + cheqamnt + themamamnt + totalAmount;
            txtPayedAmount.Text = totalPayed.ToString();
            txtPayedAmnt.Text = totalPayed.ToString();
            txtCardPayedAmount.Text = totalPayed.ToString();
            txtThemamPayedAmount.Text = totalPayed.ToString();
        }

        /// <summary>
        /// Same refresh, run when the cheque amount box loses focus. Example: batch 100, cash 30
        /// and cheque 80 give -10, shown as 10 to return.
        /// </summary>
        private void txtCheqAmount_Leave(object sender, EventArgs e)
        {
            double cardamnt = 0;
            double.TryParse(txtCardAmount.Text, out cardamnt);
            double cheqamnt = 0;
            double.TryParse(txtCheqAmount.Text, out cheqamnt);
            double themamamnt = 0;
            double.TryParse(txtThAmount.Text, out themamamnt);
            double retAmnt = batchTotal - cardamnt - cheqamnt - themamamnt - totalAmount;
            if (retAmnt < 0)
            {
                lblreturn.Text = "الباقي للإرجاع";
                label24.Text = "الباقي للإرجاع";
                label5.Text = "الباقي للإرجاع";
                label31.Text = "الباقي للإرجاع";
                retAmnt = retAmnt * -1;
                frmCashier.RetValue = retAmnt;
                lblreturn.ForeColor = Color.Green;
                label5.ForeColor = Color.Green;
                label24.ForeColor = Color.Green;
                label31.ForeColor = Color.Green;
                txtReturnAmount.ForeColor = Color.Green;
                txtCardRemain.ForeColor = Color.Green;
                textBox3.ForeColor = Color.Green;
                txtThemamRemain.ForeColor = Color.Green;
            }
            else
            {
                lblreturn.Text = "الباقي للدفع";
                lblreturn.ForeColor = Color.Red;
                txtReturnAmount.ForeColor = Color.Red;
                label24.Text = "الباقي للدفع";
                label24.ForeColor = Color.Red;
                txtCardRemain.ForeColor = Color.Red;
                label5.Text = "الباقي للدفع";
                label5.ForeColor = Color.Red;
                textBox3.ForeColor = Color.Red;
                label31.Text = "الباقي للدفع";
                label31.ForeColor = Color.Red;
                txtThemamRemain.ForeColor = Color.Red;

            }
            if (retAmnt == 0)
            {
                lblreturn.ForeColor = Color.White;
                txtReturnAmount.ForeColor = Color.Black;
                label24.ForeColor = Color.White;
                txtCardRemain.ForeColor = Color.Black;
                label5.ForeColor = Color.White;
                textBox3.ForeColor = Color.Black;
                label31.ForeColor = Color.White;
                txtThemamRemain.ForeColor = Color.Black;
            }
            txtReturnAmount.Text = retAmnt.ToString();
            txtCardRemain.Text = retAmnt.ToString();
            textBox3.Text = retAmnt.ToString();
            txtThemamRemain.Text = retAmnt.ToString();

            double totalPayed = cardamnt + cheqamnt + themamamnt + totalAmount;
            txtPayedAmount.Text = totalPayed.ToString();
            txtPayedAmnt.Text = totalPayed.ToString();
            txtCardPayedAmount.Text = totalPayed.ToString();
            txtThemamPayedAmount.Text = totalPayed.ToString();
        }

        /// <summary>
        /// Enter or Down moves to the next row's Amount and opens it for editing. Handled stops the
        /// grid's own row move, so the caret does not skip a row. On the last row, focus goes to
        /// Save.
        /// </summary>
        private void gridPayments_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
                {
                    if (gridPayments.CurrentRow.Index < gridPayments.RowCount - 1)
                    {
                        e.Handled = true;
                        DataGridViewCell Cell = gridPayments.Rows[gridPayments.CurrentRow.Index + 1].Cells[2];
                        gridPayments.CurrentCell = Cell;
                        gridPayments.BeginEdit(true);
                    }
                    else
                        btnCash.Focus();
                }

            }
            catch(Exception ex){ Utility.WriteLog(ex.ToString()); }
        }

        private void gridPayments_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
    }
}
