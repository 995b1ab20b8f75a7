using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// The members that the other pieces of frmCashier use and that none of them declares.
    /// </summary>
    public partial class frmCashier : Form
    {
        #region Shared Fields (other forms read them as frmCashier.X)
        public static string CashierCurr = "";
        public static string Base_Curr = "";
        public static string CustomerCode = "";
        public static string OtherVch = "";
        public static string ServerIP = "";
        public static string ServerDB = "";
        public static string AdminEmail = "";
        public static string vch_book = "";
        public static int ShiftSerial = 0;
        public static int CashierStore = 0;
        public static int DefaultColors = 0;
        public static int DefaultFontSize = 0;
        public static int DefaultFontStyle = 0;
        public static double RetValue = 0;
        // One slot per currency position (currency.pos 1..5).
        public static double[] paymentAmounts = new double[5];
        public static double[] paymentRates = new double[5];
        public static List<ExpiryDateItem> listOfExpiryDate = new List<ExpiryDateItem>();
        #endregion

        #region Station and Company Fields
        private int CashierCurrPos = 1;
        private int Send_SMS = 0;
        internal int DefineStockFromCashierBarCode = 0;
        private string DataBaseName = "";
        private string UserName = "";
        private string Password = "";
        private new string CompanyName = "";
        private string CompanyAddress = "";
        private string VatReg = "";
        internal string FreezedInvNote = "";
        internal string Note1 = "";
        internal string Note2 = "";
        private string SalesmanCode = "";
        private string CCEmail = "";
        private double MaxDiscount = 0;
        private double MaxPayment = 0;
        public List<CampTbl> listOfCampTbl = new List<CampTbl>();
        #endregion

        #region Enums
        /// <summary>
        /// Column indexes of gridData as FillgridDataNew lays it out (bound columns, then the
        /// delete, browse, unit-browse and campaign image columns inserted among them).
        /// Rate is the unit price and AddDr the line discount that the cashier enters.
        /// </summary>
        public enum GridColumns
        {
            colDelete = 0,
            No = 1,
            Barcode = 2,
            colBrowse = 3,
            Name = 4,
            Unit = 5,
            colBrowseUnit = 6,
            UnitID = 7,
            Price = 8,
            Rate = 8,
            Qnty = 9,
            Discount = 10,
            AddDr = 10,
            CampDiscount = 11,
            Amount = 12,
            columnCampaign = 13,
            StockID = 14,
            Campaign = 15,
            HaveDiscount = 16,
            ExcludedDiscount = 17,
            ExpiryDate = 18
        }

        /// <summary>
        /// The values of paymentType, as PaymentDetails sets it from frmPayments.
        /// </summary>
        public enum PaymentType
        {
            CASH = 0,
            CHECK = 1,
            CARD = 2,
            THEMAM = 50
        }

        /// <summary>
        /// The values of transType (cashpage.Ret).
        /// </summary>
        public enum SalesTransTypes
        {
            POS_Retail = 0,
            POS_Refund = 1,
            POS_Reward = 2
        }

        /// <summary>
        /// Access rights checked through Utility.GetAccess (index into Utility.UACCESS).
        /// </summary>
        public enum enAccesses
        {
            SAV_CHANGE_BILL = 320,
            SAV_FRZ_RESUME = 321,
            SAV_EXCEED_DISCOUNT = 322,
            SAV_SKIP_CUST_BALANCE = 323
        }

        /// <summary>
        /// POSLOG record types written by AddPosLogRecord.
        /// </summary>
        public enum enActions
        {
            ACT_CANCEL_BILL = 11,
            ACT_PAPER_PRINT = 12
        }

        public enum AddRecordType
        {
            DeleteRecord = 9
        }
        #endregion

        #region Functions
        /// <summary>
        /// The newest lastUpdatedate of a table in this station's database, as a number (0 when the
        /// table is empty or cannot be read). The download fetches the server rows that are newer.
        /// </summary>
        private double GetLastUpdateDate(string table)
        {
            double lastDate = 0;
            try
            {
                if (conDownload.State == ConnectionState.Closed) conDownload.Open();
                using (OleDbCommand cmd = new OleDbCommand("select max(lastUpdatedate) from " + table, conDownload))
                {
                    object o = cmd.ExecuteScalar();
                    if (o != null && o != DBNull.Value)
                        double.TryParse(o.ToString(), out lastDate);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            return lastDate;
        }

        /// <summary>
        /// The upload side of the server sync: every invoice of this station (cashpage with its
        /// cashtrns, PosCheq and ccard rows) that the server does not hold yet is copied there,
        /// one invoice per server transaction.
        /// </summary>
        private void SendDataToServer()
        {
            if (threadInProgress) return;
            threadInProgress = true;
            try
            {
                if (con3 == null) return;
                if (con3.State == ConnectionState.Closed) con3.Open();
                if (conUpload.State == ConnectionState.Closed) conUpload.Open();

                List<string> batches = new List<string>();
                using (OleDbCommand cmd = new OleDbCommand("select Batch from cashpage", conUpload))
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        batches.Add(reader[0].ToString());
                }

                foreach (string batch in batches)
                {
                    ServerCommand = new OleDbCommand("select count(*) from cashpage where Batch=?", con3);
                    AddTextParameter(ServerCommand, batch);
                    if (Convert.ToInt32(ServerCommand.ExecuteScalar()) > 0)
                        continue;

                    ServerAbort = false;
                    ServerTransaction = con3.BeginTransaction();
                    try
                    {
                        foreach (string table in new string[] { "cashpage", "cashtrns", "PosCheq", "ccard" })
                        {
                            if (!CopyBatchRows(table, batch))
                                ServerAbort = true;
                        }
                        if (ServerAbort)
                            ServerTransaction.Rollback();
                        else
                            ServerTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteLog(ex.ToString());
                        ServerTransaction.Rollback();
                    }
                    finally
                    {
                        ServerTransaction = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                threadInProgress = false;
            }
        }

        /// <summary>
        /// Copies one invoice's rows of a table from this station to the server inside
        /// ServerTransaction, column by column as the station's table holds them.
        /// </summary>
        private bool CopyBatchRows(string table, string batch)
        {
            // PosCheq and ccard name the invoice in their own columns.
            string where = table == "PosCheq" || table == "ccard" ? "" : " where Batch=?";
            cmmd = new OleDbCommand("select * from " + table + where, conUpload);
            if (where != "") AddTextParameter(cmmd, batch);
            using (OleDbDataReader reader = cmmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (where == "" && Array.IndexOf(RowValues(reader), batch) < 0)
                        continue;
                    string marks = string.Join(",", new string('?', reader.FieldCount).ToCharArray());
                    ServerCommand = new OleDbCommand("insert into " + table + " values(" + marks + ")", con3, ServerTransaction);
                    for (int i = 0; i < reader.FieldCount; i++)
                        ServerCommand.Parameters.AddWithValue("?", reader[i]);
                    if (ServerCommand.ExecuteNonQuery() <= 0)
                        return false;
                }
            }
            return true;
        }

        private static string[] RowValues(IDataRecord record)
        {
            string[] values = new string[record.FieldCount];
            for (int i = 0; i < record.FieldCount; i++)
                values[i] = record[i].ToString().Trim();
            return values;
        }

        /// <summary>
        /// Scales a control from its design-time bounds by the ratio of the form's size to the
        /// size it had when it loaded.
        /// </summary>
        private void resizeControls(Rectangle r, Control c)
        {
            if (OriginalfrmSize.Width == 0 || OriginalfrmSize.Height == 0) return;
            float xRatio = (float)this.Width / OriginalfrmSize.Width;
            float yRatio = (float)this.Height / OriginalfrmSize.Height;

            c.Location = new Point((int)(r.X * xRatio), (int)(r.Y * yRatio));
            c.Size = new Size((int)(r.Width * xRatio), (int)(r.Height * yRatio));
        }

        /// <summary>
        /// Lays out again every control whose bounds frmCashier_Load stored, and the dynamic
        /// buttons built on panel5 and MStockpnl.
        /// </summary>
        private void resizeChildrenControls()
        {
            Control[] controls = { btnSerial, btnTransType, btnBatch, btnDate, btnNetForPaylbl, btnNet, gridData, panel3,
                btnCustomer, btnSalesman, btnBatchSearch, btnDiscount, btnPayment, btnChangeQnty, btnBackSpace,
                btnOne, btnTwo, btnThree, btnFour, btnColapse, btnFive, btnSix, btnSeven, btnEight, btnNine, btnZero, btnDot,
                button24, button27, panel4, MStockpnl, panel5, panel6, panel7, btnCustody, txtChangeQnty,
                lblTotal, btnTotal, lblBatchDis, btnBatchDis, lblItemsDis, lblCampDisc, btnCampDisc, btnItemsDis,
                lblNet, btnNetAmount, splitContainer1, btnShortcuts, btnNotifications, btnMaximize, btnRefresh,
                lblCopyRights, btnSearch, panel8 };
            Rectangle[] rects = { btnSerialRectangle, btnTransTypeRectangle, btnBatchRectangle, btnDateRectangle, btnNetForPaylblRectangle, btnNetRectangle, dtgridMainRectangle, panel3Rectangle,
                btnCustomerRectangle, btnSalesmanRectangle, btnBatchSearchRectangle, btnDiscountRectangle, btnPaymentRectangle, btnChangeQntyRectangle, btnBackSpaceRectangle,
                btnOneRectangle, btnTwoRectangle, btnThreeRectangle, btnFourRectangle, btnColapseRectangle, btnFiveRectangle, btnSixRectangle, btnSevenRectangle, btnEightRectangle, btnNineRectangle, btnZeroRectangle, btnDotRectangle,
                button24Rectangle, button27Rectangle, panel4Rectangle, MStockpnlRectangle, panel5Rectangle, panel6Rectangle, panel7Rectangle, btnCustodyRectangle, txtChangeQntyRectangle,
                lblTotalRectangle, TotalRectangle, lblBatchDisRectangle, BatchDisRectangle, lblItemsDisRectangle, lblCampDiscRectangle, btnCampDiscRectangle, ItemsDisRectangle,
                lblNetRectangle, NetAmountRectangle, SplitContainerRectangle, btnShortcutsRectangle, btnNotificationsRectangle, btnMaximizeRectangle, btnRefreshRectangle,
                lblCopyRightsRectangle, btnSearchRectangle, SearchpnlRectangle };
            for (int i = 0; i < controls.Length; i++)
            {
                // A rectangle still empty was never stored (the form has not loaded yet).
                if (controls[i] != null && !rects[i].IsEmpty)
                    resizeControls(rects[i], controls[i]);
            }
            for (int i = 0; i < _dynamicButton.Count && i < _arr_dynamicRectangle.Count; i++)
                resizeControls(_arr_dynamicRectangle[i], _dynamicButton[i]);
            for (int i = 0; i < _stockdynamicButton.Count && i < _arr_stockdynamicRectangle.Count; i++)
                resizeControls(_arr_stockdynamicRectangle[i], _stockdynamicButton[i]);
        }
        #endregion
    }
}
