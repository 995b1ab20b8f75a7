/*
 * Prepares the cashier window when it first loads. It records the design-time bounds of its
 * controls, opens the local database connection, and reads several values into form fields:
 * cashier settings, currencies, exchange rates, the user's name, the current shift, company
 * details and a notification flag. When the station settings load, it also builds the server
 * connections and checks user access and open shifts; otherwise it closes the form. Three
 * System.Timers.Timer objects are then set up: two fire every ServiceTimer minutes to start upload
 * and download threads, and one fires every two seconds to start a campaign-calculation thread. A
 * finally block maximizes the window, applies the configured colors and fonts, and calls
 * NewInvoice whether or not loading succeeded.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Data.OleDb;
using System.Net.Mail;
using System.Drawing.Printing;
using System.Timers;
using System.Net.NetworkInformation;
using ZXing;
using Newtonsoft.Json;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;


namespace CashierDLL
{
    public partial class frmCashier : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every database step sits in one outer try block, so the first query that throws skips
        /// all later ones and goes to the catch. The finally block still lays out and themes the
        /// form.
        /// </summary>
        private void frmCashier_Load(object sender, System.EventArgs e)
        {
            try
            {
                // fromInit is set before anything else and is not cleared anywhere in this method.
                fromInit = true;

                // The form size is read before the finally block maximizes the window, so
                // OriginalfrmSize holds the designer size rather than the maximized one.
                OriginalfrmSize.Width = this.Size.Width;
                OriginalfrmSize.Height = this.Size.Height;


                // Each control's bounds are copied into a Rectangle field while the form still has
                // its designer size, so these fields keep the unscaled layout.
                this.btnSerialRectangle = new Rectangle(this.btnSerial.Location.X, this.btnSerial.Location.Y,
                 this.btnSerial.Width, this.btnSerial.Height);
                this.btnTransTypeRectangle = new Rectangle(this.btnTransType.Location.X, this.btnTransType.Location.Y,
                 this.btnTransType.Width, this.btnTransType.Height);
                this.btnBatchRectangle = new Rectangle(this.btnBatch.Location.X, this.btnBatch.Location.Y,
                 this.btnBatch.Width, this.btnBatch.Height);
                this.btnDateRectangle = new Rectangle(this.btnDate.Location.X, this.btnDate.Location.Y,
                 this.btnDate.Width, this.btnDate.Height);
                this.btnNetForPaylblRectangle = new Rectangle(this.btnNetForPaylbl.Location.X, this.btnNetForPaylbl.Location.Y,
                 this.btnNetForPaylbl.Width, this.btnNetForPaylbl.Height);
                this.btnNetRectangle = new Rectangle(this.btnNet.Location.X, this.btnNet.Location.Y,
                 this.btnNet.Width, this.btnNet.Height);

                // The field name and the control differ here: dtgridMainRectangle takes the bounds
                // of gridData.
                this.dtgridMainRectangle = new Rectangle(this.gridData.Location.X, this.gridData.Location.Y,
                    this.gridData.Width, this.gridData.Height);
                this.panel3Rectangle = new Rectangle(this.panel3.Location.X, this.panel3.Location.Y,
                    this.panel3.Width, this.panel3.Height);

                this.btnCustomerRectangle = new Rectangle(this.btnCustomer.Location.X, this.btnCustomer.Location.Y,
                 this.btnCustomer.Width, this.btnCustomer.Height);
                this.btnSalesmanRectangle = new Rectangle(this.btnSalesman.Location.X, this.btnSalesman.Location.Y,
                 this.btnSalesman.Width, this.btnSalesman.Height);
                this.btnBatchSearchRectangle = new Rectangle(this.btnBatchSearch.Location.X, this.btnBatchSearch.Location.Y,
                 this.btnBatchSearch.Width, this.btnBatchSearch.Height);
                this.btnDiscountRectangle = new Rectangle(this.btnDiscount.Location.X, this.btnDiscount.Location.Y,
                 this.btnDiscount.Width, this.btnDiscount.Height);
                this.btnPaymentRectangle = new Rectangle(this.btnPayment.Location.X, this.btnPayment.Location.Y,
                 this.btnPayment.Width, this.btnPayment.Height);
                this.btnChangeQntyRectangle = new Rectangle(this.btnChangeQnty.Location.X, this.btnChangeQnty.Location.Y,
                 this.btnChangeQnty.Width, this.btnChangeQnty.Height);
                this.btnDotRectangle = new Rectangle(this.btnDot.Location.X, this.btnDot.Location.Y,
                 this.btnDot.Width, this.btnDot.Height);
                this.btnZeroRectangle = new Rectangle(this.btnZero.Location.X, this.btnZero.Location.Y,
                 this.btnZero.Width, this.btnZero.Height);


                this.btnOneRectangle = new Rectangle(this.btnOne.Location.X, this.btnOne.Location.Y,
                 this.btnOne.Width, this.btnOne.Height);
                this.btnTwoRectangle = new Rectangle(this.btnTwo.Location.X, this.btnTwo.Location.Y,
                 this.btnTwo.Width, this.btnTwo.Height);
                this.btnThreeRectangle = new Rectangle(this.btnThree.Location.X, this.btnThree.Location.Y,
                 this.btnThree.Width, this.btnThree.Height);
                this.btnFourRectangle = new Rectangle(this.btnFour.Location.X, this.btnFour.Location.Y,
                 this.btnFour.Width, this.btnFour.Height);
                this.btnFiveRectangle = new Rectangle(this.btnFive.Location.X, this.btnFive.Location.Y,
                 this.btnFive.Width, this.btnFive.Height);
                this.btnSixRectangle = new Rectangle(this.btnSix.Location.X, this.btnSix.Location.Y,
                 this.btnSix.Width, this.btnSix.Height);
                this.btnSevenRectangle = new Rectangle(this.btnSeven.Location.X, this.btnSeven.Location.Y,
                 this.btnSeven.Width, this.btnSeven.Height);
                this.btnEightRectangle = new Rectangle(this.btnEight.Location.X, this.btnEight.Location.Y,
                 this.btnEight.Width, this.btnEight.Height);
                this.btnNineRectangle = new Rectangle(this.btnNine.Location.X, this.btnNine.Location.Y,
                 this.btnNine.Width, this.btnNine.Height);
                this.btnBackSpaceRectangle = new Rectangle(this.btnBackSpace.Location.X, this.btnBackSpace.Location.Y,
                 this.btnBackSpace.Width, this.btnBackSpace.Height);

                this.button24Rectangle = new Rectangle(this.button24.Location.X, this.button24.Location.Y,
                 this.button24.Width, this.button24.Height);
                this.button27Rectangle = new Rectangle(this.button27.Location.X, this.button27.Location.Y,
                 this.button27.Width, this.button27.Height);
                this.panel4Rectangle = new Rectangle(this.panel4.Location.X, this.panel4.Location.Y,
                 this.panel4.Width, this.panel4.Height);
                this.MStockpnlRectangle = new Rectangle(this.MStockpnl.Location.X, this.MStockpnl.Location.Y,
                 this.MStockpnl.Width, this.MStockpnl.Height);
                // SearchpnlRectangle takes the bounds of panel8, not of a control named after it.
                this.SearchpnlRectangle = new Rectangle(this.panel8.Location.X, this.panel8.Location.Y,
                 this.panel8.Width, this.panel8.Height);

                this.panel5Rectangle = new Rectangle(this.panel5.Location.X, this.panel5.Location.Y,
                this.panel5.Width, this.panel5.Height);
                this.panel6Rectangle = new Rectangle(this.panel6.Location.X, this.panel6.Location.Y,
                this.panel6.Width, this.panel6.Height);
                this.panel7Rectangle = new Rectangle(this.panel7.Location.X, this.panel7.Location.Y,
                this.panel7.Width, this.panel7.Height);
                this.btnCustodyRectangle = new Rectangle(this.btnCustody.Location.X, this.btnCustody.Location.Y,
                this.btnCustody.Width, this.btnCustody.Height);



                this.txtChangeQntyRectangle = new Rectangle(this.txtChangeQnty.Location.X, this.txtChangeQnty.Location.Y,
                this.txtChangeQnty.Width, this.txtChangeQnty.Height);

                this.btnColapseRectangle = new Rectangle(this.btnColapse.Location.X, this.btnColapse.Location.Y,
                this.btnColapse.Width, this.btnColapse.Height);

                this.lblTotalRectangle = new Rectangle(this.lblTotal.Location.X, this.lblTotal.Location.Y,
                this.lblTotal.Width, this.lblTotal.Height);
                // TotalRectangle, BatchDisRectangle, ItemsDisRectangle and NetAmountRectangle hold
                // the btn-prefixed controls, while the lbl-prefixed fields hold the matching
                // labels.
                this.TotalRectangle = new Rectangle(this.btnTotal.Location.X, this.btnTotal.Location.Y,
                this.btnTotal.Width, this.btnTotal.Height);

                this.lblBatchDisRectangle = new Rectangle(this.lblBatchDis.Location.X, this.lblBatchDis.Location.Y,
                this.lblBatchDis.Width, this.lblBatchDis.Height);
                this.BatchDisRectangle = new Rectangle(this.btnBatchDis.Location.X, this.btnBatchDis.Location.Y,
                this.btnBatchDis.Width, this.btnBatchDis.Height);

                this.lblItemsDisRectangle = new Rectangle(this.lblItemsDis.Location.X, this.lblItemsDis.Location.Y,
                this.lblItemsDis.Width, this.lblItemsDis.Height);

                this.lblCampDiscRectangle = new Rectangle(this.lblCampDisc.Location.X, this.lblCampDisc.Location.Y,
                this.lblCampDisc.Width, this.lblCampDisc.Height);
                this.btnCampDiscRectangle = new Rectangle(this.btnCampDisc.Location.X, this.btnCampDisc.Location.Y,
                this.btnCampDisc.Width, this.btnCampDisc.Height);
                this.ItemsDisRectangle = new Rectangle(this.btnItemsDis.Location.X, this.btnItemsDis.Location.Y,
                this.btnItemsDis.Width, this.btnItemsDis.Height);

                this.lblNetRectangle = new Rectangle(this.lblNet.Location.X, this.lblNet.Location.Y,
                this.lblNet.Width, this.lblNet.Height);
                this.NetAmountRectangle = new Rectangle(this.btnNetAmount.Location.X, this.btnNetAmount.Location.Y,
                this.btnNetAmount.Width, this.btnNetAmount.Height);
                this.SplitContainerRectangle = new Rectangle(this.splitContainer1.Location.X, this.splitContainer1.Location.Y,
                this.splitContainer1.Width, this.splitContainer1.Height);

                this.btnShortcutsRectangle = new Rectangle(this.btnShortcuts.Location.X, this.btnShortcuts.Location.Y,
                this.btnShortcuts.Width, this.btnShortcuts.Height);
                this.btnNotificationsRectangle = new Rectangle(this.btnNotifications.Location.X, this.btnNotifications.Location.Y,
                this.btnNotifications.Width, this.btnNotifications.Height);
                this.btnMaximizeRectangle = new Rectangle(this.btnMaximize.Location.X, this.btnMaximize.Location.Y,
                this.btnMaximize.Width, this.btnMaximize.Height);

                this.btnRefreshRectangle = new Rectangle(this.btnRefresh.Location.X, this.btnRefresh.Location.Y,
                this.btnRefresh.Width, this.btnRefresh.Height);

                this.btnSearchRectangle = new Rectangle(this.btnSearch.Location.X, this.btnSearch.Location.Y,
                this.btnSearch.Width, this.btnSearch.Height);

                // A hyphen and the year from the local clock are appended to the label's designer
                // text before its bounds are captured.
                string tmp = this.lblCopyRights.Text;
                tmp = tmp + " - " + DateTime.Now.Year;
                this.lblCopyRights.Text = tmp;
                this.lblCopyRightsRectangle = new Rectangle(this.lblCopyRights.Location.X, this.lblCopyRights.Location.Y,
              this.lblCopyRights.Width, this.lblCopyRights.Height);


                // One connection string, built from the trimmed Utility.DBName and
                // Utility.ServerName, serves three connections. Only con is opened here, and every
                // query in this method runs on it.
                tmp = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";

                con = new OleDbConnection(tmp);
                conDownload = new OleDbConnection(tmp);
                conUpload = new OleDbConnection(tmp);
                con.Open();
                int pos = 0;

                // Reads up to five settings rows of TypeFile 500 in one query and routes each row
                // to a field by its Pos value.
                tmp = "select Names,Status,Pos,dbl from multifl where TypeFile=500 and pos in (237,293,151,152,153)";
                using (OleDbCommand cmd = new OleDbCommand(tmp, con))
                {
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        // A Pos that doesn't parse becomes 0 and matches no branch, so that row is
                        // ignored. A missing row leaves its field unchanged, and if a Pos repeats,
                        // the last row read wins. Pos 293 reads the Status column (index 1), and
                        // non-numeric text there sets Send_SMS to 0. The other positions take the
                        // Names column (index 0).
                        int.TryParse(dr["Pos"].ToString(), out pos);
                        if (pos == 237) CashierCurr = dr[0].ToString();
                        else if (pos == 293) int.TryParse(dr[1].ToString(), out Send_SMS);
                        else if (pos == 151) DataBaseName = dr[0].ToString();
                        else if (pos == 152) UserName = dr[0].ToString();
                        else if (pos == 153) Password = dr[0].ToString();
                    }
                    dr.Close();
                }

                // Looks up the position of the cashier's currency, sending an empty string when
                // CashierCurr is null. With no matching row, CashierCurrPos keeps its earlier
                // value. A pos that isn't an integer makes Int32.Parse throw into the outer catch.
                tmp = "select pos from currency where Curr=?";
                using (OleDbCommand cmd = new OleDbCommand(tmp, con))
                {
                    cmd.Parameters.AddWithValue("?", CashierCurr ?? "");
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        CashierCurrPos = Int32.Parse(dr[0].ToString());
                    }
                    dr.Close();
                }

                // Only the first row is read, so Base_Curr becomes the currency with the lowest
                // pos. If the currency table is empty, Base_Curr stays unchanged.
                tmp = "select curr from currency order by pos";
                using (OleDbCommand cmd = new OleDbCommand(tmp, con))
                {
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        Base_Curr = dr[0].ToString();
                    }
                    dr.Close();
                }


                // LoadStationVars decides this whole branch. On false the form is closed, and no
                // server connections, rates or access checks are set up. Close does not leave this
                // method, so the timer setup and the queries after the if-else still run.
                if (LoadStationVars())
                {
                    // ServiceTimer is used below as a number of minutes and is raised to at least
                    // 10 here. For example, 3 becomes 10, giving a 600000 ms interval. This lower
                    // bound is applied only on this branch.
                    if (ServiceTimer < 10) ServiceTimer = 10;
                    // The server connection string uses ServerDB and ServerIP as they are, without
                    // trimming. con2 and con3 are created here but not opened.
                    tmp = "Provider=PervasiveOLEDB;Data Source=" + ServerDB + "; Location=" + ServerIP + ";User ID=<db-user>;Password=<db-password>";

                    con2 = new OleDbConnection(tmp);
                    con3 = new OleDbConnection(tmp);
                    int i = 0;

                    // The first five rates default to 1, so a currency with no rate row, or a slot
                    // with no currency, keeps a rate of 1.
                    for (int k = 0; k < 5; k++)
                    {
                        paymentRates[k] = 1;
                    }
                    // Top 5 ordered by Pos keeps i between 0 and 4, which matches the five slots
                    // set above. For each currency, the inner query reads the first row of rates
                    // ordered by date descending, which is the most recent rate.
                    tmp = "select Top 5 curr from currency  order by Pos";
                    using (OleDbCommand cmd = new OleDbCommand(tmp, con))
                    {
                        OleDbDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            curr[i] = dr[0].ToString();
                            tmp = "select Rate from rates where currency=? order by date desc";
                            using (OleDbCommand cmd2 = new OleDbCommand(tmp, con))
                            {
                                cmd2.Parameters.AddWithValue("?", curr[i]);
                                OleDbDataReader dr2 = cmd2.ExecuteReader();
                                if (dr2.Read())
                                {
                                    // double.Parse follows the current culture, and text it can't
                                    // parse throws into the outer catch. Example: with currencies
                                    // at pos 1 and 2, where only the second has rates 3.5 (older)
                                    // and 3.75 (newer), paymentRates becomes 1, 3.75, 1, 1, 1.
                                    paymentRates[i] = double.Parse(dr2[0].ToString());
                                }
                                dr2.Close();
                            }
                            i++;
                        }
                        dr.Close();
                    }


                    Utility.LoadUserSetup();

                    // A failed access load only shows a fixed message, and loading continues.
                    if (!LoadUserAccess())
                    {
                        System.Windows.Forms.MessageBox.Show("لم يتم صلاحيات المستخدم يرجى مراجعة ملف الأخطاء");
                    }
                    // A false result from CheckOpenShifts closes the form, but the statements
                    // after this branch still execute.
                    if (!CheckOpenShifts()) this.Close();
                }
                else this.Close();

                // Timer setup has its own empty catch, so an exception here never reaches the
                // outer catch, and loading continues with the user, shift and company queries.
                try
                {

                    timeDelay = new System.Timers.Timer();
                    timeDelay.Elapsed += new System.Timers.ElapsedEventHandler(WorkProcess);

                    // Interval is in milliseconds, so 60000 * ServiceTimer equals ServiceTimer
                    // minutes; 10 gives 600000. Interval must be above zero, and values above
                    // 35791 overflow int into a negative number. In either case the setter throws,
                    // the inner catch swallows the exception, and the download and campaign timers
                    // are never created.
                    timeDelay.Interval = 60000 * ServiceTimer;
                    // Enabled starts the timer, and it keeps firing repeatedly because AutoReset
                    // is left at its default of true.
                    timeDelay.Enabled = true;

                    timeDelayDownload = new System.Timers.Timer();
                    timeDelayDownload.Elapsed += new System.Timers.ElapsedEventHandler(WorkProcessDownload);
                    // The download timer has the same interval and starts at almost the same
                    // moment, so upload and download ticks arrive roughly together.
                    timeDelayDownload.Interval = 60000 * ServiceTimer;
                    timeDelayDownload.Enabled = true;

                    timeDelayCampaigns = new System.Timers.Timer();
                    timeDelayCampaigns.Elapsed += new System.Timers.ElapsedEventHandler(WorkProcessCampaigns);
                    // Campaign recalculation ticks every 2000 ms, independent of ServiceTimer.
                    timeDelayCampaigns.Interval = 2000;
                    timeDelayCampaigns.Enabled = true;
                }
                catch
                { }

                // The user's name from Pusers for Utility.UserId replaces btnUser's text. With no
                // matching row, the designer text stays.
                tmp = "select Name from Pusers where ID=" + Utility.UserId.ToString();
                using (OleDbCommand cmd = new OleDbCommand(tmp, con))
                {
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        this.btnUser.Text = dr[0].ToString();
                    }
                    dr.Close();
                }

                // Reads the counter row of the current shift, selected by ShiftSerial.
                tmp = "select * from CSHCOUNT where serial=" + ShiftSerial.ToString();

                using (OleDbCommand cmd = new OleDbCommand(tmp, con))
                {
                    OleDbDataReader dr = cmd.ExecuteReader();

                    if (dr.Read())
                    {
                        // OtherVch joins serial, User_id, id and Book with no separators, then
                        // keeps only the first 40 characters. Example: serial 12, User_id 3, id 7
                        // and Book B1 give 1237B1, six characters, kept whole. A 45-character join
                        // keeps characters 0 to 39. With no row, OtherVch keeps its earlier value.
                        OtherVch = dr["serial"].ToString()
                            + dr["User_id"].ToString()
                            + dr["id"].ToString()
                            + dr["Book"].ToString();

                        int j = OtherVch.Length;
                        if (j > 40) OtherVch = OtherVch.Substring(0, 40);
                    }
                }
                // Company name, address and VAT registration come from the PSetup row with
                // setupnum 0 and vchtype -1. If that row is missing, the three fields keep their
                // earlier values.
                tmp = "select Co_name_a,co_addr_a,VatReg from PSetup where setupnum = 0 and vchtype = -1";
                using (OleDbCommand cmd = new OleDbCommand(tmp, con))
                {
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        CompanyName = dr["Co_name_a"].ToString();
                        CompanyAddress = dr["co_addr_a"].ToString();
                        VatReg = dr["VatReg"].ToString();
                    }
                }

                // Any row of TypeFile 1500 turns the notifications button dark orange. This runs
                // before the finally block, so when DefaultColors is 0 and Utility.Colors[2] is
                // above 0, the theme color set there replaces the orange.
                tmp = "select * from  multifl where TypeFile=1500";
                using (OleDbCommand cmd = new OleDbCommand(tmp, con))
                {
                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        this.btnNotifications.BackColor = System.Drawing.Color.DarkOrange;
                    }
                    dr.Close();
                }

            }
            catch (Exception ex)
            {
                // The full exception text goes to the log, the user sees a fixed message, and the
                // form is closed. The finally block still runs afterwards.
                Utility.WriteLog(ex.ToString());
                System.Windows.Forms.MessageBox.Show("لم تتم عملية الاتصال بقاعدة البيانات يرجى التأكد من الاعدادات ");
                this.Close();
            }
            finally
            {

                // MaximizedBounds is set to the working area of the screen that holds the form,
                // which excludes the taskbar, before the window is maximized into it.
                this.MaximizedBounds = Screen.FromHandle(this.Handle).WorkingArea;
                this.WindowState = FormWindowState.Maximized;

                // Theme colors apply only when DefaultColors is 0. Each Utility.Colors entry is
                // read as a packed integer with red in the low byte, green in the next byte and
                // blue in the third.
                if (DefaultColors == 0)
                {
                    int R = 0;
                    int G = 0;
                    int B = 0;
                    if (Utility.Colors[1] > 0)
                    {
                        // Example: 0x00FF8040 gives R = 0x40 (64), G = 0x80 (128) and B = 0xFF
                        // (255). Entry 1 colors the header panels and header buttons. It is
                        // skipped when 0 or less, so those controls then keep their designer
                        // colors.
                        R = Convert.ToInt32(Utility.Colors[1]) & 0x0000ff;
                        G = (Convert.ToInt32(Utility.Colors[1]) >> 8) & 0x0000ff;
                        B = (Convert.ToInt32(Utility.Colors[1]) >> 16) & 0x0000ff;
                        this.panel3.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        this.panel4.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        this.MStockpnl.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        this.btnSerial.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        this.btnBatch.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        this.btnNetForPaylbl.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        this.btnTransType.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        this.btnDate.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        this.btnNet.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        this.btnSearch.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                    }
                    if (Utility.Colors[2] > 0)
                    {
                        // Entry 2 colors panel1 and the action, function and keypad buttons, again
                        // only when it is above 0. btnBackSpace is assigned twice in this block
                        // with the same value.
                        R = Convert.ToInt32(Utility.Colors[2]) & 0x0000ff;
                        G = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0x0000ff;
                        B = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 0x0000ff;
                        this.panel1.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        this.btnBackSpace.BackColor = Color.FromArgb(R, G, B);
                        this.New.BackColor = Color.FromArgb(R, G, B);
                        this.btnSave.BackColor = Color.FromArgb(R, G, B);
                        this.btnPrint.BackColor = Color.FromArgb(R, G, B);
                        this.btnSaveAndPrint.BackColor = Color.FromArgb(R, G, B);
                        this.button4.BackColor = Color.FromArgb(R, G, B);
                        this.btnFreeze.BackColor = Color.FromArgb(R, G, B);
                        this.btnSearchFreezed.BackColor = Color.FromArgb(R, G, B);
                        this.btnPrevious.BackColor = Color.FromArgb(R, G, B);
                        this.btnNext.BackColor = Color.FromArgb(R, G, B);
                        this.button7.BackColor = Color.FromArgb(R, G, B);
                        this.btnUser.BackColor = Color.FromArgb(R, G, B);
                        this.btnColapse.BackColor = Color.FromArgb(R, G, B);
                        this.btnChangeQnty.BackColor = Color.FromArgb(R, G, B);
                        this.btnCustomer.BackColor = Color.FromArgb(R, G, B);
                        this.btnPayment.BackColor = Color.FromArgb(R, G, B);
                        this.btnSalesman.BackColor = Color.FromArgb(R, G, B);
                        this.btnDiscount.BackColor = Color.FromArgb(R, G, B);
                        this.btnBatchSearch.BackColor = Color.FromArgb(R, G, B);
                        this.btnCustody.BackColor = Color.FromArgb(R, G, B);
                        this.button27.BackColor = Color.FromArgb(R, G, B);
                        this.btnBackSpace.BackColor = Color.FromArgb(R, G, B);
                        this.btnThree.BackColor = Color.FromArgb(R, G, B);
                        this.btnTwo.BackColor = Color.FromArgb(R, G, B);
                        this.btnOne.BackColor = Color.FromArgb(R, G, B);
                        this.btnFour.BackColor = Color.FromArgb(R, G, B);
                        this.btnFive.BackColor = Color.FromArgb(R, G, B);
                        this.btnSix.BackColor = Color.FromArgb(R, G, B);
                        this.btnSeven.BackColor = Color.FromArgb(R, G, B);
                        this.btnEight.BackColor = Color.FromArgb(R, G, B);
                        this.btnNine.BackColor = Color.FromArgb(R, G, B);
                        this.button24.BackColor = Color.FromArgb(R, G, B);
                        this.btnZero.BackColor = Color.FromArgb(R, G, B);
                        this.btnDot.BackColor = Color.FromArgb(R, G, B);
                        this.btnRefresh.BackColor = Color.FromArgb(R, G, B);
                        this.btnMaximize.BackColor = Color.FromArgb(R, G, B);
                        this.btnNotifications.BackColor = Color.FromArgb(R, G, B);
                        this.btnShortcuts.BackColor = Color.FromArgb(R, G, B);
                    }



                    // Entry 0 is the text color and is applied without any check, so a value of 0
                    // makes the text on these buttons black.
                    R = Convert.ToInt32(Utility.Colors[0]) & 0x0000ff;
                    G = (Convert.ToInt32(Utility.Colors[0]) >> 8) & 0x0000ff;
                    B = (Convert.ToInt32(Utility.Colors[0]) >> 16) & 0x0000ff;

                    this.btnBackSpace.ForeColor = Color.FromArgb(R, G, B);
                    this.New.ForeColor = Color.FromArgb(R, G, B);
                    this.btnSave.ForeColor = Color.FromArgb(R, G, B);
                    this.btnPrint.ForeColor = Color.FromArgb(R, G, B);
                    this.btnSaveAndPrint.ForeColor = Color.FromArgb(R, G, B);
                    this.button4.ForeColor = Color.FromArgb(R, G, B);
                    this.btnFreeze.ForeColor = Color.FromArgb(R, G, B);
                    this.btnSearchFreezed.ForeColor = Color.FromArgb(R, G, B);
                    this.btnPrevious.ForeColor = Color.FromArgb(R, G, B);
                    this.btnNext.ForeColor = Color.FromArgb(R, G, B);
                    this.button7.ForeColor = Color.FromArgb(R, G, B);
                    this.btnUser.ForeColor = Color.FromArgb(R, G, B);
                    this.btnColapse.ForeColor = Color.FromArgb(R, G, B);
                    this.btnChangeQnty.ForeColor = Color.FromArgb(R, G, B);
                    this.btnCustomer.ForeColor = Color.FromArgb(R, G, B);
                    this.btnPayment.ForeColor = Color.FromArgb(R, G, B);
                    this.btnSalesman.ForeColor = Color.FromArgb(R, G, B);
                    this.btnDiscount.ForeColor = Color.FromArgb(R, G, B);
                    this.btnBatchSearch.ForeColor = Color.FromArgb(R, G, B);
                    this.btnCustody.ForeColor = Color.FromArgb(R, G, B);
                    this.button27.ForeColor = Color.FromArgb(R, G, B);
                    this.btnBackSpace.ForeColor = Color.FromArgb(R, G, B);
                    this.btnThree.ForeColor = Color.FromArgb(R, G, B);
                    this.btnTwo.ForeColor = Color.FromArgb(R, G, B);
                    this.btnOne.ForeColor = Color.FromArgb(R, G, B);
                    this.btnFour.ForeColor = Color.FromArgb(R, G, B);
                    this.btnFive.ForeColor = Color.FromArgb(R, G, B);
                    this.btnSix.ForeColor = Color.FromArgb(R, G, B);
                    this.btnSeven.ForeColor = Color.FromArgb(R, G, B);
                    this.btnEight.ForeColor = Color.FromArgb(R, G, B);
                    this.btnNine.ForeColor = Color.FromArgb(R, G, B);
                    this.button24.ForeColor = Color.FromArgb(R, G, B);
                    this.btnZero.ForeColor = Color.FromArgb(R, G, B);
                    this.btnDot.ForeColor = Color.FromArgb(R, G, B);
                    this.btnRefresh.ForeColor = Color.FromArgb(R, G, B);
                    this.btnMaximize.ForeColor = Color.FromArgb(R, G, B);
                    this.btnNotifications.ForeColor = Color.FromArgb(R, G, B);
                    this.btnShortcuts.ForeColor = Color.FromArgb(R, G, B);

                }

                // Fonts change only when DefaultFontStyle is above 0. A DefaultFontSize outside 0
                // to 15 is reset to 5, and then 5 is added, so the base size runs from 5 to 20
                // points. For example, 7 gives 12, and 20 is reset to 5 and gives 10.
                if (DefaultFontStyle > 0)
                {
                    string f_name = "";
                    if (DefaultFontSize < 0 || DefaultFontSize > 15) DefaultFontSize = 5;
                    int f_size = DefaultFontSize + 5;
                    // Styles 1 to 4 each choose a font family, and any higher value leaves f_name
                    // empty.
                    if (DefaultFontStyle == 1) f_name = "Times New Roman";
                    else if (DefaultFontStyle == 2) f_name = "Arial";
                    else if (DefaultFontStyle == 3) f_name = "Simplified Arabic";
                    else if (DefaultFontStyle == 4) f_name = "Traditional Arabic";
                    // This first bold font goes to the top row of action buttons and btnUser.
                    System.Drawing.Font MyFont = new
                    System.Drawing.Font(f_name, f_size, System.Drawing.FontStyle.Bold);
                    this.btnBackSpace.Font = MyFont;
                    this.New.Font = MyFont;
                    this.btnSave.Font = MyFont;
                    this.btnPrint.Font = MyFont;
                    this.btnSaveAndPrint.Font = MyFont;
                    this.button4.Font = MyFont;
                    this.btnFreeze.Font = MyFont;
                    this.btnSearchFreezed.Font = MyFont;
                    this.btnPrevious.Font = MyFont;
                    this.btnNext.Font = MyFont;
                    this.button7.Font = MyFont;
                    this.btnUser.Font = MyFont;



                    // The header, label, function and keypad group gets a bold font 2 points
                    // larger. btnBackSpace appears in both groups, so it ends up with this larger
                    // font.
                    MyFont = new System.Drawing.Font(f_name, f_size + 2, System.Drawing.FontStyle.Bold);
                    this.btnSerial.Font = MyFont;
                    this.btnBatch.Font = MyFont;
                    this.btnTransType.Font = MyFont;
                    this.btnDate.Font = MyFont;
                    this.lblBatchDis.Font = MyFont;
                    this.lblTotal.Font = MyFont;
                    this.lblItemsDis.Font = MyFont;
                    this.lblCampDisc.Font = MyFont;
                    this.btnColapse.Font = MyFont;
                    this.btnChangeQnty.Font = MyFont;
                    this.btnCustomer.Font = MyFont;
                    this.btnPayment.Font = MyFont;
                    this.btnSalesman.Font = MyFont;
                    this.btnDiscount.Font = MyFont;
                    this.btnBatchSearch.Font = MyFont;
                    this.btnCustody.Font = MyFont;
                    this.button27.Font = MyFont;
                    this.btnBackSpace.Font = MyFont;
                    this.btnFour.Font = MyFont;
                    this.btnThree.Font = MyFont;
                    this.btnTwo.Font = MyFont;
                    this.btnOne.Font = MyFont;
                    this.btnFive.Font = MyFont;
                    this.btnSix.Font = MyFont;
                    this.btnSeven.Font = MyFont;
                    this.btnEight.Font = MyFont;
                    this.btnNine.Font = MyFont;
                    this.button24.Font = MyFont;
                    this.btnZero.Font = MyFont;
                    this.btnDot.Font = MyFont;
                    this.btnRefresh.Font = MyFont;
                    this.btnMaximize.Font = MyFont;
                    this.btnNotifications.Font = MyFont;
                    this.btnShortcuts.Font = MyFont;

                }
                // When the MAIN_M module exists, the refresh button is hidden. In the same case
                // the upload and download timer handlers below return without starting threads.
                if (Utility.ModuleExists(Utility.MAIN_M))
                {
                    this.btnRefresh.Visible = false;
                }

                // NewInvoice is the last step and runs on every path through this method,
                // including after a failed load or a Close call.
                NewInvoice();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread every 2 seconds. It starts a thread for
        /// CalculateCampaignsNew and stores it in the thread field.
        /// </summary>
        public void WorkProcessCampaigns(object sender, ElapsedEventArgs e)
        {
            ThreadStart starter = new ThreadStart(CalculateCampaignsNew);
            // Each tick overwrites the thread field with a new thread, and nothing here waits for
            // the previous one. The field therefore refers only to the most recently started
            // calculation.
            thread = new Thread(starter);
            thread.Start();

        }

        /// <summary>
        /// Upload handler that fires every ServiceTimer minutes on a thread-pool thread. Unless
        /// MAIN_M exists, it starts SendDataToServer on a new thread that is held only in a local
        /// variable.
        /// </summary>
        public void WorkProcess(object sender, ElapsedEventArgs e)
        {
            if (Utility.ModuleExists(Utility.MAIN_M)) return;

            ThreadStart starter = new ThreadStart(SendDataToServer);
            Thread thread = new Thread(starter);
            thread.Start();
        }

        /// <summary>
        /// Download handler with the same schedule and the same MAIN_M check. It starts
        /// DownladFromServer on its own thread, so an upload and a download can run at the same
        /// time.
        /// </summary>
        public void WorkProcessDownload(object sender, ElapsedEventArgs e)
        {
            if (Utility.ModuleExists(Utility.MAIN_M)) return;

            ThreadStart starter = new ThreadStart(DownladFromServer);
            Thread thread = new Thread(starter);
            thread.Start();
        }
    }
}
