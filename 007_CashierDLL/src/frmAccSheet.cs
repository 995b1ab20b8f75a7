/*
 * Builds and shows a customer account statement in a grid, reading from a database over OLE DB.
 * The caller sets the public fields before the form loads: customer code, date range, report
 * currency and the detail switches. The Load handler opens one connection, calls getCustAccSheet
 * and then applies the theme colours. getCustAccSheet first rolls opening balances and all earlier
 * transactions into a carried-forward row. It then lists each transaction in the range with a
 * running balance, optional item or cheque rows and a totals row, converting foreign amounts into
 * the report currency. The connection and the running totals are shared fields, and Dispose
 * releases the connection.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CashierDLL
{
	/// <summary>
	/// The layout is right-to-left, and KeyPreview is on so that Escape reaches the form's KeyDown
	/// handler before the focused control does.
	/// </summary>
	public class frmAccSheet : System.Windows.Forms.Form
	{
        /// <summary>
        /// Bound to the DataTable built in getCustAccSheet. Its RowCount is read while rows are
        /// added, both to number rows and to choose where each insert goes.
        /// </summary>
        private System.Windows.Forms.DataGridView gridAccSheet;
        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtBalance;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCurr;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtVatReg;
        private System.Windows.Forms.TextBox txtCustName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Steps once per in-range transaction read and is hidden when the statement finishes,
        /// fails or returns early.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;

        /// <summary>
        /// Customer code whose statement is built. If it is empty, getCustAccSheet returns without
        /// building any table.
        /// </summary>
        public string fromCust = "";
        public string toCust = "";
        /// <summary>
        /// Start and end of the range as text. Both go through DateTime.Parse with the current
        /// culture, so they must hold parseable dates before Load, or the report stops in its
        /// catch. The range includes both ends.
        /// </summary>
        public string FromDate = "";
        public string ToDate = "";
        /// <summary>
        /// Report currency. Every amount held in another currency is converted into it, and with
        /// AllCurr false only the opening balance held in this currency is counted; transactions
        /// are not filtered by AllCurr.
        /// </summary>
        public string Curr = "";
        public bool AllCurr = true;
        /// <summary>
        /// When set, item lines are added under vouchers of type I, H, M and S.
        /// </summary>
        public bool ItemsDetail = false;
        /// <summary>
        /// When set, cheque lines are added under vouchers of type R and P.
        /// </summary>
        public bool ChequesDetail = false;
        public bool CalcCheques = false;
        public bool ExecludeCurrExchange = true;

        /// <summary>
        /// Opened in Load and used by every query in getCustAccSheet. This includes rate and detail
        /// lookups that run while an outer reader on the same connection is still open.
        /// </summary>
        OleDbConnection Servcon = null;
        /// <summary>
        /// Running totals. Credit collects the debit-side amounts (I, P, D, M and J kind 1) and
        /// Debit collects the credit-side amounts, both starting from the carried-forward figures.
        /// Balance is Credit minus Debit and ends up in the totals row and in txtBalance.
        /// </summary>
        double Credit = 0;
        double Debit = 0;
        double Balance = 0;
        /// <summary>
        /// The current transaction's converted amount on each side. Both are reset for every row,
        /// so only one of the two cells gets filled.
        /// </summary>
        double CreditTrans = 0;
        double DebitTrans = 0;
        private System.ComponentModel.IContainer components = null;
		public frmAccSheet()
		{
			InitializeComponent();
		}

		private void frmAccSheet_Load(object sender, System.EventArgs e)
		{
            try
            {
                // The server settings come from frmCashier unless the module checked next exists,
                // in which case Utility's trimmed database and server names are used instead.
                string ConnectionString = "Provider=PervasiveOLEDB;Data Source=" + frmCashier.ServerDB + "; Location=" + frmCashier.ServerIP + ";User ID=db_user;Password=CHANGE_ME";
                if (Utility.ModuleExists(Utility.MAIN_M))
                    ConnectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=db_user;Password=CHANGE_ME";

                Servcon = new OleDbConnection(ConnectionString);

                try
                {
                    Servcon.Open();
                }
                catch (Exception exc)
                {
                    Utility.WriteLog(exc.ToString());
                    MessageBox.Show("لا يمكن الدخول يجب ان يتوفر اتصال مع الجهاز الرئيسي");
                    // The message reports that no connection to the main machine is available. The
                    // form closes without building a statement, and the outer finally still runs
                    // ApplyTheme.
                    this.Close();
                    return;
                }

                // Runs only after the connection opened successfully.
                getCustAccSheet();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                // Runs on every path, including the early return after a failed connection.
                ApplyTheme();
            }
        }
       
        /// <summary>
        /// Sets width, read-only state and Arabic header for each column the DataTable defines. The
        /// names must match those in getCustAccSheet: a missing one makes Columns[...] null, and
        /// the exception is only logged, leaving the later columns unstyled.
        /// </summary>
        void GridAccProp()
        {
            try
            {
                gridAccSheet.Columns["###"].Width = 15;
                gridAccSheet.Columns["###"].ReadOnly = true;
                gridAccSheet.Columns["###"].HeaderText = "#";

                gridAccSheet.Columns["Date"].Width = 60;
                gridAccSheet.Columns["Date"].ReadOnly = true;
                gridAccSheet.Columns["Date"].HeaderText = "التاريخ";

                gridAccSheet.Columns["Voucher"].Width = 60;
                gridAccSheet.Columns["Voucher"].ReadOnly = true;
                gridAccSheet.Columns["Voucher"].HeaderText = "رقم السند";

                gridAccSheet.Columns["Type"].Width = 60;
                gridAccSheet.Columns["Type"].ReadOnly = true;
                gridAccSheet.Columns["Type"].HeaderText = "نوع السند";

                // The column named Credit holds the debit-side amounts, which is why its header
                // reads as debit; the Debit column is the reverse.
                gridAccSheet.Columns["Credit"].Width = 60;
                gridAccSheet.Columns["Credit"].ReadOnly = true;
                gridAccSheet.Columns["Credit"].HeaderText = "مدين";
                gridAccSheet.Columns["Credit"].DefaultCellStyle.Format = "N3";

                gridAccSheet.Columns["Debit"].Width = 60;
                gridAccSheet.Columns["Debit"].ReadOnly = true;
                gridAccSheet.Columns["Debit"].HeaderText = "دائن";
                gridAccSheet.Columns["Debit"].DefaultCellStyle.Format = "N3";

                gridAccSheet.Columns["Balance"].Width = 60;
                gridAccSheet.Columns["Balance"].ReadOnly = true;
                gridAccSheet.Columns["Balance"].HeaderText = "الرصيد";
                gridAccSheet.Columns["Balance"].DefaultCellStyle.Format = "N3";

                gridAccSheet.Columns["Note"].Width = 350;
                gridAccSheet.Columns["Note"].ReadOnly = true;
                gridAccSheet.Columns["Note"].HeaderText = "ملاحظات";

                GridProper.SetGridColor(gridAccSheet, false, false);
                return;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Starts from a fixed blue with white button text. When DefaultColors is 0, Utility.Colors
        /// overrides these: entry 0 sets button text, entry 2 the panel and button backgrounds, and
        /// entry 1 the form and group box backgrounds.
        /// </summary>
        void ApplyTheme()
        {
            try
            {
                panel8.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);
                btnOk.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);

                btnOk.ForeColor = System.Drawing.Color.White;
                btnCancel.ForeColor = System.Drawing.Color.White;
                if (frmCashier.DefaultColors == 0)
                {
                    // Each colour is packed with red in the low byte, green in the next byte and
                    // blue in the third. For example, 0xFF8000 unpacks to R 0, G 128, B 255.
                    int R = System.Convert.ToInt32(Utility.Colors[0]) & 255;
                    int G = (System.Convert.ToInt32(Utility.Colors[0]) >> 8) & 255;
                    int B = (System.Convert.ToInt32(Utility.Colors[0]) >> 16) & 255;
                    btnOk.ForeColor = System.Drawing.Color.FromArgb(R, G, B);
                    btnCancel.ForeColor = System.Drawing.Color.FromArgb(R, G, B);

                    // A value of 0 or less leaves the default background. Entry 0 has no such test
                    // and is always applied.
                    if (Utility.Colors[2] > 0)
                    {
                        R = System.Convert.ToInt32(Utility.Colors[2]) & 255;
                        G = (System.Convert.ToInt32(Utility.Colors[2]) >> 8) & 255;
                        B = (System.Convert.ToInt32(Utility.Colors[2]) >> 16) & 255;
                        panel8.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        btnOk.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        btnCancel.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                    }

                    if (Utility.Colors[1] > 0)
                    {
                        R = System.Convert.ToInt32(Utility.Colors[1]) & 255;
                        G = (System.Convert.ToInt32(Utility.Colors[1]) >> 8) & 255;
                        B = (System.Convert.ToInt32(Utility.Colors[1]) >> 16) & 255;
                        this.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        groupBox1.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                    }

                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        
        void frmAccSheet_Shown(object sender, System.EventArgs e)
		{
            
		}
        void groupBox1_Enter(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Works in passes, all in the report currency: opening balances, then transactions before
        /// FromDate, then transactions in the range with their rows, and finally the customer
        /// header boxes. Any exception is logged and a message is shown, but rows added before the
        /// failure stay in the bound grid.
        /// </summary>
        void getCustAccSheet()
        {
            try
            {
                int count = 0;
                progressBar1.Minimum = 0;
                string CUST = fromCust;
                // With no customer code it returns before touching the grid; the finally block
                // still hides the progress bar.
                if (String.IsNullOrEmpty(CUST))
                    return;
                // trDebit and trCredit hold the carried-forward debit and credit sides until the
                // opening row is written. After that, trCredit is reused as the amount of each
                // in-range transaction.
                double trDebit = 0;
                double trCredit = 0;
                double curBalance = 0;
                double Rate = 1;
                double CustRate = 1;

                // Returns one opening balance per currency the customer holds. Columns are read by
                // position: 0 start balance, 1 currency, 2 that currency's current rate, 3 balance
                // date.
                string strcmd = "select \"start balance\",Currency,\"Current Rate\",Date from Balances inner join currency on Balances.Currency=currency.Curr where code=? order by currency.pos";

                using (OleDbCommand command = new OleDbCommand(strcmd, Servcon))
                {
                    command.Parameters.AddWithValue("@code", CUST);
                    OleDbDataReader reader = command.ExecuteReader();

                    while (reader.Read())
                    {
                        // Reset on each row so that a balance already in Curr is taken
                        // unconverted.
                        Rate = 1;
                        CustRate = 1;
                        // With AllCurr false, only the balance held in Curr is counted.
                        if (AllCurr || reader[1].ToString() == Curr)
                        {
                            double.TryParse(reader[0].ToString(), out curBalance);

                            if (reader[1].ToString() != Curr)
                            {
                                // TryParse writes 0 when the text does not parse, which turns the
                                // converted balance into 0.
                                double.TryParse(reader[2].ToString(), out CustRate);
                                DateTime dt = DateTime.Parse(reader[3].ToString());

                                // Takes the latest rate of the report currency on or before the
                                // balance date, the first row of the descending order. If no row
                                // exists, Rate stays 1.
                                string strcmd2 = "select Rate from rates where currency=? and Date<='" + dt.ToString("yyyy-MM-dd") + "' order by date desc";
                                using (OleDbCommand command2 = new OleDbCommand(strcmd2, Servcon))
                                {
                                    command2.Parameters.AddWithValue("@currency", Curr);
                                    OleDbDataReader reader2 = command2.ExecuteReader();
                                    if (reader2.Read())
                                    {
                                        double.TryParse(reader2[0].ToString(), out Rate);
                                    }
                                    reader2.Close();
                                }
                            }
                            // Converts through both rates. A balance of -100 at rate 3.5 with a
                            // report rate of 1.4 gives -250, which the sign test below adds to
                            // trDebit as 250.
                            curBalance = (curBalance * CustRate) / Rate;

                            // Negative balances feed the debit side and zero or positive ones feed
                            // the credit side, always as positive amounts.
                            if (curBalance < 0)
                            {
                                curBalance *= -1;
                                trDebit += curBalance;
                            }
                            else
                            {
                                trCredit += curBalance;
                            }
                        }
                    }

                    reader.Close();
                }

                // A date that does not parse, such as the default empty FromDate, throws here and
                // ends the report through the catch.
                DateTime d1 = DateTime.Parse(FromDate);
                DateTime d2 = DateTime.Parse(ToDate);

                // Selects transactions strictly before FromDate, leaving out pages whose Printed
                // code is 8, 9 or 13. Later reads by index (0 voucher id, 2 date, 4 currency, 5
                // amount, 6 kind) follow the column order of the joined result, so reordering the
                // table columns changes what is read.
                strcmd = "select ctrans.*,cpage.* from ctrans inner join cpage on ctrans.\"vch. id\"=cpage.voucherID where ctrans.code=? and ctrans.Date<'" + d1.ToString("yyyy-MM-dd") + "' and cpage.Printed not in(8,9,13) ";
                using (OleDbCommand command = new OleDbCommand(strcmd, Servcon))
                {
                    command.Parameters.AddWithValue("@code", CUST);
                    OleDbDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        Rate = 1;
                        CustRate = 1;
                        DateTime dt = DateTime.Parse(reader[2].ToString());
                        DateTime fromDT = DateTime.Parse(FromDate);
                        DateTime toDT = DateTime.Parse(ToDate);
                        // Repeats the query's date condition on the parsed value.
                        if (dt < fromDT)
                        {
                            // The first character of the voucher id decides the side. Substring
                            // throws on an empty id, which aborts the whole report, and int.Parse
                            // does the same for a kind that is not an integer.
                            string voucherType = reader[0].ToString().Substring(0, 1);
                            int kind = int.Parse(reader[6].ToString());
                            // Debit side covers I, P, D, M and J entries of kind 1. J entries of
                            // any other kind outside 1 and 2, and any other letter, add nothing.
                            if (voucherType == "I" || voucherType == "P" || voucherType == "D" || voucherType == "M" || (voucherType == "J" && kind == 1))
                            {
                                double.TryParse(reader[5].ToString(), out curBalance);
                                if (reader[4].ToString() != Curr)
                                {
                                    // Reads the transaction's own rate and date by name from the
                                    // joined row. The conversion then follows the same formula as
                                    // the opening balances.
                                    double.TryParse(reader["Rate"].ToString(), out CustRate);
                                    DateTime dt1 = DateTime.Parse(reader["date"].ToString());

                                    string strcmd2 = "select Rate from rates where currency=? and Date<='" + dt1.ToString("yyyy-MM-dd") + "' order by date desc";
                                    using (OleDbCommand command2 = new OleDbCommand(strcmd2, Servcon))
                                    {
                                        command2.Parameters.AddWithValue("@currency", Curr);
                                        OleDbDataReader reader2 = command2.ExecuteReader();
                                        if (reader2.Read())
                                        {
                                            double.TryParse(reader2[0].ToString(), out Rate);
                                        }
                                        reader2.Close();
                                    }
                                }


                                curBalance = (curBalance * CustRate) / Rate;

                                trDebit += curBalance;
                            }

                            // Credit side covers H, R, C, S and J entries of kind 2.
                            if (voucherType == "H" || voucherType == "R" || voucherType == "C" || voucherType == "S" || (voucherType == "J" && kind == 2))
                            {
                                double.TryParse(reader[5].ToString(), out curBalance);
                                if (reader[4].ToString() != Curr)
                                {
                                    double.TryParse(reader["Rate"].ToString(), out CustRate);
                                    DateTime dt1 = DateTime.Parse(reader["date"].ToString());

                                    string strcmd2 = "select Rate from rates where currency=? and Date<='" + dt1.ToString("yyyy-MM-dd") + "' order by date desc";
                                    using (OleDbCommand command2 = new OleDbCommand(strcmd2, Servcon))
                                    {
                                        command2.Parameters.AddWithValue("@currency", Curr);
                                        OleDbDataReader reader2 = command2.ExecuteReader();
                                        if (reader2.Read())
                                        {
                                            double.TryParse(reader2[0].ToString(), out Rate);
                                        }
                                        reader2.Close();
                                    }
                                }


                                curBalance = (curBalance * CustRate) / Rate;

                                trCredit += curBalance;
                            }
                        }
                    }
                }


                // Columns added without a type default to string. This lets the same cells hold
                // either amounts or the Arabic titles of detail header rows.
                DataTable dtable = new DataTable();

                dtable.Columns.Add("###", typeof(String));
                dtable.Columns.Add("Date", typeof(String));
                dtable.Columns.Add("Voucher", typeof(String));
                dtable.Columns.Add("Type", typeof(String));
                dtable.Columns.Add("Credit");
                dtable.Columns.Add("Debit");
                dtable.Columns.Add("Balance");
                dtable.Columns.Add("Note");

                // Bound before any rows are added, so gridAccSheet.RowCount follows the table's
                // row count; the numbering and InsertAt calls below depend on that.
                gridAccSheet.DataSource = dtable;

                DataRow row = dtable.NewRow();
                row["###"] = "";
                row["Date"] = "";
                row["Voucher"] = "";
                row["Type"] = "";
                // Opening row: the debit-side total goes in Credit, the credit-side total in
                // Debit, and their difference is the balance. For example, 250 and 0 give a
                // balance of 250.
                row["Credit"] = (Math.Round(trDebit, 3));
                row["Debit"] = (Math.Round(trCredit, 3));
                row["Balance"] = (Math.Round(trDebit - trCredit, 3));
                row["Note"] = "رصيد مدور";
                dtable.Rows.Add(row);

                // Seeds the running totals that each in-range transaction then extends.
                Credit = trDebit;
                Debit = trCredit;
                Balance = trDebit - trCredit;
                DataTable dtRows = new DataTable();

                // Uses the same join and Printed filter for FromDate through ToDate, both ends
                // included.
                strcmd = "select ctrans.*,cpage.* from ctrans inner join cpage on ctrans.\"vch. id\"=cpage.voucherID where ctrans.code=? and ctrans.Date>='" + d1.ToString("yyyy-MM-dd") + "'"
                                             + "and ctrans.Date<='" + d2.ToString("yyyy-MM-dd") + "' and cpage.Printed not in(8,9,13) ";

                using (OleDbCommand command = new OleDbCommand(strcmd, Servcon))
                {
                    command.Parameters.AddWithValue("@code", CUST);
                    OleDbDataReader reader = command.ExecuteReader();

                    // A separate count with the same conditions sets the progress bar maximum.
                    // This matches the number of rows the reader returns as long as the data does
                    // not change between the two queries.
                    strcmd = "select count(*) from ctrans inner join cpage on ctrans.\"vch. id\"=cpage.voucherID where ctrans.code=? and ctrans.Date>='" + d1.ToString("yyyy-MM-dd") + "'"
                                             + "and ctrans.Date<='" + d2.ToString("yyyy-MM-dd") + "' and cpage.Printed not in(8,9,13) ";
                    OleDbCommand command2 = new OleDbCommand(strcmd, Servcon);
                    command2.Parameters.AddWithValue("@code", CUST);
                    int z = Convert.ToInt32(command2.ExecuteScalar());
                    progressBar1.Maximum = z;

                    while (reader.Read())
                    {
                        count++;
                        progressBar1.Value = count;
                        Rate = 1;
                        CustRate = 1;
                        // Per-row reset. trCredit now holds this transaction's converted amount,
                        // whichever side it falls on.
                        DebitTrans = 0;
                        CreditTrans = 0;
                        trCredit = 0;
                        double itemVat = 0;
                        double itemBalance = 0;
                        DateTime dt = DateTime.Parse(reader[2].ToString());
                        DateTime fromDT = DateTime.Parse(FromDate);
                        DateTime toDT = DateTime.Parse(ToDate);
                        string voucherType = reader[0].ToString().Substring(0, 1);
                        int kind = int.Parse(reader[6].ToString());

                        // Debit-side voucher: the amount is converted, kept in CreditTrans and
                        // added to the Credit total.
                        if (voucherType == "I" || voucherType == "P" || voucherType == "D" || voucherType == "M" || (voucherType == "J" && kind == 1))
                        {
                            double.TryParse(reader[5].ToString(), out trCredit);
                            if (reader[4].ToString() != Curr)
                            {
                                double.TryParse(reader["Rate"].ToString(), out CustRate);
                                DateTime dt1 = DateTime.Parse(reader["date"].ToString());

                                string strcmd2 = "select Rate from rates where currency=? and Date<='" + dt1.ToString("yyyy-MM-dd") + "' order by date desc";
                                using (OleDbCommand command3 = new OleDbCommand(strcmd2, Servcon))
                                {
                                    command3.Parameters.AddWithValue("@currency", Curr);
                                    OleDbDataReader reader2 = command3.ExecuteReader();
                                    if (reader2.Read())
                                    {
                                        double.TryParse(reader2[0].ToString(), out Rate);
                                    }
                                    reader2.Close();
                                }
                            }


                            trCredit = (trCredit * CustRate) / Rate;

                            CreditTrans = trCredit;
                            Credit += trCredit;
                        }

                        // Credit-side voucher: the converted amount goes to DebitTrans and is
                        // added to the Debit total.
                        if (voucherType == "H" || voucherType == "R" || voucherType == "C" || voucherType == "S" || (voucherType == "J" && kind == 2))
                        {
                            double.TryParse(reader[5].ToString(), out trCredit);
                            if (reader[4].ToString() != Curr)
                            {
                                double.TryParse(reader["Rate"].ToString(), out CustRate);
                                DateTime dt1 = DateTime.Parse(reader["date"].ToString());

                                string strcmd2 = "select Rate from rates where currency=? and Date<='" + dt1.ToString("yyyy-MM-dd") + "' order by date desc";
                                using (OleDbCommand command3 = new OleDbCommand(strcmd2, Servcon))
                                {
                                    command3.Parameters.AddWithValue("@currency", Curr);
                                    OleDbDataReader reader2 = command3.ExecuteReader();
                                    if (reader2.Read())
                                    {
                                        double.TryParse(reader2[0].ToString(), out Rate);
                                    }
                                    reader2.Close();
                                }
                            }


                            trCredit = (trCredit * CustRate) / Rate;

                            Debit += trCredit;
                            DebitTrans = trCredit;
                        }
                        // Only a recognised type with a positive converted amount gets a row. A
                        // zero or negative amount of a recognised type has still been added to the
                        // totals above.
                        if (trCredit > 0)
                        {
                            string type = "";
                            switch (voucherType)
                            {
                                case "I": type = "مبيعات";
                                    break;
                                case "H": type = "مشتريات";
                                    break;
                                case "J": type = "سند قيد";
                                    break;
                                case "R": type = "سند قبض";
                                    break;
                                case "P": type = "سند صرف";
                                    break;
                                case "C": type = "إشعار دائن";
                                    break;
                                case "D": type = "إشعار مدين";
                                    break;
                                case "S": type = "م.مبيعات";
                                    break;
                                case "M": type = "م.مشتريات";
                                    break;

                            }

                            // Running balance after this row. With an opening balance of 250, an
                            // invoice of 100 gives 350, and a receipt of 200 after it gives 150.
                            Balance = Credit - Debit;
                            row = dtable.NewRow();
                            // The number counts every grid row before this one, including the
                            // opening row and any detail rows, so the first transaction shows 2.
                            row["###"] = (gridAccSheet.RowCount + 1).ToString();
                            row["Date"] = dt.ToString("dd/MM/yyyy");
                            row["Voucher"] = reader[0].ToString();
                            row["Type"] = type;
                            // Only the cell for the voucher's side is filled; the other cell stays
                            // empty.
                            if (CreditTrans > 0)
                                row["Credit"] = Math.Round(CreditTrans, 3);
                            if (DebitTrans > 0)
                                row["Debit"] = Math.Round(DebitTrans, 3);
                            row["Balance"] = Math.Round(Balance, 3);
                            row["Note"] = reader["Note"].ToString();
                            // Inserting at RowCount puts the row at the end, the same as Add.
                            dtable.Rows.InsertAt(row, gridAccSheet.RowCount);


                            // Item detail block: a *** header row with Arabic column titles, then
                            // one +++ row for each line of the voucher, in pos order and only for
                            // pos 0 or above.
                            if (ItemsDetail && (voucherType == "I" || voucherType == "H" || voucherType == "M" || voucherType == "S"))
                            {
                                row = dtable.NewRow();
                                row["###"] = "***";
                                row["Date"] = "";
                                row["Voucher"] = "رقم الصنف";
                                row["Type"] = "إسم الصنف";
                                row["Credit"] = "الكمية";
                                row["Debit"] = "السعر";
                                row["Balance"] = "الخصم";
                                row["Note"] = "المبلغ";
                                dtable.Rows.Add(row);
                                strcmd = "select s.*,sp.Balance,sp.Discount as Disc,sp.Vat as VT from strans s inner join spage sp on sp.\"voucher id\"=s.\"voucher id\" where s.\"voucher id\"=? and s.pos>=0 order by s.pos";
                                using (OleDbCommand command3 = new OleDbCommand(strcmd, Servcon))
                                {
                                    command3.Parameters.AddWithValue("@voucher", reader[0].ToString());
                                    OleDbDataReader reader2 = command3.ExecuteReader();

                                    while (reader2.Read())
                                    {
                                        // The page's net total (page balance minus page discount)
                                        // is the same for every line of the voucher. double.Parse
                                        // throws on a value that does not parse and stops the
                                        // report.
                                        itemBalance = double.Parse(reader2["Balance"].ToString()) - double.Parse(reader2["Disc"].ToString());
                                        if (itemBalance != 0)
                                            itemVat = double.Parse(reader2["VT"].ToString()) / itemBalance;

                                        row = dtable.NewRow();
                                        row["###"] = "+++";
                                        row["Date"] = "";
                                        row["Voucher"] = reader2["SCode"];
                                        row["Type"] = reader2["Note"];
                                        row["Credit"] = Math.Round(double.Parse(reader2["Qnty"].ToString()), 3);

                                        double btmp = 0;
                                        double ItmPrice = 0;

                                        // btmp is the ratio of the page's net total to this
                                        // voucher's converted amount. Dividing the stored price by
                                        // it rescales the price into the report currency. For
                                        // example, a net total of 200 against a converted amount
                                        // of 50 gives btmp 4, so a price of 20 shows as 5. If
                                        // both amounts are 0, the price stays 0.
                                        if (CreditTrans > 0)
                                        {
                                            btmp = itemBalance / CreditTrans;
                                        }
                                        else if (DebitTrans > 0)
                                        {
                                            btmp = itemBalance / DebitTrans;
                                        }
                                        if (btmp != 0)
                                        {
                                            ItmPrice = double.Parse(reader2["Price"].ToString()) / btmp;
                                        }

                                        row["Debit"] = Math.Round(ItmPrice, 3);

                                        // The line amount is quantity times the rescaled price, so
                                        // 3 units at 5 give 15.
                                        double btm = double.Parse(reader2["Qnty"].ToString()) * ItmPrice;

                                        // The discount is stored as a fraction and shown as a
                                        // percentage, so 0.05 shows as 5. A discount of 0 leaves
                                        // the cell empty.
                                        if (double.Parse(reader2["Discount"].ToString()) > 0)
                                            row["Balance"] = Math.Round(double.Parse(reader2["Discount"].ToString()) * 100, 3);
                                        row["Note"] = Math.Round(btm, 3);
                                        dtable.Rows.InsertAt(row, gridAccSheet.RowCount);
                                    }

                                    reader2.Close();
                                }
                            }

                            // Cheque detail block for receipts and payments, limited to cheques
                            // whose Prev. year flag is 0. Each row shows the bank name from the
                            // join.
                            if (ChequesDetail && (voucherType == "R" || voucherType == "P"))
                            {
                                strcmd = "select c.*,b.Name from cheques c inner join banks b on c.\"bank id\"=b.code where c.\"voucher id\"=? and c.\"Prev. year\" = 0 ";
                                using (OleDbCommand command3 = new OleDbCommand(strcmd, Servcon))
                                {
                                    command3.Parameters.AddWithValue("@voucher", reader[0].ToString());
                                    OleDbDataReader reader2 = command3.ExecuteReader();
                                    // The header row is added only when the voucher has at least
                                    // one cheque.
                                    if (reader2.HasRows)
                                    {
                                        row = dtable.NewRow();
                                        row["###"] = "***";
                                        row["Date"] = "";
                                        row["Voucher"] = "رقم الحساب";
                                        row["Type"] = "رقم الشيك";
                                        row["Credit"] = "البنك";
                                        row["Debit"] = "المبلغ";
                                        row["Balance"] = "تاريخ الاستحقاق";
                                        row["Note"] = "حالة الشيك";
                                        dtable.Rows.Add(row);
                                    }

                                    while (reader2.Read())
                                    {
                                        row = dtable.NewRow();
                                        row["###"] = "+++";
                                        row["Date"] = "";
                                        row["Voucher"] = reader2["Account"];
                                        row["Type"] = reader2["cheq. num."];
                                        row["Credit"] = reader2["Name"];
                                        row["Debit"] = Math.Round(double.Parse(reader2["Amount"].ToString()), 3);
                                        string status = "";
                                        int chkStatus = int.Parse(reader2["Status"].ToString());
                                        DateTime dtNow = DateTime.Now;
                                        DateTime dtDue;
                                        // A due date that does not parse becomes
                                        // DateTime.MinValue, shows as 01/01/0001, and counts as
                                        // due for status 0.
                                        DateTime.TryParse(reader2["Due Date"].ToString(), out dtDue);
                                        row["Balance"] = dtDue.ToString("dd/MM/yyyy");
                                        // Status 0 is split by comparing the due date with the
                                        // current time. Codes 1 to 6 and 8 have fixed labels, and
                                        // any other code leaves the note empty.
                                        switch (chkStatus)
                                        {
                                            case 0:
                                                if (dtDue <= dtNow)
                                                {
                                                    status = "مستحق";
                                                }
                                                else
                                                {
                                                    status = "غير مستحق";
                                                }
                                                break;
                                            case 1: status = "مؤجل";
                                                break;
                                            case 2: status = "تم ايداعه";
                                                break;
                                            case 3: status = "راجع";
                                                break;
                                            case 4: status = "أعيد للمصدر";
                                                break;
                                            case 5: status = "مجير";
                                                break;
                                            case 6: status = "برسم التحصيل";
                                                break;
                                            case 8: status = "ملغي";
                                                break;
                                        }
                                        row["Note"] = status;
                                        dtable.Rows.Add(row);
                                    }

                                    reader2.Close();
                                }
                            }


                        }


                    }

                    // Blank spacer row; its amount cells stay null.
                    row = dtable.NewRow();
                    row["###"] = "";
                    row["Date"] = "";
                    row["Voucher"] = "";
                    row["Type"] = "";
                    row["Note"] = "";
                    dtable.Rows.Add(row);

                    // Totals row carrying the final running figures, with its label in the Date
                    // column.
                    row = dtable.NewRow();
                    row["###"] = "";
                    row["Date"] = "المجموع";
                    row["Voucher"] = "";
                    row["Type"] = "";
                    row["Credit"] = (Math.Round(Credit, 3));
                    row["Debit"] = (Math.Round(Debit, 3));
                    row["Balance"] = (Math.Round(Balance, 3));
                    row["Note"] = "";
                    dtable.Rows.Add(row);
                }

                // Binds the same table again and styles the columns once all rows exist.
                gridAccSheet.DataSource = dtable;
                GridAccProp();

                // Customer header. The left joins still return the customer when the city or
                // account row is missing, and those boxes then show empty text.
                strcmd = "select c.code,c.com_name,c.Phone1,c.Vat_Reg,a.Curr,m.Names from customer c  left join multifl m on m.pos=c.City left join Accounts a on c.code=a.accountnumber where c.code = ?";
                using (OleDbCommand command = new OleDbCommand(strcmd, Servcon))
                {
                    command.Parameters.AddWithValue("@code", CUST);
                    OleDbDataReader reader = command.ExecuteReader();

                    // If no customer row matches, the boxes keep their current text.
                    if (reader.Read())
                    {
                        txtCustName.Text = reader["com_name"].ToString();
                        txtPhone.Text = reader["Phone1"].ToString();
                        txtVatReg.Text = reader["Vat_Reg"].ToString();
                        txtCity.Text = reader["Names"].ToString();
                        txtCurr.Text = reader["Curr"].ToString();
                        // Shows the final running balance, the same figure as in the totals row.
                        txtBalance.Text = Math.Round(Balance, 3).ToString();
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                // The message tells the user to check the error log file that WriteLog has just
                // written to.
                MessageBox.Show("حصل خطأ في طلب كشف الحساب يرجى مراجعة ملف الأخطاء");
            }
            finally
            {
                // Runs on every path, including the early return for an empty customer code.
                progressBar1.Hide();
            }
        }
        void gridCustomers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        void frmAccSheet_KeyDown(object sender, KeyEventArgs e)
        {

        }

        void gridAccSheet_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        void gridCustomers_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Because KeyPreview is set, Escape closes the form whichever control has focus.
        /// </summary>
        void frmAccSheet_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        void btnOk_Click(object sender, EventArgs e)
        {

        }

        void gridAccSheet_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        void gridAccSheet_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }

        void gridAccSheet_Paint(object sender, PaintEventArgs e)
        {
        }

        void gridAccSheet_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
        }



		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Managed objects are released only when called with disposing true. Setting Servcon
			// to null makes a second call skip it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(Servcon != null)
				{
					Servcon.Dispose();
					Servcon = null;
				}
			}
			base.Dispose( disposing );
		}
		

		#region Designer generated code
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridAccSheet = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBalance = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCurr = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtVatReg = new System.Windows.Forms.TextBox();
            this.txtCustName = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccSheet)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridAccSheet
            // 
            this.gridAccSheet.AllowUserToAddRows = false;
            this.gridAccSheet.AllowUserToDeleteRows = false;
            this.gridAccSheet.AllowUserToOrderColumns = true;
            this.gridAccSheet.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.gridAccSheet.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridAccSheet.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridAccSheet.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridAccSheet.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.gridAccSheet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridAccSheet.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Times New Roman", 20F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridAccSheet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridAccSheet.ColumnHeadersHeight = 8;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Times New Roman", 25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridAccSheet.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridAccSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAccSheet.GridColor = System.Drawing.Color.SkyBlue;
            this.gridAccSheet.Location = new System.Drawing.Point(0, 0);
            this.gridAccSheet.Name = "gridAccSheet";
            this.gridAccSheet.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Times New Roman", 12F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridAccSheet.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridAccSheet.RowHeadersVisible = false;
            this.gridAccSheet.RowHeadersWidth = 15;
            this.gridAccSheet.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridAccSheet.RowTemplate.Height = 20;
            this.gridAccSheet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridAccSheet.Size = new System.Drawing.Size(1136, 525);
            this.gridAccSheet.TabIndex = 22;
            this.gridAccSheet.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridAccSheet_CellFormatting);
            this.gridAccSheet.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.gridAccSheet_RowPostPaint);
            this.gridAccSheet.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridAccSheet_RowPrePaint);
            this.gridAccSheet.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridAccSheet_RowsAdded);
            this.gridAccSheet.Paint += new System.Windows.Forms.PaintEventHandler(this.gridAccSheet_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtBalance);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtCurr);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtPhone);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtVatReg);
            this.groupBox1.Controls.Add(this.txtCustName);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox1.Size = new System.Drawing.Size(1136, 96);
            this.groupBox1.TabIndex = 200;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "معلومات الزبون";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(993, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 16);
            this.label2.TabIndex = 65;
            this.label2.Text = "مشتغل مرخص";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(1011, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 16);
            this.label7.TabIndex = 64;
            this.label7.Text = "اسم الزبون";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(181, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(118, 16);
            this.label6.TabIndex = 63;
            this.label6.Text = "الرصيد بعملة التقرير";
            // 
            // txtBalance
            // 
            this.txtBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBalance.Enabled = false;
            this.txtBalance.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtBalance.Location = new System.Drawing.Point(316, 55);
            this.txtBalance.Name = "txtBalance";
            this.txtBalance.Size = new System.Drawing.Size(109, 26);
            this.txtBalance.TabIndex = 61;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(424, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 16);
            this.label4.TabIndex = 62;
            this.label4.Text = "الرصيد الحالي";
            // 
            // txtCurr
            // 
            this.txtCurr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCurr.Enabled = false;
            this.txtCurr.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtCurr.Location = new System.Drawing.Point(316, 24);
            this.txtCurr.Name = "txtCurr";
            this.txtCurr.Size = new System.Drawing.Size(109, 26);
            this.txtCurr.TabIndex = 59;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(435, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 16);
            this.label5.TabIndex = 60;
            this.label5.Text = "عملة الزبون";
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPhone.Enabled = false;
            this.txtPhone.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtPhone.Location = new System.Drawing.Point(544, 58);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(154, 26);
            this.txtPhone.TabIndex = 57;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(704, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 16);
            this.label1.TabIndex = 58;
            this.label1.Text = "تلفون";
            // 
            // txtCity
            // 
            this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCity.Enabled = false;
            this.txtCity.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtCity.Location = new System.Drawing.Point(544, 22);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(154, 26);
            this.txtCity.TabIndex = 55;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.249999F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(699, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 16);
            this.label3.TabIndex = 56;
            this.label3.Text = "المدينة";
            // 
            // txtVatReg
            // 
            this.txtVatReg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVatReg.Enabled = false;
            this.txtVatReg.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtVatReg.Location = new System.Drawing.Point(773, 56);
            this.txtVatReg.Name = "txtVatReg";
            this.txtVatReg.Size = new System.Drawing.Size(212, 26);
            this.txtVatReg.TabIndex = 53;
            // 
            // txtCustName
            // 
            this.txtCustName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustName.Enabled = false;
            this.txtCustName.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtCustName.Location = new System.Drawing.Point(773, 24);
            this.txtCustName.Name = "txtCustName";
            this.txtCustName.Size = new System.Drawing.Size(212, 26);
            this.txtCustName.TabIndex = 51;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1136, 671);
            this.panel1.TabIndex = 51;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 96);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1136, 575);
            this.panel6.TabIndex = 53;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel9);
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1136, 575);
            this.panel7.TabIndex = 48;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.progressBar1);
            this.panel9.Controls.Add(this.gridAccSheet);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1136, 525);
            this.panel9.TabIndex = 1;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(340, 210);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.RightToLeftLayout = true;
            this.progressBar1.Size = new System.Drawing.Size(438, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 23;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnCancel);
            this.panel8.Controls.Add(this.btnOk);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(0, 525);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1136, 50);
            this.panel8.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Image = global::CashierDLL.Properties.Resources.delete;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(12, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 37);
            this.btnCancel.TabIndex = 62;
            this.btnCancel.Text = "&اغلاق";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnOk.FlatAppearance.BorderSize = 2;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 11.25F, System.Drawing.FontStyle.Bold);
            this.btnOk.Image = global::CashierDLL.Properties.Resources.Yes1;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(118, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 37);
            this.btnOk.TabIndex = 61;
            this.btnOk.Text = "طباعة";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.groupBox1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1136, 96);
            this.panel5.TabIndex = 52;
            // 
            // frmAccSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(1136, 671);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccSheet";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "كشف حساب الذمم";
            this.Load += new System.EventHandler(this.frmAccSheet_Load);
            this.Shown += new System.EventHandler(this.frmAccSheet_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAccSheet_KeyDown_1);
            ((System.ComponentModel.ISupportInitialize)(this.gridAccSheet)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
