/*
 * Saves a point-of-sale bill from the cashier grid into the database inside one OleDb transaction.
 * SaveBatch first runs its checks: open shift, salesman or customer rules, credit limit through
 * GetCustomerBalance, non-zero lines, freeze state and customer discount. It then either inserts a
 * new bill through SaveCurrentBatch or, for an existing bill, removes the stored rows through
 * DeleteCurrentBatch (guarded by CheckBatchExport) and writes them again. All helpers share the
 * form's connection, Transaction and Abort flag; a failing helper sets Abort, and SaveBatch's
 * finally block commits or rolls back on it, then prints, sends the points SMS and starts the next
 * invoice. UpdateCustomerPoints adds or reverses loyalty points inside the same transaction.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace CashierDLL
{
    public partial class frmCashier : Form
    {
        /// <summary>
        /// How a line's ExpiryDate is written: by the batch picker, as the 1990-01-01 "no batch"
        /// placeholder, or as a date loaded back from the database.
        /// </summary>
        private static readonly string[] ExpiryDateFormats = { "dd/MM/yyyy", "yyyy-MM-dd", "G" };

        /// <summary>
        /// OleDb binds "?" placeholders by position, not by name, so the order of AddParameter
        /// calls must match the order of "?" in each SQL string. Each value is passed as its string
        /// form from Convert.ToString, so numbers and codes reach the provider as text.
        /// </summary>
        private static void AddParameter(OleDbCommand cmd, object value)
        {
            cmd.Parameters.AddWithValue("?", Convert.ToString(value));
        }

        /// <summary>
        /// Adds the customer's open cash-page bills to the rows in the balances table, with each
        /// balance converted to the cashier currency at its latest rate. Any exception is logged
        /// and 0 is returned, so a failed lookup counts as a zero balance in the credit-limit
        /// check.
        /// </summary>
        private double GetCustomerBalance()
        {
            try
            {
                double CustomerBalance = 0d;
                string str;
                // Without the module named by Utility.MAIN_M, open bills are those whose
                // export_date still holds the placeholder date; with it, they are bills joined to
                // cashtrns rows with an empty voucher. Return bills (Ret=1) are summed as negative
                // totals.
                if (!Utility.ModuleExists(Utility.MAIN_M))
                    str = "select sum(if(Ret=1,total*-1,total)) as total from cashpage where cs_code=?" + " and export_date = '1990-01-01'";
                else
                    str = "select sum(if(Ret=1,total*-1,total)) as total from cashpage inner join cashtrns on cashpage.batch=cashtrns.batch where cashpage.cs_code=?" + " and cashtrns.voucher=''";

                OleDbCommand cmd = new OleDbCommand(str, con);
                AddParameter(cmd, CustomerCode);
                object res = cmd.ExecuteScalar();
                double pageInvoices = 0;
                if (res != null && res != DBNull.Value)
                {
                    pageInvoices = Convert.ToDouble(res);
                }

                double balances = 0;
                str = "select \"current balance\",currency from balances where code=?";
                cmd = new OleDbCommand(str, con);
                AddParameter(cmd, CustomerCode);
                OleDbDataReader reader = cmd.ExecuteReader();
                double ex = 1;
                while (reader.Read())
                {
                    // ex is reset for every row so a rate found for one currency is not applied to
                    // a later row. Example: a balance of 100 in another currency with a latest
                    // rate of 3.5 adds 350, and a balance already in CashierCurr adds its own
                    // value.
                    ex = 1;
                    if (reader[1].ToString() != CashierCurr)
                    {
                        // The newest rate is the first row in descending date order. If the
                        // currency has no rate row, ex stays 1 and the balance is added
                        // unconverted. If the stored rate does not parse, TryParse sets ex to 0
                        // and that balance adds nothing.
                        string rateQuery = "select Rate from rates where currency=? order by date desc";
                        using (OleDbCommand rateCmd = new OleDbCommand(rateQuery, con))
                        {
                            AddParameter(rateCmd, reader[1].ToString());
                            OleDbDataReader rateReader = rateCmd.ExecuteReader();
                            if (rateReader.Read())
                            {
                                double.TryParse(rateReader[0].ToString(), out ex);
                            }
                            rateReader.Close();
                        }
                    }
                    // double.Parse throws on an empty or non-numeric balance, which jumps to the
                    // catch and makes the whole result 0.
                    balances += double.Parse(reader[0].ToString()) * ex;
                }
                CustomerBalance = pageInvoices + balances;
                return CustomerBalance;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                return 0d;
            }
        }

        /// <summary>
        /// batchOpr 0 saves a new bill; any other value modifies the stored bill named by newBatch.
        /// Print decides only whether a committed bill is printed. Every return inside the try
        /// still runs the finally block, which closes the connection.
        /// </summary>
        private void SaveBatch(bool Print = true)
        {
            // Item loops stop at RowCount - 1, so the last grid row is never treated as an item,
            // and a count of 1 means there is nothing to save.
            if (gridData.RowCount == 1)
                return;
            if (sumItems == 1 && !FromF8)
                ArrangeItems();
            // Closed starts true, so a ShiftSerial with no CSHCOUNT row is treated as a closed
            // shift and blocks the save.
            bool Closed = true;
            int freezeResume = 0;
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            OleDbCommand cmd = new OleDbCommand();
            // A null Transaction tells the finally block that no transaction was started. Abort is
            // cleared so a flag left by an earlier save does not roll back this one.
            Transaction = null;
            Abort = false;
            try
            {

                #region Check Shift
                //--------------Check Shift---------------
                string squery = "select closed from CSHCOUNT where Serial=" + ShiftSerial.ToString();
                cmd = new OleDbCommand(squery, con);
                object o = cmd.ExecuteScalar();
                if (o != null)
                {
                    Closed = Convert.ToBoolean(o);
                }
                // A closed shift stops here, before any transaction begins, so the finally block
                // only closes the connection.
                if (Closed)
                {
                    MessageBox.Show("الوردية مغلقة لا يمكن حفظ الفاتورة");
                    return;
                }

                //--------------Check Salesman---------------
                if (transType == 2 && string.IsNullOrEmpty(CustomerCode))
                {
                    // transType 2 bills need a customer, and bills with transType below 2 need a
                    // salesman when SalesManMandatory is 1. Both checks return before a
                    // transaction exists.
                    MessageBox.Show("لا يمكن حفظ هدايا بدون اختيار زبون");
                    return;
                }
                else if (transType < 2 && SalesManMandatory == 1 && string.IsNullOrEmpty(SalesmanCode))
                {
                    MessageBox.Show("لا يمكن حفظ الفاتورة المندوب اجباري");
                    return;
                }
                //--------------Check Customer Balance----
                if (transType == 0 && !string.IsNullOrEmpty(CustomerCode) && paymentType == 50)
                {
                    // The credit check runs only for transType 0 bills with a customer and
                    // paymentType 50. A missing or zero cr_limit means no limit is enforced.
                    double CustBalance = GetCustomerBalance();
                    squery = "select cr_limit from csinfo where code=?";
                    cmd = new OleDbCommand(squery, con);
                    AddParameter(cmd, CustomerCode);
                    object o2 = cmd.ExecuteScalar();
                    double DebtLimit = 0d;
                    if (o2 != null)
                    {
                        DebtLimit = Convert.ToDouble(o2);
                    }
                    
                    // The stored balance is negated and the bill's net is added. Example: a
                    // balance of -400 and a net of 150 give 550, which exceeds a limit of 500. A
                    // non-numeric btnNet.Text throws, and the catch sets Abort.
                    CustBalance = CustBalance * -1 + double.Parse(btnNet.Text);
                    if (DebtLimit > 0 && CustBalance > DebtLimit)
                    {
                        // Without the SAV_SKIP_CUST_BALANCE access the save stops. With it, the
                        // limit is only reported and saving goes on.
                        if (!Utility.GetAccess((int)enAccesses.SAV_SKIP_CUST_BALANCE, 0))
                        {
                            MessageBox.Show("الزبون تجاوز حد الدين لا يمكن الاستمرار");
                            return;
                        }
                        else
                        {
                            MessageBox.Show("الزبون تجاوز حد الدين");
                        }
                    }
                }

                double c, p, a;
                // Each item row needs a positive quantity and price and an amount of at least
                // zero. A cell that fails to parse becomes 0 and so also blocks the save.
                for (int i = 0; i < gridData.RowCount - 1; i++)
                {
                    double.TryParse(gridData.Rows[i].Cells["Qnty"].Value.ToString(), out c);
                    double.TryParse(gridData.Rows[i].Cells["Price"].Value.ToString(), out p);
                    double.TryParse(gridData.Rows[i].Cells["Amount"].Value.ToString(), out a);
                    if (c <= 0 || p <= 0 || a < 0)
                    {
                        MessageBox.Show("لا يمكن حفظ الفاتورة يوجد اصناف كميتها او سعرها صفر");
                        return;
                    }

                }
                // For a modified bill, IsFreezedInv of the stored bill goes into freezeResume; 1
                // means a frozen bill is being resumed. If no stored row is found, freezeResume
                // stays 0.
                if (batchOpr == 1)
                {
                    string freezeQuery = " select IsFreezedInv from cashpage where batch=?";
                    OleDbCommand freezeCmd = new OleDbCommand(freezeQuery, con);
                    AddParameter(freezeCmd, newBatch);
                    OleDbDataReader freezeReader = freezeCmd.ExecuteReader();
                    if (freezeReader.Read())
                    {
                        int.TryParse(freezeReader[0].ToString(), out freezeResume);

                    }
                    freezeReader.Close();
                    // A stored bill that was not frozen cannot be frozen again through this save.
                    if (freezeResume == 0 && FreezedInv == 1)
                    {
                        MessageBox.Show("لا يمكن تعليق فاتورة موجودة");
                        return;
                    }
                }
                
                // Compares the bill's discount share with the customer's percentage after rounding
                // to three places. Example: total 200 with discount 10 gives 0.05, which matches
                // 5% with no prompt, while a discount of 8 gives 0.04 and asks the user. Whatever
                // the answer, saving continues, and SaveCurrentBatch re-reads batchDiscountAmount
                // from btnBatchDis.Text.
                if (!string.IsNullOrEmpty(CustomerCode) && CustDiscountPer > 0)
                {
                    double store = 0d;
                    double.TryParse(btnTotal.Text, out store);
                    if (transType < 2 && Math.Round(batchDiscountAmount / store, 3) != CustDiscountPer / 100)
                    {
                        string str = " نسبة الخصم في الفاتورة  " + ((batchDiscountAmount) / store * 100.0).ToString() + " لا تساوي نسبة خصم الزبون "
                            + CustDiscountPer.ToString() + "هل تريد الدخول لشاشة الخصم؟ ";
                        DialogResult dialogResult = MessageBox.Show(str, "البيع بالتجزئة", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.Yes)
                            DoExternalDiscount();
                    }
                }

                #endregion

                if (batchOpr == 0)
                {
                    #region New Bill
                    // Freezing a new bill needs frmFreezeInv to complete. If isDone is false,
                    // FreezedInv is reset and the method returns before any transaction begins.
                    if (FreezedInv == 1)
                    {
                        frmFreezeInv frm = new frmFreezeInv();
                        frm.ShowDialog();
                        if (!frm.isDone)
                        {
                            FreezedInv = 0;
                            return;
                        }
                    }
                    // The transaction starts only after every check and dialog. SaveCurrentBatch
                    // enlists each of its commands in it, so all its inserts commit or roll back
                    // together.
                    Transaction = con.BeginTransaction();
                    SaveCurrentBatch();
                    #endregion
                }
                else
                {
                    #region Modify Bill
                    // FreezedSerial -1 means the bill is not held by another shift. A bill frozen
                    // in a different shift is saved under the current ShiftSerial only after the
                    // user confirms.
                    if (FreezedSerial != -1 && FreezedSerial != ShiftSerial)
                    {
                        string Msg = "الفاتورة معلقة بوردية رقم " + FreezedSerial.ToString() + "سيتم نقلها الى الوردية الحالية هل تريد الإستمرار؟";
                        DialogResult dialogResult = MessageBox.Show(Msg, "البيع بالتجزئة", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.No)
                        {
                            gridData.Focus();
                            return;
                        }
                    }
                    if (FreezedInv == 1)
                    {
                        frmFreezeInv frm = new frmFreezeInv();
                        frm.ShowDialog();
                        if (!frm.isDone)
                        {
                            FreezedInv = 0;
                            return;
                        }
                    }
                    // Changing a stored bill needs SAV_CHANGE_BILL, and resuming a frozen one
                    // needs SAV_FRZ_RESUME. A denied access returns silently before the
                    // transaction starts.
                    if (freezeResume == 0 && !Utility.GetAccess((int)enAccesses.SAV_CHANGE_BILL, 0))
                        return;
                    if (freezeResume == 1 && !Utility.GetAccess((int)enAccesses.SAV_FRZ_RESUME, 0))
                        return;

                    Transaction = con.BeginTransaction();
                    // Modifying a bill means deleting it and inserting it again in one
                    // transaction. If DeleteCurrentBatch sets Abort (for example, the bill was
                    // already posted), nothing is re-inserted and the finally block rolls back the
                    // deletes.
                    DeleteCurrentBatch(newBatch);
                    if (!Abort)
                    {
                        // SaveCurrentBatch calls GetNewBatch only for new bills, so this is the
                        // only place a modified bill gets a new number, chosen when its first
                        // character differs from vch_book.
                        if (newBatch.Substring(0, 1) != vch_book)
                        {
                            GetNewBatch();  //لان الفاتورة تحولت الى البيع
                        }
                        SaveCurrentBatch();
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception from the checks or the helpers becomes Abort, so a transaction
                // that has started is rolled back instead of committed.
                Utility.WriteLog(ex.ToString());
                Abort = true;
            }
            finally
            {
                // Transaction is null when a check returned or failed before it began. Nothing is
                // committed or rolled back then; a failed check is reported.
                if (Transaction != null)
                {
                    // After a commit, printing is skipped for frozen bills, and the SMS uses the
                    // PosPoints that SaveCurrentBatch accumulated. A modified bill is also logged
                    // as ACT_CANCEL_BILL.
                    if (!Abort)
                    {
                        Transaction.Commit();
                        if (Print && FreezedInv == 0)
                        {
                            isFreezeInvoice = 0;
                            PrintBatch();
                            AddPosLogRecord((int)enActions.ACT_PAPER_PRINT, 0, "Paper Print");
                        }
                        // ====== ارسال رسالة عبر الرسايل 
                        if (!string.IsNullOrEmpty(CustomerCode) && PosPoints > 0 && Send_SMS == 1)
                        {
                            SendCustomerPointsViaSMS(CustomerCode, PosPoints);
                        }
                        changed = false;
                        transType = 0;
                        if (batchOpr == 1)
                            AddPosLogRecord((int)enActions.ACT_CANCEL_BILL, 0, "");
                        // NewInvoice runs only after a commit; after a rollback or a failed check,
                        // SaveBatch leaves the grid as it was so the cashier can retry.
                        NewInvoice();
                    }
                    else
                    {
                        // Rolling back undoes the deletes and the inserts together, so a failed
                        // modification leaves the previously stored bill in place.
                        Transaction.Rollback();
                        MessageBox.Show("لم تتم عملية التخزين يرجى مراجعة ملف الاخطاء");
                    }
                }
                else if (Abort)
                    MessageBox.Show("لم تتم عملية التخزين يرجى مراجعة ملف الاخطاء");
                // Runs on every path, including early returns from the checks, so the connection
                // opened at the start is always closed.
                con.Close();
            }
        }

        /// <summary>
        /// Runs after the commit, outside the transaction, so the Pos_cbal it reads already
        /// includes this bill's points. It sends nothing when the gateway credentials are empty,
        /// the customer has no phone, or the current points balance is not a positive integer.
        /// Exceptions are only logged, so an SMS failure never affects the saved bill.
        /// </summary>
        private void SendCustomerPointsViaSMS(string CustomerCode, double PosPoints)
        {
            try
            {
                if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password) || string.IsNullOrEmpty(DataBaseName))
                    return;
                string squery = "select phone1,Pos_cbal from Customer where Code=?";
                OleDbCommand cmd = new OleDbCommand(squery, con);
                AddParameter(cmd, CustomerCode);
                OleDbDataReader reader = cmd.ExecuteReader();
                int CustomerBlance = 0;
                string Phone = "";
                if (reader.Read())
                {
                    if (string.IsNullOrEmpty(reader[0].ToString()))
                        return;
                    else
                        Phone = reader[0].ToString();

                    int.TryParse(reader[1].ToString(), out CustomerBlance);
                    if (!(CustomerBlance > 0))
                        return;
                }
                reader.Close();
                // The message holds CompanyName, the customer's current points balance and the
                // points earned on the last invoice, separated by spaces.
                string FinalString = "";
                FinalString += CompanyName;
                FinalString += " ";
                FinalString += "رصيد نقاطكم لدينا ";
                FinalString += " " + CustomerBlance.ToString();
                FinalString += " ";
                FinalString += "نقاط اخر فاتورة";
                FinalString += " " + PosPoints.ToString();
                // UserName and Password act as the gateway credentials and DataBaseName as the
                // sender. Sending the request is left to frmVoucher.SendSMSViaWeb.
                string cmdText = "http://sms.gateway.example/sendbulksms.php?user_name=" + UserName +
                                    "&user_pass=" + Password +
                                    "&sender=" + DataBaseName +
                                    "&mobile=" + Phone +
                                    "&type=2&text=" + FinalString;
                frmVoucher.SendSMSViaWeb(cmdText);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Writes one cashtrns row per grid item, checks the net total and discount percentage,
        /// then writes PDetails rows for mixed payments, the cashpage header, cheque and card rows,
        /// and the customer's points. Failures set Abort instead of throwing, and SaveBatch commits
        /// or rolls back. Rows inserted before an early return are undone only through that
        /// rollback.
        /// </summary>
        private void SaveCurrentBatch()
        {
            try
            {
                string squery = "";
                OleDbCommand cmd = new OleDbCommand();
                double amount = 0;
                double Discount = 0d;
                double disc = 0d;
                double itemdisc = 0d;
                double paymonthdisc = 0d;
                double exdisc = 0;
                double CampDisc = 0d;
                double sumCampDisc = 0d;
                // One timestamp is taken for all rows: date1 is its date part and date2 its time
                // part.
                DateTime date = DateTime.Now;
                string date1 = date.ToString("yyyy-MM-dd");
                string date2 = date.ToString("HH:mm:ss");
                if (batchOpr == 0)
                    GetNewBatch();
                // double.Parse throws if btnBatchDis.Text is not numeric, which aborts the whole
                // save through the catch.
                batchDiscountAmount = double.Parse(btnBatchDis.Text);
                // Line sequences continue from GetSequence. ExSeq is incremented before each row,
                // so the first row gets seq + 1, and a non-numeric seq starts the rows at 1.
                string seq = GetSequence();
                int ExSeq = 0;
                int.TryParse(seq, out ExSeq);
                int p = 0;
                double baseamount = 0;
                // baseamount sums only rows with ExcludedDiscount 0; it is the base the bill-level
                // discounts are spread over.
                for (int i = 0; i < gridData.RowCount - 1; i++)
                {
                    int.TryParse(gridData.Rows[i].Cells["ExcludedDiscount"].Value.ToString(), out p);
                    if (p == 0)
                    {
                        double.TryParse(gridData.Rows[i].Cells["Amount"].Value.ToString(), out amount);
                        baseamount += amount;
                    }
                }
                for (int i = 0; i < gridData.RowCount - 1; i++)
                {
                    paymonthdisc = 0;
                    ExSeq++;
                    double.TryParse(gridData.Rows[i].Cells["Amount"].Value.ToString(), out amount);
                    // The expiry text must match one of ExpiryDateFormats exactly. Any other value
                    // throws and aborts the save.
                    DateTime date3 = DateTime.ParseExact(gridData.Rows[i].Cells["ExpiryDate"].Value.ToString(), ExpiryDateFormats, CultureInfo.CurrentCulture, DateTimeStyles.None);
                    string date4 = date3.ToString("yyyy-MM-dd");
                    int.TryParse(gridData.Rows[i].Cells["ExcludedDiscount"].Value.ToString(), out p);
                    // The batch discount plus CampTotalDiscount is shared among the rows that are
                    // not excluded, by their share of the amount. Example: amounts 60 and 40 with
                    // a batch discount of 10 get 6 and 4. Excluded rows, or a zero base, get 0.
                    if (p == 0 && baseamount > 0 && batchDiscountAmount + CampTotalDiscount > 0)
                        paymonthdisc = amount / baseamount * (batchDiscountAmount +
                            CampTotalDiscount);
                    double.TryParse(gridData.Rows[i].Cells["Discount"].Value.ToString(), out disc);
                    double pospoints = 0;
                    double pospointsReq = 0;
                    // OleDb will not run a command on a connection with a pending local
                    // transaction unless the command is enlisted in it, so even this lookup sets
                    // Transaction.
                    string queryPosPoints = "select PosPoints,PosPointsr from stock where stockid=?";
                    OleDbCommand cmdPosPoints = new OleDbCommand(queryPosPoints, con);
                    cmdPosPoints.Transaction = Transaction;
                    AddParameter(cmdPosPoints, gridData.Rows[i].Cells["StockID"].Value.ToString());
                    OleDbDataReader reader = cmdPosPoints.ExecuteReader();
                    double itemPosPoints = 0;
                    if (reader.Read())
                    {
                        double.TryParse(reader[0].ToString(), out pospoints);
                        double.TryParse(reader[1].ToString(), out pospointsReq);
                        // Points are the row's net amount times the stock item's rate: PosPointsr
                        // for transType 2, PosPoints otherwise. Example: amount 50 with line
                        // discount 5 and share 5 at rate 0.1 gives 4 points. An unknown StockID
                        // earns 0.
                        if (transType == 2)
                        {
                            itemPosPoints = (amount - disc - paymonthdisc) * pospointsReq;
                        }
                        else
                        {
                            itemPosPoints = (amount - disc - paymonthdisc) * pospoints;
                        }
                        PosPoints += itemPosPoints;
                    }
                    reader.Close();
                    // Literal values are inlined; the ten "?" are bound below in this order:
                    // newBatch, Barcode, Qnty, Price, CampDiscount, Campaign, StockID, UnitID,
                    // Discount, CustomerCode. The row index i and the per-row points are also
                    // written inline.
                    squery = "insert into cashtrns values(?," + i.ToString() +
                        ",?,?,?,?," +
                            itemPosPoints.ToString() + ",'','" + date1 + "',?,?," +
                          paymonthdisc.ToString() + ",?" +
                        ",-1,-1," + CashierStore.ToString() + ",'','','1990-01-01','1990-01-01'," +
                        "1,0,'" + date2 + "','" + ExSeq.ToString() + "'," +
                        "?,0,'" + date4 + "','" +
                        date2 + "'," + Utility.UserId.ToString() + "," + paymentType +
                        "," + ShiftSerial.ToString() + ",?,'',0,0)";
                    double.TryParse(gridData.Rows[i].Cells["CampDiscount"].Value.ToString(), out CampDisc);
                    // Discount collects the gross total (amount plus line and campaign discounts),
                    // and exdisc collects the discounts. Example: one row with amount 100 and line
                    // discount 10, plus a batch discount of 5, gives Discount 110, exdisc 15 and a
                    // net of 95.
                    Discount = Discount + amount + disc + CampDisc;
                    exdisc += disc + CampDisc;
                    itemdisc += disc;
                    sumCampDisc += CampDisc;
                    cmd.CommandText = squery;
                    cmd.Connection = con;
                    cmd.Transaction = Transaction;
                    cmd.Parameters.Clear();
                    AddParameter(cmd, newBatch);
                    AddParameter(cmd, gridData.Rows[i].Cells["Barcode"].Value.ToString());
                    AddParameter(cmd, gridData.Rows[i].Cells["Qnty"].Value.ToString());
                    AddParameter(cmd, gridData.Rows[i].Cells["Price"].Value.ToString());
                    AddParameter(cmd, gridData.Rows[i].Cells["CampDiscount"].Value.ToString());
                    AddParameter(cmd, gridData.Rows[i].Cells["Campaign"].Value.ToString());
                    AddParameter(cmd, gridData.Rows[i].Cells["StockID"].Value.ToString());
                    AddParameter(cmd, gridData.Rows[i].Cells["UnitID"].Value.ToString());
                    AddParameter(cmd, gridData.Rows[i].Cells["Discount"].Value.ToString());
                    AddParameter(cmd, CustomerCode);
                    // An insert that writes no row sets Abort and names the table, but the loop
                    // goes on; the rows are undone by SaveBatch's rollback.
                    if (cmd.ExecuteNonQuery() <= 0)
                    {
                        Abort = true;
                        MessageBox.Show("Cashtrns");
                    }
                }
                exdisc = exdisc + batchDiscountAmount + CampTotalDiscount;
                // A net total below zero stops the save before the header is written, and
                // SaveBatch rolls back the line rows.
                if (Discount - exdisc < 0)
                {
                    string Msg = "قيمة الفاتورة اقل من صفر لا يمكن الحفظ";
                    MessageBox.Show(Msg);
                    Abort = true;
                    return;
                }
                // Campaign discounts and CustomerDiscAmount are left out of the percentage
                // compared with MaxDiscount. Example: Discount 110 with exdisc 15 and no campaign
                // or customer discount gives about 13.6%. Exceeding MaxDiscount stops the save
                // unless Utility.GetAccess grants SAV_EXCEED_DISCOUNT.
                if ((exdisc - sumCampDisc - CampTotalDiscount - CustomerDiscAmount) / Discount * 100 > MaxDiscount && !Utility.GetAccess((int)enAccesses.SAV_EXCEED_DISCOUNT, 1))
                {
                    string Msg = "نسبة الخصم " + ((exdisc - sumCampDisc) / Discount * 100).ToString() + " اكبر من نسبة الخصم المسموحة " + MaxDiscount.ToString();
                    MessageBox.Show(Msg);
                    Abort = true;
                    return;
                }
                //------------------ Number Invoice -----------
                string InvoiceTurn = GetInvoiceTurn();
                int k = 0;
                // These locals hide the static frmCashier arrays of the same names. Because k
                // advances on every pass, it always equals i, so with the two lines after the loop
                // all five slots are copied index for index. CashierCurrPos is a 1-based slot
                // number.
                double[] paymentAmounts = new double[5];
                double[] paymentRates = new double[5];
                for (int i = 0; i < 5; i++)
                {
                    if (CashierCurrPos - 1 == k)
                    {
                        k++;
                    }
                    else
                    {
                        paymentAmounts[i] = frmCashier.paymentAmounts[k];
                        paymentRates[i] = frmCashier.paymentRates[k];
                        k++;
                    }
                }
                paymentAmounts[CashierCurrPos - 1] = frmCashier.paymentAmounts[CashierCurrPos - 1];
                paymentRates[CashierCurrPos - 1] = frmCashier.paymentRates[CashierCurrPos - 1];
                // When the bill does not come from F8 and no amount was entered in the
                // cashier-currency slot, the whole net is recorded there as paid.
                if (!FromF8 && paymentAmounts[CashierCurrPos - 1] == 0)
                {
                    paymentAmounts[CashierCurrPos - 1] = Discount - exdisc;
                }

                // The header is built here but executed after the PDetails rows. Its thirteen "?"
                // are bound in this order: SalesmanCode, CustomerCode, newBatch, discountNo, the
                // five curr codes, CashierCurr, FreezedInvNote, InvoiceTurn and Note2.
                squery = "Insert into cashpage Values(" + CashierStore.ToString() + ",'" + date1 + "','   '" +
                    ",?,'" + date2 +
                    "','" + Utility.UserId.ToString() + "'," + transType + ",?,?,?," +
                    exdisc + "," +
                    (Discount - exdisc).ToString() + "," +

                    paymentAmounts[0].ToString() + "," +
                    paymentAmounts[1].ToString() + "," +
                    paymentAmounts[2].ToString() + "," +
                    paymentAmounts[3].ToString() + "," +
                    paymentAmounts[4].ToString() + "," +

                    RetValue.ToString() + "," +
                    paymentType + "," +
                    CampTotalDiscount.ToString() + "," +
                    sumCampDisc + "," +
                    batchDiscountAmount.ToString() + ",0," +
                    ShiftSerial.ToString() + ",0,0,0,?,?,?,?,?,'  ','  ','  '" +
                    ",'  ','  ',"
                    + paymentRates[0].ToString() + "," + paymentRates[1].ToString() + "," + paymentRates[2].ToString() + "," +
                    paymentRates[3].ToString() + "," + paymentRates[4].ToString()
                    + ",'1990-01-01','1990-01-01','','',1," + priceClass.ToString() + ","
                    + FreezedInv.ToString() + ",0,0,?,?," + (itemdisc + sumCampDisc) + ",?,'0',?)";

                //new bill
                bool cash = false;
                bool cher = false;
                bool card = false;
                bool ThemamPayment = false;
                // A paymentType outside the four single kinds is read as a bit mask: 1 cash, 2
                // cheque, 4 card, 8 Themam. Example: 5 writes a cash row and a card row. A
                // single-kind bill leaves all four flags false and writes no PDetails rows.
                if (paymentType != (int)PaymentType.CASH &&
                    paymentType != (int)PaymentType.CHECK &&
                    paymentType != (int)PaymentType.CARD &&
                    paymentType != (int)PaymentType.THEMAM)
                {
                    cash = Convert.ToBoolean(paymentType & 1);
                    cher = Convert.ToBoolean(paymentType & 2);
                    card = Convert.ToBoolean(paymentType & 4);
                    ThemamPayment = Convert.ToBoolean(paymentType & 8);
                }
                if (cash)
                {
                    // Cash in the cashier currency is paymentAmounts[0] less the cheque, card and
                    // Themam amounts. Example: 100 with a 30 card payment records 70 as cash.
                    string paymentSql = "Insert into PDetails Values(?,0,?,'"
                        + frmPayments.CashAmount.ToString() + "','" +
                        (paymentAmounts[0] - frmPayments.objCheq.Amount - frmPayments.objCard.Amount - frmPayments.ThemamAmount)
                        .ToString() + "'," +
                        paymentAmounts[1].ToString() + "," +
                        paymentAmounts[2].ToString() + "," +
                        paymentAmounts[3].ToString() + "," +
                        paymentAmounts[4].ToString() + ",'','','','','',0,0,'')";
                    cmd = new OleDbCommand(paymentSql, con);
                    cmd.Transaction = Transaction;
                    AddParameter(cmd, newBatch);
                    AddParameter(cmd, CashierCurr);
                    if (cmd.ExecuteNonQuery() <= 0)
                    {
                        Abort = true;
                    }
                }
                if (cher)
                {
                    // Cheque, card and Themam detail rows use kinds 1, 2 and the THEMAM value,
                    // each storing its own amount twice, in its own currency, with zeros in the
                    // other slots.
                    string paymentSql = "Insert into PDetails Values(?,1,?,'"
                        + frmPayments.objCheq.Amount.ToString() + "','" + frmPayments.objCheq.Amount.ToString() + "'," +
                        0 + "," +
                        0 + "," +
                        0 + "," +
                        0 + ",'','','','','',0,0,'')";
                    cmd = new OleDbCommand(paymentSql, con);
                    cmd.Transaction = Transaction;
                    AddParameter(cmd, newBatch);
                    AddParameter(cmd, frmPayments.objCheq.Curr);
                    if (cmd.ExecuteNonQuery() <= 0)
                    {
                        Abort = true;
                    }
                }
                if (card)
                {
                    string paymentSql = "Insert into PDetails Values(?,2,?,'"
                        + frmPayments.objCard.Amount.ToString() + "','" + frmPayments.objCard.Amount.ToString() + "'," +
                        0 + "," +
                        0 + "," +
                        0 + "," +
                        0 + ",'','','','','',0,0,'')";
                    cmd = new OleDbCommand(paymentSql, con);
                    cmd.Transaction = Transaction;
                    AddParameter(cmd, newBatch);
                    AddParameter(cmd, frmPayments.objCard.CardCurr);
                    if (cmd.ExecuteNonQuery() <= 0)
                    {
                        Abort = true;
                    }
                }
                if (ThemamPayment)
                {
                    string paymentSql = "Insert into PDetails Values(?," + (int)PaymentType.THEMAM + ",?,'"
                        + frmPayments.ThemamAmount.ToString() + "','" + frmPayments.ThemamAmount.ToString() + "'," +
                        0 + "," +
                        0 + "," +
                        0 + "," +
                        0 + ",'','','','','',0,0,'')";
                    cmd = new OleDbCommand(paymentSql, con);
                    cmd.Transaction = Transaction;
                    AddParameter(cmd, newBatch);
                    AddParameter(cmd, CashierCurr);
                    if (cmd.ExecuteNonQuery() <= 0)
                    {
                        Abort = true;
                    }
                }
                // The header goes through the same Transaction, so it is committed or undone
                // together with the lines and payment rows.
                cmd = new OleDbCommand(squery, con);
                cmd.Transaction = Transaction;
                AddParameter(cmd, SalesmanCode);
                AddParameter(cmd, CustomerCode);
                AddParameter(cmd, newBatch);
                AddParameter(cmd, discountNo);
                AddParameter(cmd, curr[0]);
                AddParameter(cmd, curr[1]);
                AddParameter(cmd, curr[2]);
                AddParameter(cmd, curr[3]);
                AddParameter(cmd, curr[4]);
                AddParameter(cmd, CashierCurr);
                AddParameter(cmd, FreezedInvNote);
                AddParameter(cmd, InvoiceTurn);
                AddParameter(cmd, Note2 + " ");
                if (cmd.ExecuteNonQuery() <= 0)
                {
                    Abort = true;
                    MessageBox.Show("CashPage");
                }
                // A cheque row is written for a plain cheque bill (paymentType 1) or a mixed bill
                // with the cheque bit. DateTime.Parse throws on an invalid due date, which aborts
                // the save.
                if (paymentType == 1 | cher)
                {
                    DateTime d = DateTime.Parse(frmPayments.objCheq.dueDate);
                    squery = "Insert into PosCheq Values(?,?,?,?,'" +
                        date1 + "',?," + frmPayments.objCheq.Amount.ToString() + ",?,'" + d.ToString("yyyy-MM-dd") + "'" +
                        ",''," + ShiftSerial.ToString() + ",?)";
                    cmd = new OleDbCommand(squery, con);
                    cmd.Transaction = Transaction;
                    AddParameter(cmd, frmPayments.objCheq.CheqNum);
                    AddParameter(cmd, frmPayments.objCheq.Account);
                    AddParameter(cmd, frmPayments.objCheq.Bank);
                    AddParameter(cmd, frmPayments.objCheq.Branch);
                    AddParameter(cmd, frmPayments.objCheq.Curr);
                    AddParameter(cmd, newBatch);
                    AddParameter(cmd, frmPayments.objCheq.CustCode);
                    if (cmd.ExecuteNonQuery() <= 0)
                    {
                        Abort = true;
                        MessageBox.Show("PosCheq");
                    }
                }
                // A card row is written for a plain card bill (paymentType 2) or a mixed bill with
                // the card bit. CardCurr is bound twice because two columns take the card
                // currency.
                if (paymentType == 2 | card)
                {
                    squery = "Insert into ccard Values('" + date1 + "',?," +
                        frmPayments.objCard.Type + ",?,?," + frmPayments.objCard.Amount.ToString() + ",0,?" +
                        ",0,'        '" + ",?,?," + ShiftSerial.ToString() + ")";
                    cmd = new OleDbCommand(squery, con);
                    cmd.Transaction = Transaction;
                    AddParameter(cmd, frmPayments.objCard.id);
                    AddParameter(cmd, frmPayments.objCard.CustCode);
                    AddParameter(cmd, frmPayments.objCard.Expdate);
                    AddParameter(cmd, frmPayments.objCard.CardCurr);
                    AddParameter(cmd, newBatch);
                    AddParameter(cmd, frmPayments.objCard.CardCurr);
                    if (cmd.ExecuteNonQuery() <= 0)
                    {
                        Abort = true;
                        MessageBox.Show("ccard");
                    }
                }
                // Points are applied last, in the same transaction, and transType decides in
                // UpdateCustomerPoints whether they are added or taken away.
                if (!string.IsNullOrEmpty(CustomerCode) && PosPoints > 0)
                {
                    UpdateCustomerPoints(CustomerCode, PosPoints, 0, transType);
                }
            }
            catch (Exception ex)
            {
                // Rows already inserted are not removed here; the Abort flag makes SaveBatch roll
                // them back.
                Abort = true;
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Type 0 applies the points of a saved bill, and any other Type reverses them for a
        /// deleted bill. Retail changes both Pos_acc_bal and Pos_cbal, refunds move both the other
        /// way, and rewards touch only Pos_cbal. Example: a retail bill adds 12 to both, and
        /// deleting it takes 12 from both. A transType matching none of these leaves Squery empty,
        /// the execute fails and the catch sets Abort.
        /// </summary>
        private void UpdateCustomerPoints(string CustomerCode, double PosPoints, int Type, int transType)
        {
            try
            {
                string Squery = "";
                if (Type == 0) // add points for customer
                {
                    if (transType == (int)SalesTransTypes.POS_Retail)
                    {
                        Squery = "Update Customer set Pos_acc_bal=Pos_acc_bal+" + PosPoints.ToString() + ",Pos_cbal=Pos_cbal+" + PosPoints.ToString() + " where Code=?";
                    }
                    else if (transType == (int)SalesTransTypes.POS_Refund)
                    {
                        Squery = "Update Customer set Pos_acc_bal=Pos_acc_bal-" + PosPoints.ToString() + ",Pos_cbal=Pos_cbal-" + PosPoints.ToString() + " where Code=?";
                    }
                    else if (transType == (int)SalesTransTypes.POS_Reward)
                    {
                        Squery = "Update Customer set Pos_cbal=Pos_cbal-" + PosPoints.ToString() + " where Code=?";
                    }

                }
                else // delete points only current not account
                {
                    if (transType == (int)SalesTransTypes.POS_Retail)
                    {
                        Squery = "Update Customer set Pos_acc_bal=Pos_acc_bal-" + PosPoints.ToString() + ",Pos_cbal=Pos_cbal-" + PosPoints.ToString() + " where Code=?";
                    }
                    else if (transType == (int)SalesTransTypes.POS_Refund)
                    {
                        Squery = "Update Customer set Pos_acc_bal=Pos_acc_bal+" + PosPoints.ToString() + ",Pos_cbal=Pos_cbal+" + PosPoints.ToString() + " where Code=?";
                    }
                    else if (transType == (int)SalesTransTypes.POS_Reward)
                    {
                        Squery = "Update Customer set Pos_cbal=Pos_cbal+" + PosPoints.ToString() + " where Code=?";
                    }
                }
                OleDbCommand cmd = new OleDbCommand(Squery, con);
                cmd.Transaction = Transaction;
                AddParameter(cmd, CustomerCode);
                // No matching customer row sets Abort, so the whole bill is rolled back rather
                // than saved without its points.
                if (cmd.ExecuteNonQuery() <= 0)
                {
                    Abort = true;
                    MessageBox.Show("Customer");
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                Abort = true;
            }
        }

        /// <summary>
        /// Returns true, after showing a message, when the bill cannot be changed: it is missing,
        /// its export_date is no longer the placeholder date, a voucher field on the header is
        /// non-blank, or any cashtrns row with pos &gt;= 0 has a voucher. It returns false only
        /// when every test passes. An unparsable export_date throws to the caller's catch.
        /// </summary>
        private bool CheckBatchExport(string Batch)
        {
            string squery = " select * from cashpage where batch=?";
            OleDbCommand cmd = new OleDbCommand(squery, con);
            cmd.Transaction = Transaction;
            AddParameter(cmd, Batch);
            OleDbDataReader reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                if (DateTime.Parse(reader["export_date"].ToString()).ToString("yyyy-MM-dd") != "1990-01-01")
                {
                    MessageBox.Show("الفاتورة مرحلة الى الجهاز الرئيسي لا يمكن الاستمرار");
                    reader.Close();
                    return true;
                }
                else if (reader["voucher"].ToString().Trim() != "" ||
                    reader["curr_voucher1"].ToString().Trim() != "" ||
                    reader["curr_voucher2"].ToString().Trim() != "" ||
                    reader["curr_voucher3"].ToString().Trim() != "" ||
                    reader["curr_voucher4"].ToString().Trim() != "" ||
                    reader["curr_voucher5"].ToString().Trim() != "")
                {
                    MessageBox.Show("الفاتورة مرحلة الى الشامل لا يمكن الاستمرار");
                    reader.Close();
                    return true;
                }
            }
            else
            {
                MessageBox.Show("الفاتورة غير موجودة اما بسبب حذفها او نقلها الى الجهاز الرئيسي");
                reader.Close();
                return true;
            }
            reader.Close();
            squery = " select voucher from cashtrns where batch=? and pos>=0";
            cmd = new OleDbCommand(squery, con);
            cmd.Transaction = Transaction;
            AddParameter(cmd, Batch);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                if (reader["voucher"].ToString().Trim() != "")
                {
                    MessageBox.Show("الفاتورة مرحلة الى الشامل لا يمكن الاستمرار");
                    reader.Close();
                    return true;
                }
            }
            reader.Close();
            return false;
        }

        /// <summary>
        /// First half of modifying a bill, run inside SaveBatch's transaction. It reverses the
        /// stored lines' points, deletes the lines and header, and then deletes cheque, card and
        /// detail rows as chosen by the form's current paymentType. Any failure sets Abort so
        /// SaveBatch rolls everything back.
        /// </summary>
        private void DeleteCurrentBatch(string Batch)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand();
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                //---------- check invoices is exported from pos
                if (CheckBatchExport(Batch))
                {
                    Abort = true;
                    return;
                }
                // The stored Pos_Points of the lines are summed with int.Parse and reversed under
                // the form's current CustomerCode and transType; a bill with no points skips the
                // update.
                int pos = 0;
                if (!string.IsNullOrEmpty(CustomerCode))
                {
                    string squery1 = " select Pos_Points from cashtrns where batch=? and pos>=0";
                    OleDbCommand cmd1 = new OleDbCommand(squery1, con);
                    cmd1.Transaction = Transaction;
                    AddParameter(cmd1, Batch);
                    OleDbDataReader reader1 = cmd1.ExecuteReader();
                    while (reader1.Read())
                    {
                        pos += int.Parse(reader1[0].ToString());
                    }
                    reader1.Close();
                    if (pos > 0)
                    {
                        UpdateCustomerPoints(CustomerCode, pos, 1, transType);
                    }
                }

                string Squery = "";
                Squery = "delete from cashtrns where batch =? and pos>=0";
                cmd = new OleDbCommand(Squery, con);
                cmd.Transaction = Transaction;
                AddParameter(cmd, Batch);
                // The line and header deletes must remove at least one row. The payment deletes
                // below fail only on a negative count, so a bill with no cheque, card or detail
                // rows still passes.
                if (cmd.ExecuteNonQuery() <= 0)
                {
                    Abort = true;
                }
                Squery = "delete from  cashpage where batch =?";
                cmd = new OleDbCommand(Squery, con);
                cmd.Transaction = Transaction;
                AddParameter(cmd, Batch);
                if (cmd.ExecuteNonQuery() <= 0)
                {
                    Abort = true;
                }
                bool cher = false;
                bool card = false;

                if (paymentType != (int)PaymentType.CASH && paymentType != (int)PaymentType.CHECK && paymentType != (int)PaymentType.CARD && paymentType != (int)PaymentType.THEMAM)
                {
                    cher = Convert.ToBoolean(paymentType & 2);
                    card = Convert.ToBoolean(paymentType & 4);
                }
                if (paymentType == (int)PaymentType.CHECK | cher)
                {
                    Squery = "delete from  poscheq where batch =?";
                    cmd = new OleDbCommand(Squery, con);
                    cmd.Transaction = Transaction;
                    AddParameter(cmd, Batch);
                    if (cmd.ExecuteNonQuery() < 0)
                    {
                        Abort = true;
                    }
                }
                if (paymentType == (int)PaymentType.CARD | card)
                {
                    Squery = "delete from  ccard where batch =?";
                    cmd = new OleDbCommand(Squery, con);
                    cmd.Transaction = Transaction;
                    AddParameter(cmd, Batch);
                    if (cmd.ExecuteNonQuery() < 0)
                    {
                        Abort = true;
                    }
                }
                //new bill
                if (paymentType != (int)PaymentType.CASH &&
                   paymentType != (int)PaymentType.CHECK &&
                   paymentType != (int)PaymentType.CARD &&
                   paymentType != (int)PaymentType.THEMAM)
                {
                    Squery = "delete from  PDetails where batch =?";
                    cmd = new OleDbCommand(Squery, con);
                    cmd.Transaction = Transaction;
                    AddParameter(cmd, Batch);
                    if (cmd.ExecuteNonQuery() < 0)
                    {
                        Abort = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is shown here as well, and SaveBatch then rolls back on Abort.
                Abort = true;
                Utility.WriteLog(ex.ToString());
                MessageBox.Show("لم تتم عملية التخزين يرجى مراجعة ملف الاخطاء");
            }
        }
    }
}
