/*
 * Handles keyboard and button actions on the cashier form. frmCashier_KeyDown maps Escape and the
 * plain function keys, and ProcessCmdKey maps Ctrl/Alt combinations and Enter, to actions on the
 * current invoice such as saving, payment, discounts, freezing, deleting and opening other
 * dialogs. Loading a stored invoice always goes through DisplayBatch, which the transactions
 * browser, the frozen-invoice search and the previous/next buttons all call. DisplayBatch reads
 * the cashpage header and the cashtrns lines over the shared OleDb connection into the grid's
 * DataTable and the summary buttons. The fields changed, transType, batchOpr, newBatch,
 * FreezedInv, Transaction and Abort are shared with the save and new-invoice methods, so most
 * paths offer to save a modified invoice before replacing it. Many actions are gated by
 * Utility.GetAccess with a numeric id, and in ProcessCmdKey a refused check leaves the key
 * unhandled.
 */
using CampaignsDLL;
using CashierDLL.Properties;
using SendEmailDLL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ZXing;



namespace CashierDLL
{
    public partial class frmCashier : Form
    {
         /// <summary>
         /// Handles Escape and the plain function keys. Any exception thrown by the called methods
         /// is caught and dropped here, so a failing action shows no message and the form stays
         /// open.
         /// </summary>
         private void frmCashier_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape first resolves unsaved edits. Yes saves with SaveBatch(true). No discards
                // them by starting a fresh invoice with transType 0. Cancel returns before the
                // exit question is asked. Only after this is leaving confirmed.
                if (e.KeyCode == Keys.Escape)
                {
                    if (changed)
                    {
                        DialogResult res = MessageBox.Show("تم التعديل على الفاتورة الحالية هل تريد الحفظ", "البيع بالتجزئة", MessageBoxButtons.YesNoCancel,
                       MessageBoxIcon.Question);
                        if (res == DialogResult.Yes)
                        {
                            SaveBatch(true);
                        }
                        else
                        {
                            if (res == DialogResult.Cancel)
                            {
                                return;
                            }
                            else if (res == DialogResult.No)
                            {
                                transType = 0;
                                changed = false;
                                NewInvoice();
                            }
                        }
                    }
                    DialogResult dlg = MessageBox.Show("هل أنت متأكد من الخروج؟", "البيع بالتجزئة", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                    if (dlg == DialogResult.Yes)
                    {
                        // Disabling timeDelay before Close means its Tick handler cannot fire
                        // while the form is closing.
                        timeDelay.Enabled = false;
                        Close();

                    }
                    else if (dlg == DialogResult.No)
                    {
                        return;
                    }
                }
                // F1 and F3 both open PaymentDetails when GetAccess(400,1) passes and the invoice
                // is not transType 2; otherwise they save straight away with SaveBatch(true). They
                // differ only in FromF1, which F1 sets just for the duration of that call and
                // clears afterwards.
                if (e.KeyCode == Keys.F1)
                {
                    FromF1 = true;
                    if (Utility.GetAccess(400, 1) && transType != 2)
                    {
                       PaymentDetails();
                    }
                    else
                        SaveBatch(true);
                    FromF1 = false;
                }
                else if (e.KeyCode == Keys.F3)
                {
                    // F3 clears FromF1 explicitly, so it takes the same route as F1 with the flag
                    // off.
                    FromF1 = false;
                    if (Utility.GetAccess(400, 1) && transType != 2)
                    {
                        PaymentDetails();
                    }
                    else
                        SaveBatch(true);
                }
                else if (e.KeyCode == Keys.F5)
                {
                    // F5 applies the batch-level discount and then returns focus to the grid, the
                    // same as clicking lblBatchDis.
                    DoExternalDiscount();

                    gridData.Focus();
                }
                else if (e.KeyCode == Keys.F12)
                {
                    SearchFreezed();
                }
                else if (e.KeyCode == Keys.F8)
                {
                    // Unlike F1 and F3, F8 opens PaymentDetails with no access check and no
                    // transType check.
                    PaymentDetails();
                }
                else if (e.KeyCode == Keys.F7)
                {
                    DeleteCurrentRow();
                }
                else if (e.KeyCode == Keys.F4)
                {
                    // F4 runs the button4 click handler directly and passes null for both the
                    // sender and the event args.
                    button4_Click(null,null);
                }
                else if (e.KeyCode == Keys.F9)
                {

                    ShowItemDetails();

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs before the focused control sees the key, so these shortcuts also work while a grid
        /// cell is being edited. Returning true swallows the key. Returning false lets normal key
        /// processing continue, and any exception thrown inside also yields false.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {

                if (keyData == (Keys.R | Keys.Control))
                {
                    if (!Utility.GetAccess(4, 0))
                        return false;
                    transType = 1;
                    NewInvoice();
                    return true;
                }
                else if (keyData == (Keys.S | Keys.Control))
                {
                    transType = 0;
                    NewInvoice();
                    return true;
                }
                else if (keyData == (Keys.I | Keys.Control))
                {
                    if (!Utility.GetAccess(3, 0))
                        return false;
                    transType = 2;
                    NewInvoice();
                    return true;
                }
                else if (keyData == (Keys.F | Keys.Control))
                {
                    // Freezing is refused while a database transaction is held in Transaction, or
                    // when the grid holds only its single blank entry row (RowCount 1). FreezedInv
                    // is 1 only while SaveBatch(false) runs and is back to 0 afterwards, so later
                    // saves see 0.
                    if (!Utility.GetAccess(320, 0))
                        return false;
                    if (Transaction != null) return false;
                    if (gridData.RowCount == 1) return false;
                    FreezedInv = 1;

                    EventArgs eventArgs = new EventArgs();

                    SaveBatch(false);
                    FreezedInv = 0;
                    return true;
                }
                else if (keyData == (Keys.F12 | Keys.Control))
                {
                    // Ctrl+F12 opens frmAccSheetOptions modally, behind access id 318.
                    if (!Utility.GetAccess(318, 0))
                        return false;
                    frmAccSheetOptions fr = new frmAccSheetOptions();
                    fr.ShowDialog();
                    return true;
                }
                else if (keyData == (Keys.G | Keys.Control))
                {
                        // Ctrl+G opens frmMirror without blocking and hands it the live grid, so
                        // the cashier can keep working while it stays open.
                        frmMirror fr = new frmMirror(gridData);
                   fr.Show();

                   return true;
                   
                }
                else if (keyData == (Keys.C | Keys.Control))
                {
                    // Ctrl+C opens customer selection through ChooseCustomer(0), with no access
                    // check.
                    ChooseCustomer(0);
                 return true;
                }
                else if (keyData == (Keys.C | Keys.Alt))
                {
                    // Alt+C starts the calculator from a fixed system path only if that file
                    // exists. The key counts as handled either way.
                    string fname = @"C:\windows\system32\calc.exe".ToString();
                    if (File.Exists(fname))
                    {
                        System.Diagnostics.Process.Start(fname);

                    }
                    return true;
                }
                else if (keyData == (Keys.O | Keys.Alt))
                {

                    // Alt+O builds a one-line info message: the file version of the executing
                    // assembly, followed by Utility.Modules, HaspId and Serial_Code.
                    string mname = "";
                    Assembly asm = Assembly.GetExecutingAssembly();

                    System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location);
                    string version = fvi.FileVersion;

                    mname = mname + "Exe Version = " + version;
                    mname = mname + " SubProg =" + Utility.Modules.ToString();
                    mname = mname + " HaspID =" + Utility.HaspId;
                    mname = mname + " Owner =" + Utility.Serial_Code;
                    MessageBox.Show(mname);
                    return true;
                }
                else if (keyData == (Keys.F4 | Keys.Control))
                {
                    // A grid with only its blank row, or a current row whose StockID cell is
                    // blank, holds no item to change, so both cases leave the key unhandled.
                    // Otherwise the quantity entered in frmDecimalsQnty replaces Qnty on the
                    // current row, and RecalculateBatch refreshes the totals. Closing the dialog
                    // without isDone changes nothing.
                    if (gridData.RowCount == 1) return false;

                    string BarCode = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                    if (BarCode.Trim() == "")
                    {
                        return false;
                    }
                    frmDecimalsQnty fr = new frmDecimalsQnty();
                    fr.ShowDialog();
                    if (fr.isDone)
                    {
                        gridData.Rows[gridData.CurrentRow.Index].Cells["Qnty"].Value = fr.DecimalQnty;
                        RecalculateBatch();

                    }


                    return true;
                }
                else if (keyData == (Keys.Q | Keys.Control))
                {
                    if (!Utility.GetAccess(2, 0))
                        return false;

                    // Ctrl+Q opens the transactions browser, behind access id 2. A batch is loaded
                    // only when the dialog reports isDone and returns a non-empty Batch.
                    frmTransactions fr = new frmTransactions();
                    fr.ShowDialog();
                    if (fr.isDone)
                    {

                        if (!string.IsNullOrEmpty(fr.Batch))
                        {
                            if (changed)
                            {
                                // When sumItems is 1, ArrangeItems runs before the save question
                                // is asked.
                                if (sumItems == 1) ArrangeItems();
                                DialogResult res = MessageBox.Show("تم التعديل على الفاتورة الحالية هل تريد الحفظ", "البيع بالتجزئة", MessageBoxButtons.YesNoCancel,
                               MessageBoxIcon.Question);
                                if (res == DialogResult.Yes)
                                {
                                    SaveBatch(true);
                                }
                                else if (res == DialogResult.Cancel)
                                {
                                    return true;
                                }

                            }
                            // Setting changed to false here stops DisplayBatch from asking the
                            // same question a second time. On No the edits are simply dropped
                            // without NewInvoice, unlike Escape.
                            changed = false;
                            DisplayBatch(fr.Batch, false);
                        }
                    }
                    return true;
                }
                else if (keyData == (Keys.N | Keys.Control))
                {
                    // Ctrl+N (item definition) and Ctrl+M (customer definition) open modally with
                    // no access check.
                    frmDefineItem fr = new frmDefineItem();
                    fr.ShowDialog();
                    return true;
                }
                else if (keyData == (Keys.M | Keys.Control))
                {
                    frmDefineCustomer fr = new frmDefineCustomer();
                    fr.ShowDialog();
                    return true;
                }
                else if (keyData == (Keys.F10 | Keys.Alt))
                {
                    if (!Utility.GetAccess(317, 0))
                        return false;
                    // Alt+F10 and Alt+F11 both open frmVoucher, and each has its own access id.
                    // Alt+F11 sets Type to 1 before ShowDialog.
                    frmVoucher fr = new frmVoucher();
                    fr.ShowDialog();
                    return true;
                }
                else if (keyData == (Keys.F11 | Keys.Alt))
                {
                    if (!Utility.GetAccess(241, 0))
                        return false;
                    frmVoucher fr = new frmVoucher();
                    fr.Type = 1;
                    fr.ShowDialog();
                    return true;
                }
                else if (keyData == (Keys.F5 | Keys.Control))
                {
                    // The item discount runs only when allowItemDiscount is 1 and the invoice is
                    // not transType 2. Focus returns to the grid either way, and the key always
                    // counts as handled.
                    if (allowItemDiscount == 1 && transType != 2)
                    {
                        DoItemDiscount();
                    }
                    gridData.Focus();
                    return true;
                }
                else if (keyData == Keys.Return && gridData.CurrentCell.OwningColumn.Name != "Barcode")
                {
                    gridData.CurrentCell = gridData[2, gridData.Rows.Count - 1];
                    return true;
                }
                else if (keyData == (Keys.D | Keys.Control))
                {
                    // batchOpr stays 0 until DisplayBatch loads a stored invoice and sets it to 1.
                    // For an unsaved invoice, Ctrl+D therefore does nothing but still counts as
                    // handled.
                    if (batchOpr == 0) { }
                    else
                    {
                        if (!Utility.GetAccess(14, 0)) return false;
                        // Abort is reset before the prompt, so a value left over from an earlier
                        // attempt cannot decide commit or rollback this time.
                        Abort = false;
                        DialogResult res = MessageBox.Show("هل أنت متأكد من حذف الفاتورة الحالية؟", "البيع بالتجزئة", MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);
                        if (res == DialogResult.Yes)
                        {
                            try
                            {
                                // DeleteCurrentBatch runs inside a transaction begun on the shared
                                // connection and kept in the Transaction field. An exception sets
                                // Abort, and the finally block commits or rolls back on that
                                // basis.
                                Transaction = con.BeginTransaction();
                                DeleteCurrentBatch(newBatch);

                            }
                            catch (Exception ex)
                            {
                                Utility.WriteLog(ex.ToString());
                                MessageBox.Show("لم تتم عملية الحذف يرجى مراجعة ملف الاخطاء");
                                Abort = true;
                            }
                            finally
                            {

                                if (Transaction != null)
                                {
                                    if (!Abort)
                                    {

                                        // After the commit, the form resets to a new sales invoice
                                        // and a POS log record of kind 6 is written. The displayed
                                        // total is read from btnTotal.Text before NewInvoice runs.
                                        Transaction.Commit();
                                        changed = false;
                                        transType = 0;
                                        string logMess = "Total =" + btnTotal.Text;
                                        AddPosLogRecord(6, 0, logMess);
                                        NewInvoice();

                                    }
                                    else
                                    {
                                        Transaction.Rollback();

                                    }
                                }
                            }

                        }

                    }
                   

                    return true;

                }


               // Any key combination not matched above goes to the default form processing.
               return base.ProcessCmdKey(ref msg, keyData);

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Clicking the net total only returns focus to the grid.
        /// </summary>
        private void btnNet_Click(object sender, EventArgs e)
        {
            gridData.Focus();
        }

       

       

        /// <summary>
        /// Switches to a new invoice with transType 1. Unlike Ctrl+R, this menu path has no access
        /// check.
        /// </summary>
        private void مردوداتToolStripMenuItem_Click(object sender, EventArgs e)
        {
            transType = 1;
            NewInvoice();
        }

        

        /// <summary>
        /// Switches to a new invoice with transType 2. Unlike Ctrl+I, this menu path has no access
        /// check.
        /// </summary>
        private void هداياToolStripMenuItem_Click(object sender, EventArgs e)
        {
            transType = 2;
            NewInvoice();
        }

        /// <summary>
        /// Rebuilds panel5 with one button for each item under the clicked menu entry's group. The
        /// clicked item's Name is used as the Father value. Errors are logged, and focus always
        /// returns to the grid.
        /// </summary>
        private void contextMenuStrip2_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {

                string fontName = "";
                int fontSizeed = 0;
                // The font is chosen only when DefaultFontSize is positive. Its point size is
                // DefaultFontSize + 5, so 3 gives 8 pt, and DefaultFontStyle 1 to 4 picks the
                // family. Any other style value leaves fontName empty.
                if (DefaultFontSize > 0)
                {
                    if ((DefaultFontSize < 0) || (DefaultFontSize > 15)) DefaultFontSize = 5;
                    fontSizeed = DefaultFontSize + 5;
                    if (DefaultFontStyle == 1)
                        fontName = "Times New Roman";
                    else if (DefaultFontStyle == 2)
                        fontName = "Arial";
                    else if (DefaultFontStyle == 3)
                        fontName = "Simplified Arabic";
                    else if (DefaultFontStyle == 4)
                        fontName = "Traditional Arabic";
                }

                // The previous group's buttons are disposed and taken out of the rectangle and
                // button lists, and the panel is cleared, before the new group is drawn.
                DisposeStockButtons(this.panel5);
                this.panel5.Controls.Clear();
                Panel5Size = this.panel5.Size;

                // Buttons fill right to left: x starts at 560 and drops 63 per button, while
                // countx grows by 60. A new row starts, 75 px lower, when countx + 252 exceeds the
                // panel width. For width 500, five buttons land at x 560, 497, 434, 371 and 308.
                // For the sixth, 300 + 252 = 552 > 500, so it wraps to x 560, y 85.
                int x = 560;
                int y = 10;
                int countx = 0, county = 0;
                int x1 = Panel5Size.Width;
                int y1 = Panel5Size.Height;

                // Reads at most 100 child items of the group, skipping those with Type 6 or higher
                // and those marked discontinued.
                string qryString = "select top 100 StockID,Name from  Stock where Father=? and Type<6 and Discontinued!=1";

                using (OleDbCommand cmd = new OleDbCommand(qryString, con))
                {
                    cmd.Parameters.AddWithValue("?", e.ClickedItem.Name ?? "");
                    OleDbDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        Button button = new Button();

                        if (countx + 252 > x1)
                        {
                            x = 560; y += 75; county++; countx = 0;
                        }

                        // An optional picture is taken from the stockpic folder under Progpath and
                        // Datapath, named after the StockID with a .jpg extension. Without that
                        // file the button shows text only.
                        String filename = Utility.Progpath + "\\" + Datapath + "\\stockpic\\" + reader[0].ToString() + ".jpg";
                        if (File.Exists(filename))
                        {
                            button.BackgroundImage = Image.FromFile(filename);
                            button.ImageAlign = ContentAlignment.TopCenter;
                            button.BackgroundImageLayout = ImageLayout.Zoom;
                            button.TextImageRelation = TextImageRelation.ImageAboveText;

                        }
                        button.TextAlign = ContentAlignment.BottomCenter;
                        button.Location = new Point(x, y);
                        button.Size = new Size(60, 60);
                        button.BackColor = Color.White;
                        button.ForeColor = Color.Black;
                        button.FlatStyle = FlatStyle.Flat;
                        button.FlatAppearance.BorderColor = Color.LightSkyBlue;
                        button.Text = reader[1].ToString();
                        // The button's Name carries the StockID and its Text carries the item
                        // name. All buttons share stockdynamicbtn_Click.
                        button.Name = reader[0].ToString();
                        // A bold 10 pt default font is used unless DefaultFontSize is positive, in
                        // which case the family and size computed above replace it.
                        Font buttonFont = new Font("Neo Sans Arabic", 10.0f, System.Drawing.FontStyle.Bold);
                        if (DefaultFontSize > 0)
                        {
                            buttonFont = new Font(fontName, (float)fontSizeed, System.Drawing.FontStyle.Bold);

                        }
                        button.Font = buttonFont;
                        button.Click += new EventHandler(stockdynamicbtn_Click);
                        x = x - 63;

                        // The rectangle records each button's unscaled location and size before
                        // resizeControls is applied to it.
                        Rectangle rect1;
                        rect1 = new Rectangle(button.Location.X, button.Location.Y, button.Width, button.Height);
                        _arr_stockdynamicRectangle.Add(rect1);
                        _stockdynamicButton.Add(button);
                        this.panel5.Controls.Add(button);
                        resizeControls(rect1, button);
                        countx += button.Width;
                    }
                    reader.Close();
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
        /// Performs the same freeze as Ctrl+F. It first hides MStockpnl and panel8, clearing
        /// txtSearch, and checks access only after the transaction and row-count checks.
        /// </summary>
        private void btnFreeze_Click(object sender, EventArgs e)
        {
            if (MStockpnl.Visible) MStockpnl.Visible = false;
            if (panel8.Visible) { panel8.Visible = false; txtSearch.Text = ""; }
            if (Transaction != null) return;
            if (gridData.RowCount == 1) return;
            if (!Utility.GetAccess(320, 0)) return;
            FreezedInv = 1;
            SaveBatch(false);
            FreezedInv = 0;
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

        private void بحثالمعلقةToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SearchFreezed();
        }
        /// <summary>
        /// Opens the frozen-invoice search. On a confirmed pick with a non-empty batch,
        /// FreezedSerial is stored before DisplayBatch loads that batch in frozen mode.
        /// </summary>
        private void SearchFreezed()
        {
            frmSearchFreezed fr = new frmSearchFreezed();
            fr.ShowDialog();
            if (fr.isDone && !string.IsNullOrEmpty(fr.selectedBatch))
            {
                FreezedSerial = fr.selectedSerial;
                DisplayBatch(fr.selectedBatch, true);
            }

        }
        /// <summary>
        /// Loads the stored invoice Batch onto the screen: the header into the summary buttons and
        /// its lines into the grid's DataTable. Customer, salesman, transType, discounts and
        /// navigation state are all reset from the stored row. If no cashpage row matches, only the
        /// save prompt may have acted. Errors are logged, and focus always returns to the grid.
        /// </summary>
        private void DisplayBatch(string Batch, bool fromFreezedInv)
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

               



                // Yes saves the current edits first. No discards them through NewInvoice. Cancel
                // leaves the current invoice on screen and loads nothing.
                if (changed)
                {
                    DialogResult res = MessageBox.Show("تم التعديل على الفاتورة الحالية هل تريد الحفظ", "البيع بالتجزئة", MessageBoxButtons.YesNoCancel,
                   MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        SaveBatch(true);
                    }
                    else
                    {
                        if (res == DialogResult.Cancel)
                        {
                            return;
                        }
                        else if (res == DialogResult.No)
                        {
                            transType = 0;
                            changed = false;
                            NewInvoice();
                        }
                    }
                }


                // From here on changed is false, so the loaded invoice starts out unmodified.
                changed = false;



                string qryString = "select * from cashpage where batch = ?";


                OleDbCommand cmd = new OleDbCommand(qryString, con);
                cmd.Parameters.AddWithValue("?", Batch ?? "");
                OleDbDataReader reader = cmd.ExecuteReader();


                if (reader.Read())
                {

                    double jTtotal = 0;
                    // batchOpr 1 marks a stored invoice, which enables deletion. newBatch becomes
                    // the reference point for the previous/next buttons.
                    batchOpr = 1;
                    newBatch = reader["batch"].ToString();
                    paymentType = int.Parse(reader["pay_type"].ToString());

                    // btnNet shows the stored total rounded to 3 decimals. TryParse leaves 0 if
                    // the value is not numeric.
                    double.TryParse(reader["total"].ToString(), out jTtotal);
                    jTtotal = Math.Round(jTtotal, 3);
                    btnNet.Text = jTtotal.ToString();
                    FreezedInvNote = reader["NoteTempInv"].ToString();

                    Note2 = reader["NoteTable"].ToString();

                    DateTime batchDate = DateTime.Parse(reader["date"].ToString());
                    DateTime batchTime = DateTime.Parse(reader["time"].ToString());

                    btnDate.Text = "التاريخ " + batchDate.ToString("dd-MM-yyyy") + " " + reader["time"].ToString();
                    // btnBatch is filled from the cashpage column at index 8.
                    btnBatch.Text = reader[8].ToString();

                    // The Ret column supplies transType. Values 0, 1 and 2 each set their own
                    // label and colour, and any other value leaves btnTransType as it was.
                    int.TryParse(reader["Ret"].ToString(), out transType);
                    switch (transType)
                    {
                        case 0:
                            btnTransType.Text = "مبيـــعات - تعديل";
                            btnTransType.BackColor = Color.LightGreen;
                            break;
                        case 1:
                            btnTransType.Text = " مــردودات - تعديل";
                            btnTransType.BackColor = Color.Red;
                            break;
                        case 2:
                            btnTransType.Text = " هدايــــا - تعديل";
                            btnTransType.BackColor = Color.Yellow;
                            break;
                    }
                    // For a frozen invoice, btnBackSpace shows its stored note and isFreezeInvoice
                    // becomes 1. Otherwise the button shows the default notes caption.
                    if (fromFreezedInv)
                    {
                        isFreezeInvoice = 1;
                        btnBackSpace.Text = FreezedInvNote;
                    }
                    else
                    {
                        btnBackSpace.Text = "ملاحظات الفاتورة";
                        isFreezeInvoice = 0;
                    }

                    double.TryParse(reader["Forced_discount"].ToString(), out batchDiscountAmount);
                    // The gross shown on btnTotal is Total plus discount_value, for example 95.5 +
                    // 4.5 = 100. double.Parse throws on a non-numeric value, and the outer catch
                    // logs it.
                    jTtotal = double.Parse(reader["Total"].ToString()) + double.Parse(reader["discount_value"].ToString());
                    jTtotal = Math.Round(jTtotal, 3);
                    btnTotal.Text = jTtotal.ToString();
                    int.TryParse(reader["pay_type"].ToString(), out paymentType);
                    // pay_type 50 colours the net amount red, and every other value colours it
                    // DodgerBlue.
                    if (paymentType == 50)
                    {
                        btnNetAmount.ForeColor = Color.Red;
                    }
                    else
                    {
                        btnNetAmount.ForeColor = Color.DodgerBlue;
                    }

                    btnCustomer.Text = "إختيار زبون";
                    CustomerCode = "";
                    // The customer display and priceClass are reset first, so an invoice with no
                    // customer falls back to priceClassBackup rather than the previous customer's
                    // class.
                    priceClass = priceClassBackup;
                    if (!string.IsNullOrEmpty(reader["cs_code"].ToString()))
                    {
                        string qryCustomer = "select c.code,c.com_name,c.\"Price class\",csi.Discount from customer c left join csinfo csi on c.Code=csi.Code where c.code = ?";

                        OleDbCommand cmdCustomer = new OleDbCommand(qryCustomer, con);
                        cmdCustomer.Parameters.AddWithValue("?", reader["cs_code"].ToString());
                        OleDbDataReader readerCustomer = cmdCustomer.ExecuteReader();

                        if (readerCustomer.Read())
                        {
                            
                            // Price class, name, code and discount percentage come from the
                            // customer row. Because csinfo is left-joined, a missing Discount
                            // parses to 0.
                            int.TryParse(readerCustomer["Price Class"].ToString(), out priceClass);
                            btnCustomer.Text = readerCustomer["com_name"].ToString().Trim();
                            CustomerCode = readerCustomer["code"].ToString();
                            double.TryParse(readerCustomer["Discount"].ToString(), out CustDiscountPer);
                        }
                        readerCustomer.Close();
                    }
                    // At this point jTtotal still holds the gross (Total + discount_value), so a
                    // gross of 100 at 5% gives a CustomerDiscAmount of 5.
                    if (!string.IsNullOrEmpty(CustomerCode) && CustDiscountPer > 0)
                    {
                        CustomerDiscAmount = (jTtotal * CustDiscountPer) / 100;
                    }
                    batchDiscountAmount = Math.Round(batchDiscountAmount, 3);
                    batchDiscountAmountOld = batchDiscountAmount;
                    btnBatchDis.Text = batchDiscountAmount.ToString();
                    // jTtotal is read again from total, because it was overwritten with the gross
                    // above.
                    double.TryParse(reader["total"].ToString(), out jTtotal);
                    jTtotal = Math.Round(jTtotal, 3);
                    btnNetAmount.Text = jTtotal.ToString();

                    btnSalesman.Text = "إختيار مندوب";
                    SalesmanCode = "";
                    // The salesman is looked up only when s_Man is non-empty. Otherwise the button
                    // shows the default caption and SalesmanCode stays empty.
                    if (!string.IsNullOrEmpty(reader["s_Man"].ToString()))
                    {
                        string qryCustomer = "select ManID,Name from salesmen where ManID = ?";

                        OleDbCommand cmdCustomer = new OleDbCommand(qryCustomer, con);
                        cmdCustomer.Parameters.AddWithValue("?", reader["s_Man"].ToString());
                        OleDbDataReader readerCustomer = cmdCustomer.ExecuteReader();

                        if (readerCustomer.Read())
                        {
                            btnSalesman.Text = readerCustomer["name"].ToString().Trim();
                            SalesmanCode = readerCustomer["ManID"].ToString();
                        }
                        readerCustomer.Close();
                    }

                    // Reads the invoice lines with pos >= 0. stock is left-joined, so item name,
                    // discount flags and unit names are null for a code that has no stock row.
                    qryString = "select ct.*,s.name,s.haveDiscount,s.excludedDiscount,s.\"Unit 1\",s.\"Unit 2\",s.\"Unit 3\",s.\"Unit 4\",s.\"Unit 5\",s.\"Unit 6\" from cashtrns ct LEFT JOIN stock s ON s.StockId = ct.st_code1 where ct.Batch = ?  and ct.pos>=0";

                    OleDbCommand cmd2 = new OleDbCommand(qryString, con);
                    cmd2.Parameters.AddWithValue("?", reader["batch"].ToString());

                    // DataSource is cleared before Rows.Clear because a data-bound DataGridView
                    // throws on Rows.Clear. FillgridDataNew must leave a DataTable bound, since
                    // its rows are cleared and refilled below.
                    gridData.DataSource = null;
                    gridData.Rows.Clear();
                    FillgridDataNew();

                    DataTable dataTable = gridData.DataSource as DataTable;

                    if (dataTable != null)
                        dataTable.Rows.Clear();



                    OleDbDataReader reader2 = cmd2.ExecuteReader();

                    double icamp = 0, isumcamp = 0, idiscount = 0, isumdisc = 0;
                    int count = 0;
                    while (reader2.Read())
                    {

                        DataRow dr = dataTable.NewRow();
                        dr["#"] = dataTable.Rows.Count + 1;
                        dr["Barcode"] = reader2["st_code"];

                        dr["UnitID"] = reader2["Units"];
                        // The unit name is read from the stock column chosen by the Units index
                        // plus one, so Units 0 reads "Unit 1" and Units 2 reads "Unit 3".
                        int iUnit = int.Parse(reader2["Units"].ToString()) + 1;
                        string cUnit = "Unit " + iUnit;
                        dr["Unit"] = reader2[cUnit];

                        dr["Price"] = reader2["Price"];
                        dr["Qnty"] = reader2["Qnty"];
                        dr["Discount"] = reader2["ItemDiscount"];

                        double.TryParse(reader2["ItemDiscount"].ToString(), out idiscount);
                        isumdisc += idiscount;

                            dr["CampDiscount"] = reader2["Discount"];
                            double.TryParse(reader2["Discount"].ToString(), out icamp);
                            isumcamp += icamp;
                        // Line amount = price × quantity − item discount − campaign discount. For
                        // example, 2.5 × 4 − 1 − 0.5 = 8.5.
                        double camount = double.Parse(reader2["Price"].ToString()) * double.Parse(reader2["Qnty"].ToString())- double.Parse(reader2["ItemDiscount"].ToString()) - double.Parse(reader2["Discount"].ToString());
                        dr["Amount"] = camount.ToString();
                        dr["StockID"] = reader2["st_code1"];
                        dr["Campaign"] = reader2["discount_no"];
                        dr["HaveDiscount"] = reader2["haveDiscount"];
                        dr["ExcludedDiscount"] = reader2["excludedDiscount"];
                        dr["ExpiryDate"] = reader2["ExpiryDate"];
                        string itemString = reader2["name"].ToString();
                        // The unit name is appended to the item name, after a backslash, only for
                        // units above the first.
                        if (int.Parse(reader2["Units"].ToString()) > 0)
                        {
                            itemString = itemString + "\\" + reader2[cUnit]?.ToString();
                        }

                        dr["Name"] = itemString;
                        dataTable.Rows.Add(dr);



                        // The styling indexes gridData.Rows by count. This relies on the grid
                        // being bound to dataTable, so the row just added appears at that index.
                        // Even rows get a beige background, and a campaign discount above 0
                        // highlights its cell.
                        if (count % 2 == 0) gridData.Rows[count].DefaultCellStyle.BackColor = Color.Beige;

                        gridData.Rows[count].Cells["Qnty"].Style.BackColor = Color.LightGreen;
                        if (double.Parse(reader2["Discount"].ToString()) > 0) gridData.Rows[count].Cells["CampDiscount"].Style.BackColor = Color.LightGreen;
                        count++;
                    }

                            // Item and campaign discount sums are rounded to 2 decimals, while
                            // totals above use 3.
                            isumdisc = Math.Round(isumdisc, 2);
                            btnItemsDis.Text = isumdisc.ToString();
                        isumcamp = Math.Round(isumcamp, 2);
                        btnCampDisc.Text = isumcamp.ToString();
                    reader2.Close();

                    // When checkLastRow reports no usable last row, a blank numbered row is added
                    // and the cursor moves to its column index 2, ready for the next entry.
                    if (!checkLastRow())
                    {
                        DataRow dNewRow = dataTable.NewRow();
                        dNewRow["#"] = dataTable.Rows.Count + 1;
                        dataTable.Rows.Add(dNewRow);
                        gridData.CurrentCell = gridData.Rows[dataTable.Rows.Count - 1].Cells[2];
                    }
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
        /// Loads the nearest earlier non-frozen invoice of the current shift (cash_count_serial =
        /// ShiftSerial), ordered by batch descending. When none exists, a start-of-records message
        /// is shown.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                if (MStockpnl.Visible) MStockpnl.Visible = false;
                if (panel8.Visible) { panel8.Visible = false; txtSearch.Text = ""; }
                // newBatch is the batch currently on screen, whether set by DisplayBatch or by the
                // new-invoice code.
                string batchDisplay = newBatch;
                if (!Utility.GetAccess(2, 0))
                    return;

                string query = "select batch from cashpage where Batch < ? and isfreezedInv=0 and cash_count_serial=" + ShiftSerial.ToString() + " order by Batch Desc";

                OleDbCommand command = new OleDbCommand(query, con);
                command.Parameters.AddWithValue("?", batchDisplay ?? "");
                OleDbDataReader reader = command.ExecuteReader();

                // Only the first row is used, which is the closest batch in the chosen order.
                if (reader.Read())
                {
                    DisplayBatch(reader[0].ToString(), false);
                }
                else
                {
                    MessageBox.Show("بداية السجلات");
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("حدث خطأ في جلب الحركة يرجى مراجعة ملف الأخطاء");
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Mirrors btnPrevious_Click with Batch &gt; ? and ascending order, and shows an
        /// end-of-records message when no later invoice exists.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                if (MStockpnl.Visible) MStockpnl.Visible = false;
                if (panel8.Visible) { panel8.Visible = false; txtSearch.Text = ""; }
                if (!Utility.GetAccess(2, 0))
                    return;
                string batchDisplay = newBatch;

                string query = "select batch from cashpage where Batch > ? and isfreezedInv=0 and cash_count_serial=" + ShiftSerial.ToString() + " order by Batch";

                    OleDbCommand command = new OleDbCommand(query, con);
                    command.Parameters.AddWithValue("?", batchDisplay ?? "");
                    OleDbDataReader reader = command.ExecuteReader();

                    if (reader.Read())
                    {
                        DisplayBatch(reader[0].ToString(),false);
                    }
                    else
                    {
                        MessageBox.Show("نهاية السجلات");
                    }
                    reader.Close();
                
            }
            catch (Exception ex)
            {
                MessageBox.Show("حدث خطأ في جلب الحركة يرجى مراجعة ملف الأخطاء");
                Utility.WriteLog(ex.ToString());
            }
        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void splitContainer1_Resize(object sender, EventArgs e)
        {
         
        }

        private void lblTotal_Click(object sender, EventArgs e)
        {
            gridData.Focus();
        }

               /// <summary>
               /// Applies the batch-level discount, the same as the F5 key.
               /// </summary>
               private void lblBatchDis_Click(object sender, EventArgs e)
        {
            DoExternalDiscount();

            gridData.Focus();
        }

        private void lblItemsDis_Click(object sender, EventArgs e)
        {
            gridData.Focus();
        }

        private void lblNet_Click(object sender, EventArgs e)
        {
            gridData.Focus();
        }

        private void splitContainer1_Panel2_Resize(object sender, EventArgs e)
        {
        }

        private void splitContainer1_Panel2_ClientSizeChanged(object sender, EventArgs e)
        {
      
        }

        private void splitContainer1_Panel2_SizeChanged(object sender, EventArgs e)
        {
          
        }

        private void splitContainer1_Panel2_Scroll(object sender, ScrollEventArgs e)
        {
          
        }

        private void حذففاتورةToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // BeginTransaction needs an open connection, so this menu path opens it first.
            if(con.State==ConnectionState.Closed)
            {
                con.Open();
            }

            if (batchOpr == 0) { }
            else
            {
                // This applies the same delete flow as Ctrl+D, and resets Abort the same way.
                if (!Utility.GetAccess(14, 0)) return;
                Abort = false;
                DialogResult res = MessageBox.Show("هل أنت متأكد من حذف الفاتورة الحالية؟", "البيع بالتجزئة", MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    try
                    {
                        Transaction = con.BeginTransaction();
                        DeleteCurrentBatch(newBatch);

                    }
                    catch (Exception ex)
                    {
                        Utility.WriteLog(ex.ToString());
                        MessageBox.Show("لم تتم عملية الحذف يرجى مراجعة ملف الاخطاء");
                        Abort = true;
                    }
                    finally
                    {
                        
                        if (Transaction != null)
                        {
                            if (!Abort)
                            {

                                Transaction.Commit();
                                changed = false;
                                transType = 0;
                                string logMess = "Total =" + btnTotal.Text;
                                AddPosLogRecord(6, 0, logMess);
                                NewInvoice();

                            }
                            else
                            {
                                Transaction.Rollback();

                            }
                        }
                    }
                }

                else if (res == DialogResult.Cancel)
                {
                }
            }
        }

        private void gridData_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Closes the form directly, without the save and exit questions that Escape asks.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void gridData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void gridData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
                // Each time a grid cell is entered, the input language is switched to the one for
                // the en-us culture.
                System.Globalization.CultureInfo arCul = new System.Globalization.CultureInfo("en-us");
                System.Windows.Forms.InputLanguage.CurrentInputLanguage = System.Windows.Forms.InputLanguage.FromCulture(arCul);
        }

        private void gridData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void btnUser_Click(object sender, EventArgs e)
        {

            if (MStockpnl.Visible) MStockpnl.Visible = false;
            if (panel8.Visible) { panel8.Visible = false; txtSearch.Text = ""; }
            // The menu opens above btnUser when opening it below would run past the bottom of the
            // primary screen's working area. Otherwise it opens below the button, offset 50 px to
            // the right.
            if (btnUser.PointToScreen(new Point(btnUser.Left, btnUser.Bottom)).Y
                             + contextMenuStrip3.Size.Height >
                             Screen.PrimaryScreen.WorkingArea.Height)
            {

                contextMenuStrip3.Show(btnUser,
                    new Point(0, -contextMenuStrip3.Size.Height));
            }
            else
            {
                contextMenuStrip3.Show(btnUser,
                    new Point(50, btnUser.Height));
            }
            gridData.Focus();
        }

        /// <summary>
        /// Logs out. Unsaved edits are offered for saving with Yes, No and Cancel as elsewhere, and
        /// Cancel keeps the cashier logged in.
        /// </summary>
        private void تسجيلالخروجToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (changed)
            {
                DialogResult res = MessageBox.Show("تم التعديل على الفاتورة الحالية هل تريد الحفظ", "البيع بالتجزئة", MessageBoxButtons.YesNoCancel,
               MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    SaveBatch(true);
                }
                else
                {
                    if (res == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (res == DialogResult.No)
                    {
                        transType = 0;
                        changed = false;
                        NewInvoice();
                    }
                }
            }
            changed = false;

            // The timer is stopped and the form is only hidden, not closed, before the login
            // dialog is shown modally. The form is not made visible again in this method.
            timeDelay.Enabled = false;
            frmLoginCahier frmlogcashier = new frmLoginCahier();
            this.Hide();
            frmlogcashier.ShowDialog();
        }

    }
}
