/*
 * Part of the cashier sales form: a large set of shared state fields plus the code that reprints a
 * saved invoice on a receipt printer. The Print button first checks that the grid has rows and
 * that the invoice has been saved. It then either asks whether to save pending edits, or checks
 * access and calls PrintBatch with printing forced on. PrintBatch opens the shared OleDb
 * connection, may open the cash drawer, loads the invoice lines through getBatch, and prints
 * copies through a PrintDocument whose page handler is batchPaint, optionally followed by one copy
 * without prices. Shared flags such as Printbatch, FromF1, isFreezeInvoice, Drawer and WitoutPrice
 * decide which of these steps run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Timers;
using System.Drawing.Printing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CashierDLL
{
    public partial class frmCashier : Form
    {
        #region Private Fields
        /// <summary>
        /// Connection used by getBatch; PrintBatch opens it when it is closed and does not close it
        /// again, so it stays open after printing.
        /// </summary>
        private OleDbConnection con = null;
        private OleDbConnection conDownload = null;
        private OleDbConnection conUpload = null;
        private OleDbConnection con2 = null;
        private OleDbConnection con3 = null;
        private System.Timers.Timer timeDelay;
        private System.Timers.Timer timeDelayDownload;
        private System.Timers.Timer timeDelayCampaigns;
        /// <summary>
        /// Read by btnPrint_Click: when true, the user is asked whether to save instead of the
        /// invoice being reprinted directly.
        /// </summary>
        private bool changed = false;
        private bool fromInit = false;
        /// <summary>
        /// When this is 0, btnPrint_Click refuses to print and shows a message asking for the
        /// invoice to be saved first.
        /// </summary>
        private int batchOpr = 0;
        private DateTime LastTimeThreadTimer;
        private Thread thread = null;
        private int IsExecuted = 0;
        private string[] curr = new string[5];
        private Size OriginalfrmSize;
        private Size Panel4Size;
        private Size Panel5Size;
        private bool _grid_list_cellEndEdit = false;
        private bool alreadyResized = false;
        double batchDiscountAmount = 0;
        double batchDiscountAmountOld = 0;
        double CampTotalDiscount = 0;
        double CustomerDiscAmount = 0;
        double CustomerDiscAmountOld = 0;
        string discountNo = "00000000";

        #region Rectangle Private Region
        private Rectangle btnSerialRectangle;
        private Rectangle btnTransTypeRectangle;
        private Rectangle btnBatchRectangle;
        private Rectangle btnDateRectangle;
        private Rectangle btnNetForPaylblRectangle;
        private Rectangle btnNetRectangle;
        private Rectangle dtgridMainRectangle;
        private Rectangle panel3Rectangle;

        private Rectangle btnCustomerRectangle;
        private Rectangle btnSalesmanRectangle;
        private Rectangle btnBatchSearchRectangle;
        private Rectangle btnDiscountRectangle;
        private Rectangle btnPaymentRectangle;
        private Rectangle btnChangeQntyRectangle;
        private Rectangle btnBackSpaceRectangle;
        private Rectangle btnOneRectangle;
        private Rectangle btnTwoRectangle;
        private Rectangle btnThreeRectangle;
        private Rectangle btnFourRectangle;
        private Rectangle btnColapseRectangle;
        private Rectangle btnFiveRectangle;
        private Rectangle btnSixRectangle;
        private Rectangle btnSevenRectangle;
        private Rectangle btnEightRectangle;
        private Rectangle btnNineRectangle;
        private Rectangle btnZeroRectangle;
        private Rectangle btnDotRectangle;
        private Rectangle button24Rectangle;
        private Rectangle button27Rectangle;
        private Rectangle panel4Rectangle;
        private Rectangle MStockpnlRectangle;
        private Rectangle panel5Rectangle;
        private Rectangle panel6Rectangle;
        private Rectangle panel7Rectangle;
        private Rectangle btnCustodyRectangle;
        private Rectangle txtChangeQntyRectangle;
        private Rectangle lblTotalRectangle;
        private Rectangle TotalRectangle;
        private Rectangle lblBatchDisRectangle;
        private Rectangle BatchDisRectangle;
        private Rectangle lblItemsDisRectangle;
        private Rectangle lblCampDiscRectangle;
        private Rectangle btnCampDiscRectangle;
        private Rectangle ItemsDisRectangle;
        private Rectangle lblNetRectangle;
        private Rectangle NetAmountRectangle;
        private Rectangle SplitContainerRectangle;
        private Rectangle btnShortcutsRectangle;
        private Rectangle btnNotificationsRectangle;
        private Rectangle btnMaximizeRectangle;
        private Rectangle btnRefreshRectangle;
        private Rectangle lblCopyRightsRectangle;
        private Rectangle btnSearchRectangle;
        private Rectangle SearchpnlRectangle;
        #endregion

        /// <summary>
        /// Batch key that PrintBatch passes to getBatch to load the invoice being printed.
        /// </summary>
        private string newBatch = "";
        private string oldBarcode = "";
        private double oldQnty = 0;
        private double oldDiscount = 0;
        private int paymentType = 0;
        private int transType = 0;
        private string Datapath = "";
        private string father = "";
        private int priceClass = 0;
        private int priceClassBackup = 0;
        private double PosPoints = 0;
        private double CustDiscountPer = 0;
        #endregion
        private int ServiceTimer = 10;
        private int AboveTime = 5;

        #region Private Fields Second Region
        private int DeleteBatchs = 0;
        private int StockDiscountType = 0;
        private int FreezedInv = 0;

        private int displayStockDiscount = 0;
        private int displayTotDiscount = 0;
        private int allowItemDiscount = 0;

        private bool CalculateCampaignsInProgress = false;
        private bool RecalculateBatchInProgress = false;
        private bool MustCalculateCampaigns = false;
        private int UseNewNumbering = 0;
        /// <summary>
        /// When 1, PrintBatch prints one extra copy after the normal copies, with WitoutPrice
        /// raised for that copy only.
        /// </summary>
        private int PrintAnotherInvWithoutPrice = 0;
        private long FreezedSerial = -1;
        /// <summary>
        /// Only the value 1 lets PrintBatch call openDreawer.
        /// </summary>
        private int Drawer = 0;
        /// <summary>
        /// When true, PrintBatch returns before any printing, after the drawer step has had its
        /// chance to run.
        /// </summary>
        private bool FromF1 = false;
        public bool FromF8 = false;
        /// <summary>
        /// When 1, PrintBatch shows a message and prints nothing, but only after the FromF1 and
        /// Printbatch checks have already passed.
        /// </summary>
        private int isFreezeInvoice = 0;
        /// <summary>
        /// A value of 0 makes PrintBatch skip printing; btnPrint_Click sets it to 1 for a manual
        /// reprint and restores the old value afterwards.
        /// </summary>
        private int Printbatch = 0;
        /// <summary>
        /// Set to 1 only while the extra copy controlled by PrintAnotherInvWithoutPrice is
        /// printing, and set back to 0 afterwards.
        /// </summary>
        private int WitoutPrice = 0;
        /// <summary>
        /// Starting count of copies in PrintBatch; a value of 0 or less prints no normal copies
        /// unless Pay_Type forces the count to 2.
        /// </summary>
        private int NumberofCopies = 0;
        private int printNetPrice = 0;
        private int NumberOfChar = 0;
        private int CashierInvLines = 0;
        private int OffsetLeftInCustody = 0;
        private int printDiscount = 0;
        #endregion
        private int InvoiceTurnStartFrom = 0;
        private int InvoicesCounterMax = 0;
        private int ZeroingDailyTurn = 0;
        private int SalesManMandatory = 0;
        /// <summary>
        /// When 1, btnPrint_Click calls ArrangeItems on a changed invoice before asking whether to
        /// save.
        /// </summary>
        private int sumItems = 0;

        #region Transaction Region
        private OleDbTransaction Transaction = null;
        private bool Abort = false;
        #endregion

        public ExpiryDateItem objExpiryDateItem = new ExpiryDateItem();
        public CampTbl objCampTbl = new CampTbl();

        private string rowExpiryDate = "1990-01-01";
        private double rowExpiryDateQnty = 1;

        // Dynamic Buttons
        List<Rectangle> _arr_dynamicRectangle = new List<Rectangle>();
        List<Button> _dynamicButton = new List<Button>();

        List<Rectangle> _arr_stockdynamicRectangle = new List<Rectangle>();
        List<Button> _stockdynamicButton = new List<Button>();

        private int OldPanel5Width = 0;

        private string Buffer = "";

        // Printing 
        private PrintDocument pdoc = null;
        private int Offset = 0;
        private int TotalHeight = 0;

        private OleDbTransaction ClientDownloadTransaction = null;
        private OleDbTransaction ServerDownloadTransaction = null;
        private OleDbCommand ClientDownloadCommand = new OleDbCommand();
        private OleDbCommand ServerDownloadCommand = new OleDbCommand();
        private OleDbCommand cmmdDownload = new OleDbCommand();
        private bool ClientDownloadAbort = false;
        private bool ServerDownloadAbort = false;
        private bool threadDownloadInProgress = false;

        private OleDbTransaction ServerTransaction = null;
        private OleDbTransaction ClientTransaction = null;
        private OleDbCommand ServerCommand = new OleDbCommand();
        private OleDbCommand cmmd = new OleDbCommand();
        private bool ServerAbort = false;
        private bool ClientAbort = false;
        private bool threadInProgress = false;

        private OleDbTransaction ServerOtherTransaction = null;
        private OleDbTransaction ClientOtherTransaction = null;
        private OleDbCommand ServerOtherCommand = new OleDbCommand();
        private OleDbCommand cmmdOther = new OleDbCommand();
        private bool ServerOtherAbort = false;
        private bool ClientOtherAbort = false;

        #region Private Third Region
        private Point btnCustomerPt = new Point(0, 0);
        private Point btnSalesmanPt = new Point(0, 0);
        private Point btnBatchSearchPt = new Point(0, 0);
        private Point btnPaymentPt = new Point(0, 0);

        private Point btnThreePt = new Point(0, 0);
        private Point btnTwoPt = new Point(0, 0);
        private Point btnOnePt = new Point(0, 0);
        private Point button27Pt = new Point(0, 0);
        private Point btnDiscountPt = new Point(0, 0);
        private Point btnSixPt = new Point(0, 0);
        private Point btnFivePt = new Point(0, 0);
        private Point btnFourPt = new Point(0, 0);
        private Point btnCustodyPt = new Point(0, 0);

        private Point btnNinePt = new Point(0, 0);
        private Point btnEightPt = new Point(0, 0);
        private Point btnSevenPt = new Point(0, 0);
        private Point btnBackSpacePt = new Point(0, 0);
        private Point button24Pt = new Point(0, 0);
        private Point btnZeroPt = new Point(0, 0);
        private Point btnDotPt = new Point(0, 0);

        private Point lblTotalPt = new Point(0, 0);
        private Point lblBatchDisPt = new Point(0, 0);
        private Point lblItemsDisPt = new Point(0, 0);
        private Point lblCampDiscPt = new Point(0, 0);
        private Point btnCampDiscPt = new Point(0, 0);
        private Point lblNetPt = new Point(0, 0);
        private Point btnTotalPt = new Point(0, 0);
        private Point btnBatchDisPt = new Point(0, 0);
        private Point btnItemsDisPt = new Point(0, 0);
        private Point btnNetAmountPt = new Point(0, 0);
        private Point txtChangeQntyPt = new Point(0, 0);
        private Point btnChangeQntyPt = new Point(0, 0);

        private Point btnColapsePt = new Point(0, 0);
        #endregion

        byte[] buffer = new byte[] { 0x1b, 0x70, 0x00, 0x19, 0xfa };
        private bool Colapse = true;
        int gridHeight = 0;

        /// <summary>
        /// Holds the rows loaded by the most recent PrintBatch; a null or empty table stops
        /// printing before any document is created.
        /// </summary>
        private DataTable wStock;

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Button New;
        private Button btnPrint;
        private Button btnSave;
        private Button btnFreeze;
        private Button button4;
        private Button btnSaveAndPrint;
        private Button btnPrevious;
        private Button btnNext;
        private Button button7;
        private Button btnUser;
        private Panel panel2;
        private Button btnTransType;
        private Button btnSerial;
        private Button btnNetForPaylbl;
        private Button btnDate;
        private Button btnBatch;
        private Panel panel3;
        private Panel panel4;
        private Button btnNet;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem مردوداتToolStripMenuItem;
        private ToolStripMenuItem هداياToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator2;
        private SplitContainer splitContainer1;
        private Panel panel6;
        private ToolStripMenuItem حذففاتورةToolStripMenuItem;
        private Panel panel5;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem تسجيلالخروجToolStripMenuItem;
        private ToolStripMenuItem تغييركلمةالمرورToolStripMenuItem;
        private Button btnShortcuts;
        private ToolTip toolTip1;
        private DataGridView gridData;
        private Button btnNotifications;
        private Button btnMaximize;
        private ToolStripMenuItem الكمياتالعشريةToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem كشفحسابToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem سندقبضToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem سندصرفToolStripMenuItem;
        private Panel panel7;
        private Button button27;
        private Button btnBatchSearch;
        private Button btnSalesman;
        private Button btnCustomer;
        private Button btnDiscount;
        private Button btnFour;
        private Button button24;
        private Button btnSix;
        private Button btnDot;
        private Button btnChangeQnty;
        private Button btnTotal;
        private Button lblTotal;
        private Button btnNetAmount;
        private Button btnThree;
        private Button btnItemsDis;
        private TextBox txtChangeQnty;
        private Button btnBatchDis;
        private Button btnOne;
        private Button btnPayment;
        private Button btnSeven;
        private Button btnBackSpace;
        private Button lblNet;
        private Button btnFive;
        private Button btnTwo;
        private Button btnZero;
        private Button btnCustody;
        private Button lblBatchDis;
        private Button btnNine;
        private Button btnEight;
        private Button lblItemsDis;
        private Panel MStockpnl;
        private Button btnCampDisc;
        private Button lblCampDisc;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem تعريفصنفToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem تعريفزبونToolStripMenuItem;
        private Button btnRefresh;
        private ToolStripMenuItem شاشةعرضالزبائنToolStripMenuItem;
        private Button btnSearchFreezed;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem رصيدالصندوقToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem استعلامالحركاتToolStripMenuItem;
        private Label lblCopyRights;
        private Panel panel8;
        private TextBox txtSearch;
        private Button btnSearch;
        private Button btnColapse;
        #endregion

        public frmCashier()
        {
            // Field initializers above run before this body, so InitializeComponent sees lists,
            // commands and points already created.
            InitializeComponent();

        }



        #region PrintBatch

        /// <summary>
        /// The order of the checks matters: the connection is opened and the drawer may open before
        /// the early returns, so a drawer can open even when nothing is printed.
        /// </summary>
        private void PrintBatch()
        {

            // getBatch uses con and needs it open; this makes sure it is open before the query
            // runs.
            if (con.State == ConnectionState.Closed) { con.Open(); }
            // The drawer opens only when Drawer is 1 and either FromF1 is set or Printbatch is 0;
            // the checks below then still stop the printing.
            if ((FromF1 || Printbatch == 0) && Drawer == 1) { openDreawer(); }
            // Trace for a manual reprint from btnPrint_Click: Printbatch is 1, so the drawer opens
            // only if FromF1 is true, and that same FromF1 then returns here with nothing printed.
            if (FromF1) { return; }
            else if (Printbatch == 0) { return; }
            else if (isFreezeInvoice == 1)
            {
                MessageBox.Show("لا يمكن طباعة فاتورة معلقة");
                return;
            }

            // The loaded rows are kept in the wStock field rather than a local variable.
            wStock = getBatch(newBatch);
            if (wStock == null || wStock.Rows.Count == 0) return;
            PrintDialog pdiag = new PrintDialog();
            pdoc = new PrintDocument();

            // A newly created PrintDocument's PrinterSettings names the system default printer, so
            // an empty Utility.DefaultPrinter is filled with that name once and then reused.
            if (Utility.DefaultPrinter == "") Utility.DefaultPrinter = pdoc.PrinterSettings.PrinterName;

            int nCopies = NumberofCopies;

            // Only the first row's Pay_Type is read; 50 or 2 sets the count to exactly 2, whether
            // NumberofCopies was lower or higher (NumberofCopies 1 gives 2 prints, 3 also gives
            // 2).
            if (int.Parse(wStock.Rows[0]["Pay_Type"].ToString()) == 50 || int.Parse(wStock.Rows[0]["Pay_Type"].ToString()) == 2)
                nCopies = 2;
            // Each pass prints one full copy of the invoice; Print is called directly, so no
            // dialog appears and output goes straight to DefaultPrinter.
            for (int i = 0; i < nCopies; i++)
            {
                pdoc.PrinterSettings.PrinterName = Utility.DefaultPrinter;
                // The handler is attached just before Print and detached right after; without the
                // removal, the next pass would have batchPaint attached twice and it would run
                // twice per page.
                pdoc.PrintPage += new PrintPageEventHandler(batchPaint);
                // PaperSize dimensions are in hundredths of an inch, so this page is 3.15 inches
                // wide and 327.6 inches tall.
                PaperSize psize = new PaperSize("Custom", 315, 32760);

                pdiag.Document = pdoc;

                // The size is set on the dialog's document, on the document's defaults and on the
                // printer defaults, so every place that page settings are read gives the same
                // custom size.
                pdiag.Document.DefaultPageSettings.PaperSize = psize;

                pdoc.DefaultPageSettings.PaperSize = psize;
                pdoc.PrinterSettings.DefaultPageSettings.PaperSize = psize;
                pdoc.Print();
                pdoc.PrintPage -= new PrintPageEventHandler(batchPaint);
            }
            // The extra copy runs after the normal copies and reuses the same pdoc, printer name
            // and paper size.
            if (PrintAnotherInvWithoutPrice == 1)
            {
                // Raised only for this single Print call and lowered right after, so any later
                // print goes back to the normal WitoutPrice value of 0.
                WitoutPrice = 1;
                pdoc.PrinterSettings.PrinterName = Utility.DefaultPrinter;
                pdoc.PrintPage += new PrintPageEventHandler(batchPaint);
                PaperSize psize = new PaperSize("Custom", 315, 32760);

                pdiag.Document = pdoc;

                pdiag.Document.DefaultPageSettings.PaperSize = psize;

                pdoc.DefaultPageSettings.PaperSize = psize;
                pdoc.PrinterSettings.DefaultPageSettings.PaperSize = psize;
                pdoc.Print();
                pdoc.PrintPage -= new PrintPageEventHandler(batchPaint);
                WitoutPrice = 0;
            }
        }

        /// <summary>
        /// Loads every line of one invoice, joined with its header, item names and units, customer
        /// name and user name; on any exception it shows a message, writes the exception to the log
        /// and returns null.
        /// </summary>
        public DataTable getBatch(string Batch)
        {
            try
            {
                // Inner joins drop lines that have no matching cashpage, stock or Pusers row; the
                // left join keeps lines without a customer, with Com_name left null. amount is
                // Qnty*Price, so a quantity of 3 at 2.5 gives 7.5. Only lines with pos >= 0 are
                // returned.
                string Query = @"select ct.*,cp.*,s.Name as Name,s.""Unit 1"",s.""Unit 2"",s.""Unit 3"",s.""Unit 4"",s.""Unit 5"",s.""Unit 6"",ct.Qnty*ct.Price as amount,c.Com_name,u.Name as UserName from cashtrns ct 
                                 inner join cashpage cp on ct.batch=cp.batch 
                                 inner join stock s on s.StockID = ct.st_code1 
                                 left join customer c on c.Code = ct.CS_code 
                                 inner join Pusers u on ct.""User"" = u.ID
                                where ct.batch = ? and pos>=0";

                using (OleDbCommand cmd = new OleDbCommand(Query, con))
                {
                    // OleDb binds parameters by position, so this value fills the single ? in the
                    // where clause; a null batch is passed as an empty string rather than DBNull.
                    cmd.Parameters.AddWithValue("?", Batch ?? "");
                    using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                    {
                        DataSet DS = new DataSet();
                        da.Fill(DS);
                        DataTable BatchTable = new DataTable();
                        // The adapter fills one table from the single select statement, and that
                        // table is returned.
                        BatchTable = DS.Tables[0];
                        return BatchTable;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("حدث خطأ في جلب معلومات الفاتورة لا يمكن الطباعة");
                Utility.WriteLog(ex.ToString());
                return null;
            }

        }




        #endregion
        /// <summary>
        /// Handles the Print button: it closes open side panels, checks that the invoice exists,
        /// then either asks about unsaved edits or reprints the saved invoice.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            // The stock panel and the search panel are hidden, and the search text is cleared,
            // before any check runs, so this happens even when nothing prints.
            if (MStockpnl.Visible == true) MStockpnl.Visible = false;
            if (panel8.Visible == true)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }

            // A grid with one row or none prints nothing and does not get focus back.
            if (gridData.RowCount <= 1) return;

            if (batchOpr == 0)
            {
                MessageBox.Show("لا يمكن طباعة فاتورة غير موجودة يجب حفظ الفاتورة أولا ومن ثم الطباعة");
                return;
            }

            // For a changed invoice, choosing Yes saves through SaveBatch(true), choosing No falls
            // through to refocus the grid without printing, and choosing Cancel returns without
            // refocusing.
            if (changed)
            {
                if (sumItems == 1) ArrangeItems();

                DialogResult result = MessageBox.Show("تم التعديل على الفاتورة الحالية هل تريد الحفظ", "البيع بالتجزئة", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    SaveBatch(true);

                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            else
            {
                // An unchanged invoice is reprinted only when Utility.GetAccess(81,0) allows it;
                // otherwise focus returns to the grid.
                if (!Utility.GetAccess(81,0))
                {
                    gridData.Focus();
                    return;
                }

                // Printbatch is saved and forced to 1 so that PrintBatch gets past its Printbatch
                // == 0 return, then restored so the setting is unchanged for later saves.
                int tmpPrintbatch = Printbatch;

                Printbatch = 1;

                PrintBatch();

                Printbatch = tmpPrintbatch;
            }
            gridData.Focus();
        }
    }

}
