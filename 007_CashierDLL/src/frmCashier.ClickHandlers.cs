/*
 * Runs the cashier form's button, menu, mouse and keyboard handlers for the current sale and its
 * side screens. Most handlers first dismiss the MStockpnl panel and the panel8 search panel,
 * clearing txtSearch when it closes. Many end by returning focus to gridData. State shared across
 * these handlers includes the connection con, which is opened only when closed; the changed flag
 * and transType; batchDiscountAmount; and the saved *Pt control positions. When a sale has unsaved
 * edits, it is saved or discarded before another batch is shown, and any discount or quantity edit
 * ends with RecalculateBatch so the totals follow the grid.
 */
using CampaignsDLL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SendEmailDLL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

namespace CashierDLL
{
    public partial class frmCashier : Form
    {
 /// <summary>
 /// Lets the user open frmChangePass only if their Pusers row allows it. The lookup uses
 /// Utility.UserId, and if no row matches, nothing happens.
 /// </summary>
 void  تغييركلمةالمرورToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                // Only the first returned row is read, so at most one user record decides the
                // outcome.
                string cmdStr = "select * from Pusers where ID=" + Utility.UserId;
                using (OleDbCommand cmd = new OleDbCommand(cmdStr, con))
                {

                    OleDbDataReader rd = cmd.ExecuteReader();
                    if (rd.Read())
                    {
                        // AllowChangePass must parse as an integer. A value of 0 blocks the change
                        // and any other number allows it. A non-numeric or null value throws,
                        // which the catch below turns into a message and a log entry.
                        if (int.Parse(rd["AllowChangePass"].ToString()) == 0)
                        {
                            // The reader is closed here because the early return skips the Close
                            // call after the if.
                            rd.Close();
                            MessageBox.Show("لا يمكن تغيير كلمة المرور يرجى مراجعة مسؤول النظام");
                            return;


                        }
                        else
                        {
                            frmChangePass frm = new frmChangePass();
                            frm.ShowDialog();
                        }
                    }
                    rd.Close();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("حدث خطأ في جلب معلومات المستخدم يرجى مراجعة ملف الأخطاء");
                Utility.WriteLog(ex.ToString());

            }
            finally
            {
                // Runs on success, refusal and error alike, so the grid always gets focus back.
                gridData.Focus();
            }

           

        }

      


       

        
     /// <summary>
     /// These label-style buttons only send focus back to the grid so barcode and key entry keep
     /// landing in it.
     /// </summary>
     void btnSerial_Click(object sender, EventArgs e)
        {
            gridData.Focus();
        }

      
      void  btnBatch_Click(object sender, EventArgs e)
        {
            gridData.Focus();
        }



        void  btnTransType_Click(object sender, EventArgs e)
       {
           gridData.Focus();
        }

      void   btnDate_Click(object sender, EventArgs e)
       {
           gridData.Focus();
        }

       void  btnNetForPaylbl_Click(object sender, EventArgs e)
       {
           gridData.Focus();
        }

       void  btnTotal_Click(object sender, EventArgs e)
       {
           gridData.Focus();
        }

      /// <summary>
      /// Applies DoExternalDiscount before refocusing the grid, so the discount's recalculation
      /// finishes first.
      /// </summary>
      void   btnBatchDis_Click(object sender, EventArgs e)
       {
           DoExternalDiscount();
           gridData.Focus();
        }

     void    btnItemsDis_Click(object sender, EventArgs e)
       {
           gridData.Focus();
        }

       /// <summary>
       /// Rounds the net amount down with DoCeilingDiscount; see that method for how the new net is
       /// chosen.
       /// </summary>
       void  btnNetAmount_Click(object sender, EventArgs e)
       {
          DoCeilingDiscount();
          gridData.Focus();
        }

