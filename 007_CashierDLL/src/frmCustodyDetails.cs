/*
 * Summarises one cashier shift, picked by Serial, then stores, prints and emails that summary. On
 * load, frmcutoday_Shown opens the shared connection con and has CalculateSerialTrans total the
 * shift's invoices into the Amounts array. CalculateOtherTrans then adds receipt and payment
 * vouchers, and the results go into a four-column DataTable of label, sales, return and net rows.
 * The grid shows that table and batchPaint later walks it for printing. btnOk_Click compares the
 * counted currency amounts in frmCustody.CurrAmounts with the computed ones, writes end balances
 * and differences into the cshcount row and marks it closed, then prints and emails. Every later
 * database step reuses con, so the load must have opened it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;using System.Data.Odbc;
using System.Drawing.Printing;
using System.Net.Mail;
using SendEmailDLL;

namespace CashierDLL
{
	/// <summary>
	/// Dialog for closing a shift. The caller sets Serial and TotalSales before the form loads,
	/// because Load reads both.
	/// </summary>
	public class frmCustodyDetails : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtToDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView gridCustody;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.PictureBox pnlButtons;
        private System.Windows.Forms.TextBox txtStartBalance;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSerialTotal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFromDate;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Opened by frmcutoday_Shown and kept in this field. CalculateSerialTrans,
        /// CalculateOtherTrans, btnOk_Click, SendEmail, SendUnexportedInvoicesEmail and batchPaint
        /// all run their commands on it. If the load could not open it, those later calls fail.
        /// </summary>
        private OleDbConnection con = null;
        /// <summary>
        /// Second connection, opened by CalculateOtherTrans just for the voucher query.
        /// </summary>
        private OleDbConnection serverconnection = null;
        /// <summary>
        /// Text of the F_time column from the shift's cshcount row. batchPaint prints it as the
        /// receipt time.
        /// </summary>
        private string fromTime = "";
		/// <summary>
		/// Key of the cshcount row for this shift. It is also the cash_count_serial used to find
		/// the shift's invoices, cheques and cards.
		/// </summary>
		public long Serial=0;
		/// <summary>
		/// Counted total handed in by the cashier. It appears as the delivered amount in the grid
		/// and the email, is compared with the expected net, and is saved as tot_end_bal.
		/// </summary>
		public double TotalSales=0;
		/// <summary>
		/// Shift totals by slot, as filled by CalculateSerialTrans and CalculateOtherTrans. [0] is
		/// the running net of all non-frozen sales minus returns, [1]/[2] hold TransType 0 sales
		/// and returns, [3] gifts and [4] frozen invoices. [5]/[6], [7]/[8] and [9]/[10] hold sales
		/// and returns for TransType 50, 2 and 1. [11] to [15] are per-currency totals, and
		/// [20]/[21] are receipt and payment vouchers.
		/// </summary>
		private double[] Amounts=new double[22];
		/// <summary>
		/// Number of gift invoices (PayType 2) counted by CalculateSerialTrans. It is shown next to
		/// Amounts[3].
		/// </summary>
		private int GiftsCount=0;
		/// <summary>
		/// Number of frozen invoices counted by CalculateSerialTrans. It is shown next to
		/// Amounts[4].
		/// </summary>
		private int FreezedCount=0;
		/// <summary>
		/// Set from column 2 of the cashier's own currency row while the grid is built.
		/// </summary>
		private int CashierCurrPos=0;
        PrintDocument pdoc = null;
		/// <summary>
		/// Running vertical position used by batchPaint. It is reset at the top of each page paint,
		/// and every drawn line advances it.
		/// </summary>
		private int Offset=0;
		/// <summary>
		/// Page height reached by the last batchPaint, measured from the top of the drawing.
		/// </summary>
		private int TotalHeight=0;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls. All data loading waits for the Load event.
		/// </summary>
		public frmCustodyDetails()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        #region event region
        /// <summary>
        /// Builds the summary, then, in finally, checks the permission and styles the form whether
        /// or not the build succeeded.
        /// </summary>
        private void frmCustodyDetails_Load(object sender, EventArgs e)
        {
            // Any failure while reading the shift leaves the grid partly built or empty, but the
            // finally block below still runs.
            try
            {
                frmcutoday_Shown();
                
            }
                catch (Exception ex)
                {
                    // Failures are written to the log only. The user sees whatever rows were added
                    // before the exception.
                    Utility.WriteLog(ex.ToString());
                }
            finally
            {
                // A user without View permission on frmRestCashierCount never gets to inspect the
                // summary. The shift is closed at once through btnOk_Click with null arguments,
                // which stores, prints, emails and sets DialogResult to OK, just as pressing OK
                // does.
                if (!Utility.GetAccess(Users.Screens.frmRestCashierCount, Users.Permissions.View))
                    btnOk_Click(null, null);

                // Theme colours apply to the buttons, panel, form and group box, not to the grid
                // rows styled below.
                ApplyTheme();

                // Walks every row that frmcutoday_Shown added, including header rows and cheque
                // and card rows.
                for (int i = 0; i < gridCustody.RowCount; i++)
                {
                    string salesText = gridCustody.Rows[i].Cells["Sales"].FormattedValue.ToString();
                    // These strings are the sub-header labels that frmcutoday_Shown writes into
                    // the Sales column, so matching rows get the highlight colour. If a label
                    // changes there, it must change here too, or the row loses its highlight.
                    if (salesText == "المبلغ المسلم-مقيم" || salesText == "المسلم" || salesText == "العدد" || salesText == "تفاصيل الشيكات" || salesText == "تفاصيل البطاقات")
                        gridCustody.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(0, 200, 163);
                    // Every row, highlighted or not, gets the bold 12-point font.
                    gridCustody.Rows[i].DefaultCellStyle.Font = new Font("Times New Roman", 12f, FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Starts from a fixed blue button scheme with white text and overrides it from
        /// Utility.Colors only when frmCashier.DefaultColors is 0.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {
                // These defaults stay in effect whenever DefaultColors is not 0 or the stored
                // colours are 0.
                pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.ForeColor = Color.White;
                btnCancel.ForeColor = Color.White;
                
                // Each Utility.Colors entry packs a colour with red in the low byte, green in the
                // next and blue in the byte above that.
                if (frmCashier.DefaultColors == 0)
                {
                    // Example: 0x00FF8040 gives red 0x40, green 0x80 and blue 0xFF. Colors[0] sets
                    // the button text colour.
                    int red = ((System.Convert.ToInt32(Utility.Colors[0]) & 0xff));
                    int green = ((System.Convert.ToInt32(Utility.Colors[0]) >> 8) & 0xff);
                    int blue = ((System.Convert.ToInt32(Utility.Colors[0]) >> 16) & 0xff);

                    btnOk.ForeColor = Color.FromArgb(red, green, blue);
                    btnCancel.ForeColor = Color.FromArgb(red, green, blue);


                    // A stored value of 0 is skipped, so the default blue buttons and panel
                    // remain.
                    if (Utility.Colors[2] > 0)
                    {
                        red = ((System.Convert.ToInt32(Utility.Colors[2]) & 0xff));
                        green = ((System.Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xff);
                        blue = ((System.Convert.ToInt32(Utility.Colors[2]) >> 16) & 0xff);
                        pnlButtons.BackColor = Color.FromArgb(red, green, blue);
                        btnOk.BackColor = Color.FromArgb(red, green, blue);
                        btnCancel.BackColor = Color.FromArgb(red, green, blue);
                    }

                    // Colors[1] recolours the form and the group box, again only when it is above
                    // 0.
                    if (Utility.Colors[1] > 0)
                    {
                        red = ((System.Convert.ToInt32(Utility.Colors[1]) & 0xff));
                        green = ((System.Convert.ToInt32(Utility.Colors[1]) >> 8) & 0xff);
                        blue = ((System.Convert.ToInt32(Utility.Colors[1]) >> 16) & 0xff);

                        this.BackColor = Color.FromArgb(red, green, blue);
                        groupBox1.BackColor = Color.FromArgb(red, green, blue);
                    }
                }

            }
            catch (Exception ex)
            {
                // A bad colour entry is logged and the remaining theme steps are skipped.
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Does nothing. The summary is built in the Load handler instead.
        /// </summary>
        private void frmCustodyDetails_Shown(object sender, EventArgs e)
        {
        }
        #endregion
        
        #region functions
        /// <summary>
        /// Reads the cshcount row for Serial, computes totals, and fills the text boxes and the
        /// DataTable behind gridCustody. Row order matters: the Load handler highlights rows by
        /// their label text, and batchPaint prints the rows top to bottom.
        /// </summary>
        private void frmcutoday_Shown()
        {
            try
            {
                // Built from Utility.DBName and Utility.ServerName. The resulting connection is
                // kept in con for the rest of the form's life.
                String ConnectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
                con = new OleDbConnection(ConnectionString);
                // If opening fails, the catch at the end logs it and nothing is built. btnOk_Click
                // then fails too, because con is not open.
                con.Open();

                // Serial is a long, so the text placed in the query is a plain number.
                string Select = "select * from cshcount where Serial=" + Serial.ToString();

                OleDbCommand comm = new OleDbCommand(Select, con);
                OleDbDataReader read = comm.ExecuteReader();

                // When no cshcount row matches, the grid and text boxes stay empty and the totals
                // are not computed.
                if (read.Read())
                {
                    //Information
                    CalculateSerialTrans();
                    // Runs after CalculateSerialTrans, which clears only Amounts[0] to [19]. This
                    // call clears and fills [20] and [21] itself. Both read through con while this
                    // reader is still open.
                    CalculateOtherTrans();

                    DateTime fromDateTime = DateTime.Now;
                    // TryParse sets its out value to DateTime.MinValue when parsing fails,
                    // replacing the Now assigned just above.
                    DateTime.TryParse(read[4].ToString(), out fromDateTime);
                    txtFromDate.Text = fromDateTime.ToString("dd/MM/yyyy");
                    // Column 5 is the opening balance. Its text is parsed again with double.Parse
                    // further down, so non-numeric text makes the build stop there.
                    txtStartBalance.Text = read[5].ToString();
                    fromTime = read["F_time"].ToString();

                    fromDateTime = DateTime.Now;
                    // The end date shown is the moment the form loads. btnOk_Click refreshes it
                    // when the shift is closed.
                    txtToDate.Text = fromDateTime.ToString("dd/MM/yyyy");
                    // Set before the rounding loop, so this box shows Amounts[0] without rounding
                    // to three places.
                    txtSerialTotal.Text = Amounts[0].ToString();

                    //DataGrid
                    gridCustody.Columns.Clear();

                    // Rounds every slot, the voucher slots [20] and [21] included, to three
                    // decimals. For example, 12.34567 becomes 12.346.
                    for (int i = 0; i < 22; i++)
                    {
                        Amounts[i] = Math.Round(Amounts[i], 3);
                        
                    }

                    // Columns added by name alone are string-typed, so numeric amounts are stored
                    // as text. That lets header rows and number rows share the same four columns.
                    DataTable DT = new DataTable();

                    DT.Columns.Add("###");
                    DT.Columns.Add("Sales");
                    DT.Columns.Add("Return");
                    DT.Columns.Add("Total");
                    // Bound before gridCustodyProp runs because that method looks columns up by
                    // name. Rows added to DT afterwards still show in the bound grid.
                    gridCustody.DataSource = DT;
                    gridCustodyProp();

                    // Each category row holds its label, sales, returns, and sales minus returns.
                    // For example, Amounts[1]=300 and Amounts[2]=40 give a net of 260.
                    DataRow DR = DT.NewRow();
                    DR["###"] = "الفواتير النقدية";
                    DR["Sales"] = Amounts[1];
                    DR["Return"] = Amounts[2];
                    DR["Total"] = (Amounts[1] - Amounts[2]);
                    DT.Rows.Add(DR);

                    DR = DT.NewRow();
                    DR["###"] = "فواتير الذمم";
                    DR["Sales"] = Amounts[5];
                    DR["Return"] = Amounts[6];
                    DR["Total"] = (Amounts[5] - Amounts[6]);
                    DT.Rows.Add(DR);

                    DR = DT.NewRow();
                    DR["###"] = "البطاقات";
                    DR["Sales"] = Amounts[7];
                    DR["Return"] = Amounts[8];
                    DR["Total"] = (Amounts[7] - Amounts[8]);
                    DT.Rows.Add(DR);

                    DR = DT.NewRow();
                    DR["###"] = "الشيكات";
                    DR["Sales"] = Amounts[9];
                    DR["Return"] = Amounts[10];
                    DR["Total"] = Amounts[9] - Amounts[10];
                    DT.Rows.Add(DR);

                    // The receipt-voucher row fills only the Sales column, with Amounts[20].
                    DR = DT.NewRow();
                    DR["###"] = "سندات القبض";
                    DR["Sales"] = Amounts[20];
                    DR["Return"] = "";
                    DR["Total"] = "";
                    DT.Rows.Add(DR);

                    // The payment-voucher row shows Amounts[21] negated in the Return column, so
                    // 20 in payments appears as -20.
                    DR = DT.NewRow();
                    DR["###"] = "سندات الصرف";
                    DR["Sales"] = "";
                    DR["Return"] = (-Amounts[21]);
                    DR["Total"] = "";
                    DT.Rows.Add(DR);

                    // Sums the five category rows. Payment vouchers count as a positive return
                    // here. For example, sales of 800 with returns of 90 give a Total of 710.
                    DR = DT.NewRow();
                    DR["###"] = "المجموع";
                    DR["Sales"] = Amounts[1] + Amounts[5] + Amounts[7] + Amounts[9] + Amounts[20];
                    DR["Return"] = Amounts[2] + Amounts[6] + Amounts[8] + Amounts[10] + Amounts[21];
                    DR["Total"] = Amounts[1] + Amounts[5] + Amounts[7] + Amounts[9] + Amounts[20] - (Amounts[2] + Amounts[6] + Amounts[8] + Amounts[10] + Amounts[21]);
                    DT.Rows.Add(DR);

                    // Header row for the delivery comparison. Its Sales text is one of the labels
                    // the Load handler highlights.
                    DR = DT.NewRow();
                    DR["###"] = "تفاصيل التسليم";
                    DR["Sales"] = "المبلغ المسلم-مقيم";
                    DR["Return"] = "الصافي للتسليم";
                    DR["Total"] = "الفرق";
                    DT.Rows.Add(DR);

                    // Delivery row: what was handed in, what was expected and the difference.
                    // Example: Amounts[0]=500, opening 100, receipts 50, payments 20 give an
                    // expected 630. A TotalSales of 625 then shows -5.
                    DR = DT.NewRow();
                    DR["###"] = "";
                    DR["Sales"] = TotalSales;

                    double StartBalance = 0;

                    // Parsed with TryParse here, so a non-numeric balance counts as 0 in this row.
                    // The later double.Parse calls on the same text would throw instead.
                    double.TryParse(read[5].ToString(), out StartBalance);
                    StartBalance = Math.Round(StartBalance, 3);
                    DR["Return"] = (Amounts[0] + StartBalance + Amounts[20] - Amounts[21]);
                    // Rounded to three places so that small floating-point remainders do not show
                    // as a difference.
                    double Net = TotalSales - (Amounts[0] + StartBalance + Amounts[20] - Amounts[21]);
                    Net = Math.Round(Net, 3);
                    DR["Total"] = Net;
                    DT.Rows.Add(DR);

                    // Header row for the per-currency comparison of counted against required
                    // amounts.
                    DR = DT.NewRow();
                    DR["###"] = "تفاصيل العملات";
                    DR["Sales"] = "المسلم";
                    DR["Return"] = "المطلوب للتسليم";
                    DR["Total"] = "الفرق";
                    DT.Rows.Add(DR);

                    //-----------------------------------------
                    
                    Select = "select * from currency where Curr=?";
                    // The cashier's own currency comes first. Its expected amount includes the
                    // opening balance, and btnOk_Click stores its difference first as well.
                    using(OleDbCommand currcomm = new OleDbCommand(Select, con))
                    {
                        // A null CashierCurr is sent as an empty string, and then no currency row
                        // matches.
                        currcomm.Parameters.AddWithValue("?", frmCashier.CashierCurr ?? "");
                        OleDbDataReader currRead = currcomm.ExecuteReader();
                        if (currRead.Read())
                        {
                            DR = DT.NewRow();
                            // The first column of the currency row labels the row.
                            DR["###"] = currRead[0];
                            DR["Sales"] = frmCustody.CurrAmounts[0];
                            // The required amount for the cashier's own currency adds the opening
                            // balance to Amounts[11]. double.Parse throws on non-numeric text,
                            // which ends the build at the catch.
                            DR["Return"] = (Amounts[11] + double.Parse(txtStartBalance.Text));
                            DR["Total"] = frmCustody.CurrAmounts[0] - Amounts[11] - double.Parse(txtStartBalance.Text);
                            DT.Rows.Add(DR);
                            
                            // Throws if column 2 is not an integer, again ending the build.
                            CashierCurrPos = int.Parse(currRead[2].ToString());
                        }
                        currRead.Close();
                    }

                    // Slot 0 belongs to the cashier's currency, so the other currencies start at
                    // 1.
                    int counter = 1;
                    // The other currencies come in Pos order. That order has to match the order of
                    // frmCustody.CurrAmounts and of total_curr2 to total_curr5.
                    Select = "select * from currency where Curr<>? order by Pos";
                    using(OleDbCommand currcomm = new OleDbCommand(Select, con))
                    {
                        currcomm.Parameters.AddWithValue("?", frmCashier.CashierCurr ?? "");
                        OleDbDataReader currRead = currcomm.ExecuteReader();
                        while (currRead.Read())
                        {
                            DR = DT.NewRow();
                            DR["###"] = currRead[0];
                            // The k-th other currency pairs with CurrAmounts[k] and Amounts[11+k].
                            // CalculateSerialTrans fills Amounts[11+k] only for k from 1 to 4.
                            DR["Sales"] = frmCustody.CurrAmounts[counter];
                            DR["Return"] = Amounts[11 + counter];
                            DR["Total"] = frmCustody.CurrAmounts[counter] - Amounts[11 + counter];
                            DT.Rows.Add(DR);

                            counter++;
                        }
                        currRead.Close();
                    }

                    //-----------------------------------------

                    DR = DT.NewRow();
                    // Header row for the count and amount pairs below.
                    DR["###"] = "";
                    DR["Sales"] = "العدد";
                    DR["Return"] = "المبلغ";
                    DR["Total"] = "";
                    DT.Rows.Add(DR);

                    DR = DT.NewRow();
                    // Frozen invoices: FreezedCount in Sales and their total, Amounts[4], in
                    // Return.
                    DR["###"] = "الفواتير المعلقة";
                    DR["Sales"] = FreezedCount;
                    DR["Return"] = Amounts[4];
                    DR["Total"] = "";
                    DT.Rows.Add(DR);

                    DR = DT.NewRow();
                    // Gift invoices: GiftsCount in Sales and their total, Amounts[3], in Return.
                    DR["###"] = "الهدايا";
                    DR["Sales"] = GiftsCount;
                    DR["Return"] = Amounts[3];
                    DR["Total"] = "";
                    DT.Rows.Add(DR);
                    //---------------------------------
                    read.Close();


                    //-----------------------------PosCheque-------------------------------
                    int chequeIndex = 0;
                    // The inner join lists only cheques whose Cust_code matches a customer.
                    // Cheques without a customer do not appear.
                    Select = "select pc.*,cust.Com_name from poscheq pc inner join customer cust on pc.Cust_code=cust.Code where pc.cash_count_serial=" + Serial.ToString();
                    using (OleDbCommand chkcomm = new OleDbCommand(Select, con))
                    {
                        OleDbDataReader chkRead = chkcomm.ExecuteReader();
                        while (chkRead.Read())
                        {
                            // The two header rows are added once, before the first cheque, so a
                            // shift without cheques shows no cheque section.
                            if (chequeIndex == 0)
                            {
                                DR = DT.NewRow();
                                DR["###"] = "";
                                DR["Sales"] = "تفاصيل الشيكات";
                                DR["Return"] = "";
                                DR["Total"] = "";
                                DT.Rows.Add(DR);

                                DR = DT.NewRow();
                                DR["###"] = "رقم الشيك";
                                DR["Sales"] = "تاريخ الاستحقاق";
                                DR["Return"] = "المبلغ";
                                DR["Total"] = "الزبون";
                                DT.Rows.Add(DR);
                            }

                            DR = DT.NewRow();
                            // Cheque columns are taken by position from pc.* plus the joined
                            // Com_name: 0, 8, 6 and 12 fill the four grid columns.
                            DR["###"] = chkRead[0];
                            DR["Sales"] = chkRead[8];
                            DR["Return"] = chkRead[6];
                            DR["Total"] = chkRead[12];
                            DT.Rows.Add(DR);

                            chequeIndex++;
                        }
                        chkRead.Close();
                    }
                    //-----------------------------Cards----------------------------------
                    int index = 0;
                    // The left join keeps cards that have no matching customer. Their customer
                    // cell is then empty.
                    Select = "select cc.id,cc.amount,ct.Name,cust.com_name from ccard cc inner join CardType ct on cc.Type=ct.id left join customer cust on cust.Code=cc.custcode " +
                                " where cash_count_serial=" + Serial.ToString();

                    using(OleDbCommand ccomm = new OleDbCommand(Select, con))
                    
                    {
                        OleDbDataReader cread = ccomm.ExecuteReader();
                        while (cread.Read())
                        {
                            // Same once-only header pair as for cheques, skipped entirely when the
                            // shift has no card rows.
                            if (index == 0)
                            {
                                DR = DT.NewRow();
                                DR["###"] = "";
                                DR["Sales"] = "تفاصيل البطاقات";
                                DR["Return"] = "";
                                DR["Total"] = "";
                                DT.Rows.Add(DR);

                                DR = DT.NewRow();
                                DR["###"] = "رقم البطاقة";
                                DR["Sales"] = "نوع البطاقة";
                                DR["Return"] = "المبلغ";
                                DR["Total"] = "الزبون";
                                DT.Rows.Add(DR);
                            }

                            DR = DT.NewRow();
                            // Card id, type name, amount and customer name fill the four columns.
                            DR["###"] = cread[0];
                            DR["Sales"] = cread[2];
                            DR["Return"] = cread[1];
                            DR["Total"] = cread[3];
                            DT.Rows.Add(DR);
                            index++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logged. The Load handler's finally block still runs its permission check,
                // so a user without View permission reaches btnOk_Click even after a failed build.
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Fills Amounts[20] with receipt vouchers and Amounts[21] with payment vouchers linked to
        /// this shift. Any failure leaves both at zero.
        /// </summary>
        private void CalculateOtherTrans()
        {
            String ConnectionString;
            try
            {
                // Cleared first, because CalculateSerialTrans does not touch these two slots.
                Amounts[20] = Amounts[21] = 0;

                ConnectionString = "Provider=PervasiveOLEDB;Data Source=" + frmCashier.ServerDB + "; Location=" + frmCashier.ServerIP + ";User ID=<db-user>;Password=<db-password>";
                ConnectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";

                // Separate connection from con, built from the same Utility values.
                serverconnection = new OleDbConnection(ConnectionString);
                try
                {
                    serverconnection.Open();
                }
                catch (Exception ex)
                {
                    // An open failure zeroes both totals. The voucher query below then fails on
                    // the closed connection, and the outer catch zeroes them again.
                    Amounts[20] = Amounts[21] = 0;
                }

                double val=0, rate=0;

                
                // Runs on con, so this method needs frmcutoday_Shown to have opened con first.
                string Select = "select * from CSHCOUNT where serial=" + Serial.ToString();
                using (OleDbCommand comm = new OleDbCommand(Select, con))
                {
                    OleDbDataReader read = comm.ExecuteReader();
                    if (read.Read())
                    {
                        // The voucher link key joins serial, User_id, id and Book as text. For
                        // example, 12, 3, 7 and "A" give "1237A". The key is stored in the shared
                        // frmCashier.OtherVch.
                        frmCashier.OtherVch = read["serial"].ToString() + read["User_id"].ToString() + read["id"].ToString() + read["Book"].ToString();
                        int len = frmCashier.OtherVch.Length;
                        // Keys longer than 40 characters are cut to their first 40.
                        if (len > 40) frmCashier.OtherVch = frmCashier.OtherVch.Substring(0, 40);
                    }
                    read.Close();
                }

                
                // Picks voucher lines whose NoteOld equals the key and whose pos is 0, along with
                // their page's Rate.
                Select = "select ct.\"vch. id\" as VoucherID,ct.amount,ct.Curr,cp.Rate from ctrans ct inner join cpage cp on ct.\"vch. id\"=cp.VoucherID where NoteOld=? and pos=0";
                using (OleDbCommand comm = new OleDbCommand(Select, serverconnection))
                {
                    comm.Parameters.AddWithValue("?", frmCashier.OtherVch ?? "");
                    OleDbDataReader read = comm.ExecuteReader();
                    while (read.Read())
                    {
                        // A VoucherID beginning with R counts as a receipt and one beginning with
                        // P as a payment. Other IDs are ignored. An empty ID makes Substring
                        // throw, and the catch zeroes both totals.
                        if (read["VoucherID"].ToString().Substring(0, 1) == "R")
                        {
                            double.TryParse(read["Amount"].ToString(), out val);
                            double.TryParse(read["Rate"].ToString(), out rate);
                            // Converted by the page rate. For example, an amount of 10 at rate 1.5
                            // adds 15.
                            Amounts[20] += val * rate;
                        }
                        else if (read["VoucherID"].ToString().Substring(0, 1) == "P")
                        {
                            double.TryParse(read["Amount"].ToString(), out val);
                            double.TryParse(read["Rate"].ToString(), out rate);
                            Amounts[21] += val * rate;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure discards sums already gathered, so no partial voucher total is kept.
                Amounts[20] = Amounts[21] = 0;
                
            }
        }


		/// <summary>
		/// Totals every invoice of the shift into Amounts[0] to [15] and the two counters. Nothing
		/// is caught here, so a failure returns to frmcutoday_Shown, which logs it and builds no
		/// grid.
		/// </summary>
		private void CalculateSerialTrans()
		{
			// Clears slots 0 to 19. Slots 20 and 21 belong to CalculateOtherTrans.
			for (int i=0; i<20; i++)
			{
				Amounts[i]=0;
			}
			FreezedCount=GiftsCount=0;
			int TransType=0;
			int PayType=0;
			double Total=0;
			double TCurr1=0;
			double RetValue=0;
			int frozen=0;

			// Column order matters for the reads below: 0 total, 1 pay_type, 2 Ret, 3
			// isfreezedInv, 9 to 13 total_curr1 to total_curr5, 14 ret_value, 15 Batch.
			string Select="select total,pay_type,Ret,isfreezedInv,curr1,curr2,curr3,curr4,curr5,total_curr1,total_curr2,total_curr3,total_curr4,total_curr5,ret_value,Batch from cashpage where cash_count_serial="+Serial.ToString();
			// Rows come from both cashpage and acashpag. A plain union drops rows that are
			// identical in every selected column.
			Select+=" union select total,pay_type,Ret,isfreezedInv,curr1,curr2,curr3,curr4,curr5,total_curr1,total_curr2,total_curr3,total_curr4,total_curr5,ret_value,Batch from acashpag where cash_count_serial="+Serial.ToString();
			using(OleDbCommand comm=new OleDbCommand(Select,con))
			{
				OleDbDataReader read=comm.ExecuteReader();
				while (read.Read())
				{
					// TransType is read from the pay_type column and PayType from the Ret column.
					// Failed parses set them to 0.
					int.TryParse(read[1].ToString(),out TransType);
					int.TryParse(read[2].ToString(),out PayType);
					int.TryParse(read[3].ToString(),out frozen);
					double.TryParse(read[0].ToString(),out Total);
                    string batch = read["Batch"].ToString();
				
					// Frozen invoices are counted apart from everything else and never reach
					// Amounts[0].
					if (frozen==1)
					{
						Amounts[4]+=Total;
						FreezedCount++;
					}
					else
					{
						// For TransType 0, PayType 0 adds a sale, 1 subtracts a return, and 2
						// counts a gift without touching Amounts[0].
						if(TransType==0)
						{
							if (PayType==0)
							{
                                Amounts[1] += Total;
                                Amounts[0] += Total;

                                // The first currency nets out ret_value. For example,
                                // total_curr1=120 with ret_value=20 adds 100 to Amounts[11].
                                double.TryParse(read[9].ToString(), out TCurr1);
                                double.TryParse(read[14].ToString(), out RetValue);
                                Amounts[11] += (TCurr1- RetValue);
                                
                                // total_curr2 to total_curr5 go into Amounts[12] to [15] without
                                // any ret_value adjustment.
                                for (int i = 1; i < 5; i++)
                                {
                                    double.TryParse(read[9 + i].ToString(), out TCurr1);
                                    Amounts[11 + i] += TCurr1;
                                }
							}
							else if (PayType==1)
							{
                                // A return subtracts from the same slots a sale adds to, with
                                // Amounts[2] holding the returned total.
                                Amounts[2] += Total;
                                Amounts[0] -= Total;

                                double.TryParse(read[9].ToString(), out TCurr1);
                                double.TryParse(read[14].ToString(), out RetValue);
                                Amounts[11] -= (TCurr1 - RetValue);

                                for (int i = 1; i < 5; i++)
                                {
                                    double.TryParse(read[9 + i].ToString(), out TCurr1);
                                    double.TryParse(read[14].ToString(), out RetValue);
                                    Amounts[11 + i] -= TCurr1;
                                }

							}
							else if (PayType==2)
							{
								// Gifts only accumulate in Amounts[3] and GiftsCount.
								Amounts[3]+=Total;
								GiftsCount++;
							}
						}
						else if (TransType==50)
						{
							// TransType 50 goes to Amounts[5] for sales and Amounts[6] for
							// returns, and adjusts the net in Amounts[0].
							if (PayType==0)
							{
								Amounts[5]+=Total;
								Amounts[0]+=Total;
							}
							else if (PayType==1)
							{
								Amounts[6]+=Total;
								Amounts[0]-=Total;
							}
						}
						else if (TransType==2)
						{
							// TransType 2 goes to Amounts[7] and [8].
							if (PayType==0)
							{
								Amounts[7]+=Total;
								Amounts[0]+=Total;
							}
							else if (PayType==1)
							{
								Amounts[8]+=Total;
								Amounts[0]-=Total;
							}
						}
						else if (TransType==1)
						{
							// TransType 1 goes to Amounts[9] and [10].
							if (PayType==0)
							{
								Amounts[9]+=Total;
								Amounts[0]+=Total;
							}
							else if (PayType==1)
							{
								Amounts[10]+=Total;
								Amounts[0]-=Total;
							}
						}
                        else
                        {
                            // Any other TransType is read as bit flags, and each set bit pulls its
                            // own PDetails line for this batch. For example, 5 sets the 1 and 4
                            // bits, so the cash part goes to [1]/[11..15] and the card part to
                            // [7]. A gift (PayType 2) adds nothing here.
                            bool CashPayType = Convert.ToBoolean(TransType & 1);
                            bool CheckPayType = Convert.ToBoolean(TransType & 2);
                            bool CardPayType = Convert.ToBoolean(TransType & 4);
                            bool AccountPayType = Convert.ToBoolean(TransType & 8);
                            
                            // The cash part also updates the per-currency slots, using this
                            // PDetails row's currency totals.
                            if (CashPayType)
                            {
                                //Cash
                                string Select2 = "select total,total_curr1,total_curr2,total_curr3,total_curr4,total_curr5 from  PDetails where Batch like ? and payType=0";
                                OleDbCommand comm2 = new OleDbCommand(Select2, con);
                                // Matched with LIKE against the invoice's own batch text, so the
                                // pattern has no added wildcards.
                                comm2.Parameters.AddWithValue("?", batch);
                                OleDbDataReader read2 = comm2.ExecuteReader();
                                // Only the first matching PDetails row counts.
                                if (read2.Read())
                                {
                                    double.TryParse(read2[0].ToString(), out Total);
                                    if (PayType == 0)
                                    {
                                        Amounts[1] += Total;
                                        Amounts[0] += Total;

                                        double.TryParse(read2[1].ToString(), out TCurr1);
                                        // ret_value comes from the invoice row in the outer
                                        // reader, not from PDetails.
                                        double.TryParse(read[14].ToString(), out RetValue);
                                        Amounts[11] += (TCurr1 - RetValue);

                                        for (int i = 1; i < 5; i++)
                                        {
                                            double.TryParse(read2[1 + i].ToString(), out TCurr1);
                                            Amounts[11 + i] += TCurr1;
                                        }
                                    }
                                    else if (PayType == 1)
                                    {
                                        Amounts[2] += Total;
                                        Amounts[0] -= Total;

                                        double.TryParse(read2[1].ToString(), out TCurr1);
                                        double.TryParse(read[14].ToString(), out RetValue);

                                        Amounts[11] -= (TCurr1 - RetValue);

                                        for (int i = 1; i < 5; i++)
                                        {
                                            double.TryParse(read2[1 + i].ToString(), out TCurr1);
                                            double.TryParse(read[14].ToString(), out RetValue);
                                            Amounts[11 + i] -= TCurr1;
                                        }
                                    }
                                }
                                read2.Close();
                            }
                            // The 2 bit reads the payType 1 line into Amounts[9] and [10].
                            if (CheckPayType)
                            {
                                string Select2 = "select total from  PDetails where Batch like ? and payType=1";
                                OleDbCommand comm2 = new OleDbCommand(Select2, con);
                                comm2.Parameters.AddWithValue("?", batch);
                                OleDbDataReader read2 = comm2.ExecuteReader();
                                if (read2.Read())
                                {
                                    double.TryParse(read2[0].ToString(), out Total);
                                    if (PayType == 0)
                                    {
                                        Amounts[9] += Total;
                                        Amounts[0] += Total;
                                    }
                                    else if (PayType == 1)
                                    {
                                        Amounts[10] += Total;
                                        Amounts[0] -= Total;
                                    }
                                }
                                read2.Close();
                            }
                            // The 4 bit reads the payType 2 line into Amounts[7] and [8].
                            if (CardPayType)
                            {
                                //Card
                                string Select2 = "select total from  PDetails where Batch like ? and payType=2";
                                OleDbCommand comm2 = new OleDbCommand(Select2, con);
                                comm2.Parameters.AddWithValue("?", batch);
                                OleDbDataReader read2 = comm2.ExecuteReader();
                                if (read2.Read())
                                {
                                    double.TryParse(read2[0].ToString(), out Total);
                                    if (PayType == 0)
                                    {
                                        Amounts[7] += Total;
                                        Amounts[0] += Total;
                                    }
                                    else if (PayType == 1)
                                    {
                                        Amounts[8] += Total;
                                        Amounts[0] -= Total;
                                    }
                                }
                                read2.Close();
                            }
                            // The 8 bit reads the payType 50 line into Amounts[5] and [6].
                            if (AccountPayType)
                            {
                                //In Account
                                string Select2 = "select total from  PDetails where Batch like ? and payType=50";
                                OleDbCommand comm2 = new OleDbCommand(Select2, con);
                                comm2.Parameters.AddWithValue("?", batch);
                                OleDbDataReader read2 = comm2.ExecuteReader();
                                if (read2.Read())
                                {
                                    double.TryParse(read2[0].ToString(), out Total);
                                    if (PayType == 0)
                                    {
                                        Amounts[5] += Total;
                                        Amounts[0] += Total;
                                    }
                                    else if (PayType == 1)
                                    {
                                        Amounts[6] += Total;
                                        Amounts[0] -= Total;
                                    }
                                }
                                read2.Close();
                            }

                        }
					}
				}
			}
		}

        /// <summary>
        /// Sizes, locks and titles the four columns. It must run after the DataTable is bound,
        /// since it looks columns up by name.
        /// </summary>
        private void gridCustodyProp()
        {
            try
            {
                // The column widths add up to 605.
                gridCustody.Columns["###"].Width = 130;
                gridCustody.Columns["###"].ReadOnly = true;
                gridCustody.Columns["###"].Visible = true;
                gridCustody.Columns["###"].HeaderText = "####";

                gridCustody.Columns["Sales"].Width = 170;
                gridCustody.Columns["Sales"].ReadOnly = true;
                gridCustody.Columns["Sales"].HeaderText = "تفاصيل المبيعات";

                gridCustody.Columns["Return"].Width = 160;
                gridCustody.Columns["Return"].ReadOnly = true;
                gridCustody.Columns["Return"].HeaderText = "تفاصيل المردودات";

                gridCustody.Columns["Total"].Width = 145;
                gridCustody.Columns["Total"].ReadOnly = true;
                gridCustody.Columns["Total"].HeaderText = "الصافي";

                // Applies the shared grid colouring after the column setup.
                GridProper.SetGridColor(gridCustody, false, false);

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Closing this modal form with Close sets its DialogResult to Cancel, so nothing is stored
        /// and the shift stays open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmCustodyDetails_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape behaves like Cancel.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        private void frmCustodyDetails_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Closes the shift: stores the counted balances and differences, prints, emails the
        /// summary, then closes with OK so that the cashier closes too.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                int index = 0;
                double[] Difference = new double[5];

                // Index 0 is skipped inside the loop. Slots 1 to 4 get counted minus computed. For
                // example, CurrAmounts[1]=50 and Amounts[12]=47 give 3. Slot 0 is computed after
                // the loop with the opening balance subtracted, matching the grid's first currency
                // row.
                for (int i = 0; i < 5; i++)
                {
                    if (index == 0)
                    {
                        //To Avoid Calculation for this Currency
                        index++;
                        continue;
                    }

                    // index equals i here, so slot i pairs with Amounts[11+i].
                    Difference[i] = (frmCustody.CurrAmounts[i] - Amounts[11 + index]);
                    index++;
                }

                // The cashier's currency is the grid's first row: its required amount includes the
                // opening balance.
                Difference[0] = frmCustody.CurrAmounts[0] - Amounts[11] - double.Parse(txtStartBalance.Text);

                // The same moment supplies the end date shown, the tdate and t_time stored, and
                // the date SendEmail later reads back.
                DateTime toDateTime = DateTime.Now;
                txtToDate.Text = toDateTime.ToString("dd/MM/yyyy");

                // Writes the five counted balances and five differences, the counted total, the
                // end date and time, and closed=1 into this shift's cshcount row.
                string Update = "update cshcount set end_bal1=" + frmCustody.CurrAmounts[0].ToString() +
                                 ",end_bal2=" + frmCustody.CurrAmounts[1].ToString() +
                                 ",end_bal3=" + frmCustody.CurrAmounts[2].ToString() +
                                 ",end_bal4=" + frmCustody.CurrAmounts[3].ToString() +
                                 ",end_bal5=" + frmCustody.CurrAmounts[4].ToString() +
                                 ",diff1=" + Difference[0].ToString() + ",diff2=" + Difference[1].ToString() +
                                 ",diff3=" + Difference[2].ToString() + ",diff4=" + Difference[3].ToString() +
                                 ",diff5=" + Difference[4].ToString() +
                                 ",tot_end_bal=" + TotalSales.ToString() +
                                 ",tdate='" + toDateTime.ToString("yyyy-MM-dd") +
                                 "',t_time='" + toDateTime.ToString("HH:mm:ss") +
                                 "',closed=1 where serial=" + Serial.ToString();

                using (OleDbCommand comm = new OleDbCommand(Update, con))
                {
                    comm.ExecuteNonQuery();
                }

                // Shown after the update succeeds, before printing and emailing.
                MessageBox.Show("تمت عملية تسليم العهدة");
                // Printing needs View permission on frmPrintCashierCount.
                if (Utility.GetAccess(Users.Screens.frmPrintCashierCount, Users.Permissions.View))
                    PrintCustody();
                    
                // No email of any kind is sent when AdminEmail is empty.
                if(!string.IsNullOrEmpty(frmCashier.AdminEmail))
                {
                    
                    // Must run after the update, because SendEmail reads back the tdate it just
                    // wrote.
                    SendEmail();
                    // The unexported-invoice email is sent only when the MAIN_M module is absent.
                    if (!Utility.ModuleExists(Utility.MAIN_M))
                    {
                        DateTime dTime = new DateTime(1990, 1, 1);
                        // Looks for non-frozen cashpage rows whose export_date equals the fixed
                        // date built above. Finding one is enough to send the list.
                        string transSelect = "select batch from  cashpage where export_date='"+dTime.ToString("yyyy-MM-dd")+"' "+
                                            " and isfreezedinv=0";
                        using(OleDbCommand transcomm=new OleDbCommand(transSelect,con))
                        {
                            OleDbDataReader transread = transcomm.ExecuteReader();
                            if (transread.Read())
                            {
                                SendUnexportedInvoicesEmail();
                            }
                            transread.Close();
                        }
                    }
                }
                
                // The shift is closed: this form, the custody form and the cashier close in turn.
                DialogResult = DialogResult.OK;

            }
            catch (Exception ex)
            {
                // On failure DialogResult is not set, so the form stays open and OK can be pressed
                // again.
                MessageBox.Show("حصل خطأ في تسليم العهدة يرجى مراجعة ملف الأخطاء");
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Gathers names and shift dates, builds the HTML summary with GetEmailBody and mails it to
        /// frmCashier.AdminEmail. Failures show a message and are logged, without undoing the
        /// stored close.
        /// </summary>
        private void SendEmail()
        {
            try
            {
                string userName = "", posName = "", storeName = "", FromDate = "", ToDate = "";
                // A missing POS, user or store row leaves that name as an empty string in the
                // email.
                string select = "select Name from  posstat where pos=" + Utility.PosId.ToString();

                using (OleDbCommand comm = new OleDbCommand(select, con))
                {
                    OleDbDataReader read = comm.ExecuteReader();
                    if (read.Read())
                    {
                        posName = read[0].ToString();
                    }
                    read.Close();
                }

                select = "select Name from  pusers where id=" + Utility.UserId.ToString();
                using (OleDbCommand comm = new OleDbCommand(select, con))
                {
                    OleDbDataReader read = comm.ExecuteReader();
                    if (read.Read())
                    {
                        userName = read[0].ToString();
                    }
                    read.Close();
                }

                // The store name comes from multifl rows with typefile 52 for
                // frmCashier.CashierStore.
                select = "select Names from  multifl where typefile=52 and pos="+frmCashier.CashierStore.ToString();
                using (OleDbCommand comm = new OleDbCommand(select, con))
                {
                    OleDbDataReader read = comm.ExecuteReader();
                    if (read.Read())
                    {
                        storeName = read[0].ToString();
                    }
                    read.Close();
                }

                DateTime FromDateTime = DateTime.Now,ToDateTime=DateTime.Now;
                // The shift's start date and the tdate written by btnOk_Click.
                select = "select date,tdate from  cshcount where serial=" + Serial.ToString();
                using (OleDbCommand comm = new OleDbCommand(select, con))
                {
                    OleDbDataReader read = comm.ExecuteReader();
                    if (read.Read())
                    {
                        // DateTime.Parse throws if either column is empty or unparsable. The catch
                        // then reports an email failure and nothing is sent.
                        FromDateTime = DateTime.Parse(read[0].ToString());
                        ToDateTime = DateTime.Parse(read[1].ToString());
                    }
                    read.Close();
                }

                FromDate = FromDateTime.ToString("dd/MM/yyyy");
                ToDate = ToDateTime.ToString("dd/MM/yyyy");

                string filesToUpload = "";
                // The subject names the cashier and the point of sale.
                string subject = "تفاصيل العهدة للموظف "+userName+" نقطة بيع "+posName;
                string body = GetEmailBody(userName, posName, storeName, FromDate, ToDate);
                string CC = "";
                // Passed as the text 0, with no files to upload and no CC.
                string Attatchement = "0";

                SendEmailDLL.Startup st = new SendEmailDLL.Startup();
                // A false return from the email library gets the same message as an exception, but
                // is not logged.
                if (!st.SendEmail(frmCashier.AdminEmail, "مسؤول نظام البيع بالتجزئة", subject, body, CC, "", filesToUpload, Attatchement, "السيد/ة", ""))
                    MessageBox.Show("حصل خطا بارسال ايميل تفاصيل تسليم العهدة","");



            }
            catch (Exception ex)
            {
                MessageBox.Show("حصل خطا بارسال ايميل تفاصيل تسليم العهدة", "");
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Builds a right-aligned HTML message with a greeting, shift details and a table of
        /// category rows followed by the delivery comparison. It reads Amounts, txtStartBalance and
        /// TotalSales from the form, so it must run after the summary is built.
        /// </summary>
        private string GetEmailBody(string UserName,string PointName,
                                    string Store,string fromDate,string toDate)
        {
            double val = 0;
            string EmailBody="",Title="",toolHTML="";

            // Opens the heading block, which holds the greeting and the one-line shift title.
            Title = "<h2>";
            Title += "<div align="; Title += "right"; Title += ">";
            Title += "تحية طيبة وبعد ";
            Title += "<br><br>";

            DateTime MyDateTime = DateTime.Now;
            // The title uses frmCashier.ShiftSerial, not this form's Serial, and today's date.
            EmailBody = " تفاصيل تسليم العهدة رقم "+frmCashier.ShiftSerial.ToString()+" لنقطة البيع : " + PointName + " بتاريخ: " + MyDateTime.ToString("dd/MM/yyyy");
            Title += EmailBody;
            Title += "</h2>";
            Title += "</div>";
            Title += "<br><br>";

            // Details block: cashier, shift, store, point of sale, start and end dates, and
            // opening balance.
            toolHTML = "<div align=";
            toolHTML += "right"; toolHTML += ">";
            toolHTML += "موظف البيع : ";
            toolHTML += UserName;
            toolHTML += "<br>";
            toolHTML += "الوردية : " + frmCashier.ShiftSerial.ToString();
            toolHTML += "<br>";
            toolHTML += "المستودع : " + Store;
            toolHTML += "<br>";
            toolHTML += "نقطة البيع : " + PointName;
            toolHTML += "<br>";
            toolHTML += "تاريخ ووقت الإستلام : " + fromDate;
            toolHTML += "<br>";
            toolHTML += "تاريخ ووقت التسليم : " + toDate;
            toolHTML += "<br>";
            toolHTML += "الرصيد الافتتاحي:" + txtStartBalance.Text;
            toolHTML += "</div>";
            // Table attributes are written as raw attribute text, with no quotes around values.
            toolHTML += "<table align"; toolHTML += "=center"; 
            toolHTML += " border="; toolHTML += "3px groove red"; 
            toolHTML += " width="; toolHTML += "90%"; 
            toolHTML += " border-shadow=";
            toolHTML += "0 0 20px rgba(0,0,0,0.15)";
            toolHTML += ">";
            // Header cells are in reverse order (net, returns, sales, label) so that the label
            // sits at the right edge.
            toolHTML += "<tr align=";
            toolHTML += "right";
            toolHTML += " bgcolor=lightblue";
            toolHTML += ">";
            toolHTML += "<th border="; toolHTML += "1px red"; toolHTML += ">";
            toolHTML += "الصافي";
            toolHTML += "</th>";
            toolHTML += "<th border="; toolHTML += "1px red"; toolHTML += ">";
            toolHTML += "المردودات";
            toolHTML += "</th>";
            toolHTML += "<th border="; toolHTML += "1px red"; toolHTML += ">";
            toolHTML += "المبيعات";
            toolHTML += "</th>";
            toolHTML += "<th border="; toolHTML += "1px red"; toolHTML += ">";
            toolHTML += " ";
            toolHTML += "</th>";
            toolHTML += "</tr>";
            // Each category row follows that reversed order. The first pairs Amounts[5] and [6],
            // the next [7]/[8], then [9]/[10], then [1]/[2].
            toolHTML += "<tr align="; toolHTML += "right"; toolHTML += ">";
            toolHTML += "<td>";
            val = Amounts[5]-Amounts[6];
            toolHTML += val.ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Amounts[6].ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Amounts[5].ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += "فواتير الذمم";
            toolHTML += "</td>";
            toolHTML += "</tr>";

            toolHTML += "<tr align="; toolHTML += "right"; toolHTML += ">";
            toolHTML += "<td>";
            val = Amounts[7] - Amounts[8];
            toolHTML += val.ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Amounts[8].ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Amounts[7].ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += "البطاقات";
            toolHTML += "</td>";
            toolHTML += "</tr>";

            toolHTML += "<tr align="; toolHTML += "right"; toolHTML += ">";
            toolHTML += "<td>";
            val = Amounts[9] - Amounts[10];
            toolHTML += val.ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Amounts[10].ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Amounts[9].ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += "الشيكات";
            toolHTML += "</td>";
            toolHTML += "</tr>";

            toolHTML += "<tr align="; toolHTML += "right"; toolHTML += ">";
            toolHTML += "<td>";
            val = Amounts[1] - Amounts[2];
            toolHTML += val.ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Amounts[2].ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Amounts[1].ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += "الفواتير النقدية";
            toolHTML += "</td>";
            toolHTML += "</tr>";

            // Receipt vouchers: Amounts[20] under sales, zero in the other two amount cells.
            toolHTML += "<tr align="; toolHTML += "right"; toolHTML += ">";
            toolHTML += "<td>";
            toolHTML += "0";
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += "0";
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Amounts[20].ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += "سند قبض";
            toolHTML += "</td>";
            toolHTML += "</tr>";
            
            // Payment vouchers: Amounts[21] under returns, zero elsewhere.
            toolHTML += "<tr align="; toolHTML += "right"; toolHTML += ">";
            toolHTML += "<td>";
            toolHTML += "0";
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Amounts[21].ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += "0";
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += "سند صرف";
            toolHTML += "</td>";
            toolHTML += "</tr>";

            
            // Same sums as the grid's totals row, with payment vouchers among the returns.
            double Sales = Amounts[1] + Amounts[5] + Amounts[7] + Amounts[9]+Amounts[20];
            
            double Rets= Amounts[2] + Amounts[6] + Amounts[8] + Amounts[10]+Amounts[21];
            double net = Sales - Rets;

            toolHTML += "<tr align="; toolHTML += "right"; toolHTML += ">";
            toolHTML += "<td>";
            toolHTML += net.ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Rets.ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += Sales.ToString();
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += "المجموع";
            toolHTML += "</td>";
            toolHTML += "</tr>";
            // Header for the delivery comparison, again right to left.
            toolHTML += "<tr align="; toolHTML += "right"; toolHTML += ">";
            toolHTML += "<td>";
            toolHTML += "الفرق";
            toolHTML += "</td>" ;
            toolHTML+="<td>";
            toolHTML += "الصافي للتسليم";
            toolHTML+="</td>";
            toolHTML += "<td>";
            toolHTML += "المبلغ المسلم-مقيم";
            toolHTML += "</td>";
            toolHTML += "<td>";
            toolHTML += "تفاصيل التسليم";
            toolHTML += "</td>";
            toolHTML += "</tr>";
            toolHTML+="<tr align="; toolHTML += "right"; toolHTML += ">";
            toolHTML+="<td";
            // Expected cash here uses only cash invoice sales minus returns, Amounts[1] minus
            // Amounts[2], plus opening balance, receipts minus payments. The grid's delivery row
            // uses Amounts[0] instead. Example: 260 + 100 + 50 - 20 = 390.
            var cash= Amounts[1] - Amounts[2] + double.Parse(txtStartBalance.Text) + Amounts[20] - Amounts[21];
            var difference = TotalSales - cash;
            // A zero or positive difference gets a green cell and a negative one a red cell. For
            // example, TotalSales 385 against 390 gives -5, in red.
            if (difference >= 0)
                toolHTML += " bgcolor=green";
            else
                toolHTML += " bgcolor=red";
            toolHTML += ">";
            toolHTML += difference.ToString();
            toolHTML += "</td>";
            toolHTML+="<td>";
            toolHTML += cash.ToString();
            toolHTML += "</td>";
            toolHTML+="<td>";
            toolHTML += TotalSales.ToString();
            toolHTML+="</td>";
            toolHTML+="<td>";
            toolHTML+="";
            toolHTML+="</td>";
            toolHTML+="</tr>";
            toolHTML += "</table>";
            Title += toolHTML;
            Title += "<br>";
            Title += "<h2>";
            Title += "وشكرا لتعاملكم معنا";
            Title += "</h2>";
            // Only the HTML is returned. Sending happens in SendEmail.
            return Title;
        }

        /// <summary>
        /// Emails AdminEmail a numbered table of non-frozen cashpage rows whose export_date equals
        /// the fixed date. btnOk_Click calls it after finding at least one such row.
        /// </summary>
        private void SendUnexportedInvoicesEmail()
        {
            try
            {
                string posName = "";
                string select = "select Name from  posstat where pos=" + Utility.PosId.ToString();

                using (OleDbCommand comm = new OleDbCommand(select, con))
                {
                    OleDbDataReader read = comm.ExecuteReader();
                    if (read.Read())
                    {
                        posName = read[0].ToString();
                    }
                    read.Close();
                }

                string filesToUpload = "";
                string subject = "تفاصيل الحركات العالقة نقطة بيع " + posName;
                string body = "";
                string inBody = "";
                string CC = "";
                string Attatchement = "0";

                inBody = "";

                // The body is only this table, with no greeting or closing text.
                inBody += "<table align"; inBody += "=center"; inBody += " border="; inBody += "3px groove red"; inBody += " width="; inBody += "90%"; inBody += " border-shadow=";
                inBody += "0 0 20px rgba(0,0,0,0.15)";
                inBody += ">";

                inBody += "<tr align=";
                inBody += "right";
                inBody += " bgcolor=lightblue";
                inBody += ">";
                inBody += "<th border="; inBody += "1px red"; inBody += ">";
                inBody += "المبلغ";
                inBody += "</th>";
                inBody += "<th border="; inBody += "1px red"; inBody += ">";
                inBody += "الوقت";
                inBody += "</th>";
                inBody += "<th border="; inBody += "1px red"; inBody += ">";
                inBody += "التاريخ";
                inBody += "</th>";
                inBody += "<th border="; inBody += "1px red"; inBody += ">";
                inBody += "رقم الحركة";
                inBody += "</th>";
                inBody += "<th border="; inBody += "1px red"; inBody += ">";
                inBody += "##";
                inBody += "</th>";
                inBody += "</tr>";

                int i = 0;
                DateTime Date = DateTime.Now;

                DateTime dTime = new DateTime(1990, 1, 1);
                // Same filter as the existence check in btnOk_Click, so the email lists the rows
                // that check found.
                select = "select batch,date,time,total from  cashpage where export_date='" + dTime.ToString("yyyy-MM-dd") + "'"+
                         " and isfreezedinv=0";
                using (OleDbCommand comm = new OleDbCommand(select, con))
                {
                    OleDbDataReader read = comm.ExecuteReader();
                    while (read.Read())
                    {
                        // Rows are numbered from 1 in the rightmost column.
                        i++;
                        // A date that will not parse throws, and the catch reports a failed email.
                        Date=DateTime.Parse( read[1].ToString());
                        inBody += "<tr align="; inBody += "right"; inBody += ">";
                        inBody += "<td>";
                        inBody += read[3].ToString();
                        inBody += "</td>";
                        inBody += "<td>";
                        inBody += read[2].ToString();
                        inBody += "</td>";
                        inBody += "<td>";
                        inBody += Date.ToString("dd/MM/yyyy");
                        inBody += "</td>";
                        inBody += "<td>";
                        inBody += read[0].ToString();
                        inBody += "</td>";
                        inBody += "<td>";
                        inBody += i.ToString();
                        inBody += "</td>";
                        inBody += "</tr>";
                    }
                    read.Close();
                }
                body += inBody;

                SendEmailDLL.Startup st = new SendEmailDLL.Startup();
                // A false return shows the custody-email message text.
                if (!st.SendEmail(frmCashier.AdminEmail, "مسؤول نظام البيع بالتجزئة", subject, body, CC, "", filesToUpload, Attatchement, "السيد/ة", ""))
                    MessageBox.Show("حصل خطا بارسال ايميل تفاصيل تسليم العهدة", "");



            }
            catch (Exception ex)
            {
                // The catch uses its own message for this email, then logs the exception.
                MessageBox.Show("حصل خطا بارسال ايميل تفاصيل الحركات العالقة", "");
                Utility.WriteLog(ex.ToString());
            }
        }
        #endregion event region

        #region print gird
        /// <summary>
        /// Prints the summary once to Utility.DefaultPrinter through batchPaint, on narrow custom
        /// paper.
        /// </summary>
        private void PrintCustody()
        {
            PrintDialog pdial = new PrintDialog();

            pdoc = new PrintDocument();
            System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();

            System.Drawing.Font drawFont = new System.Drawing.Font("calibri", 15);

            // With no saved printer, the document's default printer name is stored in
            // Utility.DefaultPrinter and reused afterwards.
            if (Utility.DefaultPrinter == "")
                Utility.DefaultPrinter = pdoc.PrinterSettings.PrinterName;

            pdoc.PrinterSettings.PrinterName = Utility.DefaultPrinter;
 

            pdoc.PrintPage += new PrintPageEventHandler(batchPaint);

            // PaperSize takes hundredths of an inch, so width 315 is 3.15 inches.
            PaperSize PSize = new PaperSize("Custom", 315, 0);
            pdial.Document = pdoc;
            pdial.Document.DefaultPageSettings.PaperSize = PSize;
            pdoc.DefaultPageSettings.PaperSize = PSize;
            pdoc.PrinterSettings.DefaultPageSettings.PaperSize = PSize;
            
            // Print raises PrintPage once. batchPaint never sets HasMorePages, so the output is
            // one page.
            pdoc.Print();
        }
        /// <summary>
        /// Draws the header, the grid rows as a ruled table, and the signature lines, advancing
        /// Offset after each piece.
        /// </summary>
        private void batchPaint(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                // Right-to-left string layout. Each x coordinate given to DrawString is therefore
                // the right edge of the text.
                System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.DirectionRightToLeft);
                System.Drawing.StringFormat sfa = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);

                System.Drawing.Graphics g = e.Graphics;

                System.Drawing.Font drawFont = new System.Drawing.Font("Times New Roman", 10);
                float fontHeight = drawFont.GetHeight();
                int TopX = 510;
                int TopY = 0;

                // The logo is optional. Without it the header starts at the top of the page.
                string path = Utility.Progpath + "\\Logo.jpg";
                if (System.IO.File.Exists(path))
                {
                    //Draw Logo
                    System.Drawing.RectangleF r2 = new System.Drawing.RectangleF(10f, 10, 295, 50);
                    System.Drawing.Image image = System.Drawing.Image.FromFile(path);
                    g.DrawImage(image, 5, TopY + 5, 295, 80);
                    // Moves down by half the image's own pixel height, not the 80 units it is
                    // drawn at.
                    TopY += (image.Height / 2);
                }

                DateTime pDate = DateTime.Now;
                // Text is drawn at TopY + Offset with Offset starting at TopY, so the header
                // starts at twice TopY. A logo 120 high puts the title at 120.
                Offset = TopY;
                string s = @"تفاصيل تسليم العهدة";

                // Each header line moves Offset down by 20, or 45 after the title. Paired items
                // share one line at x 285 and 140.
                g.DrawString(s, new Font("Calibri", 12, FontStyle.Bold), new System.Drawing.SolidBrush(Color.Black), 220, TopY + Offset, strFormat);
                Offset += 45;
                s = @"رقم الوردية: " + Serial.ToString().Trim();
                g.DrawString(s, new Font("Calibri", 9), new System.Drawing.SolidBrush(Color.Black), 285, TopY + Offset, strFormat);
                Offset += 20;
                s = @"تاريخ الاستلام: " + txtFromDate.Text.Trim();
                g.DrawString(s, new Font("Calibri", 9), new System.Drawing.SolidBrush(Color.Black), 285, TopY + Offset, strFormat);
                s = @"تاريخ التسليم: " + txtToDate.Text.Trim();
                g.DrawString(s, new Font("Calibri", 9), new System.Drawing.SolidBrush(Color.Black), 140, TopY + Offset, strFormat);
                Offset += 20;
                s = @"وقت الاستلام: " + fromTime;
                g.DrawString(s, new Font("Calibri", 9), new System.Drawing.SolidBrush(Color.Black), 285, TopY + Offset, strFormat);
                s = @"وقت التسليم: " + pDate.ToString("HH:mm:ss");
                g.DrawString(s, new Font("Calibri", 9), new System.Drawing.SolidBrush(Color.Black), 140, TopY + Offset, strFormat);
                Offset += 20;
                s = @"الرصيد الافتتاحي: " + txtStartBalance.Text.Trim();
                g.DrawString(s, new Font("Calibri", 9), new System.Drawing.SolidBrush(Color.Black), 285, TopY + Offset, strFormat);
                Offset += 20;
                s = @"موظف البيع: ";
                // Names of the cashier (Utility.UserId) and the receiving user
                // (Utility.grantUserId) are looked up on con while painting.
                string comString = "select Name from Pusers where ID=" + Utility.UserId.ToString();
                using (OleDbCommand comm = new OleDbCommand(comString, con))
                {
                    OleDbDataReader read = comm.ExecuteReader();
                    if (read.Read())
                    {
                        s += read["Name"].ToString();
                    }
                    read.Close();
                }
                g.DrawString(s, new Font("Calibri", 9), new System.Drawing.SolidBrush(Color.Black), 285, TopY + Offset, strFormat);

                s = @"موظف التسليم: ";
                Offset += 20;
                comString = "select Name from Pusers where ID=" + Utility.grantUserId.ToString();
                using (OleDbCommand comm = new OleDbCommand(comString, con))
                {
                    OleDbDataReader read = comm.ExecuteReader();
                    if (read.Read())
                    {
                        s += read["Name"].ToString();
                    }
                    read.Close();
                }
                g.DrawString(s, new Font("Calibri", 9), new System.Drawing.SolidBrush(Color.Black), 285, TopY + Offset, strFormat);
                //End of header
                Offset += 25;

                //Header For Table
                g.DrawRectangle(new Pen(Color.Black), 10, TopY + Offset, 330, 20);
                // Grey header bar for the table, with column titles at the same x positions used
                // for the cells below.
                g.FillRectangle(new System.Drawing.SolidBrush(Color.Gray), 10, TopY + Offset, 330, 20);
                int TableOffset = TopY + Offset;
                g.DrawString(" الصافي", new Font("Calibri", 10), new System.Drawing.SolidBrush(Color.Black), 60, TopY + Offset, strFormat);
                g.DrawString(" المردودات", new Font("Calibri", 10), new System.Drawing.SolidBrush(Color.Black), 130, TopY + Offset, strFormat);
                g.DrawString(" المبيعات", new Font("Calibri", 10), new System.Drawing.SolidBrush(Color.Black), 210, TopY + Offset, strFormat);
                g.DrawString(" ####", new Font("Calibri", 10), new System.Drawing.SolidBrush(Color.Black), 285, TopY + Offset, strFormat);

                var TLog = 0.0;
                // Prints every grid row in order, header rows included, so the printout follows
                // the order in which frmcutoday_Shown built the rows.
                int Rows = gridCustody.Rows.Count;
                for (int i = 0; i < Rows; i++)
                {
                    // Each row is 25 units high.
                    Offset += 25;

                    //Counter Table
                    g.DrawLine(Pens.Black, 10, TopY + Offset, 285, TopY + Offset);
                    // Vertical rules at 10, 70, 140, 220 and 285 split the row into the four
                    // columns.
                    g.DrawLine(Pens.Black, 10, TopY + Offset, 10, TopY + Offset + 25);
                    g.DrawLine(Pens.Black, 10, TopY + Offset + 25, 285, TopY + Offset + 25);

                    g.DrawLine(Pens.Black, 285, TopY + Offset, 285, TopY + Offset + 25);
                    g.DrawLine(Pens.Black, 70, TopY + Offset, 70, TopY + Offset + 25);

                    g.DrawLine(Pens.Black, 140, TopY + Offset, 140, TopY + Offset + 25);
                    g.DrawLine(Pens.Black, 220, TopY + Offset, 220, TopY + Offset + 25);

                    string FormattedValue;
                    
                    // Raw cell values are printed, so numbers appear without the grid's
                    // formatting.
                    FormattedValue = gridCustody.Rows[i].Cells["###"].Value.ToString();
                    g.DrawString(FormattedValue, new Font("Calibri", 8), new System.Drawing.SolidBrush(Color.Black), 285, TopY + Offset, strFormat);

                    FormattedValue= gridCustody.Rows[i].Cells["Sales"].Value.ToString();
                    g.DrawString(FormattedValue, new Font("Calibri", 8), new System.Drawing.SolidBrush(Color.Black), 219, TopY + Offset, strFormat);
                    
                    FormattedValue = gridCustody.Rows[i].Cells["Return"].Value.ToString();
                    g.DrawString(FormattedValue, new Font("Calibri", 8), new System.Drawing.SolidBrush(Color.Black), 139, TopY + Offset, strFormat);
                    
                    FormattedValue = gridCustody.Rows[i].Cells["Total"].Value.ToString();
                    g.DrawString(FormattedValue, new Font("Calibri", 8), new System.Drawing.SolidBrush(Color.Black), 69, TopY + Offset, strFormat);
                }
                
                
                // Two signature lines follow the table, then the print time.
                Offset += 50;

                s = "توقيع الموظف:....................................................";
                g.DrawString(s, new System.Drawing.Font("Calibri", 9), new System.Drawing.SolidBrush(Color.Black), 285, TopY + Offset, strFormat);
                Offset += 30;

                s = "توقيع المسؤول:....................................................";
                g.DrawString(s, new System.Drawing.Font("Calibri", 9), new System.Drawing.SolidBrush(Color.Black), 285, TopY + Offset, strFormat);
                Offset += 50;
                s = "Print Time :  " + System.DateTime.Now.ToString("d, MMMM, yyyy. hh:mm - tt ");
                g.DrawString(s, new System.Drawing.Font("Calibri", 10), new System.Drawing.SolidBrush(Color.Black), 10, TopY + Offset);
                Offset += 15;
                
                // Records the bottom of the drawn content plus a 30-unit margin.
                TotalHeight = TopY + Offset + 30;
                
            }
            catch (Exception ex)
            {
                // Paint errors are shown in a message box rather than logged.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
            }
        }
        #endregion print gird

        #region Windows Controls
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only designer components are disposed here.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion 

        #region Windows Designer code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustodyDetails));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtStartBalance = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSerialTotal = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFromDate = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtToDate = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gridCustody = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCustody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.groupBox1.Controls.Add(this.txtStartBalance);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtSerialTotal);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtFromDate);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtToDate);
            this.groupBox1.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtStartBalance
            // 
            resources.ApplyResources(this.txtStartBalance, "txtStartBalance");
            this.txtStartBalance.Name = "txtStartBalance";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtSerialTotal
            // 
            resources.ApplyResources(this.txtSerialTotal, "txtSerialTotal");
            this.txtSerialTotal.Name = "txtSerialTotal";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtFromDate
            // 
            resources.ApplyResources(this.txtFromDate, "txtFromDate");
            this.txtFromDate.Name = "txtFromDate";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtToDate
            // 
            resources.ApplyResources(this.txtToDate, "txtToDate");
            this.txtToDate.Name = "txtToDate";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // gridCustody
            // 
            this.gridCustody.AllowUserToAddRows = false;
            this.gridCustody.AllowUserToDeleteRows = false;
            this.gridCustody.AllowUserToResizeColumns = false;
            this.gridCustody.AllowUserToResizeRows = false;
            this.gridCustody.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.gridCustody, "gridCustody");
            this.gridCustody.Name = "gridCustody";
            this.gridCustody.RowHeadersVisible = false;
            this.gridCustody.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnCancel.FlatAppearance.BorderSize = 2;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Image = global::CashierDLL.Properties.Resources.delete;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnOk.FlatAppearance.BorderSize = 2;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Image = global::CashierDLL.Properties.Resources.Yes1;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.TabStop = false;
            // 
            // frmCustodyDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gridCustody);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustodyDetails";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmCustodyDetails_Load);
            this.Shown += new System.EventHandler(this.frmCustodyDetails_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCustodyDetails_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmCustodyDetails_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCustody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
