/*
 * Records a cashier sale and drives the cashier form's discount, quantity-keypad, payment and
 * custody actions. SaveBatchOnServer opens one transaction on con2 and writes a cashtrns row for
 * each grid line, a cashpage header, an optional PosCheq or ccard row and a customer points
 * update; it commits only if every statement succeeds. The discount dialogs and the quantity box
 * change grid cells or batchDiscountAmount and then call RecalculateBatch, while PaymentDetails
 * sets paymentType before calling SaveBatch. The form fields newBatch, transType, paymentType,
 * batchDiscountAmount and PosPoints carry state between these methods. Each loop over gridData
 * stops at RowCount - 1, so the grid's last row is never read. Every SQL "?" is filled by
 * AddTextParameter in call order.
 */
using System;
using System.Globalization;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Linq;



namespace CashierDLL
{
    public partial class frmCashier : Form
    {
        #region functions

        /// <summary>
        /// Saves the current grid as one sale and returns true when it failed, false when it
        /// succeeded. Any statement that affects no rows, or any exception, sets retVal; the
        /// finally block then rolls everything back, so no partial sale is left behind.
        /// </summary>
        private bool SaveBatchOnServer()
        {
            OleDbCommand sqlcomm = new OleDbCommand();
            OleDbTransaction trans = null;

            string strsql = "";
            bool retVal = false;
            try
            {
                // Only the Closed state is checked; a connection in any other state is used as it
                // is.
                if (con2.State == ConnectionState.Closed)
                    con2.Open();

                // Every command below is given this transaction. OleDb refuses to run a command on
                // a connection with a pending local transaction unless the command's Transaction
                // is set.
                trans = con2.BeginTransaction();

                double batchAmounts = 0;
                double rowDiscount = 0;
                double itemDiscount = 0;
                double batchItemsDiscount = 0;
                double CampDiscount = 0;
                // The date and time are taken once, so every row and the header carry the same
                // stamp.
                DateTime date = DateTime.Now;
                string ddate;
                ddate = date.ToString("yyyy-MM-dd");
                string timeString = date.ToString("HH:mm:ss");
                double itemDiscCalc = 0;
                double batchDisRatio = 0;
                // A btnNet value that does not parse leaves batchDisRatio at 0, which turns off
                // the per-row batch-discount share below.
                double.TryParse(btnNet.Text, out batchDisRatio);
                // double.Parse throws on text that is not a number; the catch then rolls the whole
                // sale back.
                batchDiscountAmount = double.Parse(btnBatchDis.Text);

                for (int i = 0; i < gridData.RowCount - 1; i++)
                {
                    // itemDiscount receives the row's Amount cell, and that value feeds both the
                    // points formula and batchAmounts.
                    double.TryParse(gridData.Rows[i].Cells["Amount"].Value.ToString(), out itemDiscount);

                    // The expiry cell must match one of ExpiryDateFormats, or ParseExact throws
                    // and the whole sale is rolled back.
                    DateTime expDate = DateTime.ParseExact(gridData.Rows[i].Cells["ExpiryDate"].Value.ToString(), ExpiryDateFormats, CultureInfo.CurrentCulture, DateTimeStyles.None);

                    string ExpDateString;
                    ExpDateString = expDate.ToString("yyyy-MM-dd");

                    // Spreads the batch discount over rows in proportion to their Amount: Amount /
                    // (net + batch discount) * batch discount. With net 90, batch discount 10 and
                    // a row Amount of 50, the share is 50 / 100 * 10 = 5. The test does not depend
                    // on the row, so either every row gets a share or every share stays 0.
                    if (batchDisRatio > 0 && batchDiscountAmount > 0)
                        itemDiscCalc = (itemDiscount / (batchDisRatio + batchDiscountAmount)) * batchDiscountAmount;

                    double.TryParse(gridData.Rows[i].Cells["Discount"].Value.ToString(), out rowDiscount);
                    double PosPointsCalc = 0, PosPointsRecCalc = 0;
                    // Reads the stock item's two points rates. PosPointsr is used for transType 2
                    // and PosPoints for every other type.
                    string sql = "select PosPoints,PosPointsr from stock where stockid=?";
                    OleDbCommand cmd = new OleDbCommand(sql, con2);
                    cmd.Transaction = trans;
                    AddTextParameter(cmd, gridData.Rows[i].Cells["StockID"].Value.ToString());
                    // This reader must be closed (see below) before the next command runs on con2.
                    OleDbDataReader empty = cmd.ExecuteReader();
                    double PosPointsCalcCost = 0;
                    if (empty.Read())
                    {
                        double.TryParse(empty[0].ToString(), out PosPointsCalc);
                        double.TryParse(empty[1].ToString(), out PosPointsRecCalc);
                        // Points equal the row's net value times the rate. Amount 50, discount 2,
                        // batch share 5 and rate 0.1 give (50 - 2 - 5) * 0.1 = 4.3. The result is
                        // added to the PosPoints field, which this method never resets.
                        if (transType == 2)
                            PosPointsCalcCost = (itemDiscount - rowDiscount - itemDiscCalc) * PosPointsRecCalc;
                        else
                            PosPointsCalcCost = (itemDiscount - rowDiscount - itemDiscCalc) * PosPointsCalc;
                        PosPoints += PosPointsCalcCost;
                    }

                    empty.Close();
                    // The column order of cashtrns is positional. The five "?" are bound below in
                    // this order: newBatch, Barcode, Campaign, StockID, CustomerCode. The row
                    // index i becomes the line number.
                    strsql = "insert into cashtrns values(?," + i.ToString() + ",?," +
                    gridData.Rows[i].Cells["Qnty"].Value.ToString() + "," +
                    gridData.Rows[i].Cells["Price"].Value.ToString() + "," +
                    gridData.Rows[i].Cells["CampDiscount"].Value.ToString() + "," +
                    PosPointsCalcCost.ToString() + ",'','" + ddate + "',?,?," +
                    itemDiscCalc.ToString() + "," +
                    gridData.Rows[i].Cells["UnitID"].Value.ToString() + ",-1,-1" + "," +
                    CashierStore.ToString() + ",'','','1990-01-01','1990-01-01',1,0,'" +
                    timeString + "',0," + gridData.Rows[i].Cells["Discount"].Value.ToString() +
                    ",0,'" + ExpDateString + "','" + timeString + "'," + Utility.UserId.ToString() + "," +
                    paymentType + "," + ShiftSerial.ToString() + ",?,'',0,0)";

                    // batchAmounts is the sum of the row Amounts before any batch discount.
                    batchAmounts += itemDiscount;

                    double.TryParse(gridData.Rows[i].Cells["CampDiscount"].Value.ToString(), out CampDiscount);
                    // Row and campaign discounts are summed here; the batch discount is added once
                    // after the loop.
                    batchItemsDiscount += rowDiscount + CampDiscount;

                    // One command object is reused for every row. Clearing Parameters keeps the
                    // previous row's five values from piling up ahead of the new ones.
                    sqlcomm.CommandText = strsql;
                    sqlcomm.Connection = con2;
                    sqlcomm.Transaction = trans;
                    sqlcomm.Parameters.Clear();
                    AddTextParameter(sqlcomm, this.newBatch);
                    AddTextParameter(sqlcomm, gridData.Rows[i].Cells["Barcode"].Value.ToString());
                    AddTextParameter(sqlcomm, gridData.Rows[i].Cells["Campaign"].Value.ToString());
                    AddTextParameter(sqlcomm, gridData.Rows[i].Cells["StockID"].Value.ToString());
                    AddTextParameter(sqlcomm, CustomerCode);

                    // A row that inserts nothing marks the sale as failed, but the loop continues;
                    // the rollback happens in finally.
                    if (sqlcomm.ExecuteNonQuery() <= 0)
                    {
                        retVal = true;
                    }
                }

                batchItemsDiscount += batchDiscountAmount;

                // GetInvoiceTurn runs on con with the form's Transaction field, not inside this
                // con2 transaction.
                string invoiceTurn = GetInvoiceTurn();
                int j = 0;
                // There are five currency slots, matching the five payment and five rate columns
                // of cashpage.
                double[] payment_curr = new double[5];
                double[] rates_curr = new double[5];
                // This loop leaves the cashier currency's slot (CashierCurrPos - 1) at 0 and
                // copies every other slot at the same index. With CashierCurrPos 2, slots 0, 2, 3
                // and 4 are copied and slot 1 is skipped.
                for (int i = 0; i < 5; i++)
                {
                    if (CashierCurrPos - 1 == j)
                    {
                        j++;
                    }
                    else
                    {
                        payment_curr[i] = paymentAmounts[j];
                        rates_curr[i] = paymentRates[j];
                        j++;
                    }
                }

                // CashierCurrPos must be from 1 to 5. Any other value makes this index throw, and
                // the sale is rolled back.
                payment_curr[CashierCurrPos - 1] = paymentAmounts[CashierCurrPos - 1];
                rates_curr[CashierCurrPos - 1] = paymentRates[CashierCurrPos - 1];
                // When nothing was entered for the cashier currency, the whole net is assigned to
                // it. A batchAmounts of 100 with a batch discount of 10 gives 90.
                if (payment_curr[CashierCurrPos - 1] == 0)
                    payment_curr[CashierCurrPos - 1] = (batchAmounts - batchDiscountAmount);

                // Binds 11 "?" in this order: SalesmanCode, CustomerCode, newBatch, curr[0] to
                // curr[4], CashierCurr, FreezedInvNote, Note2. The total discount column includes
                // the batch discount, and the later column subtracts it back out to leave only row
                // and campaign discounts.
                string sql2 = "Insert into cashpage Values(0,'" + ddate + "','   ',?,'" + timeString + "','" +
                Utility.UserId.ToString() + "'," + transType.ToString() + ",?,?,'00000000',"
                + batchItemsDiscount.ToString()
                    + "," + (batchAmounts - batchDiscountAmount).ToString() + "," +
                    payment_curr[0].ToString() + "," +
                    payment_curr[1].ToString() + "," +
                    payment_curr[2].ToString() + "," +
                    payment_curr[3].ToString() + "," +
                    payment_curr[4].ToString() + "," +
                RetValue.ToString() + "," + paymentType.ToString() + ",0,0," + batchDiscountAmount.ToString() + ",0," +
                ShiftSerial.ToString() + ",0,0,0,?,?,?,?,?,'  ','  ','  ','  ','  '," +
                rates_curr[0].ToString() + "," +
                rates_curr[1].ToString() + "," +
                rates_curr[2].ToString() + "," +
                rates_curr[3].ToString() + "," +
                rates_curr[4].ToString() + ",'1990-01-01','1990-01-01','','',1," +
                priceClass.ToString() + "," +
                FreezedInv.ToString() + ",0,0,?,?," +
                (batchItemsDiscount - batchDiscountAmount).ToString() + ",'" +
                invoiceTurn + "','0',?)";


                sqlcomm = new OleDbCommand(sql2, con2);
                sqlcomm.Transaction = trans;
                AddTextParameter(sqlcomm, SalesmanCode);
                AddTextParameter(sqlcomm, CustomerCode);
                AddTextParameter(sqlcomm, newBatch);
                AddTextParameter(sqlcomm, curr[0]);
                AddTextParameter(sqlcomm, curr[1]);
                AddTextParameter(sqlcomm, curr[2]);
                AddTextParameter(sqlcomm, curr[3]);
                AddTextParameter(sqlcomm, curr[4]);
                AddTextParameter(sqlcomm, CashierCurr);
                AddTextParameter(sqlcomm, FreezedInvNote);
                AddTextParameter(sqlcomm, Note2 + " ");


                if (sqlcomm.ExecuteNonQuery() <= 0)
                {
                    retVal = true;
                }

                // paymentType 1 (set when the payment dialog returns 2) adds a PosCheq row, and
                // paymentType 2 (dialog value 4) adds a ccard row.
                if (paymentType == 1)
                {
                    string CheckState = frmPayments.objCheq.Account;
                    // DateTime.Parse reads dueDate in the current culture; a value it cannot read
                    // throws and rolls the sale back.
                    DateTime dueDate = DateTime.Parse(frmPayments.objCheq.dueDate);

                    // Binds seven "?" in order: CheqNum, Account, Bank, Branch, Curr, newBatch,
                    // CustCode. The amount and due date are written into the text.
                    string cheq = "Insert into PosCheq Values(?,?,?,?,'" + ddate + "',?," +
                        frmPayments.objCheq.Amount.ToString() + ",?,'" +
                        dueDate.ToString("yyyy-MM-dd")
                        +
                        "','',"
                        +
                        ShiftSerial.ToString() + ",?)";

                    sqlcomm = new OleDbCommand(cheq, con2);
                    sqlcomm.Transaction = trans;
                    AddTextParameter(sqlcomm, frmPayments.objCheq.CheqNum);
                    AddTextParameter(sqlcomm, frmPayments.objCheq.Account);
                    AddTextParameter(sqlcomm, frmPayments.objCheq.Bank);
                    AddTextParameter(sqlcomm, frmPayments.objCheq.Branch);
                    AddTextParameter(sqlcomm, frmPayments.objCheq.Curr);
                    AddTextParameter(sqlcomm, newBatch);
                    AddTextParameter(sqlcomm, frmPayments.objCheq.CustCode);

                    if (sqlcomm.ExecuteNonQuery() <= 0)
                    {
                        retVal = true;
                    }

                }
                else if (paymentType == 2)
                {
                    // Binds six "?" in order: card id, CustCode, Expdate, CardCurr, newBatch,
                    // CardCurr again. The amount written is the batch net, batchAmounts minus
                    // batchDiscountAmount.
                    string cardInsert = "Insert into ccard Values('" + ddate + "',?," +
                        //type 
                        frmPayments.objCard.Type.ToString() + ",?,?," +
                        (batchAmounts - batchDiscountAmount).ToString() + ",0,?,0,'        ',?,?," +
                        ShiftSerial.ToString() + ")";

                    sqlcomm = new OleDbCommand(cardInsert, con2);
                    sqlcomm.Transaction = trans;
                    AddTextParameter(sqlcomm, frmPayments.objCard.id);
                    //accnum
                    AddTextParameter(sqlcomm, frmPayments.objCard.CustCode);
                    //expdate
                    AddTextParameter(sqlcomm, frmPayments.objCard.Expdate);
                    AddTextParameter(sqlcomm, frmPayments.objCard.CardCurr);
                    //batch
                    AddTextParameter(sqlcomm, this.newBatch);
                    //poscurr
                    AddTextParameter(sqlcomm, frmPayments.objCard.CardCurr);

                    if (sqlcomm.ExecuteNonQuery() <= 0)
                    {
                        retVal = true;
                    }
                }

                // Points go to the customer only when a customer is set and the total is positive.
                // transType 0 adds to both balances, 1 subtracts from both, and 2 subtracts from
                // Pos_cbal only.
                if (!string.IsNullOrEmpty(CustomerCode) && PosPoints > 0)
                {
                    string trnsasql = "";
                    if (transType == 0)
                        trnsasql = "Update Customer set Pos_acc_bal=Pos_acc_bal+" + PosPoints.ToString() + ",Pos_cbal=Pos_cbal+" + PosPoints.ToString() + " where Code=?";
                    else if (transType == 1)
                        trnsasql = "Update Customer set Pos_acc_bal=Pos_acc_bal-" + PosPoints.ToString() + ",Pos_cbal=Pos_cbal-" + PosPoints.ToString() + " where Code=?";
                    else if (transType == 2)
                        trnsasql = "Update Customer set Pos_cbal=Pos_cbal-" + PosPoints.ToString() + " where Code=?";
                    // The last command object (header, cheque or card) is reused, so its text,
                    // connection, transaction and parameters are all reset. Any other transType
                    // leaves the text empty, so ExecuteNonQuery throws and the catch rolls the
                    // sale back.
                    sqlcomm.CommandText = trnsasql;
                    sqlcomm.Connection = con2;
                    sqlcomm.Transaction = trans;
                    sqlcomm.Parameters.Clear();
                    AddTextParameter(sqlcomm, CustomerCode);
                    if (sqlcomm.ExecuteNonQuery() <= 0)
                    {
                        retVal = true;
                    }
                }

                // The return value is fixed here, and the finally block then commits when it is
                // false.
                return retVal;
            }
            catch (Exception exx)
            {
                // Any exception, including a parse failure or a missing cell, makes the finally
                // block roll back. The error is only logged.
                retVal = true;
                Utility.WriteLog(exx.ToString());
                return retVal;
            }
            finally
            {
                // trans is null when opening the connection or BeginTransaction threw; then there
                // is nothing to end.
                if (trans != null)
                {
                    if (!retVal)
                        trans.Commit();
                    else
                        trans.Rollback();
                }
            }
        }