       /// <summary>
       /// Launches osk.exe, the Windows on-screen keyboard, from a path chosen by the OS bitness.
       /// </summary>
       void  button27_Click(object sender, EventArgs e)
       {
           try
           {
               // The winsxs search takes the first folder that matches the osk pattern. If none
               // matches, indexing [0] throws, and the catch logs it without starting any
               // keyboard. On a 32-bit system the value is an empty string and is not used.
               string file = Environment.Is64BitOperatingSystem ? Path.Combine(Directory.GetDirectories(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "winsxs"), "amd64_microsoft-windows-osk_*")[0], "osk.exe") : "";
               string x86File = @"C:\windows\system32\osk.exe";
               // The winsxs path is looked up only on a 64-bit system, so a 32-bit system goes
               // straight to the system32 path.
               string openWith = (Environment.Is64BitOperatingSystem ? file : x86File);

               // If the file is missing, nothing is started and no message is shown.
               if (File.Exists(openWith))
               {
                   Process.Start(openWith);
               }
               gridData.Focus();
           }
           catch (Exception ex)
           {
               Utility.WriteLog(ex.ToString());

           }

        }

       /// <summary>
       /// Closes the stock and search panels, then opens frmNotes modally. Focus goes back to the
       /// grid only after that dialog closes.
       /// </summary>
       void  btnBackSpace_Click(object sender, EventArgs e)
       {
           if (MStockpnl.Visible)
               MStockpnl.Visible = false;

           if (panel8.Visible)
           {
               panel8.Visible = false;
               txtSearch.Text = "";
           }

           frmNotes ns = new frmNotes();
           ns.ShowDialog();
           gridData.Focus();
        }

     void    btnShortcuts_Click(object sender, EventArgs e)
       {
         

           frmShortcuts frm = new frmShortcuts();
           frm.ShowDialog();
           gridData.Focus();
        }

  /// <summary>
  /// The tooltip is attached when the mouse first hovers, not at form load.
  /// </summary>
  void      btnShortcuts_MouseHover(object sender, EventArgs e)
       {


           toolTip1.SetToolTip(btnShortcuts, "قائمة إختصارات البرنامج");
        }



      /// <summary>
      /// Shows frmNotification modally, then refocuses the grid.
      /// </summary>
      void   button1_Click_1(object sender, EventArgs e)
       {
           frmNotification frm = new frmNotification();
           frm.ShowDialog();
           gridData.Focus();
        }

 /// <summary>
 /// Toggles between hiding and showing the left split panel. The button caption tells which state
 /// the form is in, and the same caption check below moves the right-panel controls to match.
 /// </summary>
 void        button1_Click_2(object sender, EventArgs e)
       {
           // With the first caption the left panel is hidden and the splitter is set to 0.
           // Otherwise the left panel comes back at 32.5% of the container width, e.g. 1000 px
           // wide gives a SplitterDistance of 325.
           if (btnMaximize.Text == "توسيع")
           {
               splitContainer1.Panel1.Hide();
               splitContainer1.Panel1Collapsed = false;
               splitContainer1.Panel2Collapsed = false;
               splitContainer1.SplitterDistance = 0;
            }
           else
           {

               splitContainer1.Panel1.Show();
               splitContainer1.Panel1Collapsed = false;
               splitContainer1.Panel2Collapsed = false;
               splitContainer1.SplitterDistance = (int)(splitContainer1.ClientSize.Width * 0.325);
            }

            #region Panel Size
            // Read after the splitter has moved, so this is the right panel's width for the new
            // layout.
            int size = splitContainer1.Panel2.Width;
           // This is the summed width that gets centred: btnCustomer plus btnPayment plus
           // btnThree's width taken three times.
           int ButtonsSize = btnCustomer.Width + btnPayment.Width + btnThree.Width +
               btnThree.Width + btnThree.Width;

           int distance = 0;
           // The caption has not changed since the check above, so this branch runs exactly when
           // the left panel was just shown again.
           if (btnMaximize.Text == "تصغير")
           {
               // Restores the positions saved when the panel was last hidden, then flips the
               // caption and arrow image back.
               btnCustomer.Location = btnCustomerPt;
               btnSalesman.Location = btnSalesmanPt;
               btnBatchSearch.Location = btnBatchSearchPt;
               btnPayment.Location = btnPaymentPt;
               btnThree.Location = btnThreePt;
               btnTwo.Location = btnTwoPt;
               btnOne.Location = btnOnePt;
               button27.Location = button27Pt;
               btnDiscount.Location = btnDiscountPt;
               btnSix.Location = btnSixPt;
               btnFive.Location = btnFivePt;
               btnFour.Location = btnFourPt;
               btnCustody.Location = btnCustodyPt;
               btnNine.Location = btnNinePt;
               btnEight.Location = btnEightPt;
               btnSeven.Location = btnSevenPt;
               btnColapse.Location = btnColapsePt;
               btnBackSpace.Location = btnBackSpacePt;
               button24.Location = button24Pt;
               btnZero.Location = btnZeroPt;
               btnDot.Location = btnDotPt;
               lblTotal.Location = lblTotalPt;
               lblBatchDis.Location = lblBatchDisPt;
               lblItemsDis.Location = lblItemsDisPt;
               lblCampDisc.Location = lblCampDiscPt;
               btnCampDisc.Location = btnCampDiscPt;
               lblNet.Location = lblNetPt;
               btnTotal.Location = btnTotalPt;
               btnBatchDis.Location = btnBatchDisPt;
               btnItemsDis.Location = btnItemsDisPt;
               btnNetAmount.Location = btnNetAmountPt;
               txtChangeQnty.Location = txtChangeQntyPt;
               btnChangeQnty.Location = btnChangeQntyPt;
               btnMaximize.Text = "توسيع";
               btnMaximize.Image = CashierDLL.Properties.Resources.Right_arrow;


            }
           else
           {
               // Saves every control's current position before shifting it, so the restore branch
               // can put each one back exactly.
               btnCustomerPt = new System.Drawing.Point(btnCustomer.Location.X, btnCustomer.Location.Y);
               btnSalesmanPt = new System.Drawing.Point(btnSalesman.Location.X, btnSalesman.Location.Y);
               btnBatchSearchPt = new System.Drawing.Point(btnBatchSearch.Location.X, btnBatchSearch.Location.Y);
               btnPaymentPt = new System.Drawing.Point(btnPayment.Location.X, btnPayment.Location.Y);
               btnThreePt = new System.Drawing.Point(btnThree.Location.X, btnThree.Location.Y);
               btnTwoPt = new System.Drawing.Point(btnTwo.Location.X, btnTwo.Location.Y);
               btnOnePt = new System.Drawing.Point(btnOne.Location.X, btnOne.Location.Y);
               button27Pt = new System.Drawing.Point(button27.Location.X, button27.Location.Y);
               btnDiscountPt = new System.Drawing.Point(btnDiscount.Location.X, btnDiscount.Location.Y);
               btnSixPt = new System.Drawing.Point(btnSix.Location.X, btnSix.Location.Y);
               btnFivePt = new System.Drawing.Point(btnFive.Location.X, btnFive.Location.Y);
               btnFourPt = new System.Drawing.Point(btnFour.Location.X, btnFour.Location.Y);
               btnCustodyPt = new System.Drawing.Point(btnCustody.Location.X, btnCustody.Location.Y);
               btnNinePt = new System.Drawing.Point(btnNine.Location.X, btnNine.Location.Y);
               btnEightPt = new System.Drawing.Point(btnEight.Location.X, btnEight.Location.Y);
               btnSevenPt = new System.Drawing.Point(btnSeven.Location.X, btnSeven.Location.Y);
               btnColapsePt = new System.Drawing.Point(btnColapse.Location.X, btnColapse.Location.Y);
               btnBackSpacePt = new System.Drawing.Point(btnBackSpace.Location.X, btnBackSpace.Location.Y);
               button24Pt = new System.Drawing.Point(button24.Location.X, button24.Location.Y);
               btnZeroPt = new System.Drawing.Point(btnZero.Location.X, btnZero.Location.Y);
               btnDotPt = new System.Drawing.Point(btnDot.Location.X, btnDot.Location.Y);
               lblTotalPt = new System.Drawing.Point(lblTotal.Location.X, lblTotal.Location.Y);
               lblBatchDisPt = new System.Drawing.Point(lblBatchDis.Location.X, lblBatchDis.Location.Y);
               lblItemsDisPt = new System.Drawing.Point(lblItemsDis.Location.X, lblItemsDis.Location.Y);
               lblCampDiscPt = new System.Drawing.Point(lblCampDisc.Location.X, lblCampDisc.Location.Y);
               btnCampDiscPt = new System.Drawing.Point(btnCampDisc.Location.X, btnCampDisc.Location.Y);
               lblNetPt = new System.Drawing.Point(lblNet.Location.X, lblNet.Location.Y);
               btnTotalPt = new System.Drawing.Point(btnTotal.Location.X, btnTotal.Location.Y);
               btnBatchDisPt = new System.Drawing.Point(btnBatchDis.Location.X, btnBatchDis.Location.Y);
               btnItemsDisPt = new System.Drawing.Point(btnItemsDis.Location.X, btnItemsDis.Location.Y);
               btnNetAmountPt = new System.Drawing.Point(btnNetAmount.Location.X, btnNetAmount.Location.Y);
               txtChangeQntyPt = new System.Drawing.Point(txtChangeQnty.Location.X, txtChangeQnty.Location.Y);
               btnChangeQntyPt = new System.Drawing.Point(btnChangeQnty.Location.X, btnChangeQnty.Location.Y);
               // Half of the spare width becomes a horizontal offset that centres the controls.
               // Example: Panel2 900 px with ButtonsSize 500 gives a distance of (900-500)/2 =
               // 200, so each control moves 200 px right. A right panel narrower than ButtonsSize
               // gives a negative distance and moves the controls left.
               distance = (size - ButtonsSize) / 2;
               int x1 = btnCustomer.Location.X + distance;
               int y1 = btnCustomer.Location.Y;
               btnCustomer.Location = new System.Drawing.Point(x1, y1);
               btnSalesman.Location = new Point(btnSalesman.Location.X + distance, btnSalesman.Location.Y);
               btnBatchSearch.Location = new System.Drawing.Point(btnBatchSearch.Location.X + distance, btnBatchSearch.Location.Y);
               btnPayment.Location = new System.Drawing.Point(btnPayment.Location.X + distance, btnPayment.Location.Y);

               btnThree.Location = new System.Drawing.Point(btnThree.Location.X + distance, btnThree.Location.Y);
               btnTwo.Location = new System.Drawing.Point(btnTwo.Location.X + distance, btnTwo.Location.Y);
               btnOne.Location = new System.Drawing.Point(btnOne.Location.X + distance, btnOne.Location.Y);
               button27.Location = new System.Drawing.Point(button27.Location.X + distance, button27.Location.Y);


               btnDiscount.Location = new System.Drawing.Point(btnDiscount.Location.X + distance, btnDiscount.Location.Y);

               btnSix.Location = new System.Drawing.Point(btnSix.Location.X + distance, btnSix.Location.Y);
               btnFive.Location = new System.Drawing.Point(btnFive.Location.X + distance, btnFive.Location.Y);
               btnFour.Location = new System.Drawing.Point(btnFour.Location.X + distance, btnFour.Location.Y);
               btnCustody.Location = new System.Drawing.Point(btnCustody.Location.X + distance, btnCustody.Location.Y);

               btnNine.Location = new System.Drawing.Point(btnNine.Location.X + distance, btnNine.Location.Y);
               btnEight.Location = new System.Drawing.Point(btnEight.Location.X + distance, btnEight.Location.Y);
               btnSeven.Location = new System.Drawing.Point(btnSeven.Location.X + distance, btnSeven.Location.Y);


               btnBackSpace.Location = new System.Drawing.Point(btnBackSpace.Location.X + distance, btnBackSpace.Location.Y);

               button24.Location = new System.Drawing.Point(button24.Location.X + distance, button24.Location.Y);
               btnZero.Location = new System.Drawing.Point(btnZero.Location.X + distance, btnZero.Location.Y);
               btnDot.Location = new System.Drawing.Point(btnDot.Location.X + distance, btnDot.Location.Y);
               lblTotal.Location = new System.Drawing.Point(lblTotal.Location.X + distance, lblTotal.Location.Y);
               lblBatchDis.Location = new System.Drawing.Point(lblBatchDis.Location.X + distance, lblBatchDis.Location.Y);
               lblItemsDis.Location = new System.Drawing.Point(lblItemsDis.Location.X + distance, lblItemsDis.Location.Y);
               lblCampDisc.Location = new System.Drawing.Point(lblCampDisc.Location.X + distance, lblCampDisc.Location.Y);
               btnCampDisc.Location = new System.Drawing.Point(btnCampDisc.Location.X + distance, btnCampDisc.Location.Y);
               lblNet.Location = new System.Drawing.Point(lblNet.Location.X + distance, lblNet.Location.Y);
               btnTotal.Location = new System.Drawing.Point(btnTotal.Location.X + distance, btnTotal.Location.Y);
               btnBatchDis.Location = new System.Drawing.Point(btnBatchDis.Location.X + distance, btnBatchDis.Location.Y);
               btnItemsDis.Location = new System.Drawing.Point(btnItemsDis.Location.X + distance, btnItemsDis.Location.Y);
               btnNetAmount.Location = new System.Drawing.Point(btnNetAmount.Location.X + distance, btnNetAmount.Location.Y);
               txtChangeQnty.Location = new System.Drawing.Point(txtChangeQnty.Location.X + distance, txtChangeQnty.Location.Y);
               btnChangeQnty.Location = new System.Drawing.Point(btnChangeQnty.Location.X + distance, btnChangeQnty.Location.Y);
               btnColapse.Location = new System.Drawing.Point(btnColapse.Location.X + distance, btnColapse.Location.Y);
               btnMaximize.Text = "تصغير";
               btnMaximize.Image = CashierDLL.Properties.Resources.left_arrow;
               #endregion




            }
           // The current cell is set to column 2 of the grid's last row, so entry resumes at the
           // bottom after the relayout.
           gridData.Focus();
           gridData.CurrentCell = gridData[2, gridData.Rows.Count - 1];

        }



