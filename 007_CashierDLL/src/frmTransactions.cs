/*
 * Shows cashier sales, returns and gifts from the database in a grid, filtered by date, type,
 * payment, cashier, shift and customer, and lets the user pick one voucher to hand back to the
 * caller. frmTransactions_Load opens the connection kept in con, which every later query shares,
 * fills the filter combos, builds an empty 14-column table and presets the current shift and its
 * dates. Users without admin or IT rights get their cashier locked and the list loaded at once.
 * getTransactions builds a UNION query over cashpage and acashpag from the filters, then adds one
 * row per voucher, optional item rows and a totals row. Leave handlers resolve typed codes before
 * the query runs, and a double-click sets Batch and isDone and closes the form.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Linq;
using System.Globalization;
using System.Data;

namespace CashierDLL
{
    public partial class frmTransactions : Form
    {
        /// <summary>
        /// Opened in frmTransactions_Load and shared by every query in the form; the Leave handlers
        /// and getTransactions assume Load has already opened it.
        /// </summary>
        OleDbConnection con = null;
        /// <summary>
        /// Set to true only by the grid double-click, once the chosen voucher passes the book and
        /// shift checks; Batch then holds its voucher ID for the caller to read after the form
        /// closes.
        /// </summary>
        public bool isDone=false;
        public string Batch = "";
        
        public frmTransactions()
        {
            InitializeComponent();
        }

        private void frmTransactions_Load(object sender, EventArgs e)
        {
            try
            {
                // DBName and ServerName are trimmed before they go into the Pervasive OLE DB
                // connection string.
                string stringConnection = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; " +
                  "Location=" + Utility.ServerName.Trim() + ";User ID=DB_USER_PLACEHOLDER;Password=DB_PASSWORD_PLACEHOLDER";
                con = new OleDbConnection(stringConnection);
                try
                {
                    con.Open();
                    // Order matters: getTransactions turns SelectedIndex 1 to 3 into ret values 0
                    // to 2 by subtracting one, and index 0 adds no filter.
                    cmbType.Items.Add("الكل");
                    cmbType.Items.Add("مبيعات");
                    cmbType.Items.Add("مردودات");
                    cmbType.Items.Add("هدايا");
                    cmbType.SelectedIndex = 0;

                    // Index 0 adds no payment filter; indexes 1 to 3 map to pay_type 0 to 2 and
                    // index 4 to pay_type 50 in getTransactions, so inserting or reordering items
                    // shifts the filter.
                    cmbPayment.Items.Add("الكل");
                    cmbPayment.Items.Add("نقدا");
                    cmbPayment.Items.Add("شيكات");
                    cmbPayment.Items.Add("بطاقات");
                    cmbPayment.Items.Add("ذمم");
                    cmbPayment.SelectedIndex = 0;

                    // Builds the bound table and column layout first, so the grid has its columns
                    // even if a later step throws.
                    FillgridTransactionsNew();

                    
                    
                    // The current shift serial from frmCashier prefills the filter, and its
                    // cshcount row supplies the default date range.
                    txtSerial.Text = frmCashier.ShiftSerial.ToString();
                    string strQuery = "select * from cshcount where serial=" + frmCashier.ShiftSerial.ToString();
                    using (OleDbCommand command = new OleDbCommand(strQuery, con))
                    {
                        OleDbDataReader myreader = command.ExecuteReader();
                        if (myreader.Read())
                        {
                            dateFromDate.Value = DateTime.Parse(myreader["date"].ToString());
                            // A tdate on or before 1 January 1990 counts as unset, so the To date
                            // keeps the picker's default value; txtSerial_Leave uses the same
                            // cutoff.
                            DateTime newDate = new DateTime(1990, 1, 1);
                            DateTime dt = DateTime.Parse(myreader["tdate"].ToString());
                            if (dt > newDate)
                                dateToDate.Value = DateTime.Parse(myreader["tdate"].ToString());
                        }
                        myreader.Close();
                    }

                    //Check if current user has administrative privilage
                    bool hasPriv = true;
                    // The user counts as privileged unless their Pusers row has AdminAccess and
                    // IsITUser both 0, or no row exists.
                    strQuery = "select * from Pusers where ID=" + Utility.UserId.ToString();
                    using (OleDbCommand command = new OleDbCommand(strQuery, con))
                    {
                        OleDbDataReader myreader = command.ExecuteReader();
                        if (myreader.Read())
                        {
                            // For an ordinary user the filter is pinned to their own code and ID;
                            // txtCashierPos is the hidden box getTransactions reads for the "User"
                            // filter.
                            if (int.Parse(myreader["AdminAccess"].ToString()) == 0 && int.Parse(myreader["IsITUser"].ToString()) == 0)

                            {
                                hasPriv = false;
                                txtCashier.Text = myreader["Code"].ToString();
                                txtCashierPos.Text = myreader["ID"].ToString();
                            }
                        }
                        else
                        {
                            // With no matching user row, txtCashierPos gets -1, the value
                            // getTransactions treats as no user filter.
                            hasPriv = false;
                            txtCashier.Text = "";
                            txtCashierPos.Text = "-1";
                        }
                        myreader.Close();
                    }
                    // Non-privileged users cannot change the dates or the cashier and get the list
                    // at once; privileged users see an empty grid until they press btnOk.
                    if (!hasPriv)
                    {
                        dateFromDate.Enabled = false;
                        dateToDate.Enabled = false;
                        txtCashier.Enabled = false;
                        btnCashier.Enabled = false;
                        getTransactions();
                    }


                }
                catch (Exception ex)
                {
                    Utility.WriteLog(ex.ToString());
                }
                finally
                {
                    // Runs even when opening or a query fails, so keyboard entry always starts at
                    // the From date.
                    this.ActiveControl = dateFromDate;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {

                // Sits in the outer finally, so colours are applied even when building or opening
                // the connection throws.
                ApplyTheme();
            }
        }

        /// <summary>
        /// Sets a fixed blue for the button bar, btnOk and btnCancel, then, when
        /// frmCashier.DefaultColors is 0, overrides them from Utility.Colors. Each colour is a
        /// packed integer with red in the low byte, green in the next and blue in the third:
        /// 0x00FF8040 gives r=0x40, g=0x80, b=0xFF. Entry 0 always sets the button text; entry 2
        /// sets the bar and button backgrounds and entry 1 the form and group box background, each
        /// only when greater than zero.
        /// </summary>
        void ApplyTheme()
        {
            try
            {
                pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.ForeColor = Color.White;
                btnOk.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.ForeColor = Color.White;

                if (frmCashier.DefaultColors == 0)
                {
                    int r = Convert.ToInt32(Utility.Colors[0]) & 0xff;
                    int g = (Convert.ToInt32(Utility.Colors[0]) >> 8) & 0xff;
                    int b = (Convert.ToInt32(Utility.Colors[0]) >> 0x10) & 0xff;
                    btnOk.ForeColor = Color.FromArgb(r, g, b);
                    btnCancel.ForeColor = Color.FromArgb(r, g, b);

                    if (Utility.Colors[2] > 0)
                    {
                        r = Convert.ToInt32(Utility.Colors[2]) & 0xff;
                        g = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xff;
                        b = (Convert.ToInt32(Utility.Colors[2]) >> 0x10) & 0xff;
                        pnlButtons.BackColor = Color.FromArgb(r, g, b);
                        btnOk.BackColor = Color.FromArgb(r, g, b);
                        btnCancel.BackColor = Color.FromArgb(r, g, b);
                    }
                    if (Utility.Colors[1] > 0)
                    {
                        r = Convert.ToInt32(Utility.Colors[1]) & 0xff;
                        g = (Convert.ToInt32(Utility.Colors[1]) >> 8) & 0xff;
                        b = (Convert.ToInt32(Utility.Colors[1]) >> 0x10) & 0xff;
                        this.BackColor = Color.FromArgb(r, g, b);
                        groupBox1.BackColor = Color.FromArgb(r, g, b);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        
        /// <summary>
        /// Reads every filter, queries cashpage and acashpag with the same WHERE clause joined by
        /// UNION, and refills the bound DataTable row by row. For each voucher it runs further
        /// lookups for the user name, customer name, split-payment share and, when chkVoucherDet is
        /// checked, the item lines, and keeps running totals for the closing summary row. Any
        /// exception is logged and reported in a message box, leaving whatever rows were already
        /// added.
        /// </summary>
        void getTransactions()
        {
            try
            {
                // The picker text is parsed back to DateTime under the current culture and
                // reformatted as yyyy-MM-dd for the SQL text.
                string f1 = dateFromDate.Text ;
                string t1 = dateToDate.Text ;
                bool voucherDetails = chkVoucherDet.Checked;
                int tp = cmbType.SelectedIndex;
                int pay = cmbPayment.SelectedIndex;
                DateTime f = DateTime.Parse(f1);
                DateTime t = DateTime.Parse(t1);
                
                // -1 means no filter for both the shift serial and the user ID; empty boxes leave
                // them at -1, while non-numeric text makes int.Parse throw into the catch.
                int SerialNo = -1;
                if (!string.IsNullOrEmpty(txtSerial.Text))
                    SerialNo = int.Parse(txtSerial.Text);
                int CashPos = -1;
                if (!string.IsNullOrEmpty(txtCashierPos.Text))
                    CashPos = int.Parse(txtCashierPos.Text);
                
                string strQuery = "select * from cashpage where date >='"+f.ToString("yyyy-MM-dd")+"' and date<='"+t.ToString("yyyy-MM-dd")+"'";
                // Index 1 selects ret=0, index 2 ret=1, index 3 ret=2.
                if (tp > 0)
                    strQuery += " and ret=" + (tp - 1).ToString()+" ";
                // The chosen single code is ORed with every code outside 0, 1, 2 and 50, so
                // combined payments always pass the SQL filter and are narrowed later in the read
                // loop. Example: index 2 gives (pay_type=1 or pay_type not in(0,1,2,50)).
                if (pay > 0)
                {
                    if (pay < 4)
                        strQuery += " and (pay_type=" + (pay - 1).ToString()+ " "; 
                    else 
                        strQuery += " and (pay_type = 50 ";

                    strQuery += " or pay_type not in(0,1,2,50)) ";
                }
                if (SerialNo != -1)
                {
                    strQuery += " and cash_count_serial=" + SerialNo.ToString();
                }
                if (CashPos != -1)
                {
                    // The column name is double-quoted because User is also an SQL keyword.
                    strQuery += " and \"User\"=" + CashPos.ToString();
                }
                string custCode = txtCustomer.Text;
                if (!string.IsNullOrEmpty(custCode))
                {
                    // The customer code is a positional parameter; since this clause is copied
                    // into the second half of the UNION, the command needs two values in the same
                    // order, added below.
                    strQuery += " and cs_code=?";
                }
                // The second SELECT is the first with only the table name replaced, so both halves
                // share every filter; UNION also drops rows that are identical in both.
                string strQuery2 = strQuery;
                strQuery2 = strQuery2.Replace(@"cashpage", @"acashpag");
                
                strQuery = strQuery + " Union " + strQuery2;


                using (OleDbCommand com = new OleDbCommand(strQuery, con))
                {
                    if (!string.IsNullOrEmpty(custCode))
                    {
                        com.Parameters.AddWithValue("@cs_code1", custCode);
                        com.Parameters.AddWithValue("@cs_code2", custCode);
                    }
                    
                    // Unbinding and rebuilding the columns discards the previous result; the new
                    // empty table is fetched back from DataSource and stays bound while rows are
                    // added, so the grid grows as the loop runs.
                    gridTransactions.DataSource = null;
                    gridTransactions.Rows.Clear();
                    FillgridTransactionsNew();
                    System.Data.DataTable dt = gridTransactions.DataSource as System.Data.DataTable;
                    if (dt != null) dt.Rows.Clear();
                    gridTransactions.DataSource = dt;
                    
                    // The 200-second timeout applies only to the main UNION command; the
                    // per-voucher lookups keep the default.
                    com.CommandTimeout = 200;
                    OleDbDataReader myReader = com.ExecuteReader();
                    DateTime cDate = DateTime.Now;
                    int rt = -1;
                    int pp = -1;
                    DateTime imDate = new DateTime(1990, 1, 1);
                    double totAmnt = 0;
                    double totDisc = 0;
                    double totTot = 0;

                    bool isCash = false;
                    bool isChk = false;
                    bool isCredit = false;
                    bool isDebit = false;
                    while (myReader.Read())
                    {
                        DataRow tpDr = dt.NewRow();
                        cDate = DateTime.Parse(myReader["date"].ToString());
                        rt = int.Parse(myReader["ret"].ToString());
                        pp = int.Parse(myReader["Pay_type"].ToString());
                        // Numbered from the grid's current row count, which already includes item,
                        // header and earlier voucher rows, so numbers jump when details are shown.
                        tpDr["#"] = gridTransactions.RowCount + 1;
                        tpDr["Date"] = cDate.ToString("dd/MM/yyyy");
                        tpDr["Time"] = myReader["Time"].ToString();
                        tpDr["VoucherID"] = myReader["Batch"].ToString();
                        string p = "";
                        // Unknown ret values leave Type blank.
                        switch (rt)
                        {
                            case 0:
                                p = "مبيعات";
                                break;
                            case 1:
                                p = "مردودات";
                                break;
                            case 2:
                                p = "هدايا";
                                break;
                        }
                        tpDr["Type"] = p;
                        
                        p = "";
                        // Every code other than 0, 1, 2 and 50 gets the default label, matching
                        // the combined codes the SQL filter lets through.
                        switch (pp)
                        {
                            case 0:
                                p = "نقدا";
                                break;
                            case 1:
                                p = "شيكات";
                                break;
                            case 2:
                                p = "بطاقات";
                                break;
                            case 50:
                                p = "ذمم";
                                break;
                            default:
                                p = "قبض متعدد";
                                break;
                        }
                        tpDr["PaymentType"] = p;
                        //Get user name
                        string comQuery = "select Name from Pusers where ID=?";
                        // User and customer names come from one query each per voucher; when no
                        // row matches, that column stays empty.
                        using (OleDbCommand com1 = new OleDbCommand(comQuery, con))
                        {
                            com1.Parameters.AddWithValue("@id", myReader["user"]);
                            OleDbDataReader myReader1 = com1.ExecuteReader();
                            if (myReader1.Read())
                            {
                                tpDr["UserName"] = myReader1["Name"].ToString().Trim();
                            }
                            myReader1.Close();
                        }
                        //Get Customer name
                        comQuery = "select com_name from customer  where code = ?";
                        OleDbCommand com2 = new OleDbCommand(comQuery, con);
                        com2.Parameters.AddWithValue("@code", myReader["cs_code"].ToString());
                        OleDbDataReader myReader2 = com2.ExecuteReader();
                        if (myReader2.Read())
                        {
                            tpDr["CustomerName"] = myReader2["com_name"].ToString().Trim();
                        }
                        myReader2.Close();
                        
                        // Amount is gross and Total net: with Total 95 and discount_value 5, am is
                        // 100 and tot is 95.
                        double am = double.Parse(myReader["Total"].ToString()) + double.Parse(myReader["discount_value"].ToString());
                        double tot = double.Parse(myReader["Total"].ToString());
                        // Applies only with a payment filter and a combined code. Bits 1, 2, 4 and
                        // 8 set isCash, isChk, isCredit and isDebit, which pair with indexes 1 to
                        // 4 and PDetails payType 0, 1, 2 and 50. If the selected index's bit is
                        // set, am and tot become that payType's total for the batch; otherwise the
                        // voucher is skipped. Example: pay_type 3 with index 2 reads payType=1;
                        // with index 3 it is skipped.
                        if (pay > 0 && pp !=0 && pp != 1 && pp != 2 && pp != 50)
                         {
                            isCash = Convert.ToBoolean(pp & 1);
                            isChk = Convert.ToBoolean(pp & 2);
                            isCredit = Convert.ToBoolean(pp & 4);
                            isDebit = Convert.ToBoolean(pp & 8);
                            if (isCash && pay == 1)
                            {
                                string strTmp = "select total from  PDetails where Batch like ? and payType=0";
                                OleDbCommand comTmp = new OleDbCommand(strTmp, con);
                                comTmp.Parameters.AddWithValue("@batch", myReader["Batch"].ToString());
                                OleDbDataReader myReaderTmp = comTmp.ExecuteReader();
                                // With no PDetails row, am and tot keep the voucher's gross and
                                // net values; if the text does not parse, TryParse sets them to 0.
                                if (myReaderTmp.Read())
                                { double.TryParse(myReaderTmp[0].ToString(), out am);
                                    double.TryParse(myReaderTmp[0].ToString(), out tot);
                                }
                            }
                            else if (isChk && pay == 2)
                            {
                                string strTmp = "select total from  PDetails where Batch like ? and payType=1";
                                OleDbCommand comTmp = new OleDbCommand(strTmp, con);
                                comTmp.Parameters.AddWithValue("@batch", myReader["Batch"].ToString());
                                OleDbDataReader myReaderTmp = comTmp.ExecuteReader();
                                if (myReaderTmp.Read())
                                {
                                    double.TryParse(myReaderTmp[0].ToString(), out am);
                                    double.TryParse(myReaderTmp[0].ToString(), out tot);
                                }

                            }
                            else if (isCredit && pay == 3)
                            {
                                string strTmp = "select total from  PDetails where Batch like ? and payType=2";
                                OleDbCommand comTmp = new OleDbCommand(strTmp, con);
                                comTmp.Parameters.AddWithValue("@batch", myReader["Batch"].ToString());
                                OleDbDataReader myReaderTmp = comTmp.ExecuteReader();
                                if (myReaderTmp.Read())
                                {
                                    double.TryParse(myReaderTmp[0].ToString(), out am);
                                    double.TryParse(myReaderTmp[0].ToString(), out tot);
                                }

                            }
                            else if (isDebit && pay == 4)
                            {
                                string strTmp = "select total from  PDetails where Batch like ? and payType=50";
                                OleDbCommand comTmp = new OleDbCommand(strTmp, con);
                                comTmp.Parameters.AddWithValue("@batch", myReader["Batch"].ToString());
                                OleDbDataReader myReaderTmp = comTmp.ExecuteReader();
                                if (myReaderTmp.Read())
                                {
                                    double.TryParse(myReaderTmp[0].ToString(), out am);
                                    double.TryParse(myReaderTmp[0].ToString(), out tot);
                                }

                            }
                            else
                            {
                                // A skipped voucher adds nothing to the totals and gets no item
                                // rows.
                                continue;
                            }
                        }
                        // Totals add unrounded values; only the displayed cells are rounded to
                        // three decimals.
                        totAmnt += am;
                        tpDr["Amount"] = Math.Round(am, 3);
                        double dsc = double.Parse(myReader["Discount_value"].ToString());
                        tpDr["Discount"] = Math.Round(dsc,3);
                        // The discount total always uses the voucher's discount_value, also when
                        // am and tot came from PDetails.
                        totDisc += double.Parse(myReader["Discount_value"].ToString());
                        tpDr["Total"] = Math.Round(tot, 3);
                        // Kept per row so the double-click handler can compare it with the current
                        // shift.
                        tpDr["Serial"] = int.Parse(myReader["cash_count_serial"].ToString());
                        totTot += tot;
                        //exportdate
                        tpDr["Posted"] = "غير مرحل";
                        cDate = DateTime.Parse(myReader["export_date"].ToString());
                        if (cDate > imDate)
                        {
                            tpDr["Posted"] = "مرحل";
                        }
                        // Both note fields are joined with one space, so a row without notes still
                        // holds a single space.
                        tpDr["Notes"] = myReader["NoteTempInv"].ToString() + " " + myReader["NoteTable"].ToString();
                        dt.Rows.Add(tpDr);

                        //Voucher details
                        if (voucherDetails)
                        {
                            // This header row reuses the voucher columns to caption the item
                            // fields, and its *** marker lets gridTransactions_RowsAdded colour
                            // it.
                            tpDr = dt.NewRow();
                            tpDr["#"] = "***";
                            tpDr["Date"] = "";
                            tpDr["Time"] = "";
                            tpDr["VoucherID"] = "رقم الصنف";
                            tpDr["CustomerName"] = "إسم الصنف";
                            tpDr["Type"] = "الوحدة";
                            tpDr["PaymentType"] = "الكمية";
                            tpDr["UserName"] = "الخصم";
                            tpDr["Amount"] = "المبلغ";

                            dt.Rows.Add(tpDr);

                            // Item lines come from cashtrns joined to stock for the name and its
                            // six unit names; only rows with pos of 0 or more are listed.
                            comQuery = "select ctr.*,s.name,s.\"Unit 1\",s.\"Unit 2\",s.\"Unit 3\",s.\"Unit 4\",s.\"Unit 5\",s.\"Unit 6\" from cashtrns ctr LEFT JOIN stock s ON s.StockId = ctr.st_code1 where ctr.Batch = ?  and ctr.pos>=0";

                            // The second half swaps the table name and then the alias, so cashtrns
                            // ctr becomes acashtrn act and every ctr. prefix becomes act.; each
                            // half keeps its own batch placeholder, hence two values below.
                            string comQuery2 = comQuery;
                            comQuery2 = comQuery2.Replace(@"cashtrns", @"acashtrn");
                            comQuery2 = comQuery2.Replace(@"ctr", @"act");

                            comQuery = comQuery + " Union " + comQuery2;

                            using (OleDbCommand com3 = new OleDbCommand(comQuery,con))
                            {
                                com3.Parameters.AddWithValue("@batch1", myReader["batch"].ToString());
                                com3.Parameters.AddWithValue("@batch2", myReader["batch"].ToString());
                                OleDbDataReader myReader3 = com3.ExecuteReader();
                                while (myReader3.Read())
                                {
                                    tpDr = dt.NewRow();
                                    tpDr["#"] = "+++";
                                    tpDr["Date"] = "";
                                    tpDr["Time"] = "";
                                    tpDr["VoucherID"] = myReader3["St_code1"];
                                    tpDr["CustomerName"] = myReader3["Name"];
                                    // Units is zero-based while the stock columns run Unit 1 to
                                    // Unit 6: Units 0 selects "Unit 1".
                                    int n = int.Parse(myReader3["Units"].ToString()) + 1;
                                    string uName = "Unit " + n.ToString();
                                    tpDr["Type"] = myReader3[uName];
                                    tpDr["PaymentType"] = myReader3["Qnty"];
                                    tpDr["UserName"] = myReader3["Discount"];
                                    // Line amount is quantity times price minus discount: 2 × 3.5
                                    // − 1 gives 6. Item rows add nothing to the totals.
                                    tpDr["Amount"] = double.Parse(myReader3["Qnty"].ToString()) * double.Parse(myReader3["Price"].ToString()) - double.Parse(myReader3["Discount"].ToString());
                                    tpDr["Discount"] = "";
                                    dt.Rows.Add(tpDr);
                                }
                                myReader3.Close();
                            }
                        }


                    }
                    // Add summation line
                    DataRow dr = dt.NewRow();
                    // A blank spacer row and then a totals row marked ... follow the vouchers;
                    // both are added even when nothing matched, so the grid always ends with them.
                    dr["#"] = "";
                    dr["Date"] = "";
                    dr["Time"] = "";
                    dr["VoucherID"] = "";
                    dr["Type"] = "";
                    dr["PaymentType"] = "";
                    dr["UserName"] = "";
                    dr["CustomerName"] = "";
                    dr["Amount"] = "";
                    dr["Discount"] = "";
                    dr["Total"] = "";
                    dr["Serial"] = "";
                    dr["Posted"] = "";
                    dr["Notes"] = "";
                    dt.Rows.Add(dr);
                    dr = dt.NewRow();
                    dr["#"] = "...";
                    dr["Date"] = "المجموع";
                    dr["VoucherID"] = "";
                    dr["CustomerName"] = "";
                    dr["Time"] = "";
                    dr["Type"] = "";
                    dr["PaymentType"] = "";
                    dr["UserName"] = "";
                    dr["Amount"] = Math.Round(totAmnt, 3);
                    dr["Discount"] = Math.Round(totDisc,3);
                    dr["Total"] = Math.Round(totTot, 3);
                    dr["Serial"] = "";
                    dr["Posted"] = "";
                    dr["Notes"] = "";
                    dt.Rows.Add(dr);
                    gridTransactions.DataSource = dt;

                }

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                MessageBox.Show("حصل خطأ في استعلام حركات الكاشير يرجى مراجعة ملف الأخطاء");
            }
        }

        /// <summary>
        /// Replaces the grid's columns with a fresh DataTable whose 14 columns are added by name
        /// only, so each one holds strings; that lets captions and numbers share Amount and Total,
        /// with numbers stored as text. gridTransactionsPropNew runs after binding because it looks
        /// the columns up by these names.
        /// </summary>
        void FillgridTransactionsNew()
        {
            try
            {
                gridTransactions.Columns.Clear();
                System.Data.DataTable dt = new System.Data.DataTable();
                dt.Columns.Add("#");
                dt.Columns.Add("Date");
                dt.Columns.Add("Time");
                dt.Columns.Add("VoucherID");
                dt.Columns.Add("CustomerName");
                dt.Columns.Add("Type");
                dt.Columns.Add("PaymentType");
                dt.Columns.Add("UserName");
                dt.Columns.Add("Amount");
                dt.Columns.Add("Discount");
                dt.Columns.Add("Total");
                dt.Columns.Add("Serial");
                dt.Columns.Add("Posted");
                dt.Columns.Add("Notes");
                gridTransactions.DataSource = dt;
                gridTransactionsPropNew();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Sets width, read-only flag and caption for each column by name; a column renamed in
        /// FillgridTransactionsNew makes its lookup fail, and the catch then skips the rest of the
        /// layout.
        /// </summary>
        void gridTransactionsPropNew()
        {
            
            try
            {
                // The "#" column style keeps its own smaller Font of the grid's family.
                Font f = new Font(gridTransactions.DefaultCellStyle.Font.FontFamily,5);
                {
                    gridTransactions.Columns["#"].DefaultCellStyle.Font = f;
                }
                // Row headers take the form's font, though the designer hides them.
                gridTransactions.RowHeadersDefaultCellStyle.Font = this.Font;
                gridTransactions.Columns["#"].Width = 30;
                gridTransactions.Columns["#"].ReadOnly = true;
                gridTransactions.Columns["#"].HeaderText = "#";

                gridTransactions.Columns["Date"].Width = 100;
                gridTransactions.Columns["Date"].ReadOnly = true;
                gridTransactions.Columns["Date"].HeaderText = "التاريخ";

                gridTransactions.Columns["Time"].Width = 100;
                gridTransactions.Columns["Time"].ReadOnly = true;
                gridTransactions.Columns["Time"].HeaderText = "الوقت";

                gridTransactions.Columns["VoucherID"].Width = 100;
                gridTransactions.Columns["VoucherID"].ReadOnly = true;
                gridTransactions.Columns["VoucherID"].HeaderText = "رقم الفاتورة";

                gridTransactions.Columns["CustomerName"].Width = 280;
                gridTransactions.Columns["CustomerName"].ReadOnly = true;
                gridTransactions.Columns["CustomerName"].HeaderText = "الزبون";

                gridTransactions.Columns["Type"].Width = 70;
                gridTransactions.Columns["Type"].ReadOnly = true;
                gridTransactions.Columns["Type"].HeaderText = "النوع";

                gridTransactions.Columns["PaymentType"].Width = 100;
                gridTransactions.Columns["PaymentType"].ReadOnly = true;
                gridTransactions.Columns["PaymentType"].HeaderText = "طريقة الدفع";

                gridTransactions.Columns["UserName"].Width = 120;
                gridTransactions.Columns["UserName"].ReadOnly = true;
                gridTransactions.Columns["UserName"].HeaderText = "المستخدم";

                gridTransactions.Columns["Amount"].Width = 75;
                gridTransactions.Columns["Amount"].ReadOnly = true;
                gridTransactions.Columns["Amount"].HeaderText = "المبلغ";

                gridTransactions.Columns["Discount"].Width = 75;
                gridTransactions.Columns["Discount"].ReadOnly = true;
                gridTransactions.Columns["Discount"].HeaderText = "الخصم";

                gridTransactions.Columns["Total"].Width = 75;
                gridTransactions.Columns["Total"].ReadOnly = true;
                gridTransactions.Columns["Total"].HeaderText = "الصافي";

                gridTransactions.Columns["Serial"].Width = 75;
                gridTransactions.Columns["Serial"].ReadOnly = true;
                gridTransactions.Columns["Serial"].HeaderText = "الوردية";

                gridTransactions.Columns["Posted"].Width = 65;
                gridTransactions.Columns["Posted"].ReadOnly = true;
                gridTransactions.Columns["Posted"].HeaderText = "مرحل";

                gridTransactions.Columns["Notes"].Width = 405;
                gridTransactions.Columns["Notes"].ReadOnly = true;
                gridTransactions.Columns["Notes"].HeaderText = "ملاحظات";
                // Final styling is left to GridProper.SetGridColor once the columns are
                // configured.
                GridProper.SetGridColor(gridTransactions, false, false);

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Same path the load takes for non-privileged users.
            getTransactions();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs as each bound row is added; the # marker selects the colour for item header (***),
        /// item (+++) and totals (...) rows, and Amount text holding a minus sign gets a red cell.
        /// </summary>
        private void gridTransactions_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            string st = gridTransactions.Rows[e.RowIndex].Cells["#"].FormattedValue.ToString();
            string am = gridTransactions.Rows[e.RowIndex].Cells["Amount"].FormattedValue.ToString();
            if (st == "***")
                gridTransactions.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(51, 153, 255);
            else if (st == "+++")
                gridTransactions.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 230);
            else if (st =="...")
                gridTransactions.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(12, 255, 230);
            if (am.Contains("-"))
                gridTransactions.Rows[e.RowIndex].Cells["Amount"].Style.BackColor = Color.Red;
        }

        /// <summary>
        /// Enter moves on to txtSerial; F10 opens the cashier search.
        /// </summary>
        private void txtCashier_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtSerial.Focus();
            else if (e.KeyCode == Keys.F10)
            {
                searchCashier();
            }
        }

        private void txtCashier_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Pads the code with trailing spaces to five characters ("AB" becomes "AB   ") before
        /// matching Pusers.Code, then stores the matched ID in the hidden txtCashierPos, which
        /// getTransactions uses as the user filter.
        /// </summary>
        private void txtCashier_Leave(object sender, EventArgs e)
        {
            string test_cd = txtCashier.Text;
            int y = test_cd.Length;
            if (y < 5)
            {
                for (int i = 5; i > y; i--)
                {
                    test_cd += " ";
                }
               
            }
            string cQuery = "select * from Pusers where Code=?";
            using (OleDbCommand command = new OleDbCommand(cQuery, con))
            {
                command.Parameters.AddWithValue("@code", test_cd);
                OleDbDataReader myreader = command.ExecuteReader();
                // If no user matches the code, the code box and txtCashierPos are cleared.
                if (!myreader.Read())
                {
                    txtCashier.Text = "";
                    txtCashierPos.Text = "";
                }
                else
                    txtCashierPos.Text = myreader["ID"].ToString();
                myreader.Close();
            }
        }

        /// <summary>
        /// Enter moves focus through the filters in order: From date, To date, type, payment,
        /// cashier, serial, customer, then the details check box.
        /// </summary>
        private void dateFromDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                dateToDate.Focus();
        }

        private void dateToDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                cmbType.Focus();
        }

        private void cmbType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                cmbPayment.Focus();
        }

        private void cmbPayment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtCashier.Focus();
        }

        /// <summary>
        /// Enter moves on to txtCustomer; F10 opens the shift search.
        /// </summary>
        private void txtSerial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtCustomer.Focus();
            else if (e.KeyCode == Keys.F10)
            {
                searchSerial();
            }
        }

        /// <summary>
        /// Resolves a typed shift serial into that shift's date range; an empty box is left alone.
        /// </summary>
        private void txtSerial_Leave(object sender, EventArgs e)
        {
            if(string.IsNullOrEmpty(txtSerial.Text))
                return;
            // Text that is not a number clears the field.
            int serialNo;
            if (!int.TryParse(txtSerial.Text, out serialNo))
            {
                txtSerial.Text = "";
                return;
            }
            // The serial was just parsed as an integer, so only digits reach the SQL text.
            string strQuery = "select * from cshcount where serial=" + serialNo.ToString();
            using (OleDbCommand command = new OleDbCommand(strQuery, con))
            {
                OleDbDataReader myreader = command.ExecuteReader();
                if (myreader.Read())
                {
                    dateFromDate.Value = DateTime.Parse(myreader["date"].ToString());
                    DateTime newDate = new DateTime(1990, 1, 1);
                    DateTime dt1 = DateTime.Now;
                    DateTime dt = DateTime.Parse(myreader["tdate"].ToString());
                    // A tdate after 1 January 1990 ends the range there; otherwise the range ends
                    // now.
                    if (dt > newDate)
                        dateToDate.Value = DateTime.Parse(myreader["tdate"].ToString());
                    else
                        dateToDate.Value = DateTime.Parse(dt1.ToString());
                }
                else
                {
                    // An unknown serial resets both dates to today and clears the box.
                    dateFromDate.Value = DateTime.Now;
                    dateToDate.Value = DateTime.Now;
                    txtSerial.Text = "";
                }
                myreader.Close();

            }
        }

        private void btnCashier_Click(object sender, EventArgs e)
        {
            searchCashier();
        }

        /// <summary>
        /// Opens frmSearchBanks modally with Type 3 and copies selectedBank only when it reports
        /// isDone. Focusing the box means txtCashier_Leave resolves the ID once the user moves on.
        /// </summary>
        void searchCashier()
        {
            frmSearchBanks f = new frmSearchBanks();
            f.Type = 3;
            f.ShowDialog();
            if (f.isDone)
            {
                txtCashier.Text = f.selectedBank;
                txtCashier.Focus();
            }
        }

        /// <summary>
        /// Same pattern as searchCashier with Type 4; txtSerial_Leave then loads the shift's dates
        /// when focus leaves the box.
        /// </summary>
        void searchSerial()
        {
            frmSearchBanks f = new frmSearchBanks();
            f.Type = 4;
            f.ShowDialog();
            if (f.isDone)
            {
                txtSerial.Text = f.selectedBank;
                txtSerial.Focus();
            }
        }
        /// <summary>
        /// Escape closes the form whichever control has focus, because KeyPreview is set in the
        /// designer.
        /// </summary>
        private void frmTransactions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void btnSerial_Click(object sender, EventArgs e)
        {
            searchSerial();
        }

        /// <summary>
        /// Switches the keyboard to US English input whenever the customer box gets focus.
        /// </summary>
        private void txtCustomer_Enter(object sender, EventArgs e)
        {
            CultureInfo ci1 = new System.Globalization.CultureInfo("en-us");
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(ci1); ;
        }
        
        /// <summary>
        /// F10 calls the search button handler directly with null arguments, which it does not use.
        /// </summary>
        private void txtCustomer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                chkVoucherDet.Focus();
            else if (e.KeyCode == Keys.F10)
                btnCustSearech_Click(null, null);

        }

        /// <summary>
        /// Opens frmSearchCustomers modally with Type 0; focusing the box afterwards lets
        /// txtCustomer_Leave validate the chosen code.
        /// </summary>
        private void btnCustSearech_Click(object sender, EventArgs e)
        {
            frmSearchCustomers f = new frmSearchCustomers();
            f.Type = 0;
            f.ShowDialog();
            if (f.isDone)
            {
                txtCustomer.Text = f.selectedCust;
                txtCustomer.Focus();
            }

        }

        /// <summary>
        /// Normalises the code with Utility.adjustCode to length 8, matching the box's MaxLength,
        /// then keeps it only if a customer with stopped=0 and Attr 4, 8, 16, 64 or 524288 exists
        /// and the user may use it. Otherwise the box is cleared, with a message when access is the
        /// reason.
        /// </summary>
        private void txtCustomer_Leave(object sender, EventArgs e)
        {
            try 
            {
                string custNo = txtCustomer.Text;
                if (string.IsNullOrEmpty(custNo))
                    return;

                custNo = Utility.adjustCode(custNo, 8);
                txtCustomer.Text = custNo;
                string strQuery = "select com_name,Attr from customer c where Code=? and stopped=0 and Attr in (4,8,16,64,524288)";
                using (OleDbCommand com = new OleDbCommand(strQuery, con))
                {
                    com.Parameters.AddWithValue("@code", custNo);
                    int f = 1;
                    OleDbDataReader myReader = com.ExecuteReader();
                    if (myReader.Read())
                    {
                        // Attr 4, 16 and 64 need access right (29, 1) and Attr 8 needs (33, 1);
                        // Attr 524288 needs neither.
                        if ((int.Parse(myReader["Attr"].ToString()) == 4 || int.Parse(myReader["Attr"].ToString()) == 16 || int.Parse(myReader["Attr"].ToString()) == 64 )
                            && !Utility.GetAccess(29, 1))
                            f = 0;

                        if (int.Parse(myReader["Attr"].ToString()) == 8 && !Utility.GetAccess(33, 1))
                            f = 0;

                        // A denied user is still allowed when userprms has a Type 4 row for this
                        // user and customer code.
                        if (f == 0)
                        {
                            string comQuery2 = "select *  from userprms where Type=4 and \"user\"=" + Utility.UserId.ToString() + " and code=?";
                            OleDbCommand com2 = new OleDbCommand(comQuery2, con);
                            com2.Parameters.AddWithValue("@code", custNo);
                            OleDbDataReader myReader2 = com2.ExecuteReader();
                            if (myReader2.HasRows)
                                f = 1;
                            myReader2.Close();
                        }
                        // Allowed codes are kept as normalised above.
                        if (f == 1)
                        {
                        }
                        else
                        {
                            MessageBox.Show("ليس لديك صلاحية على الزبون");
                            txtCustomer.Text = "";
                        }

                    }
                    else
                    {
                        txtCustomer.Text = "";

                    }
                    myReader.Close();

                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        private void cmbPayment_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Accepts only voucher rows of the current book and shift: a blank VoucherID, as on spacer
        /// and totals rows, returns quietly, the first character must equal frmCashier.vch_book,
        /// and the Serial cell must parse to frmCashier.ShiftSerial. Then isDone is set and the
        /// form closes, leaving Batch for the caller.
        /// </summary>
        private void gridTransactions_DoubleClick(object sender, EventArgs e)
        {
            if (gridTransactions.CurrentRow == null)
                return;
            // Batch is assigned before the checks, so it keeps the clicked value even when a check
            // fails and the form stays open.
            Batch = Convert.ToString(gridTransactions.Rows[gridTransactions.CurrentRow.Index].Cells["VoucherID"].Value);
            if (string.IsNullOrEmpty(Batch))
                return;
            if (!frmCashier.vch_book.ToString().Equals(Batch[0].ToString()))
            {
                MessageBox.Show("لا يمكن عرض الحركة دفتر السندات في الحركة مختلف عن دفتر السندات لنقطة البيع الحالية");
                return;
            }
            int serial = 0;
            int.TryParse(gridTransactions.Rows[gridTransactions.CurrentRow.Index].Cells["Serial"].Value.ToString(),out serial);
            if (serial != frmCashier.ShiftSerial)
            {
                MessageBox.Show("لا يمكن عرض الحركة من ورديات اخرى");
                return;
            }
            isDone = true;
            this.Close();


        }
        
    }
}