        /// <summary>
        /// Appends one POSLOG row on con for the current batch, with the given type and pos. Data
        /// is bound to both of the last two columns. Failures are logged and never reported to the
        /// caller.
        /// </summary>
        private void AddPosLogRecord(int posLogType, int pos = 1, string Data = "")
        {
            try
            {
                // The next serial is MAX(Serial)+1 with no lock. On an empty table MAX returns
                // DBNull, taken as 0, so the first serial is 1.
                string sql = "select Max(Serial) from POSLOG";
                OleDbCommand cmd = new OleDbCommand();
                cmd = new OleDbCommand(sql, con);
                object max = cmd.ExecuteScalar();
                int maxSerial = max == DBNull.Value ? 0 : Convert.ToInt32(max);
                maxSerial++;
                DateTime date = DateTime.Now;
                // The "?" are bound in order: newBatch, Data, Data.
                sql = "insert into poslog values(" + maxSerial.ToString() + "," + posLogType.ToString() + ",'" +
                    date.ToString("yyyy-MM-dd") + "','" + date.ToString("HH:mm:ss") + "'," + Utility.UserId.ToString() +
                    ",?,1," + pos.ToString() + ",'1990-01-01',-1,?,?)";
                cmd.CommandText = sql;
                cmd.Connection = con;
                AddTextParameter(cmd, this.newBatch);
                AddTextParameter(cmd, Data);
                AddTextParameter(cmd, Data);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }


        /// <summary>
        /// Returns the next invoice turn for today as text. The turn counts up to the limit read
        /// from Multifl and then wraps to 0. Any error is logged and "0" is returned.
        /// </summary>
        private string GetInvoiceTurn()
        {
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            int invTurn = 0;
            int maxInvTurn = 0;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                // The status of the Multifl row with TypeFile 500 and Pos 253 is the wrap limit. A
                // missing or blank value leaves the limit at 0.
                string sql = "select status as Stat from Multifl where \"TypeFile\"=500 and Pos=253";

                if (con.State == ConnectionState.Closed)
                    con.Open();

                cmd = new OleDbCommand(sql, con);
                // Uses the form's Transaction field, so the read joins whatever transaction con
                // currently has.
                cmd.Transaction = Transaction;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (dr["stat"] != null && dr["stat"].ToString().Trim() != "")
                    {
                        // int.Parse throws on a non-integer status; the catch then returns the
                        // current maxInvTurn, which is still 0.
                        invTurn = int.Parse(dr["stat"].ToString().Trim());
                    }

                }
                dr.Close();

                DateTime datex = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                // Finds the highest turn in today's newest batch whose Batch starts with newBatch.
                // Both LIKE placeholders receive the same prefix pattern.
                sql = " select Max(invoiceTurn) as invoiceTurn from cashpage  where date=curDate() and Batch like ?";
                sql += " and Batch=(select Max(Batch) from cashpage where date=curdate() and Batch like ?)";

                cmd = new OleDbCommand(sql, con);
                cmd.Transaction = Transaction;
                AddTextParameter(cmd, this.newBatch + "%");
                AddTextParameter(cmd, this.newBatch + "%");
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (dr["invoiceTurn"] != null && dr["invoiceTurn"].ToString().Trim() != "")
                    {
                        maxInvTurn = int.Parse(dr["invoiceTurn"].ToString().Trim());
                    }

                }
                dr.Close();