/// <summary>
/// Replaces the current row's quantity with a decimal value typed in frmDecimalsQnty.
/// </summary>
void  الكمياتالعشريةToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                // A grid with a single row is treated as having no items, and the same rule
                // appears in the save handler below.
                if (gridData.RowCount == 1)
                    return;
                string stock = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                // Rows without a stock id are skipped silently.
                if (stock.Trim() == "")
                {

                    return;
                }
                frmDecimalsQnty frm = new frmDecimalsQnty();
                frm.ShowDialog();
                // The cell is written, and totals recomputed, only when the dialog reports isDone.
                // A cancelled dialog leaves the quantity as it was.
                if (frm.isDone)
                {
                    gridData.Rows[gridData.CurrentRow.Index].Cells["Qnty"].Value = frm.DecimalQnty;
                    RecalculateBatch();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("لم تنجح العملية يرجى مراجعة ملف الأخطاء");
                Utility.WriteLog(ex.ToString());
            }
            finally
            {

                gridData.Focus();
            }

        }

      


void txtChangeQnty_TextChanged(object sender, EventArgs e)
{

}


/// <summary>
/// Deletes the last character of txtChangeQnty. On an empty box it does nothing and does not move
/// focus.
/// </summary>
void button24_Click_1(object sender, EventArgs e)
{
   
   string s =txtChangeQnty.Text;
    if (s.Length > 0)
    {


        string r = s.Remove(s.Length - 1);
        txtChangeQnty.Text = r;
        gridData.Focus();
    }
}

        
       
       
      
    void panel2_Paint(object sender, PaintEventArgs e)
       {

        }

       
   



      
      
      /// <summary>
      /// Saves the current sale, going through the payment step when the user holds that
      /// permission.
      /// </summary>
      void  btnSaveAndPrint_Click(object sender, EventArgs e)
       {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;
            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }
            // The save needs more than one grid row, so a grid holding only its single empty row
            // saves nothing.
            if (gridData.RowCount > 1)
            {
                if (!Utility.GetAccess(10, 0))//Bcash_SavePrintInvoice
                    return;
                // With permission 400 and a transType other than 2, the sale goes through
                // PaymentDetails. Otherwise it is saved directly with SaveBatch(true).
                if (Utility.GetAccess(400, 1) && transType != 2)
                {
                   PaymentDetails();
                }
                else
                    SaveBatch(true);
            }
           
           
        }

      /// <summary>
      /// Opens the account statement options, but only for users granted permission 318.
      /// </summary>
      void  كشفحسابToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Utility.GetAccess(318, 0))//Bcash_AccR
                return;
            frmAccSheetOptions accOptionfrm = new frmAccSheetOptions();
            accOptionfrm.ShowDialog();


        }

      /// <summary>
      /// Opens frmVoucher with its default Type for receipts.
      /// </summary>
      void  سندقبضToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Utility.GetAccess(317, 0))//Bcash_ReceiptVoucher
                return;
            frmVoucher frmVoucherRési = new frmVoucher();
            frmVoucherRési.ShowDialog();
        }

      /// <summary>
      /// Opens the same voucher form with Type set to 1, after its own permission check.
      /// </summary>
      void  سندصرفToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Utility.GetAccess(241, 0))//Bcash_PaymentVoucher
                return;
            frmVoucher frmVoucherResy = new frmVoucher();
            frmVoucherResy.Type = 1;
            frmVoucherResy.ShowDialog();
        }

      /// <summary>
      /// Clears the side panels, then calls ChooseCustomer with argument 1, where the customer
      /// button path uses its own argument.
      /// </summary>
      void  btnSalesman_Click(object sender, EventArgs e)
        {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;
            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }
            ChooseCustomer(1);
        }

        #region "New Open Drawer"
