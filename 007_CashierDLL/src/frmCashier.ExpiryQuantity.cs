/*
 * Works out how much of a stock item with a given expiry date is still available, and also handles
 * the grid collapse button and disposal of the form. The ledger total for that item and date comes
 * from a remote database. From it the method subtracts pending cashier lines on that remote
 * database, pending lines on the form's own `con` connection when the module check fails, and
 * quantities already entered for the same item and date in other entries of `listOfExpiryDate`.
 * All quantities are converted to main units with the stock item's Count1 to Count6 factors, and
 * any failure gives 0.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using ZXing;
using SendEmailDLL;
using System.Drawing.Printing;
using CampaignsDLL;
using System.IO.Ports;
using Newtonsoft.Json;


namespace CashierDLL
{
    public partial class frmCashier : Form
    {
        #region Functions
        /// <summary>
        /// Returns mainUnitQnty - CashierQnty - BackQty - TempExpiryDate, or only mainUnitQnty when
        /// transType is 1. For example, a ledger total of 100, remote pending sales of 12, no local
        /// pending lines and 6 on other list entries gives 82. Every failure returns 0, the same
        /// value an item with no stock gives.
        /// </summary>
        private double checkExpiryQnty(string StockID, int Store, string Expiry_Date, int index)
        {
            try
            {
                // The remote connection normally uses the database and server names from Utility.
                // When the module check below fails, it uses the form's ServerDB and ServerIP
                // instead.
                string RemotePath = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<user>;Password=<password>";
                if (!Utility.ModuleExists(Utility.MAIN_M))
                    RemotePath = "Provider=PervasiveOLEDB;Data Source=" + ServerDB + "; Location=" + ServerIP + ";User ID=<user>;Password=<password>";
                using (OleDbConnection RemoteCon = new OleDbConnection(RemotePath))
                {

                // If the remote database can't be reached, the error is logged, the user sees a
                // message, and 0 is returned before any query runs.
                try
                {
                    RemoteCon.Open();
                }
                catch (Exception ex)
                {
                    Utility.WriteLog(ex.ToString());
                    MessageBox.Show("لا يمكن احتساب الكميات حسب تاريخ الصلاحية بسبب عدم وجود اتصال مع الجهاز الرئيسي");
                    return 0;
                }
                double mainUnitQnty = 0;

                // The Store argument is overwritten here, so every query below filters on
                // CashierStore whatever the caller passed.
                Store = CashierStore;

                // Each transaction's Qnty plus Bonus is converted to main units with the Count
                // column for UnitNum+1, so UnitNum 1 uses Count2. Vouchers starting with H or S,
                // and N vouchers whose spage.Vat_to_Store is this store, add to the total; the
                // others subtract. For example, an S line with Qnty 2, Bonus 1, UnitNum 1 and
                // Count2 12 adds 36.
                string strncmd = "SELECT strans.\"Expiry Date\" Date,sum(CASE Strans.UnitNum  WHEN 0 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store +
                                    ") ,(strans.Qnty + strans.Bonus) *Stock.Count1 ,-(strans.Qnty + strans.Bonus) *Stock.Count1 )WHEN 1 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store +
                                    "),(strans.Qnty + strans.Bonus) *Stock.Count2 ,-(strans.Qnty + strans.Bonus) *Stock.Count2 )WHEN 2 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store +
                                    "),(strans.Qnty + strans.Bonus) *Stock.Count3 ,-(strans.Qnty + strans.Bonus) *Stock.Count3 )WHEN 3 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store +
                                    "),(strans.Qnty + strans.Bonus) *Stock.Count4 ,-(strans.Qnty + strans.Bonus) *Stock.Count4 )WHEN 4 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store +
                                    "),(strans.Qnty + strans.Bonus) *Stock.Count5 ,-(strans.Qnty + strans.Bonus) *Stock.Count5 )WHEN 5 THEN IF(left(strans.\"Voucher ID\",1) in ('H','S') or (left(strans.\"Voucher ID\",1)= 'N' and spage.Vat_to_Store=" + Store +
                                    "),(strans.Qnty + strans.Bonus) *Stock.Count6 ,-(strans.Qnty + strans.Bonus) *Stock.Count6 )END) mainUnitQnty FROM strans strans INNER JOIN Stock Stock ON Stock.stockID = strans.Scode inner join spage spage on spage.\"Voucher ID\"=strans.\"Voucher ID\" WHERE strans.SCode=?" +
                                    " and((strans.Store = " + Store +
                                    " and left(strans.\"Voucher ID\", 1) in ('I', 'S', 'H', 'M')) or(left(strans.\"Voucher ID\", 1) = 'N' and(strans.Store = " + Store +
                                    " or spage.vat_to_store = " + Store +
                                    ")))AND strans.stat < 999 and strans.\"Expiry Date\"=? group by strans.\"Expiry Date\"";
                using (OleDbCommand cmd = new OleDbCommand(strncmd, RemoteCon))
                {
                    // OleDb parameters are matched by position, so the stock code must be added
                    // before the expiry date, in the order of the `?` marks.
                    cmd.Parameters.AddWithValue("?", StockID ?? "");
                    cmd.Parameters.AddWithValue("?", Expiry_Date ?? "");
                    OleDbDataReader dr = cmd.ExecuteReader();
                    // The query filters on one expiry date and groups by it, so it returns at most
                    // one row. With no row, mainUnitQnty stays 0. A DBNull sum becomes an empty
                    // string, double.Parse throws on it, and the outer catch returns 0.
                    if (dr.Read())
                    {
                        mainUnitQnty = double.Parse((dr["mainUnitQnty"]?.ToString() ?? "").Trim());
                    }
                    dr.Close();
                }

                #region Cashier Qty

                // Sums the remote cashier lines that have no voucher yet and match the export date
                // the query checks, for this item, date and store.
                double CashierQnty = 0;

                int Multiplier = 1;

                string strcmd = "select c.Qnty,c.Units,p.Ret,s.Count1,s.Count2,s.Count3,s.Count4,s.Count5,s.Count6 from cashtrns c inner join cashpage p on p.Batch=c.Batch INNER JOIN Stock s ON s.stockID = c.st_code1 where st_code1=?" +
                                    " and ExpiryDate=?" +
                                    " and  c.Voucher='' and export_date='1990-01-01' and c.store=" + Store;

                using (OleDbCommand cmd = new OleDbCommand(strcmd, RemoteCon))
                {
                    cmd.Parameters.AddWithValue("?", StockID ?? "");
                    cmd.Parameters.AddWithValue("?", Expiry_Date ?? "");
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        // The multiplier is reset for each row so one row's unit conversion
                        // doesn't carry into the next. Units 0 keeps factor 1, while Units n reads
                        // Count(n+1).
                        Multiplier = 1;
                        // Lines on a return page (Ret 1) subtract from the pending total, and all
                        // others add to it. For example, a sale of 3 units with Count2 10 adds 30,
                        // and a return of 5 main units subtracts 5, giving 25.
                        if (int.Parse(dr["Ret"].ToString()) == 1)
                        {
                            if (int.Parse(dr["Units"].ToString()) > 0)
                            {
                                int index1 = int.Parse(dr["Units"].ToString()) + 1;
                                // i=1 -> Count2
                                string coloumn = "Count" + index1.ToString();
                                Multiplier = int.Parse(dr[coloumn].ToString());
                            }
                            CashierQnty -= double.Parse(dr["Qnty"].ToString()) * Multiplier;
                        }
                        else
                        {
                            if (int.Parse(dr["Units"].ToString()) > 0)
                            {
                                // i=1 -> Count2
                                int index1 = int.Parse(dr["Units"].ToString()) + 1;
                                string coloumn = "Count" + index1.ToString();
                                Multiplier = int.Parse(dr[coloumn].ToString());
                            }
                            CashierQnty += double.Parse(dr["Qnty"].ToString()) * Multiplier;
                        }

                    }
                    dr.Close();
                }
                #endregion

                #region Back Cashier Qty


                // This runs the same pending-lines query against the form's `con` connection, and
                // only when the module check fails. Otherwise BackQty stays 0.
                double BackQty = 0;
                if (!Utility.ModuleExists(Utility.MAIN_M))
                {

                    Multiplier = 1;

                    strcmd = "select c.Qnty,c.Units,p.Ret,s.Count1,s.Count2,s.Count3,s.Count4,s.Count5,s.Count6 from cashtrns c inner join cashpage p on p.Batch=c.Batch INNER JOIN Stock s ON s.stockID = c.st_code1 where st_code1=?" +
                                        " and ExpiryDate=?" +
                                        " and  c.Voucher='' and export_date='1990-01-01' and c.store=" + Store;


                    // `con` must already be open, because ExecuteReader throws on a closed
                    // connection and the outer catch would then return 0.
                    using (OleDbCommand cmd = new OleDbCommand(strcmd, con))
                    {
                        cmd.Parameters.AddWithValue("?", StockID ?? "");
                        cmd.Parameters.AddWithValue("?", Expiry_Date ?? "");
                        OleDbDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {

                            Multiplier = 1;
                            if (int.Parse(dr["Ret"].ToString()) == 1)
                            {
                                if (int.Parse(dr["Units"].ToString()) > 0)
                                {
                                    int index1 = int.Parse(dr["Units"].ToString()) + 1;
                                    // i=1 -> Count2
                                    string coloumn = "Count" + index1.ToString();
                                    Multiplier = int.Parse(dr[coloumn].ToString());
                                }
                                BackQty -= double.Parse(dr["Qnty"].ToString()) * Multiplier;
                            }
                            else
                            {
                                if (int.Parse(dr["Units"].ToString()) > 0)
                                {
                                    // i=1 -> Count2
                                    int index1 = int.Parse(dr["Units"].ToString()) + 1;
                                    string coloumn = "Count" + index1.ToString();
                                    Multiplier = int.Parse(dr[coloumn].ToString());
                                }
                                BackQty += double.Parse(dr["Qnty"].ToString()) * Multiplier;
                            }

                        }

                        dr.Close();
                    }
                }

                #endregion

                // Expiry_Date is parsed with the current culture and then rewritten as dd/MM/yyyy,
                // so it can be compared with the date strings stored in the list entries. An
                // unparsable date throws and leads to 0.
                DateTime Date_Insert = DateTime.Parse(Expiry_Date);
                double tempStockQnty = 0;

                #region Expiry_Date

                double TempExpiryDate = 0;
                // Every other list entry with the same code and date is added in main units. The
                // entry at `index` is skipped, so the row being checked isn't counted against
                // itself.
                for (int Counter = 0; Counter < listOfExpiryDate.Count; Counter++)
                {
                    if (Counter != index && listOfExpiryDate[Counter].Code == StockID && listOfExpiryDate[Counter].ExpiryDate == Date_Insert.ToString("dd/MM/yyyy"))
                    {
                        int testUnit = 1;
                        int unit = listOfExpiryDate[Counter].Unit;
                        // Unit 0 means the main unit, so the factor stays 1. For example, an entry
                        // with Unit 1, Qnty 2 and Count2 6 adds 12.
                        if (unit > 0)
                        {
                            string coloumn1 = "";
                            unit = unit + 1;
                            coloumn1 = "Count" + unit.ToString();

                            // The conversion factor is read from Stock through `con` once for
                            // every matching entry that isn't in the main unit.
                            string testcmd = "select Count1,Count2,Count3,Count4,Count5,Count6 from Stock where StockID=?";
                            using (OleDbCommand cmd = new OleDbCommand(testcmd, con))
                            {
                                cmd.Parameters.AddWithValue("?", StockID ?? "");
                                OleDbDataReader dr1 = cmd.ExecuteReader();
                                if (dr1.Read())
                                {
                                    testUnit = int.Parse(dr1[coloumn1].ToString());
                                }
                                dr1.Close();
                            }

                        }

                        TempExpiryDate += (listOfExpiryDate[Counter].Qnty * testUnit);
                    }
                }


                #endregion
                // When transType is 1, the ledger quantity is returned without subtracting pending
                // or already-entered quantities.
                if (transType != 1)
                    tempStockQnty = mainUnitQnty - CashierQnty - BackQty - TempExpiryDate;
                else
                    tempStockQnty = mainUnitQnty;
                return tempStockQnty;
                }
            }
            catch (Exception ex)
            {
                // Any exception from parsing, a query or the list lookup is logged, and the method
                // reports 0.
                Utility.WriteLog(ex.ToString());
                return 0;
            }
        }
        #endregion
        #region Transfer Functions

        /// <summary>
        /// Switches the grid between its normal height and an enlarged one. When expanding, the
        /// current height is stored in gridHeight before the grid grows by lblBatchDis.Height*5-15,
        /// so a 30-pixel label adds 135. Collapsing restores that stored height, so it depends on
        /// an earlier expand having set it.
        /// </summary>
        private void btnColapse_Click(object sender, EventArgs e)
        {
            try
            {
                if (Colapse)
                {
                    Colapse = false;
                    int count = lblBatchDis.Height * 5-15;

                    gridHeight = gridData.Height;
                    gridData.Height = gridData.Height + count;
                    // The button is moved to the bottom of the resized grid, and its icon is
                    // swapped to show which action the next click will take.
                    btnColapse.Location = new Point(btnColapse.Location.X, gridData.Height - btnColapse.Height);
                    btnColapse.Image = CashierDLL.Properties.Resources.upload;
                    btnColapse.ImageAlign = ContentAlignment.TopCenter;
                }
                else
                {
                    gridData.Height = gridHeight;
                    Colapse = true;
                    btnColapse.Location = new Point(btnColapse.Location.X,gridData.Height - btnColapse.Height);
                    btnColapse.Image = CashierDLL.Properties.Resources.Download;
                    btnColapse.ImageAlign = ContentAlignment.BottomCenter;
                }
                gridData.Focus();
                // Selects column 2 of the last row. With no rows the index is -1, and the
                // exception is shown in a message box.
                gridData.CurrentCell = gridData[2, gridData.Rows.Count - 1];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }


        #region Disposed

        /// <summary>
        /// Standard form disposal: the designer components container is released only on an
        /// explicit dispose, then the base Form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