                // With a limit of 3, a last turn of 1 gives 2, and a last turn of 3 gives 0. With
                // no invoice yet today the last turn is 0, so the first turn is 1, unless the
                // limit is 0, which keeps every turn at 0.
                if (maxInvTurn >= invTurn)
                    maxInvTurn = 0;
                else
                    maxInvTurn++;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());

            }
            finally
            {
                // cmd holds only the second command at this point; the reader is closed only if
                // still open and then disposed.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                {
                    if (!dr.IsClosed)
                        dr.Close();
                    dr.Dispose();
                }
            }
            return maxInvTurn.ToString();
        }

        /// <summary>
        /// Returns the largest Sequence in all of cashtrns as text, without adding 1. An empty
        /// table, a blank value or any error gives "0".
        /// </summary>
        private string GetSequence()
        {
            OleDbCommand cmd = null;
            OleDbDataReader dr = null;
            int invTurn = 0;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }


                string sql = " select Max(Sequence) as Sequence from cashtrns ";

                cmd = new OleDbCommand(sql, con);
                cmd.Transaction = Transaction;
                dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    if (dr["Sequence"] != null && dr["Sequence"].ToString().Trim() != "")
                    {
                        invTurn = int.Parse(dr["Sequence"].ToString().Trim());
                    }

                }
                dr.Close();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());

            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                {
                    if (!dr.IsClosed)
                        dr.Close();
                    dr.Dispose();
                }
            }
            return invTurn.ToString();
        }

        /// <summary>
        /// Hides the stock panel and the search panel, clearing the search text, before opening the
        /// batch discount dialog.
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
	        if (MStockpnl.Visible )
        		MStockpnl.Visible =false;
        	if(panel8.Visible)
            {
                panel8.Visible=false;
                txtSearch.Text="";
            }
            DoExternalDiscount();
        }

        
        /// <summary>
        /// Opens the item discount dialog for the current grid row and writes the accepted amount
        /// into its Discount cell. Rows without a StockID, rows with ExcludedDiscount 1 and rows
        /// whose HaveDiscount is 0 are turned away, and access right 232 is required. Errors are
        /// logged.
        /// </summary>
        private void DoItemDiscount()
        {
            try
            {
                string stockId = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                if (stockId.Trim() == "")
                {
                    return;
                }

                int executeDiscount = 0;
                // A missing cell makes ToString throw, which the catch logs. A value that does not
                // parse counts as 0, meaning the row is not excluded.
                int.TryParse(gridData.Rows[gridData.CurrentRow.Index].Cells["ExcludedDiscount"].Value.ToString(), out executeDiscount);
                if (executeDiscount == 1)
                {
                    MessageBox.Show("الصنف مستثنى من الخصم لا يمكن ادخال خصم عليه");
                    return;
                }

                double excDis = 0;
                string excDisString = gridData.Rows[gridData.CurrentRow.Index].Cells["HaveDiscount"].FormattedValue.ToString();
                // A HaveDiscount that does not parse leaves 0, which is refused below the same way
                // as an actual 0.
                double.TryParse(excDisString, out excDis);

                if (excDis == 0)
                {
                    MessageBox.Show("نسبة الخصم على الصنف صفر لا يمكن ادخال خصم");
                    return;
                }
                if (!Utility.GetAccess(232, 0))
                    return;
                frmItemDiscount frm = new frmItemDiscount();
                // changed is set before the dialog opens, so it stays set even if the dialog is
                // cancelled.
                changed = true;
                string stockName = gridData.Rows[gridData.CurrentRow.Index].Cells["Name"].FormattedValue.ToString();

                frm.StockId = stockId;
                frm.StockName = stockName;
                double price = 1;
                double itemDiscAmnt = 0;
                double campAmount = 0;
                double PriceAmt = 0;
                double qnty = 0;

                // A failed TryParse writes 0 over the defaults given above, including price's
                // default of 1.
                double.TryParse(gridData.Rows[gridData.CurrentRow.Index].Cells["Price"].FormattedValue.ToString(), out price);
                double.TryParse(gridData.Rows[gridData.CurrentRow.Index].Cells["Discount"].FormattedValue.ToString(), out itemDiscAmnt);
                double.TryParse(gridData.Rows[gridData.CurrentRow.Index].Cells["CampDiscount"].FormattedValue.ToString(), out campAmount);
                double.TryParse(gridData.Rows[gridData.CurrentRow.Index].Cells["Amount"].FormattedValue.ToString(), out PriceAmt);
                double.TryParse(gridData.Rows[gridData.CurrentRow.Index].Cells["Qnty"].FormattedValue.ToString(), out qnty);
                // A negative HaveDiscount is converted by dividing its tenfold magnitude by the
                // price, and a positive one is divided by 10. For example, -5 at price 25 gives 50
                // / 25 = 2, and 30 gives 3.
                if (excDis < 0)
                {
                    excDis = ((-excDis * 10) / price);
                }
                else if (excDis > 0)
                {
                    excDis = excDis / 10;
                }
                frm.StockMaxDiscount = excDis;
                frm.StockDiscountAmount = itemDiscAmnt;
                // The ratio is the current discount as a percentage of Amount: a discount of 5 on
                // 50 gives 10. It stays 100 when Amount is 0.
                frm.StockDiscountRatio = 100;
                if (PriceAmt > 0)
                    frm.StockDiscountRatio = (itemDiscAmnt * 100) / PriceAmt;
                frm.StockPrice = price;
                // StockAmount is price times quantity, which can differ from the Amount cell used
                // for the ratio and the limit check.
                frm.StockAmount = (price * qnty);


                // double.Parse throws on a non-numeric btnNet; the catch logs it and the dialog
                // never opens.
                frm.BatchTotal = double.Parse(btnNet.Text);
                string sql = "select \"B.Price\" from  stock where stockid=?";
                OleDbCommand cmd = new OleDbCommand(sql, con);
                AddTextParameter(cmd, stockId);

                double PurPrice = 0;
                // A stock id with no row returns null and leaves PurPrice at 0; otherwise the
                // value is rounded to two places.
                object pPrice = cmd.ExecuteScalar();
                if (pPrice != null)
                {
                    PurPrice = Math.Round(Convert.ToDouble(pPrice), 2);
                }
                frm.PurPrice = PurPrice;

                frm.ShowDialog();
                if (frm.isDone)
                {
                    // The new discount plus the campaign discount may not exceed Amount. Amount
                    // 50, campaign 10 and a new discount of 45 give 55, which is rejected, and the
                    // grid stays unchanged.
                    if (frm.StockDiscountAmount + campAmount > PriceAmt)
                    {
                        MessageBox.Show("مجموع الخصومات المدخلة اكبر من المبلغ الكلي للصنف");
                        return;
                    }


                    gridData.Rows[gridData.CurrentRow.Index].Cells["Discount"].Value = frm.StockDiscountAmount;
                    RecalculateBatch();
                    // Moves the current cell to column 2 of the grid's last row.
                    gridData.CurrentCell = gridData[2, gridData.Rows.Count - 1];
                }




            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }


        /// <summary>
        /// Opens the batch discount dialog and stores the accepted amount in batchDiscountAmount
        /// before recalculating. It needs at least one row the grid does not mark as excluded, a
        /// transType other than 2, and access right 10.
        /// </summary>
        private void DoExternalDiscount()
        {
            try
            {
                // A RowCount of 1 or less is treated as a grid with no items.
                if (gridData.RowCount <= 1)
                    return;

                // Items are merged before discount totals are read when sumItems is 1.
                if (sumItems == 1)
                    ArrangeItems();

                int x = 0;
                int executeDiscount = 0;
                // x becomes 1 as soon as any row has an ExcludedDiscount of 0 or an unparsable
                // value; it stays 0 only when every row is excluded.
                for (int i = 0; i < gridData.RowCount - 1; i++)
                {
                    int.TryParse(gridData.Rows[i].Cells["ExcludedDiscount"].Value.ToString(), out executeDiscount);

                    if (executeDiscount == 0)
                    {
                        x = 1;
                        break;
                    }

                }
                if (x == 0)
                {
                    MessageBox.Show("الاصناف الموجودة في الفاتورة مستثناة من الخصم لا يمكن عمل خصم على الفاتورة");
                    return;
                }
                if (transType == 2)
                {
                    MessageBox.Show("لا يمكن عمل خصم في الهدايا");
                    return;
                }

                if (!Utility.GetAccess(10, 0))
                {
                    return;
                }
                changed = true;
                frmDiscount frm = new frmDiscount();
                OleDbCommand cmd = null;
                double itemDiscAmnt = 0;
                double amountWithoutExcDiscount = 0;
                bool excludedDiscount = false;

                frm.batchType = "نقدية";
                // Adding the current batch discount back to the net gives the pre-discount total:
                // a net of 90 with a discount of 10 gives 100.
                frm.batchAmount = double.Parse(btnNet.Text) + batchDiscountAmount;
                for (int i = 0; i < gridData.RowCount - 1; i++)
                {
                    double.TryParse(gridData.Rows[i].Cells["Discount"].Value.ToString(), out itemDiscAmnt);
                    frm.itemsDiscount += itemDiscAmnt;

                    // This sum uses the stock table's excludedDiscount column, while the earlier
                    // check read the grid's ExcludedDiscount cell. The query runs once for each
                    // row.
                    string sql = "select excludedDiscount from  stock where stockid=?";
                    cmd = new OleDbCommand(sql, con);
                    AddTextParameter(cmd, gridData.Rows[i].Cells["StockID"].Value.ToString());
                    object exec = cmd.ExecuteScalar();
                    if (exec != null)
                    {
                        excludedDiscount = Convert.ToBoolean(exec);
                    }
                    if (!excludedDiscount)
                    {
                        double.TryParse(gridData.Rows[i].Cells["Amount"].Value.ToString(), out amountWithoutExcDiscount);
                        frm.amountWithoutExcluded += amountWithoutExcDiscount;
                    }

                }

                frm.batchDiscountAmount = batchDiscountAmount;

                frm.maxDiscount = MaxDiscount;
                frm.custDiscount = CustDiscountPer;

                frm.batchCustomer = btnCustomer.Text;
                frm.ShowDialog();
                if (frm.isDone)
                {
                    // Only an accepted dialog changes the batch discount; a cancelled one leaves
                    // the previous amount in place.
                    batchDiscountAmount = frm.batchDiscountAmount;
                    RecalculateBatch();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                gridData.Focus();
            }
        }

        /// <summary>
        /// Keypad digit: appends "3" to the quantity box. Nothing is appended once the text is
        /// longer than 7 characters or already has three digits after the dot. For "12.34", the dot
        /// index is 2 and the length is 5, so chDecLen is 3 and the digit is added; for "12.345",
        /// chDecLen is 4 and it is refused.
        /// </summary>
        private void btnThree_Click(object sender, EventArgs e)
        {
            try
            {
                string strQnty = txtChangeQnty.Text;
                int doteIndex = strQnty.IndexOf('.');
                int strQntyLen = strQnty.Length;
                int chDecLen = strQntyLen - doteIndex;
                if (strQntyLen > 7 || (doteIndex != -1 && chDecLen > 3))
                {
                    return;
                }
                strQnty += "3";
                txtChangeQnty.Text = strQnty;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtChangeQnty.Focus();
            }
        }

        

        /// <summary>
        /// Writes the typed quantity into the current row's Qnty cell and recalculates. It does
        /// nothing when the grid has only its last row or the row has no StockID.
        /// </summary>
        private void btnChangeQnty_Click(object sender, EventArgs e)
        {
        	if (MStockpnl.Visible )
        		MStockpnl.Visible =false;
        	if(panel8.Visible)
            {
                panel8.Visible=false;
                txtSearch.Text="";
            }
        	// A RowCount of 1 means no item rows, and CurrentRow is not touched in that case.
        	if (gridData.RowCount == 1)
            	return;

            string stockId = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();

            if (stockId.Trim() == "")
            {
            }

            else
            {
                // Text that is not a number, such as "." by itself, is ignored like an empty box.
                if (string.IsNullOrEmpty(txtChangeQnty.Text) || !double.TryParse(txtChangeQnty.Text, out double typed) || typed <= 0)
                    return;

                double qnty = 0;
                // The text was already checked above, so this parse succeeds and gives a positive
                // value.
                double.TryParse(txtChangeQnty.Text.Trim(), out qnty);
                gridData.Rows[gridData.CurrentRow.Index].Cells["Qnty"].Value = qnty;
                RecalculateBatch();
                // The box is cleared only after a quantity has been accepted; rejected input stays
                // for editing.
                txtChangeQnty.Text = "";
                gridData.Focus();
                gridData.CurrentCell = gridData[2, gridData.Rows.Count - 1];
            }
        }

        /// <summary>
        /// Filters the keys typed into the quantity box: digits, control keys and a single dot
        /// pass. At most three digits may follow the dot, matching the keypad buttons.
        /// </summary>
        private void txtChangeQnty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
                            (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }

            int doteIndex = (sender as TextBox).Text.IndexOf('.');
            if (e.KeyChar == '.' && !(doteIndex == -1))
            {
                e.Handled = true;
            }

            // For "1.23", chDecLen is 4 - 1 = 3 and the key is allowed; for "1.234" it is 4 and
            // printable keys are blocked wherever the caret is. Unlike the keypad buttons, typing
            // has no length limit.
            int strQntyLen = (sender as TextBox).Text.Length;
            int chDecLen = strQntyLen - doteIndex;
            if (doteIndex != -1 && chDecLen > 3 && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Offers to save or discard a changed invoice, then opens the custody dialog for the
        /// current shift and user. Access right 16 is required; Cancel on the save prompt aborts.
        /// </summary>
        private void btnCustody_Click(object sender, EventArgs e)
        {
            try
            {
                if (MStockpnl.Visible)
                    MStockpnl.Visible = false;
                if (panel8.Visible)
                {
                    panel8.Visible = false;
                    txtSearch.Text = "";
                }


                if (!Utility.GetAccess(16, 0))
                    return;

                if (changed)
                {
                    DialogResult result = MessageBox.Show("تم التعديل على الفاتورة الحالية هل تريد الحفظ", "البيع بالتجزئة",
                                  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    // Yes saves the invoice, and No discards it and starts a new one with
                    // transType reset to 0. Either way changed is cleared below.
                    if (result == DialogResult.Yes)
                        SaveBatch(true);
                    else if (result == DialogResult.Cancel)
                        return;
                    else if (result == DialogResult.No)
                    {
                        transType = 0;
                        changed = false;
                        NewInvoice();
                    }
                }
                changed = false;

                frmCustody frm = new frmCustody();
                frm.Serial = ShiftSerial;
                frm.userID = Utility.UserId;
                // A delivered custody closes the shift, and the cashier with it.
                if (frm.ShowDialog() == DialogResult.OK)
                    Close();


            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                gridData.Focus();
            }
        }

        private void btnPayment_Click(object sender, EventArgs e)
        {
            PaymentDetails();
        }

        /// <summary>
        /// Opens the payment dialog with the current net, transaction type, payment type and batch.
        /// When the dialog reports a choice, the code stores the matching paymentType and saves the
        /// invoice. Gift transactions (transType 2) and an empty grid are refused.
        /// </summary>
        private void PaymentDetails()
        {
            try
            {
                // Merging runs before the empty-grid check, so it happens even when no dialog
                // opens.
                if (sumItems == 1)
                    ArrangeItems();
                
                if (MStockpnl.Visible ) MStockpnl.Visible =false;
                if(panel8.Visible)
                {
                    panel8.Visible=false;
                    txtSearch.Text="";
                }
                
                if (gridData.RowCount == 1)
                    return;

                if (transType == 2)
                {
                    MessageBox.Show("لا يمكن الدخول الى شاشة تفاصيل الدفع في الهدايا");
                    return;
                }
                frmPayments frm = new frmPayments();

                double m = 0;
                // A btnNet value that does not parse gives the dialog a total of 0.
                double.TryParse(btnNet.Text, out m);

                frm.batchTotal = m;
                frm.batchType = this.transType;
                frm.PaymentType = this.paymentType;

                frm.CurrentBatch = this.newBatch;
                frm.ShowDialog();

                if (frm.isDone > 0)
                {
                    // Dialog results 1, 2, 4 and 8 map to paymentType 0, 1, 2 and 50; any other
                    // positive value is stored as it is. In SaveBatchOnServer, paymentType 1
                    // writes a PosCheq row and paymentType 2 writes a ccard row.
                    switch (frm.isDone)
                    {
                        case 1:
                            paymentType = 0;
                            break;
                        case 2:
                            paymentType = 1;
                            break;
                        case 4:
                            paymentType = 2;
                            break;
                        case 8:
                            paymentType = 50;
                            break;
                        default:
                            paymentType = frm.isDone;
                            break;
                    }
                    // FromF8 is set before SaveBatch so the save can tell that it came from the
                    // payment dialog.
                    FromF8 = true;
                    SaveBatch(true);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                gridData.Focus();
            }
        }

        /// <summary>
        /// Keypad digit "1", with the same length and three-decimal limits as the other digit
        /// buttons.
        /// </summary>
        private void btnOne_Click(object sender, EventArgs e)
        {
            try
            {
                string strQnty = txtChangeQnty.Text;
                int doteIndex = strQnty.IndexOf('.');
                int strQntyLen = strQnty.Length;
                int chDecLen = strQntyLen - doteIndex;
                if (strQntyLen > 7 || (doteIndex != -1 && chDecLen > 3))
                {
                    return;
                }
                strQnty += "1";
                txtChangeQnty.Text = strQnty;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtChangeQnty.Focus();
            }
        }

        /// <summary>
        /// Keypad digit "2"; it uses the same limits as the other digit buttons.
        /// </summary>
        private void btnTwo_Click(object sender, EventArgs e)
        {
            try
            {
                string strQnty = txtChangeQnty.Text;
                int doteIndex = strQnty.IndexOf('.');
                int strQntyLen = strQnty.Length;
                int chDecLen = strQntyLen - doteIndex;
                if (strQntyLen > 7 || (doteIndex != -1 && chDecLen > 3))
                {
                    return;
                }
                strQnty += "2";
                txtChangeQnty.Text = strQnty;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtChangeQnty.Focus();
            }
        }

        /// <summary>
        /// Keypad digit "4"; it uses the same limits as the other digit buttons.
        /// </summary>
        private void btnFour_Click(object sender, EventArgs e)
        {
            try
            {
                string strQnty = txtChangeQnty.Text;
                int doteIndex = strQnty.IndexOf('.');
                int strQntyLen = strQnty.Length;
                int chDecLen = strQntyLen - doteIndex;
                if (strQntyLen > 7 || (doteIndex != -1 && chDecLen > 3))
                {
                    return;
                }
                strQnty += "4";
                txtChangeQnty.Text = strQnty;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtChangeQnty.Focus();
            }
        }

        /// <summary>
        /// Keypad digit "5"; it uses the same limits as the other digit buttons.
        /// </summary>
        private void btnFive_Click(object sender, EventArgs e)
        {
            try
            {
                string strQnty = txtChangeQnty.Text;
                int doteIndex = strQnty.IndexOf('.');
                int strQntyLen = strQnty.Length;
                int chDecLen = strQntyLen - doteIndex;
                if (strQntyLen > 7 || (doteIndex != -1 && chDecLen > 3))
                {
                    return;
                }
                strQnty += "5";
                txtChangeQnty.Text = strQnty;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtChangeQnty.Focus();
            }
        }

        /// <summary>
        /// Keypad digit "6"; it uses the same limits as the other digit buttons.
        /// </summary>
        private void btnSix_Click(object sender, EventArgs e)
        {
            try
            {
                string strQnty = txtChangeQnty.Text;
                int doteIndex = strQnty.IndexOf('.');
                int strQntyLen = strQnty.Length;
                int chDecLen = strQntyLen - doteIndex;
                if (strQntyLen > 7 || (doteIndex != -1 && chDecLen > 3))
                {
                    return;
                }
                strQnty += "6";
                txtChangeQnty.Text = strQnty;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtChangeQnty.Focus();
            }
        }

        /// <summary>
        /// Keypad digit "7"; it uses the same limits as the other digit buttons.
        /// </summary>
        private void btnSeven_Click(object sender, EventArgs e)
        {
            try
            {
                string strQnty = txtChangeQnty.Text;
                int doteIndex = strQnty.IndexOf('.');
                int strQntyLen = strQnty.Length;
                int chDecLen = strQntyLen - doteIndex;
                if (strQntyLen > 7 || (doteIndex != -1 && chDecLen > 3))
                {
                    return;
                }
                strQnty += "7";
                txtChangeQnty.Text = strQnty;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtChangeQnty.Focus();
            }
        }

        /// <summary>
        /// Keypad digit "8"; it uses the same limits as the other digit buttons.
        /// </summary>
        private void btnEight_Click(object sender, EventArgs e)
        {
            try
            {
                string strQnty = txtChangeQnty.Text;
                int doteIndex = strQnty.IndexOf('.');
                int strQntyLen = strQnty.Length;
                int chDecLen = strQntyLen - doteIndex;
                if (strQntyLen > 7 || (doteIndex != -1 && chDecLen > 3))
                {
                    return;
                }
                strQnty += "8";
                txtChangeQnty.Text = strQnty;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtChangeQnty.Focus();
            }
        }

        /// <summary>
        /// Keypad digit "9"; it uses the same limits as the other digit buttons.
        /// </summary>
        private void btnNine_Click(object sender, EventArgs e)
        {
            try
            {
                string strQnty = txtChangeQnty.Text;
                int doteIndex = strQnty.IndexOf('.');
                int strQntyLen = strQnty.Length;
                int chDecLen = strQntyLen - doteIndex;
                if (strQntyLen > 7 || (doteIndex != -1 && chDecLen > 3))
                {
                    return;
                }
                strQnty += "9";
                txtChangeQnty.Text = strQnty;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtChangeQnty.Focus();
            }
        }

        /// <summary>
        /// Keypad zero, with the same limits as the other digits. It is ignored on an empty box, so
        /// a quantity cannot start with 0.
        /// </summary>
        private void btnZero_Click(object sender, EventArgs e)
        {
            try
            {
                string strQnty = txtChangeQnty.Text;

                if (String.IsNullOrEmpty(strQnty))
                    return;

                int doteIndex = strQnty.IndexOf('.');
                int strQntyLen = strQnty.Length;
                int chDecLen = strQntyLen - doteIndex;
                if (strQntyLen > 7 || (doteIndex != -1 && chDecLen > 3))
                {
                    return;
                }
                strQnty += "0";
                txtChangeQnty.Text = strQnty;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtChangeQnty.Focus();
            }
        }

       

        /// <summary>
        /// Keypad dot: appends "." only when the text has none yet and is at most 7 characters
        /// long. A dot on an empty box gives ".", which btnChangeQnty_Click rejects.
        /// </summary>
        private void btnDot_Click(object sender, EventArgs e)
        {
            try
            {
                string strQnty = txtChangeQnty.Text;
                int doteIndex = strQnty.IndexOf('.');
                if (doteIndex != -1)
                    return;
                
                int strQntyLen = strQnty.Length;
                int chDecLen = strQntyLen - doteIndex;
                if (strQntyLen > 7 || (doteIndex != -1 && chDecLen > 3))
                {
                    return;
                }
                strQnty += ".";
                txtChangeQnty.Text = strQnty;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtChangeQnty.Focus();
            }
        }

      

        /// <summary>
        /// The Delete key clears the whole quantity box, not just one character.
        /// </summary>
        private void txtChangeQnty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                txtChangeQnty.Text = "";
            }
        }

        
      

        private void button24_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Converts amount from currency curr into CashierCurr. Each currency's rate is the newest
        /// row in rates and works as base units per unit of that currency: multiplying by it gives
        /// base, dividing by it leaves base. When no rate row exists, the rate stays 1.
        /// </summary>
        private double Convert_toCash_curr(double amount, string curr)
        {
            double rate = 1;

            if (CashierCurr == curr)
                return amount;
            else if (CashierCurr == Base_Curr)
            {
                string rateQuery = "select Rate from rates where currency=? order by date desc";
                using (OleDbCommand cmd_cur = new OleDbCommand(rateQuery, con))
                {
                    AddTextParameter(cmd_cur, curr);
                    OleDbDataReader drc = cmd_cur.ExecuteReader();
                    if (drc.Read())
                    {
                        double.TryParse(drc[0].ToString(), out rate);
                    }
                    drc.Close();
                }
                // The cashier uses the base currency, so only curr's rate is needed: 10 at rate 2
                // gives 20.
                return (amount * rate);
            }
            else if (curr == Base_Curr)
            {
                string rateQuery = "select Rate from rates where currency=? order by date desc";
                using (OleDbCommand cmd_cur = new OleDbCommand(rateQuery, con))
                {
                    AddTextParameter(cmd_cur, CashierCurr);
                    OleDbDataReader drc = cmd_cur.ExecuteReader();
                    if (drc.Read())
                    {
                        double.TryParse(drc[0].ToString(), out rate);
                    }
                    drc.Close();
                }

                // curr is the base currency, so dividing by the cashier currency's rate converts
                // it: 20 at rate 4 gives 5.
                return (amount / rate);
            }
            else
            {
                string rateQuery = "select Rate from rates where currency=? order by date desc";
                using (OleDbCommand cmd_cur = new OleDbCommand(rateQuery, con))
                {
                    AddTextParameter(cmd_cur, curr);
                    OleDbDataReader drc = cmd_cur.ExecuteReader();
                    if (drc.Read())
                    {
                        double.TryParse(drc[0].ToString(), out rate);
                    }
                    drc.Close();
                }

                // Cross conversion goes through the base currency: 10 at curr rate 2 becomes 20
                // base, and 20 at cashier rate 4 gives 5.
                amount = amount * rate;

                using (OleDbCommand cmd_cur = new OleDbCommand(rateQuery, con))
                {
                    AddTextParameter(cmd_cur, CashierCurr);
                    OleDbDataReader drc = cmd_cur.ExecuteReader();
                    if (drc.Read())
                    {
                        double.TryParse(drc[0].ToString(), out rate);
                    }

                    drc.Close();
                }
                return (amount / rate);
            }
        }

        /// <summary>
        /// OleDb binds parameters by position, so the "?" name has no effect and call order must
        /// match the order of "?" in the SQL. Every value is sent as text, and null becomes an
        /// empty string.
        /// </summary>
        private static void AddTextParameter(OleDbCommand cmd, object value)
        {
            cmd.Parameters.AddWithValue("?", value == null ? "" : value.ToString());
        }

        #endregion
    }
}