/// <summary>
/// Sends a print job to the selected printer and returns focus to the grid.
/// </summary>
void      openDreawer()
{
    if (MStockpnl.Visible)
        MStockpnl.Visible = false;
    if (panel8.Visible)
    {
        panel8.Visible = false;
        txtSearch.Text = "";
    }
  
    PrintDialog PrntD = new PrintDialog();
    pdoc = new PrintDocument();
    PrinterSettings prts = new PrinterSettings();
    Font PrnFont = new Font("calibri", 15);
    // The first time it runs, with no default printer chosen, Utility.DefaultPrinter takes the
    // PrintDocument's own default printer name and keeps it for later calls.
    if (Utility.DefaultPrinter == "")
        Utility.DefaultPrinter = pdoc.PrinterSettings.PrinterName;
    pdoc.PrinterSettings.PrinterName = Utility.DefaultPrinter;
    // The page handler draws nothing, so the job carries no drawn content.
    pdoc.PrintPage += new PrintPageEventHandler(OpenDrawer);
    // PaperSize is in hundredths of an inch, so this is 3.15 inches wide with a height of 0.
    PaperSize rcPageSize = new PaperSize("Custom", 315, 0);
  
        PrntD.Document = pdoc;
    PrntD.Document.DefaultPageSettings.PaperSize = rcPageSize;

    // The same paper size is set on the dialog's document, the document's page settings and the
    // printer settings, so each path the print engine may read sees it.
    pdoc.DefaultPageSettings.PaperSize = rcPageSize;
    pdoc.PrinterSettings.DefaultPageSettings.PaperSize = rcPageSize;
    pdoc.Print();
    gridData.Focus();
}

     /// <summary>
     /// The drawer print runs only after frmLogin (Type 1) reports isDone. A cancelled or failed
     /// login just refocuses the grid.
     /// </summary>
     void   button4_Click(object sender, EventArgs e)
        {
            frmLogin frm = new frmLogin();
            frm.Type = 1;
            frm.ShowDialog();

            if (!frm.isDone)
            {
                gridData.Focus();
                return;
            }
                

            openDreawer();


        }
      void  OpenDrawer(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
        }
        #endregion



     void   gridData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

      /// <summary>
      /// A click on the grid closes both floating panels, the same as clicks elsewhere on the form.
      /// </summary>
      void  gridData_Click(object sender, EventArgs e)
        {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;
            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }
        }
      void  gridData_Layout(object sender, LayoutEventArgs e)
        {


        }
     /// <summary>
     /// After each key release in the grid, the keyboard layout switches to US English so codes and
     /// quantities are typed in Latin digits. txtSearch_Enter switches it back to Arabic.
     /// </summary>
     void   gridData_KeyUp(object sender, KeyEventArgs e)
        {
            System.Globalization.CultureInfo english;
            english = new System.Globalization.CultureInfo("en-us");
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(english);
        }

      void  gridData_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
        }

     /// <summary>
     /// Opens the list of saved batches and displays the one chosen. Unsaved edits to the current
     /// sale are settled first.
     /// </summary>
     void    btnBatchSearch_Click(object sender, EventArgs e)
       {
            if (con.State == ConnectionState.Closed)
                con.Open();
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;
            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }
           
            // Yes saves, Cancel leaves the current sale as it is, and No discards it by resetting
            // transType and changed and starting a new invoice.
            if (changed)
            { 
            DialogResult res= MessageBox.Show("تم التعديل على الفاتورة الحالية هل تريد الحفظ","البيع بالتجزئة",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    SaveBatch(true);
                }
                else if (res == DialogResult.Cancel)
                    return;
                else if(res==DialogResult.No)
                {
                    transType = 0;
                    changed = false;
                    NewInvoice();
                }

            }
            // This permission check runs after the save-or-discard prompt, so an unsaved sale is
            // already saved or cleared even when the user lacks permission 2.
            if (!Utility.GetAccess(2, 0))//Bcash_ListOfBills
                return;
           
            frmSearchFreezed frm = new frmSearchFreezed();
            frm.Type = 1;
            frm.ShowDialog();
            // The selected batch is shown only when the search form reports isDone.
            if (frm.isDone)
            {
                DisplayBatch(frm.selectedBatch, false);
            }
        }

      /// <summary>
      /// The yellow background marks the quantity box as the active input, and Leave restores
      /// white.
      /// </summary>
      void  txtChangeQnty_Enter(object sender, EventArgs e)
        {
            txtChangeQnty.BackColor = Color.LightYellow;
        }

       void  txtChangeQnty_Leave(object sender, EventArgs e)
        {
            txtChangeQnty.BackColor = Color.White;
        }
