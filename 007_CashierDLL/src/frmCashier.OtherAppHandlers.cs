/*
 * Event handlers for the cashier screen's touch buttons. Many forward to the screen's menu items
 * through PerformClick (F2, F8, F9, F10, F11) or open modal dialogs, passing in the screen's
 * controls and tables. The number-pad buttons send each character either to the grid's editing
 * cell with SendKeys or onto the end of txtAddress. Previous and Next step through the batch
 * numbers in dtTransIndexes, calling themselves again across gaps, then recolour the price
 * display. Fields shared between handlers include increment, whose parity chooses printing or
 * saving, and lastState, set by the collapse button and read by the customer button; most handlers
 * catch every exception and log it through performErrorLogInsertion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Web;
using System.Net.Mail;
using System.Net;
using System.Linq;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Newtonsoft.Json;//For Parse
using Microsoft.Win32;
using System.Management;
using System.Net.Sockets;


// The tail of frmCashier.Designer.cs: another form of the same name from another application.
// It clashes with the handlers of the other frmCashier pieces and stays out of the build (CashierDLL.csproj).


//DataGridViewCellEventArgs

namespace CashierDLL
{
    public partial class frmCashier : Form
    {


        /// <summary>
        /// Each repaint of this button turns btnNetForPaylbl's text red when its caption is one of
        /// the two texts listed; nothing in this handler sets the colour back.
        /// </summary>
        private void btnDate_Paint(object sender, PaintEventArgs e)
        {
            if (btnNetForPaylbl.Text == "الصافي للدفع رصيد للحساب" || btnNetForPaylbl.Text == "الصافي للقبض رصيد من الحساب")
                btnNetForPaylbl.ForeColor = Color.Red;
        }

     

        
        private void button24_Click_1(object sender, EventArgs e)
        {
            // SendKeys queues a Right-arrow keystroke for whichever control has focus when it is
            // processed, so the button must not keep focus for the key to reach the grid or text
            // box.
            SendKeys.Send("{RIGHT}");
        }

        private void btnTransType_Click(object sender, EventArgs e)
        {
            // The F2 menu item is clicked only while it is enabled; any exception here is
            // swallowed without being logged.
            try
            {
                if (F2TransTypeToolStripMenuItem.Enabled == true)
                    F2TransTypeToolStripMenuItem.PerformClick();
            }
            catch (Exception ex) { }
        }

        private void btnText_Click(object sender, EventArgs e)
        {
        }

        private void button23_Click_1(object sender, EventArgs e)
        {
            // These locals are passed by ref to cashierObjects, which may replace them; this
            // Panel5 hides the Panel5 field, so frmSearchBatch below receives the panel
            // cashierObjects produced, not the field other handlers pass.
            TextBox txtUserBalance = new TextBox();
            Panel Panel5 = new Panel();
            try
            {
                // The shift list opens only for register type 1 with panel4 of panel3 visible; if
                // panel3 holds no control named panel4 the cast yields null and reading Visible
                // throws, which lands in the catch. Otherwise the batch search opens only when
                // cashierObjects returns false.
                if (Get_RegisterType() == 1 && ((Panel)panel3.Controls["panel4"]).Visible)
                {
                    (new frmShiftList(lblStore.Text, DateTime.Today.ToShortDateString(), lblPC.Text)).ShowDialog();
                }

                else if (!cashierObjects(this, ref txtUserBalance, ref Panel5))
                {
                    (new frmSearchBatch(1, Panel5, panel3, txtSearch, btnNetForPaylbl,
                                                    gridData, lblCurrency, lblCurrency, txtAddress, frmModInstance, lblMobile, this, lblStore.Text, cmbSalesManeger, this)).ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // The log entry for this handler is written under the name btnSearch_Click, so
                // look for that name in the error log.
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnSearch_Click",
                                          ex.StackTrace, 2, Get_UserID());

                // For these three network messages the handler resolves a public host name and
                // tells the cashier whether the internet is reachable instead of showing the raw
                // message; any other message is shown as it is.
                if (ex.Message.ToString() == "لا يوجد اتصال بالشبكة" || ex.Message.ToString() == "خطأ في اتصال بالشبكة" ||
                    ex.Message.ToString() == "الاتصال غير متاح")
                {
                    if (Dns.GetHostAddresses("www.google.com").Length > 0)
                        MessageBox.Show("الشبكة على اتصال بالانترنت", "تنبيه");
                    else
                    {
                        MessageBox.Show("الشبكة غير متصلة بالانترنت", "تنبيه", MessageBoxButtons.OK, BradaVan.Error);

                      
                    }
                }
                else
                    MessageBox.Show(ex.Message.ToString(), "تنبيه");
            }

        }

        private void btnNotifications_Click(object sender, EventArgs e)
        {
            try
            {
                // The screen is taken before and after the modal notice so the handler can tell
                // whether the cashier form moved to another monitor while the notice was open.
                Screen scr = Screen.FromControl(this);//for multimonitors centering
                (new frmNotice(0, 0, frmModInstance, this, lblStore.Text, globalSearchKey, Get_UserID(), Get_UserName(),
                   true, this, true, this)).ShowDialog(this);
                Screen scr2 = Screen.FromControl(this);//for multimonitors centering
                // Screen.ToString includes the device name and bounds, so the strings differ only
                // when the form ended up on a different screen.
                if (scr.ToString() !=scr2.ToString())
                {
                    // Example: working area right 1920, bottom 1040, form 908 by 598 gives X =
                    // 1920 - 454 - 183 = 1283 and Y = 1040 - 299 - 106 = 635; 367 and 212 are
                    // halved with integer division.
                    int posCornerX = scr2.WorkingArea.Right  - (this.Size.Width  / 2) - ((367)/2);
                    int posCornerY = scr2.WorkingArea.Bottom - (this.Size.Height / 2) - ((212)/2);
                    Point newFormLocation= new Point(posCornerX, posCornerY);
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = newFormLocation;
                }
               
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnNotifications_Click",
                                         ex.StackTrace, 2, Get_UserID());
                MessageBox.Show(ex.Message.ToString(), "تنبيه");
            }
        }

       

        
       

        private void btnShortcuts_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // Only acts while btnShortcuts sits lower than 29 pixels from the top of its
                // container.
                if (btnShortcuts.Top > 29)
                {
                    // contextMenuStrip2.Tag must hold a Panel, or the casts below throw and the
                    // error is logged and shown. The host panel's visibility flips on every hover,
                    // yet it is still emptied and refilled with the strip either way.
                    ContextMenuStrip2Dates.Visible = false;
                    ((Panel)contextMenuStrip2.Tag).Visible = !((Panel)contextMenuStrip2.Tag).Visible;

                    ((Panel)contextMenuStrip2.Tag).Controls.Clear();

                    Screen scr = Screen.FromControl(this);//for multimonitors centering
                    // Example: form Right 1400 gives X 1120; working-area bottom 1040, form height
                    // 598 and a date strip 200 high give Y = 1040 - 299 - 100 = 641.
                    int posCornerX = this.Right - 280;
                    int posCornerY = scr.WorkingArea.Bottom - this.Size.Height/2 - ContextMenuStrip2Dates.Size.Height/2;
                    ((Panel)contextMenuStrip2.Tag).Location = new Point(posCornerX, posCornerY);
                    ((Panel)contextMenuStrip2.Tag).Controls.Add(contextMenuStrip2);
                    contextMenuStrip2.Visible = true;
                }
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnShortcuts_MouseHover",
                                         ex.StackTrace, 2, Get_UserID());
                MessageBox.Show(ex.Message.ToString(), "تنبيه");
            }
        }

        private void button27_Click(object sender, EventArgs e)
        {
            try
            {
                // The same button opens and closes the on-screen keyboard, judged by whether
                // frmKeyBoardInstance is currently visible.
                if (!frmKeyBoardInstance.Visible)
                {
                    // The keyboard's image is loaded from localFilesPath joined directly to the
                    // file name, so localFilesPath must end with a path separator; this call
                    // passes the Panel5 field.
                    frmKeyBoardInstance.KeyboardOpen(localFilesPath + "keyboard2019.bmp", this, code, lblCurrency, Panel5, txtAddress,
                                                     txtName, txtCode, LblUserName, this, lblStore.Text);

                    // Focus goes to the first visible of txtSearch, txtAddress and
                    // btnNetForPaylbl, falling back to txtBatchNumber, so the keyboard's keys land
                    // in a useful control.
                    if (txtSearch.Visible == true) txtSearch.Focus();
                    else
                        ((txtAddress.Visible == true) ? (Control)txtAddress : (btnNetForPaylbl.Visible == true) ? (Control)btnNetForPaylbl : txtBatchNumber).Focus();
                }
                else
                {
                    frmKeyBoardInstance.FormClose();
                }
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "button27_Click",
                                          ex.StackTrace, 2, Get_UserID());
                MessageBox.Show(ex.Message.ToString(), "تنبيه");
            }
        }

       

      

        private void btnColapse_Click(object sender, EventArgs e)
        {
            // A null sender means the call comes from code only to match the icon to the window
            // state: Download when maximized, Collapse otherwise. The window itself is not resized
            // on this path.
            if (sender == null)
            {
                if (this.WindowState == FormWindowState.Maximized)
                    btnColapse.BackgroundImage = (CashierDLL.Properties.Resources.Download);
                else
                    btnColapse.BackgroundImage = (CashierDLL.Properties.Resources.Collapse);
            }
            else
            {

                // Clicked while not maximized, the form is restored to 908 by 598 and centred on
                // its current screen; clicked while maximized, only the icon changes to Collapse
                // and the window state stays as it is.
                if (this.WindowState != FormWindowState.Maximized)
                {
                    btnColapse.BackgroundImage = (CashierDLL.Properties.Resources.Download);
                    // lastState 1 is read by btnCustomer_Click, which then sets the icon back to
                    // Collapse after the customer search.
                    lastState = 1;
                    Width = 600;

                    Width = 908;
                    Height = 598;
                    int posCornerX, posCornerY;
                    Screen scr = Screen.FromControl(this);//for multimonitors centering
                    // Example: a 1366 by 728 working area at 0,0 gives X = (1366 - 908) / 2 = 229
                    // and Y = (728 - 598) / 2 = 65.
                    posCornerX = scr.WorkingArea.Left + (scr.WorkingArea.Width - Width) / 2;
                    posCornerY = scr.WorkingArea.Top + (scr.WorkingArea.Height - Height) / 2;
                    // If the screen cannot hold 908 by 598, for example an 800-pixel-wide working
                    // area, the form is maximized instead of being placed off-screen.
                    if (Width > scr.WorkingArea.Width || Height > scr.WorkingArea.Height)
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        this.StartPosition = FormStartPosition.Manual;
                        this.Location = new Point(posCornerX, posCornerY);
                    }
                }
                else
                    btnColapse.BackgroundImage = (CashierDLL.Properties.Resources.Collapse);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The search works on txtAddress's contents through btnSearch_ClickHandle.
            btnSearch_ClickHandle(txtAddress);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure while reloading is logged and then shown to the cashier.
                RestartData();
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnRefresh_Click",
                                         ex.StackTrace, 2, Get_UserID());
                MessageBox.Show(ex.Message.ToString(), "تنبيه");
            }
        }



        private void btnBatchSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // The date strip is hidden and the search box brought to the front so it is not
                // covered when it takes focus.
                ContextMenuStrip2Dates.Visible = false;
                txtSearch.Visible = true;
                txtSearch.BringToFront();
                txtSearch.Focus();
                // Temporary data is filled only when the box is empty, so text already typed is
                // kept and not overwritten.
                if (txtSearch.Text.Trim().Length == 0) TempDataFill();
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnBatchSearch_Click",
                                          ex.StackTrace, 2, Get_UserID());
            }
        }

        private void txtMobile_Enter(object sender, EventArgs e)
        {
        }





        /// <summary>
        /// The number-pad pattern shared by all the digit buttons below: with no current grid cell
        /// nothing happens. In the itmName column with txtChangeQnty hidden, the press is also
        /// ignored.
        /// </summary>
        private void btnDot_Click(object sender, EventArgs e)
        {

            if (gridData.CurrentCell != null)
            {
                if ((txtChangeQnty.Visible == false) && gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName") return;
                // In the itmName, Qnty, Price or Discount columns, or while txtChangeQnty has
                // focus, the character is typed as a keystroke into the focused control. The
                // ActiveControl test is reached only when the column is none of the four.
                if (gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Qnty" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Price" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Discount" ||
                    this.ActiveControl.Equals(txtChangeQnty))
                    SendKeys.Send(".");
                else
                {
                    // In any other column the character is appended straight to txtAddress.Text;
                    // for example "12" becomes "12." without any keystroke being sent.
                    txtAddress.Focus();
                    txtAddress.Text += ".";
                }
            }
        }



        





        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            // LinearGradientBrush throws on a rectangle with zero width or height, so empty paint
            // requests are skipped.
            if (e.ClipRectangle.Width > 0 && e.ClipRectangle.Height > 0)
            {
                // The gradient spans the clip rectangle, so a partial repaint draws a whole
                // light-blue-to-white gradient over just the invalidated part, at a 70-degree
                // angle.
                LinearGradientBrush gd = new LinearGradientBrush(e.ClipRectangle,
                    Color.FromArgb(170, 213, 251), Color.White, 70, false);
                e.Graphics.FillRectangle(gd, e.ClipRectangle);
                gd.Dispose();
            }
        }

        /// <summary>
        /// Same routing as btnDot_Click with "8": in the Qnty column the key goes to the cell,
        /// elsewhere txtAddress "12" becomes "128".
        /// </summary>
        private void btnEight_Click(object sender, EventArgs e)
        {
            if (gridData.CurrentCell != null)
            {
                if ((txtChangeQnty.Visible == false) && gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName") return;
                if (gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Qnty" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Price" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Discount" ||
                    this.ActiveControl.Equals(txtChangeQnty))
                    SendKeys.Send("8");
                else
                {
                    txtAddress.Focus();
                    txtAddress.Text += "8";
                }
            }
        }

        /// <summary>
        /// Same routing as btnDot_Click with "1"; in the Price column while editing, the keystroke
        /// extends the cell's value.
        /// </summary>
        private void btnOne_Click(object sender, EventArgs e)
        {
            if (gridData.CurrentCell != null)
            {
                if ((txtChangeQnty.Visible == false) && gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName") return;
                if (gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Qnty" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Price" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Discount" ||
                    this.ActiveControl.Equals(txtChangeQnty))
                    SendKeys.Send("1");
                else
                {
                    txtAddress.Focus();
                    txtAddress.Text += "1";
                }
            }
        }

        /// <summary>
        /// Same routing as btnDot_Click with "9": appended to txtAddress unless the current column
        /// is one of the four editable ones.
        /// </summary>
        private void btnNine_Click(object sender, EventArgs e)
        {
            if (gridData.CurrentCell != null)
            {
                if ((txtChangeQnty.Visible == false) && gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName") return;
                if (gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Qnty" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Price" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Discount" ||
                    this.ActiveControl.Equals(txtChangeQnty))
                    SendKeys.Send("9");
                else
                {
                    txtAddress.Focus();
                    txtAddress.Text += "9";
                }
            }
        }

        /// <summary>
        /// Same routing as btnDot_Click with "2"; with no current cell the press does nothing at
        /// all.
        /// </summary>
        private void btnTwo_Click(object sender, EventArgs e)
        {
            if (gridData.CurrentCell != null)
            {
                if ((txtChangeQnty.Visible == false) && gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName") return;
                if (gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Qnty" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Price" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Discount" ||
                    this.ActiveControl.Equals(txtChangeQnty))
                    SendKeys.Send("2");
                else
                {
                    txtAddress.Focus();
                    txtAddress.Text += "2";
                }
            }
        }

        /// <summary>
        /// Same routing as btnDot_Click with "5"; in the Discount column it is sent as a keystroke.
        /// </summary>
        private void btnFive_Click(object sender, EventArgs e)
        {
            if (gridData.CurrentCell != null)
            {
                if ((txtChangeQnty.Visible == false) && gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName") return;
                if (gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Qnty" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Price" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Discount" ||
                    this.ActiveControl.Equals(txtChangeQnty))
                    SendKeys.Send("5");
                else
                {
                    txtAddress.Focus();
                    txtAddress.Text += "5";
                }
            }
        }

        /// <summary>
        /// Same routing as btnDot_Click with "3"; in the itmName column it is sent only while
        /// txtChangeQnty is visible.
        /// </summary>
        private void btnThree_Click(object sender, EventArgs e)
        {
            if (gridData.CurrentCell != null)
            {

                if ((txtChangeQnty.Visible == false) && gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName") return;
                if (gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Qnty" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Price" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Discount" ||
                    this.ActiveControl.Equals(txtChangeQnty))
                    SendKeys.Send("3");
                else
                {
                    txtAddress.Focus();
                    txtAddress.Text += "3";
                }
            }
        }

        /// <summary>
        /// Same routing as btnDot_Click with "6"; an empty txtAddress becomes "6" when the column
        /// is not editable.
        /// </summary>
        private void btnSix_Click(object sender, EventArgs e)
        {
            if (gridData.CurrentCell != null)
            {

                if ((txtChangeQnty.Visible == false) && gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName") return;
                if (gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Qnty" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Price" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Discount" ||
                    this.ActiveControl.Equals(txtChangeQnty))
                    SendKeys.Send("6");
                else
                {
                    txtAddress.Focus();
                    txtAddress.Text += "6";
                }
            }
        }

        /// <summary>
        /// Same routing as btnDot_Click with "7"; focus moves to txtAddress before the character is
        /// appended there.
        /// </summary>
        private void btnSeven_Click(object sender, EventArgs e)
        {
            if (gridData.CurrentCell != null)
            {
                if ((txtChangeQnty.Visible == false) && gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName") return;
                if (gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Qnty" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Price" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Discount" ||
                    this.ActiveControl.Equals(txtChangeQnty))
                    SendKeys.Send("7");
                else
                {
                    txtAddress.Focus();
                    txtAddress.Text += "7";
                }
            }
        }

        /// <summary>
        /// Same routing as btnDot_Click with "4"; with txtChangeQnty focused the keystroke goes to
        /// it whatever the column.
        /// </summary>
        private void btnFour_Click(object sender, EventArgs e)
        {
            if (gridData.CurrentCell != null)
            {
                if ((txtChangeQnty.Visible == false) && gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName") return;
                if (gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Qnty" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Price" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Discount" ||
                    this.ActiveControl.Equals(txtChangeQnty))
                    SendKeys.Send("4");
                else
                {
                    txtAddress.Focus();
                    txtAddress.Text += "4";
                }
            }
        }

        /// <summary>
        /// Same routing as btnDot_Click with "0": txtAddress "5" becomes "50" outside the editable
        /// columns.
        /// </summary>
        private void btnZero_Click(object sender, EventArgs e)
        {
            if (gridData.CurrentCell != null)
            {
                if ((txtChangeQnty.Visible == false) && gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName") return;
                if (gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "itmName" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Qnty" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Price" ||
                    gridData.Columns[gridData.CurrentCell.ColumnIndex].Name == "Discount" ||
                    this.ActiveControl.Equals(txtChangeQnty))
                    SendKeys.Send("0");
                else
                {
                    txtAddress.Focus();
                    txtAddress.Text += "0";
                }
            }
        }

       

        private void btnCustody_Click(object sender, EventArgs e)
        {
            try
            {
                // The mobile and customer labels are hidden before either custody dialog opens.
                lblMobile.Visible = false;
                lblCustomer.Visible = false;
                // Purchase invoices open the purchase custody dialog with Negative; every other
                // type opens the sales one with NegativeAllowed, the chosen price level and the
                // customer held in txtAddress's Tag and Text.
                if (TransOperation == TransTypes.PurchaseInvoice)
                    {
                        // int.Parse throws on an empty or non-numeric batch number, which the
                        // catch logs and shows. ShowDialog does not dispose a form when it closes,
                        // so the using block releases it.
                        using (frmCustodyPurchaseAccept frmCustPurchase = new frmCustodyPurchaseAccept(lblStore.Text, Get_UserID(), Get_UserName(), dLocalInst,
                                                dtCustomerSales, dtSalesMan, false, Negative, TransOperation.ToInt(),false, LocalIPAddress(),
                                                dtPriceLevels, lblCurrency.Text,int.Parse(txtBatchNumber.Text)))
                    {
                        frmCustPurchase.ShowDialog();
                    }
                    }
                    else
                    {
                        using (frmCustodyAccept frmCustSales = new frmCustodyAccept(lblStore.Text, Get_UserID(), Get_UserName(), dLocalInst,
                                                dtCustomerSales, dtSalesMan, false, NegativeAllowed, TransOperation.ToInt(),false, LocalIPAddress(),
                                                dtPriceLevels, cbPriceLevel.SelectedValue.ToInt(), txtAddress.Tag.ToInt(),
                                                txtAddress.Text, lblCurrency.Text,int.Parse(txtBatchNumber.Text)))
                        {
                            frmCustSales.ShowDialog();
                        }
                    }
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnCustody_Click",
                                         ex.StackTrace, 2, Get_UserID());
                MessageBox.Show(ex.Message.ToString(), "تنبيه");
            }
        }

       

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                // Only codes above 1 can step back; an empty code or 1 runs Validate(false)
                // instead, and non-numeric text throws into the catch.
                if (txtCode.Text.Length > 0 && Convert.ToInt32(txtCode.Text) > 1)
                {
                    int checkExist = txtCode.Text.ToInt() - 1;
                    // Looks up the batch one below the current code in dtTransIndexes, the table
                    // of existing batch numbers.
                    DataRow[] previosBillRow = dtTransIndexes.Select("batchNumber = '" + checkExist + "'");

                    if (previosBillRow.Length > 0)
                    {
                        // btn_Next is set before NextPreviousMethod loads the batch, so the
                        // loading code can tell the load came from navigation.
                        btn_Next = true;

                        NextPreviousMethod(checkExist.ToString());
                        if (txtCode.Text.Length > 0 && Convert.ToInt32(txtCode.Text) > 1)
                            btnPrevious.Enabled = true;
                        else btnPrevious.Enabled = false;
                        if (txtCode.Text.Length > 0 && dtTransIndexes.Rows.Count >= Convert.ToInt32(txtCode.Text))
                            btnNext.Enabled = false;
                    }
                    else
                    {
                        // When that batch is missing, the code is lowered and the handler calls
                        // itself again. Example: at code 7 with batch 6 missing and 5 present, the
                        // first call sets txtCode to 6, and the second finds 5 and loads it.
                        txtCode.Text = (Convert.ToInt32(txtCode.Text) - 1).ToString();
                        btnPrevious_Click(null, null);
                    }
                }

                else
                {
                    Validate(false);
                }
                // After navigation the price is coloured: blue when the last purchase price is
                // below the current price, dark red otherwise, and a neutral dark grey, passed
                // true, when there is no last purchase price.
                if (!String.IsNullOrEmpty(txtCurLastPurchase.Text))
                {
                    if (ConversionToDouble(txtCurLastPurchase.Text) < ConversionToDouble(txtCurPrice.Text))
                        PriceChange(Color.DodgerBlue, false);
                    else
                        PriceChange(Color.FromArgb(202, 0, 0), false);

                }
                else
                    PriceChange(Color.FromArgb(53, 60, 82), true);
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnPrevious_Click",
                                         ex.StackTrace, 2, Get_UserID());
                MessageBox.Show(ex.Message.ToString(), "تنبيه");
            }
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Any positive code can step forward; an empty code or 0 runs Validate(false)
                // instead.
                if (txtCode.Text.Length > 0 && Convert.ToInt32(txtCode.Text) > 0)
                {
                    int checkExist = Convert.ToInt32(txtCode.Text) + 1;

                    // Looks up the batch one above the current code.
                    DataRow[] nextBillRow = dtTransIndexes.Select("batchNumber = '" + checkExist + "'");

                    if (nextBillRow.Length > 0)
                    {
                        btn_Next = true;

                        NextPreviousMethod(checkExist.ToString());
                        // Example with 10 rows in dtTransIndexes: after loading code 9, 10 <= 10
                        // disables Next; after loading code 8, 10 <= 9 is false, so Next stays
                        // enabled.
                        if (txtCode.Text.Length > 0 && dtTransIndexes.Rows.Count >= Convert.ToInt32(txtCode.Text))
                            btnPrevious.Enabled = true;
                        else btnPrevious.Enabled = false;

                        if (txtCode.Text.Length > 0 && dtTransIndexes.Rows.Count <= (txtCode.Text.ToInt()+1))
                            btnNext.Enabled = false;
                        else    btnNext.Enabled=true;
                    }
                    else
                    {
                        // A missing batch raises the code by one and the handler calls itself
                        // again, skipping gaps the same way btnPrevious_Click does.
                        txtCode.Text = (Convert.ToInt32(txtCode.Text) + 1).ToString();
                        btnNext_Click(null, null);
                    }
                }
                else
                {
                    Validate(false);
                }
                if (!String.IsNullOrEmpty(txtCurLastPurchase.Text))
                {
                    if (ConversionToDouble(txtCurLastPurchase.Text) < ConversionToDouble(txtCurPrice.Text))
                        PriceChange(Color.DodgerBlue, false);
                    else
                        PriceChange(Color.FromArgb(202, 0, 0), false);

                }
                else
                    PriceChange(Color.FromArgb(53, 60, 82), true);
            }
            catch (Exception ex)
            {
                // Unlike btnPrevious_Click, this handler only logs the error and shows no message.
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnNext_Click",
                                         ex.StackTrace, 2, Get_UserID());
            }
        }


        private void btnPayment_Click(object sender, EventArgs e)
        {
            try
            {
                // Payment details open through the F8 menu item, so they follow that item's own
                // rules.
                F8paymentDetailsToolStripMenuItem.PerformClick();
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnPayment_Click",
                                         ex.StackTrace, 2, Get_UserID());
                MessageBox.Show(ex.Message.ToString(), "تنبيه");
            }
        }

      

        private void btnNetForPaylbl_Click(object sender, EventArgs e)
        {
            try
            {
                // The transaction type can be switched only while btnSave is visible.
                if (btnSave.Visible == true)
                {
                    // The label is disabled during the switch so a second click cannot run it
                    // again before it finishes.
                    btnNetForPaylbl.Enabled = false;
                    // Only a net total of exactly zero allows the switch; with any other amount
                    // the click changes nothing.
                    if (float.Parse(btnNet.Text) == 0.0)
                    {
                        // The caption and TransOperation change together: the first caption moves
                        // the type to sales and shows the second caption, the second moves it to
                        // purchase and shows the first, and each time the account number is
                        // reloaded through Get_TransferTypeAccNumber.
                        if ((btnNetForPaylbl.Text == "الصافي للقبض") && (this.TransOperation != TransTypes.sales))
                        {
                            TransOperation = TransTypes.sales;

                            btnNetForPaylbl.Text = "الصافي للدفع";
                            Get_TransferTypeAccNumber();

                        }
                        else if ((btnNetForPaylbl.Text == "الصافي للدفع") && (this.TransOperation != TransTypes.purchase))
                        {
                            TransOperation = TransTypes.purchase;
                            btnNetForPaylbl.Text = "الصافي للقبض";
                            Get_TransferTypeAccNumber();
                        }
                    }
                    btnNetForPaylbl.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnNetForPaylbl_Click",
                                         ex.StackTrace, 2, Get_UserID());
            }

        }


        private void btnNet_Click(object sender, EventArgs e)
        {
        }



        private void btnSaveAndPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The screen's double-click handler runs first, with null event arguments, before
                // saving or printing.
                frmCashier_MouseDoubleClick(this, null);
                if (btnNetForPaylbl.Visible == false) btnNetForPaylbl.BringToFront();

                // The parity of increment chooses the action: odd prints directly through F10,
                // even saves through F9. Example: increment 0 saves; after btnPrint_Click raises
                // it to 1, the next press prints.
                if (increment % 2 == 1)
                {
                    F10printDirectlyToolStripMenuItem.PerformClick();
                }
                else
                {
                    F9saveToolStripMenuItem.PerformClick();
                }
                // The caption colour flips between GreenYellow and ButtonFace on every press that
                // gets this far; increment itself is not changed here.
                btnSaveAndPrint.ForeColor = (btnSaveAndPrint.ForeColor == Color.GreenYellow ? SystemColors.ButtonFace : Color.GreenYellow);
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnSaveAndPrint_Click",
                                         ex.StackTrace, 2, Get_UserID());
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving runs through the F9 menu item.
                F9saveToolStripMenuItem.PerformClick();
            }

            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnSave_Click",
                                         ex.StackTrace, 2, Get_UserID());
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Making increment odd here means the next Save-and-Print press prints directly
                // instead of only saving.
                if (increment % 2 == 0) increment++;
                (new frmTransPrint(frmModInstance, lblStore.Text, globalSearchKey,
                                   (TransTypes)TransOperation.ToInt(), txtBatchNumber.Text, 0, true, txtCode.Text)).ShowDialog();
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnPrint_Click",
                                         ex.StackTrace, 2, Get_UserID());
            }
        }

        private void btnFreeze_Click(object sender, EventArgs e)
        {
            try
            {
                // Freezing the invoice runs through the F11 menu item.
                F11FreezeToolStripMenuItem.PerformClick();

            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnFreeze_Click",
                                         ex.StackTrace, 2, Get_UserID());
            }
        }

        private int strToInt(string str)
        {
            try
            {
                // NonNullD is given "0" as its second argument, and any text that Convert.ToInt32
                // rejects, such as "12a", yields 0 instead of throwing.
                return Convert.ToInt32(NonNullD(str, "0"));
            }
            catch (Exception e)
            {
                return 0;
            }

        }

        private void btnUser_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnUser_Click",
                                         ex.StackTrace, 2, Get_UserID());
            }
        }

        private void btnSearchFreezed_Click(object sender, EventArgs e)
        {
            try
            {
                // Request transactions open the batch search in mode 9, all others in mode 3; both
                // pass the Panel5 field.
                if (TransOperation == TransTypes.Request)
                {
                    (new frmSearchBatch(9, Panel5, panel3, txtSearch, btnNetForPaylbl,
                    gridData, lblCurrency, lblCurrency, txtAddress, frmModInstance, lblMobile, this, lblStore.Text, cmbSalesManeger
                        , this)).ShowDialog();
                }
                else
                {
                    (new frmSearchBatch(3, Panel5, panel3, txtSearch, btnNetForPaylbl,
                                                gridData, lblCurrency, lblCurrency, txtAddress, frmModInstance, lblMobile, this, lblStore.Text, cmbSalesManeger
                        , this)).ShowDialog();
                }

            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnSearchFreezed_Click",
                                         ex.StackTrace, 2, Get_UserID());
            }
        }

        private void btnCustomer_Click(object sender, EventArgs e)
        {
            try
            {
                // While the salesman or machine combo has focus, the button acts as a next-field
                // key: focus moves forward to the next control and the form is repainted.
                if (this.ActiveControl.Name.TrimEnd() == "cmbSalesManeger" || this.ActiveControl.Name.TrimEnd() == "cmbSalesMachine")
                {
                    this.ActiveControl = this.NextControl(this.ActiveControl, true);
                    this.Refresh();
                }
                else
                {
                    // A customer id of 0 is used when txtAddress has no Tag; a Tag that is not a
                    // whole number throws into the catch.
                    int customerID = (txtAddress.Tag == null) ? 0 : int.Parse(txtAddress.Tag.ToString());
                    (new frmSearchCustomer((ClickButton == null) || (ClickButton.Tag == null) ? DateTime.Now : DateTime.Parse((ClickButton == null || ClickButton.Tag == null) ? "2017-01-01" : ClickButton.Tag.ToString()))
                        .ShowDialog(txtAddress, cmbSalesManeger, lblSaleArea, txtName, cbPriceLevel, txtCode, customerID));
                }
                // After a collapse click has set lastState to 1, the collapse icon is set back to
                // Collapse here.
                if (lastState == 1) btnColapse.BackgroundImage = (CashierDLL.Properties.Resources.Collapse);
            }

            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnCustomer_Click",
                                         ex.StackTrace, 2, Get_UserID());
                MessageBox.Show(ex.Message.ToString(), "تنبيه");
            }
        }

        
        private void btnBackSpace_Click(object sender, EventArgs e)
        {
            try
            {
                // A new notes dialog is created only when none is held in _frmNotes or the held
                // one has been disposed; "145" is passed as it stands.
                if (_frmNotes == null || _frmNotes.IsDisposed)
                {
                    _frmNotes = new frmNotes(localInst, appInstance, lblStore.Text, "145", txtBatchNumber.Text, Get_UserID(), Get_UserName());
                    _frmNotes.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "btnBackSpace_Click",
                                         ex.StackTrace, 2, Get_UserID());
                MessageBox.Show(ex.Message.ToString(), "تنبيه");
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {
            try
            {
                var menuItemButton = sender as Button;
                // Anything other than a Button as sender shows nothing. The menu opens at the
                // cursor's X and 52 pixels below the button's top on screen: a top at screen Y 100
                // puts it at 152.
                if (menuItemButton != null)
                    contextMenuStrip1.Show(Cursor.Position.X, menuItemButton.PointToScreen(Point.Empty).Y + 52);

            }
            catch (Exception ex)
            {
                performErrorLogInsertion(ex.Message.ToString(), ex.Source.ToString(), "button7_Click",
                                         ex.StackTrace, 2, Get_UserID());
                MessageBox.Show(ex.Message.ToString(), "تنبيه");
            }
        }

       
    }
}
