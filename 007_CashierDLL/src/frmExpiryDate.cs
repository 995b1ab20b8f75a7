/*
 * Lets the user pick one expiry date of a stock item in one store, showing the available quantity
 * for each date, and returns the pick through public fields. The caller sets StockID, StockName,
 * Store, UnitID and transType, then shows the form. Shown opens con and calls Display. Display
 * sums stock transactions per expiry date, subtracts open cash transactions and quantities already
 * held in frmCashier.listOfExpiryDate, and binds what is left to the grid. OK, a double-click,
 * Cancel or Escape close the form, and isDone tells the caller whether ExpiryDate and Qty were
 * filled.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    public partial class frmExpiryDate : Form
    {
        /// <summary>
        /// Set true only by btnOk_Click and gridExpiryDate_CellDoubleClick, after ExpiryDate and
        /// Qty are filled. Cancel, Escape and a failed connection set it false.
        /// </summary>
        public bool isDone = false;
        /// <summary>
        /// Item code. It is bound as the single positional parameter of every item query, compared
        /// with the Code of each frmCashier.listOfExpiryDate entry, and shown in txtCode.
        /// </summary>
        public string StockID = "";
        public string StockName = "";
        /// <summary>
        /// Returned in dd/MM/yyyy form, copied from the grid's ExpiryDate cell.
        /// </summary>
        public string ExpiryDate = "";
        /// <summary>
        /// Returned quantity from the grid's Qnty cell. It is in the unit given by UnitID unless
        /// transType is 1, where it is the base-unit total.
        /// </summary>
        public double Qty = 0;
        /// <summary>
        /// Store number placed directly into the text of every query; the store name lookup also
        /// uses it as pos.
        /// </summary>
        public int Store = -1;
        /// <summary>
        /// 0 shows quantities as computed in base units; a value n above 0 divides them by Stock's
        /// Count(n+1) column.
        /// </summary>
        public int UnitID = -1;
        /// <summary>
        /// Only the value 1 skips the subtraction of cash transactions and earlier selections in
        /// Display.
        /// </summary>
        public int transType = 0;//0 for cashier and 1 for import product
        /// <summary>
        /// Opened in Shown, used by every query in Display, and closed at the end of Display.
        /// </summary>
        private OleDbConnection con = null;
        /// <summary>
        /// Created only when the module check fails, and used only for the second cash transaction
        /// query.
        /// </summary>
        private OleDbConnection conlocal = null;
        public frmExpiryDate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only colours are applied here; data is loaded in Shown, once the form is visible.
        /// </summary>
        private void frmExpiryDate_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                Utility.WriteLog(Ex.ToString());
            }
            finally
            {
                ApplyTheme();
            }
        }

        private void frmExpiryDate_Shown(object sender, EventArgs e)
        {
            try
            {
                string connec = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=DB_USER;Password=DB_PASSWORD";
                // When the module check fails, con points at frmCashier.ServerDB on
                // frmCashier.ServerIP instead of Utility.DBName on Utility.ServerName. Display
                // then opens the latter as conlocal.
                if (!Utility.ModuleExists(Utility.MAIN_M))
                    connec = "Provider=PervasiveOLEDB;Data Source=" + frmCashier.ServerDB + "; Location=" + frmCashier.ServerIP + ";User ID=DB_USER;Password=DB_PASSWORD";
                con = new OleDbConnection(connec);
                // If the open fails, the form closes with isDone false, so the caller sees no
                // selection.
                try
                {
                    con.Open();
                }
                catch(Exception exc)
                {
                    Utility.WriteLog(exc.ToString());
                    MessageBox.Show("لا يمكن احتساب الكميات حسب تاريخ الصلاحية بسبب عدم وجود اتصال مع الجهاز الرئيسي");
                    this.Close();
                    isDone = false;

                    return;
                }

                // The text boxes are disabled in the designer, so they only display the item
                // passed in by the caller.
                txtCode.Text = StockID;
                txtName.Text = StockName;
                Display();
                GridExpiryProp();
            }
            catch (Exception Ex)
            {
                Utility.WriteLog(Ex.ToString());
            }
        }
        /// <summary>
        /// Sets Grid Properties
        /// </summary>
        private void GridExpiryProp()
        {
            // Columns are found by the names of the DataTable built in Display. Before DataSource
            // is set they are missing, the lookup returns null, and the resulting exception is
            // only logged.
            try
            {
                //ExpiryDate,Store,Qnty
                gridExpiryDate.Columns["ExpiryDate"].Width = 130;
                gridExpiryDate.Columns["ExpiryDate"].ReadOnly = true;
                gridExpiryDate.Columns["ExpiryDate"].HeaderText = "تاريخ الصلاحية";
                gridExpiryDate.Columns["Store"].Width = 160;
                gridExpiryDate.Columns["Store"].ReadOnly = true;
                gridExpiryDate.Columns["Store"].HeaderText = "المستودع";
                gridExpiryDate.Columns["Qnty"].Width = 160;
                gridExpiryDate.Columns["Qnty"].ReadOnly = true;
                gridExpiryDate.Columns["Qnty"].HeaderText = "الكمية المتوفرة";
                GridProper.SetGridColor(gridExpiryDate, false, false);



            }
            catch (Exception Ex)
            {
                Utility.WriteLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Display ProductDates
        /// </summary>
        private void Display()
        {
            try
            {
                // conlocal is rebuilt on each call from Utility.DBName and Utility.ServerName.
                if (!Utility.ModuleExists(Utility.MAIN_M))
                {
                    string connec = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=DB_USER;Password=DB_PASSWORD";
                    conlocal = new OleDbConnection(connec);
                    if (conlocal.State == ConnectionState.Closed)
                        conlocal.Open();
                }
                // Display closes con when it finishes, so this check lets it run again on the same
                // connection.
                if (con.State == ConnectionState.Closed)
                    con.Open();

                // Label used for every row when the store lookup below returns no row.
                string storeName = "مستودع";
                //get Store Name
                string qry = "select names from multifl where TypeFile=52 and pos=" + Store.ToString();

                // Only the first column of the first matching row is read.
                using (OleDbCommand cmd = new OleDbCommand(qry, con))
                {
                    OleDbDataReader reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        storeName = reader[0].ToString();
                    }
                    reader.Close();
                }
                //get  Store Qnty
                string strqry = "SELECT strans.\"Expiry Date\" Date,sum(CASE Strans.UnitNum "
                        + " WHEN 0 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store.ToString() + ") "
                        + ",(strans.Qnty + strans.Bonus) "
                        + "*Stock.Count1 ,-(strans.Qnty + strans.Bonus) *Stock.Count1 )"
                        + "WHEN 1 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store.ToString() + "),(strans.Qnty + strans.Bonus) *Stock.Count2 "
                        + ",-(strans.Qnty + strans.Bonus) *Stock.Count2 )" +
                         "WHEN 2 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store.ToString() + "),(strans.Qnty + strans.Bonus) *Stock.Count3 "
                        + ",-(strans.Qnty + strans.Bonus) *Stock.Count3 )" +
                         "WHEN 3 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store.ToString() + "),(strans.Qnty + strans.Bonus) *Stock.Count4 "
                        + ",-(strans.Qnty + strans.Bonus) *Stock.Count4 )" +
                         "WHEN 4 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store.ToString() + "),(strans.Qnty + strans.Bonus) *Stock.Count5 "
                        + ",-(strans.Qnty + strans.Bonus) *Stock.Count5 )" +
                         "WHEN 5 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store.ToString() + "),(strans.Qnty + strans.Bonus) *Stock.Count6 "
                        + ",-(strans.Qnty + strans.Bonus) *Stock.Count6 )" +
                        "END) mainUnitQnty " +
                         "FROM strans strans"
                        + " INNER JOIN Stock Stock ON Stock.stockID = strans.Scode inner join spage spage on spage.\"Voucher ID\"=strans.\"Voucher ID\" WHERE strans.SCode=? and((strans.Store = " + Store.ToString() + " and left(strans.\"Voucher ID\", 1) in ('I', 'S', 'H', 'M')) or" +
                        "(left(strans.\"Voucher ID\", 1) = 'N' and(strans.Store = " + Store.ToString() + "" +
                        " or spage.vat_to_store = " + Store.ToString() + ")))AND strans.stat < 999 and strans.\"Expiry Date\">'1990-01-01' group by strans.\"Expiry Date\"";

                // The query groups strans rows of the item by Expiry Date. For each row it
                // multiplies Qnty + Bonus by the Stock Count column picked by UnitNum (0 gives
                // Count1, 5 gives Count6), giving the base-unit sum mainUnitQnty. Rows whose
                // Voucher ID starts with H or S, or with N where spage.Vat_to_Store equals Store,
                // add to the sum; all other rows subtract. Example: UnitNum 1, Qnty 2, Bonus 1 and
                // Count2 12 on an S voucher add 36.
                using (OleDbCommand cmd = new OleDbCommand(strqry, con))
                {
                    // OLE DB fills ? placeholders by position, so the name given here plays no
                    // part in the match.
                    cmd.Parameters.AddWithValue("@SCode", StockID);
                    // Column names must match those used by GridExpiryProp and by the OK and
                    // double-click handlers.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("ExpiryDate", typeof(string));
                    dt.Columns.Add("Store", typeof(string));
                    dt.Columns.Add("Qnty", typeof(double));
                    // The table is bound before it is filled, so rows added later appear through
                    // the binding.
                    gridExpiryDate.DataSource = dt;
                    GridExpiryProp();
                    DateTime date;
                    OleDbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        DataRow dr = dt.NewRow();
                        // Parsed with the current culture. A value that does not parse throws, and
                        // Display ends in the catch with only the rows already added.
                        date = DateTime.Parse(reader["Date"].ToString());
                        // The same dd/MM/yyyy text is compared with frmCashier.listOfExpiryDate
                        // entries and returned as ExpiryDate.
                        dr["ExpiryDate"] = date.ToString("dd/MM/yyyy");
                        // yyyy-MM-dd form placed directly into the cash transaction query text.
                        string iraniDate = date.ToString("yyyy-MM-dd");
                        dr["Store"] = storeName;


                        if (transType != 1)
                        {
                            // Collects base-unit quantities from open cash rows: rows whose Ret is
                            // not 1 add, rows with Ret 1 subtract. The total is later subtracted
                            // from mainUnitQnty.
                            double restored = 0;//klia elkmia elmrtaja



                            int count = 1;
                            // Reads cashtrns rows of the item with this expiry date, an empty
                            // Voucher and this store. It joins cashpage for Ret and Stock for the
                            // unit counts.
                            string strUnit = "select c.Qnty,c.Units,p.Ret,s.Count1,s.Count2,s.Count3,s.Count4,s.Count5,s.Count6 from cashtrns c inner join cashpage p on p.Batch=c.Batch INNER JOIN Stock s ON s.stockID = c.st_code1 where st_code1=? and ExpiryDate='" + iraniDate + "' and  c.Voucher='' and c.store=" + Store.ToString() + "";

                            using (OleDbCommand cmd1 = new OleDbCommand(strUnit, con))
                            {
                                cmd1.Parameters.AddWithValue("@st_code1", StockID);
                                OleDbDataReader reader1 = cmd1.ExecuteReader();
                                while (reader1.Read())
                                {
                                    // Reset for each row so that a row with Units 0 counts at face
                                    // value.
                                    count = 1;
                                    if (int.Parse(reader1["Ret"].ToString()) == 1)
                                    {
                                        if (int.Parse(reader1["Units"].ToString()) > 0)
                                        {
                                            // Units n maps to Count(n+1). Example: Units 2 reads
                                            // Count3; Qnty 4 with Count3 6 gives 24 base units.
                                            int i = int.Parse(reader1["Units"].ToString()) + 1;
                                            string strCount = "Count" + i.ToString();
                                            count = int.Parse(reader1[strCount].ToString());
                                        }
                                        restored = restored - (double.Parse(reader1["Qnty"].ToString()) * count);
                                    }
                                    else
                                    {
                                        if (int.Parse(reader1["Units"].ToString()) > 0)
                                        {
                                            int i = int.Parse(reader1["Units"].ToString()) + 1;
                                            string strCount = "Count" + i.ToString();
                                            count = int.Parse(reader1[strCount].ToString());
                                        }
                                        restored = restored + (double.Parse(reader1["Qnty"].ToString()) * count);
                                    }
                                }
                                reader1.Close();
                            }

                            // The second pass reads conlocal rows with export_date '1990-01-01'.
                            // It uses the same sign rule and adds into the same restored.
                            if (!Utility.ModuleExists(Utility.MAIN_M))
                            {
                                strUnit = "select c.Qnty,c.Units,p.Ret,s.Count1,s.Count2,s.Count3,s.Count4,s.Count5,s.Count6 from cashtrns c inner join cashpage p on p.Batch=c.Batch INNER JOIN Stock s ON s.stockID = c.st_code1 where st_code1=? and ExpiryDate='" + iraniDate + "' and export_date='1990-01-01' and c.Voucher='' and c.Store=" + Store.ToString() + "";

                                using (OleDbCommand cmd1 = new OleDbCommand(strUnit, conlocal))
                                {
                                    cmd1.Parameters.AddWithValue("@st_code1", StockID);
                                    OleDbDataReader reader1 = cmd1.ExecuteReader();
                                    while (reader1.Read())
                                    {
                                        count = 1;
                                        if (int.Parse(reader1["Ret"].ToString()) == 1)
                                        {
                                            if (int.Parse(reader1["Units"].ToString()) > 0)
                                            {
                                                int i = int.Parse(reader1["Units"].ToString()) + 1;
                                                string strCount = "Count" + i.ToString();
                                                count = int.Parse(reader1[strCount].ToString());
                                            }
                                            restored = restored - (double.Parse(reader1["Qnty"].ToString()) * count);

                                        }
                                        else
                                        {
                                            if (int.Parse(reader1["Units"].ToString()) > 0)
                                            {
                                                int i = int.Parse(reader1["Units"].ToString()) + 1;
                                                string strCount = "Count" + i.ToString();
                                                count = int.Parse(reader1[strCount].ToString());
                                            }
                                            restored = restored + (double.Parse(reader1["Qnty"].ToString()) * count);
                                        }
                                    }
                                    reader1.Close();
                                }
                            }

                            // Dates with nothing left after the cash rows are skipped. An empty
                            // sum makes double.Parse throw, which ends Display in the catch.
                            if ((double.Parse(reader["mainUnitQnty"]?.ToString()?.Trim() ?? "") - restored) > 0)
                            {
                                //klia elkmia elzaheria
                                double virtulai = 0;
                                //klia elkmia el mkhtarh kablan 
                                for (int i = 0; i < frmCashier.listOfExpiryDate.Count; i++)
                                {
                                    // Entries already chosen for the same item and date are summed
                                    // into virtulai in base units.
                                    if (frmCashier.listOfExpiryDate[i].Code == StockID
                                        && frmCashier.listOfExpiryDate[i].ExpiryDate == date.ToString("dd/MM/yyyy"))

                                    {
                                        // Stays 1 for Unit 0, or when Stock has no row for the
                                        // item.
                                        int count1 = 1;
                                        if (frmCashier.listOfExpiryDate[i].Unit > 0)
                                        {
                                            int j = frmCashier.listOfExpiryDate[i].Unit + 1;
                                            string strCount = "Count" + j.ToString();
                                            string strUnit1 = "select Count1,Count2,Count3,Count4,Count5,Count6 from Stock where StockID=?";

                                            using (OleDbCommand cmd1 = new OleDbCommand(strUnit1, con))
                                            {
                                                cmd1.Parameters.AddWithValue("@StockID", StockID);
                                                OleDbDataReader reader1 = cmd1.ExecuteReader();
                                                if (reader1.Read())
                                                {
                                                    count1 = int.Parse(reader1[strCount].ToString());

                                                }
                                                reader1.Close();
                                            }


                                        }
                                        // Example: Unit 1, Qnty 2 and Count2 12 add 24.
                                        virtulai = virtulai + (frmCashier.listOfExpiryDate[i].Qnty * count1);
                                    }

                                }

                                // Example: mainUnitQnty 100, restored 40 and virtulai 23 leave 37,
                                // which passes and is converted below.
                                if ((double.Parse(reader["mainUnitQnty"]?.ToString()?.Trim() ?? "") - virtulai - restored) > 0)
                                {
                                    // The result is shown in the selected unit. For example, 37
                                    // base units with Count2 = 12 gives 3.083. If that Count is
                                    // zero or less, Qnty is left empty and the row is not
                                    // added.
                                    if (UnitID != 0)
                                    {
                                        int k = UnitID + 1;
                                        string strCount = "Count" + k.ToString();
                                        string strUnit1 = "select Count1,Count2,Count3,Count4,Count5,Count6 from Stock where StockID=?";
                                        using (OleDbCommand cmd1 = new OleDbCommand(strUnit1, con))
                                        {
                                            cmd1.Parameters.AddWithValue("@StockID", StockID);
                                            OleDbDataReader reader1 = cmd1.ExecuteReader();
                                            // If Stock has no row for the item, Qnty stays empty
                                            // and the row is dropped.
                                            if (reader1.Read())
                                            {
                                                if (int.Parse(reader1[strCount].ToString()) > 0)
                                                {
                                                    dr["Qnty"] = Math.Round((double.Parse(reader["mainUnitQnty"]?.ToString()?.Trim() ?? "") - virtulai - restored) / int.Parse(reader1[strCount].ToString()), 3);

                                                }
                                            }

                                            reader1.Close();
                                        }
                                    }
                                    else
                                        dr["Qnty"] = Math.Round((double.Parse(reader["mainUnitQnty"]?.ToString()?.Trim() ?? "") - virtulai - restored), 3);
                                    // The else branch always sets Qnty, so only the unit path can
                                    // leave a row out here.
                                    if (!dr.IsNull("Qnty"))
                                        dt.Rows.Add(dr);
                                }
                            }
                        }
                        else
                        {
                            // For transType 1 the whole base-unit total is shown, rounded to three
                            // decimals, and the row is added even when the total is zero or
                            // negative.
                            dr["Qnty"] = Math.Round((double.Parse(reader["mainUnitQnty"]?.ToString()?.Trim() ?? "")), 3);
                            dt.Rows.Add(dr);

                        }
                    }
                    reader.Close();
                    // Rebinding refreshes the grid, and GridExpiryProp then sets the column widths
                    // and headers again.
                    gridExpiryDate.DataSource = dt;
                    // Closed here; the next call to Display reopens it.
                    con.Close();
                    GridExpiryProp();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        //Applay Theme
        private void ApplyTheme()
        {
            try
            {
                // These are the default colours. They are replaced below only when
                // frmCashier.DefaultColors is 0.
                pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.ForeColor = Color.White;
                btnCancel.ForeColor = Color.White;
                if (frmCashier.DefaultColors == 0)
                {
                    // Each Utility.Colors entry packs red in the low byte, green in the next byte
                    // and blue in the byte above. Example: 0x00FF8000 gives red 0, green 128, blue
                    // 255.
                    int color1 = Convert.ToInt32(Utility.Colors[0]) & 0xFF;
                    int color2 = (Convert.ToInt32(Utility.Colors[0]) >> 8) & 0xFF;
                    int color3 = (Convert.ToInt32(Utility.Colors[0]) >> 16) & 0xFF;
                    btnOk.ForeColor = Color.FromArgb(color1, color2, color3);
                    btnCancel.ForeColor = Color.FromArgb(color1, color2, color3);
                    // A value of 0 or less keeps the default button and panel background.
                    if (Utility.Colors[2] > 0)
                    {
                        color1 = Convert.ToInt32(Utility.Colors[2]) & 0xFF;
                        color2 = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xFF;
                        color3 = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 0xFF;
                        pnlButtons.BackColor = Color.FromArgb(color1, color2, color3);
                        btnOk.BackColor = Color.FromArgb(color1, color2, color3);
                        btnCancel.BackColor = Color.FromArgb(color1, color2, color3);
                    }
                    // Sets the form and filter strip background only when the entry is above 0.
                    if (Utility.Colors[1] > 0)
                    {
                        color1 = Convert.ToInt32(Utility.Colors[1]) & 0xFF;
                        color2 = (Convert.ToInt32(Utility.Colors[1]) >> 8) & 0xFF;
                        color3 = (Convert.ToInt32(Utility.Colors[1]) >> 16) & 0xFF;
                        BackColor = Color.FromArgb(color1, color2, color3);
                        pnlFilter.BackColor = Color.FromArgb(color1, color2, color3);
                    }
                }
            }
            catch (Exception Ex)
            {
                Utility.WriteLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Returns the current grid row and closes. With no rows it does nothing and the form stays
        /// open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (gridExpiryDate.Rows.Count == 0)
                return;
            if (gridExpiryDate.CurrentRow.Index < 0)
                return;

            ExpiryDate = gridExpiryDate.Rows[gridExpiryDate.CurrentRow.Index].Cells["ExpiryDate"].Value?.ToString() ?? "";
            // The cell value is turned into text and parsed back with the current culture, so the
            // returned Qty keeps the grid's rounding to three decimals.
            Qty = double.Parse(gridExpiryDate.Rows[gridExpiryDate.CurrentRow.Index].Cells["Qnty"].Value?.ToString() ?? "");
            isDone = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The caller reads isDone to tell a closed form from a choice.
            isDone = false;
            this.Close();
        }

        private void frmExpiryDate_KeyDown(object sender, KeyEventArgs e)
        {
            // Reaches the form because KeyPreview is enabled in the designer, even while the grid
            // has focus.
            if (e.KeyCode == Keys.Escape)
            {
                isDone = false;
                this.Close();
            }
        }

        private void gridExpiryDate_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index comes from a header double-click and is ignored; any other row is
            // returned just like OK.
            if (e.RowIndex < 0)
                return;
            ExpiryDate = gridExpiryDate.Rows[e.RowIndex].Cells["ExpiryDate"].Value?.ToString() ?? "";
            Qty = double.Parse(gridExpiryDate.Rows[e.RowIndex].Cells["Qnty"].Value?.ToString() ?? "");
            isDone = true;
            this.Close();
        }
    }
}