/// <summary>
/// Rounds the net amount down to the nearest half unit and books the cut as a batch discount.
/// Example: net 12.7 has a fraction of 0.7, which is above 0.5, so the new net is 12 + 0.5 = 12.5
/// and 0.2 is added to the discount. Pressing again on 12.5 gives a fraction of 0.5 and a new net
/// of 12, and at 12 the fraction is 0 so nothing changes.
/// </summary>
void DoCeilingDiscount()
{
    double NumberAmount = 0;
    double DiscountAmount = 0;
    // Text that does not parse leaves 0, so an unreadable or non-positive net exits without
    // changes.
    double.TryParse(btnNet.Text, out NumberAmount);
    if (NumberAmount <= 0)
        return;
    
    // The fraction is rounded to three places, so a difference such as 0.69999 is treated as 0.7
    // in the 0.5 comparison.
    double val = Math.Round(NumberAmount - Math.Truncate(NumberAmount), 3);
    if (val == 0)
    {
        return;
    }
    if (val <= 0.5)
    {
        DiscountAmount = NumberAmount - val;
    }
    else
    {
        DiscountAmount = (NumberAmount - val) + 0.5;
    }

    // A net below 1 with a fraction up to 0.5 (e.g. 0.4) would round to 0. This check exits
    // instead, so the net never drops to zero.
    if (DiscountAmount == 0)
        return;
    // The discount adds to the running batchDiscountAmount instead of replacing it, which lets
    // repeated presses stack.
    batchDiscountAmount += NumberAmount - DiscountAmount;
    btnBatchDis.Text = Math.Round(batchDiscountAmount,3).ToString();
    double net = 0;
    double.TryParse(btnNet.Text, out net);
    // The new net goes into both the net label and the net-amount button before RecalculateBatch
    // refreshes the rest of the totals.
    btnNet.Text = Math.Round(DiscountAmount,3).ToString();
    btnNetAmount.Text = Math.Round(DiscountAmount,3).ToString();
    RecalculateBatch();
}

      void  frmCashier_SizeChanged(object sender, EventArgs e)
        {
        }

      /// <summary>
      /// The mouse handlers on the form and splitter all close the stock panel. Most of them also
      /// close the search panel and clear its text.
      /// </summary>
      void  frmCashier_MouseDown(object sender, MouseEventArgs e)
        {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;
            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }
        }

      void  frmCashier_MouseClick(object sender, MouseEventArgs e)
        {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;
            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }
        }

      /// <summary>
      /// A double-click or plain click on the form closes only the stock panel and leaves the
      /// search panel open.
      /// </summary>
      void  frmCashier_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;
        }

      void  frmCashier_MouseUp(object sender, MouseEventArgs e)
        {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;
            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }
        }

     void   frmCashier_Click(object sender, EventArgs e)
        {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;
            
        }

   void     splitContainer1_MouseClick(object sender, MouseEventArgs e)
        {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;
            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }
        }

     void   splitContainer1_Panel1_Click(object sender, EventArgs e)
        {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;
            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }
        }

      void  gridData_SelectionChanged(object sender, EventArgs e)
        {
         
        }

      /// <summary>
      /// The item and customer definition forms open modally and the grid is refocused afterwards.
      /// </summary>
      void  تعريفصنفToolStripMenuItem_Click(object sender, EventArgs e)
      {
          frmDefineItem frm = new frmDefineItem();
          frm.ShowDialog();
          gridData.Focus();
      }

      void      تعريفزبونToolStripMenuItem_Click(object sender, EventArgs e)
      {
          frmDefineCustomer frm = new frmDefineCustomer();
          frm.ShowDialog();
          gridData.Focus();
      }

      /// <summary>
      /// DownladFromServer runs on a new thread so the form stays responsive. Threads are
      /// foreground by default, so the process waits for this one to finish before exiting.
      /// </summary>
      void      btnRefresh_Click(object sender, EventArgs e)
      {
         
          ThreadStart ts = new ThreadStart(DownladFromServer);
          Thread thr = new Thread(ts);
          thr.Start();
          gridData.Focus();
      }


     /// <summary>
     /// A double-click in column 4 opens the row's item for editing. In column 5 it changes the
     /// row's unit and reprices the row. Other columns are ignored.
     /// </summary>
     void   gridData_DoubleClick(object sender, EventArgs e)
       {
         
             // The stock id is read before the column check; a null StockID cell reads as an
             // empty id.
             string stock_id = Convert.ToString(gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].Value);
            // Any column other than 4 or 5 returns before focus is reset.
            if (gridData.CurrentCell.ColumnIndex != 4 && gridData.CurrentCell.ColumnIndex != 5)
                return;
              if(gridData.CurrentCell.ColumnIndex == 4 && !string.IsNullOrEmpty(stock_id))
                {
                
                frmDefineItem frm = new frmDefineItem();
                frm.selectedStock = stock_id;
                frm.ShowDialog();
                }
              else if (gridData.CurrentCell.ColumnIndex == 5)
              {
                  // Changing the unit needs a stock id, so blank rows are ignored.
                  if (stock_id.Trim() == "")
                      return;
                  frmSearchUnits frm = new frmSearchUnits();
                  frm.Stock = stock_id;
                  frm.ShowDialog();
                  // Everything below runs only after a unit is confirmed in frmSearchUnits, and
                  // the sale is then marked as changed.
                  if (frm.isDone)
                  {
                      changed = true;
                      int ci = gridData.CurrentRow.Index;

                      // Reads the stock row's discount flags, the six Count columns and the six
                      // SalePrice columns in one query, so the price for any unit and price class
                      // can be built from it.
                      string cmdStr = "select " +
                          "  s.haveDiscount,s.excludedDiscount,s.Count1,s.Count2,s.Count3,s.Count4,s.Count5,s.Count6,s.SalePrice1,s.SalePrice2,s.SalePrice3,s.SalePrice4,s.SalePrice5,s.SalePrice6 " +
                          "from stock s where s.StockID=?  ";
                      using (OleDbCommand cmd = new OleDbCommand(cmdStr, con))
                      {
                          cmd.Parameters.AddWithValue("@StockID", stock_id);
                          OleDbDataReader rd = cmd.ExecuteReader();
                          if (rd.Read())
                          {
                              gridData.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                              gridData.RowHeadersVisible = false;
                              string qnty = gridData.CurrentRow.Cells["Qnty"].Value.ToString();
                              string discount = gridData.CurrentRow.Cells["Discount"].Value.ToString();
                              double price = 0;
                              // Without a price class, the price is the unit price returned by the
                              // dialog, passed through Convert_toCash_curr.
                              price = Convert_toCash_curr(double.Parse(frm.unitPrice), rd[1].ToString());
                              string columnName = "SalePrice";
                              double unitPrice = 0;
                              int priceClassesCnt = priceClass;
                              int countIndex = 0;
                              // With a price class, the column is SalePrice(priceClass+1) and the
                              // count column is Count(unitID+1). Example: priceClass 1 with unitID
                              // 2 gives SalePrice2 × Count3, while unitID 0 uses SalePrice2 alone.
                              if (priceClass > 0)
                              {
                                  priceClassesCnt++;
                                  columnName += priceClassesCnt.ToString();
                                  countIndex = int.Parse(frm.unitID) + 1;
                                  string CountStr = "Count" + countIndex.ToString();
                                  if (int.Parse(frm.unitID) == 0)//الوحدة الاولى
                                      unitPrice = double.Parse(rd[columnName].ToString());
                                  else
                                      unitPrice = double.Parse(rd[columnName].ToString()) * double.Parse(rd[CountStr].ToString());
                                  price = Convert_toCash_curr(unitPrice, rd[1].ToString());
                              }
                              // The line amount is the new price times the row's existing
                              // quantity.
                              double Amount = price * double.Parse(qnty);
                              // For a non-negative amount, the row's discount and campaign
                              // discount are reset to 0 and the campaign is cleared, so earlier
                              // discounts do not carry over to the new unit.
                              if (Amount >= 0)
                              {
                                  gridData.Rows[ci].Cells["Discount"].Value = 0.0;
                                  gridData.Rows[ci].Cells["CampDiscount"].Value = 0.0;
                                  gridData.Rows[ci].Cells["Amount"].Value = Amount.ToString();

                                  // Looks up the barcode for this stock and unit in the units
                                  // table. When no row matches, the barcode cell is blanked
                                  // instead of keeping the old unit's barcode.
                                  cmdStr = "select  barcode from units where code=? and num = 0 and PelvalixUnit=?";

                                  using (OleDbCommand cmd2 = new OleDbCommand(cmdStr, con))
                                  {
                                      cmd2.Parameters.AddWithValue("@Code", stock_id);
                                      cmd2.Parameters.AddWithValue("@PelvalixUnit", frm.unitID);
                                      OleDbDataReader rd2 = cmd2.ExecuteReader();
                                      if (rd2.Read())
                                      {
                                          gridData.Rows[ci].Cells["Barcode"].Value = rd2[0].ToString();
                                      }
                                      else gridData.Rows[ci].Cells["Barcode"].Value = "";
                                      rd2.Close();
                                  }

                                  gridData.Rows[ci].Cells["Unit"].Value = frm.unitName;
                                  gridData.Rows[ci].Cells["UnitID"].Value = frm.unitID;
                                  gridData.Rows[ci].Cells["Price"].Value = price;
                                  gridData.Rows[ci].Cells["StockID"].Value = frm.Stock;
                                  gridData.Rows[ci].Cells["Campaign"].Value = "";
                                  gridData.Rows[ci].Cells["HaveDiscount"].Value = rd[0].ToString();
                                  gridData.Rows[ci].Cells["ExcludedDiscount"].Value = rd[1].ToString();
                                  gridData.RowHeadersVisible = false;
                                  gridData.CurrentCell = gridData[2, gridData.RowCount - 1];
                              }
                              else
                              {
                                  MessageBox.Show("يوجد خصم على الصنف ومبلغ الخصم اكبر من المبلغ لا يمكن تغيير الوحدة");
                              }
                          }
                          else
                          {
                              MessageBox.Show("لا يوجد باركود معرف للوحدة المختارة لا يمكن تغيير الوحدة");
                          }
                          rd.Close();
                      }
                      // Runs once the unit dialog is confirmed, whichever branch the lookup took,
                      // so the totals reflect whatever is now in the grid.
                      RecalculateBatch();
                  }
              }
             
                gridData.Focus();
        }

       /// <summary>
       /// Opens frmItemDetails for the current row's stock id. Rows without an id only get focus
       /// back.
       /// </summary>
       void ShowItemDetails()
       {
           string stock_id = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].Value.ToString();
           if (!string.IsNullOrEmpty(stock_id))
           {
               frmItemDetails frm = new frmItemDetails();
               frm.ItemNo = stock_id;
               frm.ShowDialog();
           }
           gridData.Focus();
       }
     /// <summary>
     /// Shows frmMirror modelessly with the live grid, so it stays open alongside the cashier form.
     /// </summary>
     void    شاشةعرضالزبائنToolStripMenuItem_Click(object sender, EventArgs e)
       {
           frmMirror frm = new frmMirror(gridData);
           frm.Show();
           gridData.Focus();
       }

      void  btnSearchFreezed_Click(object sender, EventArgs e)
       {
           SearchFreezed();
        }

      void   رصيدالصندوقToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmFundBalance frm = new frmFundBalance();
            frm.ShowDialog();
        }

      /// <summary>
      /// Opens the transactions list and shows the chosen batch in the grid. Unsaved edits to the
      /// current sale are settled first.
      /// </summary>
      void  استعلامالحركاتToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Utility.GetAccess(2, 0))//Bcash_ListOfBills
                return;
            
            frmTransactions frm = new frmTransactions();
            frm.ShowDialog();
            if (frm.isDone && !string.IsNullOrEmpty(frm.Batch))//تم التعديل على الفاتورة الحالية مسبقاً سيتم الاستعلام لاظهار البنود على الشاشة لذلك نسأل المستخدم عن الحفظ
            {
                if (changed)
                {
                    // When sumItems is 1, ArrangeItems runs before the prompt, so a save here
                    // stores the arranged rows.
                    if (sumItems == 1) ArrangeItems();
                    DialogResult res = MessageBox.Show("تم التعديل على الفاتورة الحالية هل تريد الحفظ", "البيع بالتجزئة", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (res == DialogResult.Yes)
                    {
                       
                        SaveBatch(true);
                       
                    }
                    else if (res == DialogResult.Cancel)
                        return;
                }
                // Reached after Yes or No, so the flag is cleared before the chosen batch replaces
                // the grid.
                changed = false;
                DisplayBatch(frm.Batch, false);
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }

      /// <summary>
      /// Double-clicking this panel minimizes the whole form.
      /// </summary>
      void  panel1_DoubleClick(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

      /// <summary>
      /// Toggles the search panel. Hiding it clears txtSearch, and showing it puts the caret in
      /// txtSearch.
      /// </summary>
      void  btnSearch_Click(object sender, EventArgs e)
        {
            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }
            else
            {
                panel8.Visible = true;
                txtSearch.Focus();
            }
        }

    void    txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
        }

      void  txtSearch_Leave(object sender, EventArgs e)
        {
        }

   /// <summary>
   /// Switches the keyboard to Arabic (Saudi Arabia) whenever the search box gets focus.
   /// </summary>
   void       txtSearch_Enter(object sender, EventArgs e)
        {
            System.Globalization.CultureInfo c;
            c = new System.Globalization.CultureInfo("ar-sa");
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(c);
        }

      void  txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

      /// <summary>
      /// Space or Enter runs the same action as dynamicbtn_Click, passing null event args. After
      /// Space the caret stays in the search box for more typing, and after Enter focus returns to
      /// the grid.
      /// </summary>
      void  txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
            {
                dynamicbtn_Click(sender, null);

                if (e.KeyCode == Keys.Space)
                    txtSearch.Focus();
                else
                    gridData.Focus();
            }
        }
    }
}
