/*
 * Holds the campaign editor's helpers for the two item grids, the new-campaign reset, the layout
 * switch between campaign types, and a progress window. New campaigns start from the next code
 * after the highest one in CampTbl, then FillDefaultData and the grid reset put the form back to
 * add mode. Clicks on the action columns of gridData and gridData2 delete rows, pick units or add
 * items in the DataTable bound to each grid, and always finish with CalculateRows. StartProgress
 * and StopProgess share workerLoding, frmProgress and isStarted; the progress window runs its own
 * message loop on the worker thread until StopProgess closes it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Drawing;
using CampaignsDLL.Properties;

namespace CampaignsDLL
{
    public partial class frmMain : Form
    {
        #region Methods

        /// <summary>
        /// Builds a detached copy of gridData where only the LFCode, ItemCode, Name1 and Price
        /// columns are visible. The copy is not bound to a data source; it holds its own rows. Any
        /// exception is logged and null is returned, so callers must check the result.
        /// </summary>
        private DataGridView GetDynamicGrid()
        {
            try
            {
                DataGridView dataGridViewTemp = new DataGridView();
                dataGridViewTemp.AutoGenerateColumns = true;

                //Add the columns to the DataGridView explicitly by cloning gridData
                for (int i = 0; i < this.gridData.Columns.Count; i++)
                {
                    // Columns are cloned in source order, which lets the row loop below copy cell
                    // values by position.
                    dataGridViewTemp.Columns.Add(gridData.Columns[i].Clone() as DataGridViewColumn);
                }

                //Add the rows to the DataGridView
                DataGridViewRow row = new DataGridViewRow();

                for (int i = 0; i < this.gridData.Rows.Count; i++)
                {
                    // Cloning a row copies its cells but not their values, so each value is copied
                    // by hand from the source row at the same column index.
                    row = (DataGridViewRow)this.gridData.Rows[i].Clone();
                    int intColIndex = 0;
                    foreach (DataGridViewCell cell in this.gridData.Rows[i].Cells)
                    {
                        row.Cells[intColIndex].Value = cell.Value;
                        intColIndex++;
                    }
                    dataGridViewTemp.Rows.Add(row);
                }

                #region Filter columns not to show in list
                // Turning off the new-row placeholder keeps an empty editing row out of the copy.
                dataGridViewTemp.AllowUserToAddRows = false;
                dataGridViewTemp.Refresh();

                for (int i = 0; i < dataGridViewTemp.Columns.Count; i++)
                {
                    // Every column starts hidden and is shown again only if its name matches one
                    // of the cases below.
                    dataGridViewTemp.Columns[i].Visible = false;

                    switch (dataGridViewTemp.Columns[i].Name)
                    {
                        case "LFCode":
                            break; //will show
                        case "ItemCode":
                            break; //will show
                        case "Name1":
                            break; //will show
                        case "Price":
                            break; //will show

                        default:
                            // Here continue moves to the next column and skips the line that makes
                            // the column visible again.
                            continue; //will not show
                    }
                    dataGridViewTemp.Columns[i].Visible = true; //will show
                }
                #endregion
                return dataGridViewTemp;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Resets the campaign fields to their add-mode defaults: quantity limits and conditions of
        /// 1, totals and discount of 0, empty name and notes, and today as the date range. A
        /// failure is only logged, so fields set before the failing line keep their new values.
        /// </summary>
        private void FillDefaultData()
        {
            try
            {
                TimeType.SelectedIndex = 0;
                txtMaxQnty.Text = "1";
                FromDate.Value = System.DateTime.Now;
                ToDate.Value = System.DateTime.Now;
                // The time range covers the whole of the current day, from 00:00:00 to 23:59:59.
                FromTime.Value = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 0);
                ToTime.Value = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 23, 59, 59);
                radioButton1.Checked = true;
                txtDiscountPerc.Text = "0";
                txtFromTotal.Text = "0";
                txtToTotal.Text = "0";
                Cond1.Checked = true;
                txtCond2.Text = "1";
                txtCond3.Text = "1";
                Cond4.Checked = true;
                txtCond6.Text = "1";
                txtCond5.Text = "1";                
                txtCampName.Text = "";
                txtCampNote.Text = "";
                txtStores.Text = "0";
                // Price class index 1 is the default selection. A campaign whose grids already
                // hold items keeps this combo locked; the grid click handlers unlock it again.
                comboPriceClass.SelectedIndex = 1;
                comboStore.SelectedIndex = 0;
                TimeType.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Runs once the progress window's message loop ends. Clearing isStarted lets a later
        /// StartProgress show a new window.
        /// </summary>
        private void workerLoding_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The worker is disposed here, but StartProgress calls it again later, so the same
                // workerLoding field is reused after disposal.
                workerLoding.Dispose();
                isStarted = false;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. It builds the progress window in code and shows it
        /// with its own message loop, so the window keeps drawing while the main form's thread is
        /// busy. The optional argument is the text to show; an empty or blank text falls back to
        /// the translated default message.
        /// </summary>
        private void workerLoding_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string msg = e.Argument + "";
                // A second call while a window is already shown returns at once. That also leaves
                // the extra run's message text unused.
                if (isStarted) return;
                // A new window is built only when there is none yet or the last one has been
                // closed and disposed.
                if (frmProgress == null || frmProgress.IsDisposed)
                {
                    isStarted = true;
                    frmProgress = new System.Windows.Forms.Form();

                    frmProgress.ShowInTaskbar = false;
                    System.Windows.Forms.PictureBox pictureBox1 = new System.Windows.Forms.PictureBox();
                    System.Windows.Forms.Label lblLoading = new System.Windows.Forms.Label();
                    System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
                    ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
                    frmProgress.SuspendLayout();
                    // 
                    // panel1
                    // 
                    panel1.Dock = DockStyle.Fill;
                    panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    // 
                    // pictureBox1
                    // 
                    pictureBox1.BackColor = System.Drawing.Color.Transparent;
                    pictureBox1.Image = CampaignsDLL.Properties.Resources.select;
                    pictureBox1.Location = new System.Drawing.Point(2, 2);
                    pictureBox1.Name = "SplashProg";
                    pictureBox1.Dock = DockStyle.Fill;
                    pictureBox1.Size = new System.Drawing.Size(200, 25);
                    pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
                    pictureBox1.TabIndex = 0;
                    pictureBox1.TabStop = false;
                    pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
                    // 
                    // lblLoading
                    // 
                    lblLoading.AutoSize = true;
                    lblLoading.Font = new System.Drawing.Font("Bell MT", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    lblLoading.Location = new System.Drawing.Point(5, 175);
                    lblLoading.Name = "lblLoading";
                    lblLoading.Size = new System.Drawing.Size(203, 13);
                    lblLoading.TabIndex = 1;
                    if (msg.Trim() != "")
                        lblLoading.Text = msg.Trim();
                    else
                        lblLoading.Text = Utility.GetTextLang("جاري تنفيذ العملية، يرجى الانتظار...");
                    lblLoading.Dock = DockStyle.Fill;
                    lblLoading.TextAlign = ContentAlignment.MiddleCenter;
                    // 
                    // frmProgress
                    // 
                    frmProgress.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                    frmProgress.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    frmProgress.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
                    frmProgress.ClientSize = new System.Drawing.Size(200, 50);
                    panel1.Controls.Add(lblLoading);
                    panel1.Controls.Add(pictureBox1);
                    frmProgress.Controls.Add(panel1);
                    frmProgress.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    frmProgress.Name = "loginProgess";
                    frmProgress.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                    // The top-left corner is placed at the horizontal middle and one third of the
                    // height of the main form. Example: a form at (100, 50) that is 800 by 600
                    // gives (500, 250).
                    int Left = this.Location.X + this.Width / 2;
                    int Top = this.Location.Y + this.Height / 3;
                    frmProgress.Location = new Point(Left, Top);
                    // The window copies the main form's right-to-left setting so the label reads
                    // in the same direction.
                    frmProgress.RightToLeft = this.RightToLeft;
                    frmProgress.Text = "loginProgess";
                    frmProgress.TopMost = true;
                    ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
                    frmProgress.ResumeLayout(false);
                    frmProgress.PerformLayout();
                    frmProgress.BringToFront();
                    if (!frmProgress.IsDisposed)
                    {
                        // StopProgess can run before the window is even shown. Checking
                        // CancellationPending when the window first appears closes it straight
                        // away in that case, so it does not stay open with nobody to close it.
                        frmProgress.Shown += delegate(object s, EventArgs ea) { if (workerLoding.CancellationPending) ((Form)s).Close(); };
                        // Application.Run blocks this worker thread until frmProgress closes. Only
                        // then does DoWork continue and the worker complete.
                        Application.Run(frmProgress);
                        // Cancellation is requested after the loop ends, so the worker is marked
                        // as cancelled however the window was closed.
                        workerLoding.CancelAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Closes the progress window and restores the default cursor. Cancellation is requested
        /// first, so a window that has not yet been shown closes itself through its Shown handler.
        /// </summary>
        private void StopProgess()
        {
            try
            {
                this.Cursor = Cursors.Default;
                // CancelAsync throws when cancellation is not supported, so it is called only
                // after StartProgress has turned cancellation on.
                if (workerLoding.WorkerSupportsCancellation) workerLoding.CancelAsync();
                // frmProgress was created on the worker thread, so calls from the main form's
                // thread must go through Invoke to close it on the thread that owns it.
                if (frmProgress.InvokeRequired)
                // If called from a different thread (we're doing cross-threading)
                {
                    frmProgress.Invoke(new MethodInvoker(delegate
                    {
                        // We're on the same thread now - no cross-threading anymore, safe to work with the form objects and variables :
                        if (frmProgress != null && !frmProgress.IsDisposed) frmProgress.Close();

                    }));
                }
                else
                {// We were called from the same GUI thread - No cross-threading in this case :
                    if (frmProgress != null && !frmProgress.IsDisposed) frmProgress.Close();

                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Starts the worker that shows the progress window with the given message. Nothing happens
        /// if the worker is still busy with an earlier window.
        /// </summary>
        private void StartProgress(string msgText)
        {
            try
            {
                if (!workerLoding.IsBusy)
                {
                    // The handlers are added on every start that finds the worker idle, not once
                    // in a constructor.
                    workerLoding.DoWork += new DoWorkEventHandler(workerLoding_DoWork);
                    workerLoding.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerLoding_RunWorkerCompleted);
                    workerLoding.WorkerSupportsCancellation = true;
                    // The message text becomes DoWorkEventArgs.Argument and is read in
                    // workerLoding_DoWork.
                    workerLoding.RunWorkerAsync(msgText);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Lets only digits and Backspace into the maximum-quantity box, so typed input stays a
        /// whole non-negative number.
        /// </summary>
        private void txtMaxQnty_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Char 8 is Backspace. Char.IsDigit also accepts decimal digits from other scripts,
            // such as Arabic-Indic digits.
            if (!Char.IsDigit(c) && (c != 8))
            {
                e.Handled = true;
            }
        }

        private void gridData_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Puts the form into add mode for a new campaign. It asks for confirmation when there are
        /// unsaved changes, gives the next campaign code, restores the default field values and
        /// empties both item grids. The finally block runs even when the user declines, so the
        /// layout is refreshed and the code box is locked on every path.
        /// </summary>
        private void new_campaigns()
        {
            try
            {
                // ChangeFlag is set by grid edits such as the delete branches below. Answering No
                // returns before any field is reset.
                if (ChangeFlag == true)
                {
                    if (MessageBox.Show("تم التعديل على السجل هل تريد الاستمرار؟", "إدارة الحملات", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;
                }

                string codenum = "T0000001";

                // The shared connection is opened only when it is closed, and this method leaves
                // it open.
                if (con.State == System.Data.ConnectionState.Closed)
                    con.Open();
                //Execute the query and get the last code
                string sqlText = "select top 1 Code as maxcode from CampTbl order by code desc";
                // ExecuteScalar returns null when CampTbl has no rows, so the first campaign gets
                // T0000001. Codes have a fixed width, so sorting them as strings in descending
                // order puts the largest number first.
                using (OdbcCommand myCmd = new OdbcCommand(sqlText, con))
                {
                    object lastcode = myCmd.ExecuteScalar();
                    if (lastcode != null)
                    {
                        codenum = myCmd.ExecuteScalar().ToString();
                        // a to e are the last 1, 2, 3, 4 and 5 characters of the code read as
                        // numbers. The first one still below its maximum is increased and written
                        // back over that many trailing characters, so the digit carry spills to
                        // the left. Example: T0000009 has a = 9 and b = 9, so it becomes T00000 +
                        // 10 = T0000010; T0000099 becomes T0000 + 100 = T0000100.
                        int a = Convert.ToInt32(codenum.Substring(7, 1));
                        int b = Convert.ToInt32(codenum.Substring(6, 2));
                        int c = Convert.ToInt32(codenum.Substring(5, 3));
                        int d = Convert.ToInt32(codenum.Substring(4, 4));
                        int e = Convert.ToInt32(codenum.Substring(3, 5));

                        // When e is already 99999, no branch matches and the code read from the
                        // table is shown as it is.
                        if (a < 9)
                        {
                            int a1 = a + 1;
                            codenum = codenum.Substring(0, 7) + a1;
                        }
                        else if (b < 99)
                        {
                            int b1 = b + 1;
                            codenum = codenum.Substring(0, 6) + b1;
                        }
                        else if (c < 999)
                        {
                            int c1 = c + 1;
                            codenum = codenum.Substring(0, 5) + c1;
                        }
                        else if (d < 9999)
                        {
                            int d1 = d + 1;
                            codenum = codenum.Substring(0, 4) + d1;
                        }
                        
                        else if (e < 99999)
                        {
                            int e1 = e + 1;
                            codenum = codenum.Substring(0, 3) + e1;
                        }
                    }

                    txtCampCode.Text = codenum.ToString();
                }

                // The defaults are set before the grids are cleared and refilled, so controls with
                // handlers see add-mode values first.
                FillDefaultData();

                //Clear Camp Grid
                gridData.DataSource = null;
                // The DataSource is cleared before the rows: a bound grid cannot have its Rows
                // collection cleared directly.
                gridData.Rows.Clear();
                gridData.Refresh();
                gridData2.DataSource = null;
                gridData2.Rows.Clear();
                gridData2.Refresh();

                //Clear Items Grids and fill first row
                FillgridDataNew();

                label14.Visible = false;
                ChangeFlag = false;
                // Operation 0 marks add mode; ChangeFlag is cleared so the fresh form is not
                // treated as edited.
                operation = 0; //Add Mode 
                lblGrid1Count.Text = "عدد الاصناف: 0";
                lblGrid2Count.Text = "عدد الاصناف: 0";
                LblError1.Visible = false;
                comboPriceClass.Enabled = true; //enable choose price class
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                // Cond1 and Cond4 are set here as well as in FillDefaultData, so they are checked
                // even if the try block failed before that call.
                ShowHideControls();
                Cond1.Checked = true;
                Cond4.Checked = true;
                txtCampName.Focus();
                txtCampCode.Enabled = false;
            }
        }

        /// <summary>
        /// Show or Hide some Form's control based on camapaign type.
        /// </summary>
        private void ShowHideControls()
        {
            bool a;
            // Each radio button that is checked applies its own layout. The checks are separate
            // ifs, so if more than one were checked, the later block would override the earlier
            // ones. Option 1 shows only gridData at full height, with no totals panels.
            if (radioButton1.Checked)
            {
                gridData2.Visible = false;
                // The chained assignment sets all three panels and the local a to the same value.
                panel1.Visible = panel2.Visible = panel3.Visible = a = false;
                gridData.Visible = true;
                gridData.Height = 400;
                btnAddItem1.Visible = true;
                btnAddItem2.Visible = false;
                lblGrid2Count.Visible = false;
                lblGrid1Count.Visible = true;

            }
            // Option 2 shows both grids. The amount range boxes are renamed, forced to 0 and
            // disabled, and the discount percent is hidden.
            if (radioButton2.Checked)
            {
                gridData2.Visible = true;
                panel1.Visible = panel2.Visible = panel3.Visible = a = true;
                label10.Text = "اجمالي مبلغ البيع الأصلي";
                label11.Text = "اجمالي مبلغ بيع الحزمة";
                txtFromTotal.Enabled = false;
                txtFromTotal.Text = "0";
                txtToTotal.Text = "0";
                txtToTotal.Enabled = false;
                label12.Visible = false;
                txtDiscountPerc.Visible = false;
                gridData.Visible = true;
                gridData.Height = 224;
                gridData2.Height = 194;
                gridData2.Location = new System.Drawing.Point(0, 586);
                panel3.Location = new System.Drawing.Point(31, 525);
                btnAddItem2.Visible = true;
                lblGrid2Count.Visible = true;
                btnAddItem1.Visible = true;
                lblGrid1Count.Visible = true;
                btnAddItem2.Location = new System.Drawing.Point(1150, 545);
                lblGrid2Count.Location = new System.Drawing.Point(1000, 547);
            }
            // Option 3 shows only gridData2, moved up into gridData's space, with an editable
            // amount range and discount percent.
            if (radioButton3.Checked)
            {
                gridData2.Visible = true;
                gridData.Visible = false;
                panel1.Visible = false;
                panel2.Visible = panel3.Visible = a = true;
                label10.Text = "من مبلغ اجمالي";
                label11.Text = "الى مبلغ اجمالي";
                txtFromTotal.Enabled = true;
                txtToTotal.Enabled = true;
                label12.Visible = true;
                txtDiscountPerc.Visible = true;
                gridData2.Location = new System.Drawing.Point(0, 295);
                panel3.Location = new System.Drawing.Point(31, 244);
                gridData2.Height = 400;
                btnAddItem2.Visible = true;
                lblGrid2Count.Visible = true;
                btnAddItem1.Visible = false;
                lblGrid1Count.Visible = false;
                btnAddItem2.Location = new System.Drawing.Point(1150, 242);
                lblGrid2Count.Location = new System.Drawing.Point(1000, 247);
            }
            // Option 4 shows both grids stacked with the amount range and discount editable. It
            // sets the same grid positions as option 2 but leaves btnAddItem2 and lblGrid2Count
            // where they already are.
            if (radioButton4.Checked)
            {
                gridData2.Visible = true;
                panel1.Visible = panel2.Visible = panel3.Visible = a = true;
                label10.Text = "من مبلغ اجمالي";
                label11.Text = "الى مبلغ اجمالي";
                txtFromTotal.Enabled = true;
                txtToTotal.Enabled = true;
                label12.Visible = true;
                txtDiscountPerc.Visible = true;
                gridData.Visible = true;
                gridData.Height = 224;
                gridData2.Height = 194;
                gridData2.Location = new System.Drawing.Point(0, 586);
                panel3.Location = new System.Drawing.Point(31, 525);
                btnAddItem2.Visible = true;
                lblGrid2Count.Visible = true;
                btnAddItem1.Visible = true;
                lblGrid1Count.Visible = true;
            }
        }

        /// <summary>
        /// Handles clicks on the action columns of the first item grid: colDelete removes or clears
        /// a row, colBrowseUnit picks a unit, and colBrowse adds items from the search form. The
        /// checks are separate ifs on the current cell's column, so at most one of them matches.
        /// CalculateRows runs after any click on a data row.
        /// </summary>
        private void gridData_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {               

                // A RowIndex of -1 means a column header was clicked, so there is no row to act
                // on.
                if (e.RowIndex < 0) return;

                if (gridData.CurrentCell == null) return;

                // The grid is expected to be bound to a DataTable, because deletes are done on the
                // table and then shown in the grid.
                if (gridData.CurrentCell.OwningColumn.Name == "colDelete")
                {

                    System.Data.DataTable dt = gridData.DataSource as DataTable;

                    string itemCode = gridData.Rows[gridData.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();

                    // Rows with an empty Code are never deleted, and nothing changes unless the
                    // user confirms.
                    if (itemCode.Trim() != "" && MessageBox.Show("هل انت متأكد من حذف السجل؟", "إدارة الحملات", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The last remaining row is blanked rather than removed, so the grid
                        // always keeps one row to enter the next item in.
                        if (gridData.RowCount == 1)
                        {
                            gridData.Rows[0].Cells["Code"].Value = "";
                            gridData.Rows[0].Cells["Name"].Value = "";
                            gridData.Rows[0].Cells["Unit"].Value = "";
                            gridData.Rows[0].Cells["UnitID"].Value = "";
                            gridData.Rows[0].Cells["Qnty"].Value = 0;
                            gridData.Rows[0].Cells["QntyPrice"].Value = 0;
                            gridData.Rows[0].Cells["QntyPriceCamp"].Value = 0;
                            gridData.Rows[0].Cells["Price"].Value = 0;
                            gridData.Rows[0].Cells["DiscountPerc"].Value = 0;
                            gridData.Rows[0].Cells["DiscountAmount"].Value = 0;
                            gridData.Rows[0].Cells["Notes"].Value = "";
                        }
                        else
                        {
                            gridData.DataSource = dt;
                            // After removal, the "#" column is renumbered from 1 so the numbers
                            // stay in sequence. A pending jump back to the Code cell
                            // (gridData_SelectionChanged) is dropped: under Mono it would land on
                            // the row being removed and leave the grid on a row it no longer has.
                            resetRow = false;
                            dt.Rows.RemoveAt(this.gridData.CurrentRow.Index);
                            // Renumbering goes through the grid's cells, which write to the bound
                            // table, before AcceptChanges.
                            for (int i = 0; i < gridData.RowCount; i++)
                            {
                                gridData.Rows[i].Cells["#"].Value = (i + 1);
                            }
                            // AcceptChanges commits the removal and the new numbers so the rows
                            // are no longer marked as changed.
                            dt.AcceptChanges();
                            gridData.Refresh();
                        }
                        ChangeFlag = true;
                    }
                    // The price class combo is unlocked again once the first rows of both grids
                    // have no item code. This check runs even when no row was deleted.
                    string firstGridCode = gridData.Rows[0].Cells["Code"].FormattedValue.ToString();
                    string secondGridCode = gridData2.Rows[0].Cells["Code"].FormattedValue.ToString();
                    if (firstGridCode.Trim() == "" && secondGridCode.Trim() == "")
                    {
                        comboPriceClass.Enabled = true;
                    }
                }

                // Choosing a unit needs an item code in the row; without one the handler returns
                // before CalculateRows.
                if (gridData.CurrentCell.OwningColumn.Name == "colBrowseUnit")
                {
                    string sItemCode1 = gridData.Rows[gridData.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();

                    if (sItemCode1.Trim() == "") return;

                    frmSearchUnits f = new frmSearchUnits();
                    f.Stock = sItemCode1;
                    f.ShowDialog();

                    if (f.isDone == true)
                    {
                        int rowInd = gridData.CurrentRow.Index;
                        gridData.Rows[rowInd].Cells["Unit"].Value = f.unitName;
                        gridData.Rows[rowInd].Cells["UnitID"].Value = f.unitID;
                        gridData.Rows[rowInd].Cells["Price"].Value = f.unitPrice;

                        // The line total is the new unit price times the row's quantity, stored in
                        // both the normal and the campaign total. Example: price "2.5" and
                        // quantity "4" give 10. Both values are parsed with the current culture.
                        string q = gridData.CurrentRow.Cells["Qnty"].Value.ToString();
                        double qp = double.Parse(f.unitPrice) * double.Parse(q);
                        gridData.Rows[rowInd].Cells["QntyPrice"].Value = qp.ToString();
                        gridData.Rows[rowInd].Cells["QntyPriceCamp"].Value = qp.ToString();
                    }
                }

                // Adds the items picked in frmSearchItems, priced with the selected price class,
                // starting at the clicked row.
                if (gridData.CurrentCell.OwningColumn.Name == "colBrowse")
                {
                    frmSearchItems f = new frmSearchItems();
                    f.PriceClass = this.comboPriceClass.SelectedIndex;
                    f.ShowDialog();
                    if (f.isDone == true)
                    {
                        System.Data.DataTable dt = gridData.DataSource as DataTable;
                        if (dt != null)
                        {
                            int fromRow = gridData.CurrentRow.Index;

                            for (int i = 0; i < f.listOfItems.Count; i++)
                            {
                                // An item whose name already appears in the table is skipped.
                                // Single quotes are doubled so a name containing a quote still
                                // forms a valid Select filter.
                                DataRow[] drTest = dt.Select(" Name='" + f.listOfItems[i].Name.Trim().Replace("'", "''") + "' ");
                                if (drTest != null && drTest.Length > 0)
                                {
                                    //If the item is already in the list then do not add it, just skip it.
                                }
                                else
                                {                                    
                                    // Taking a substring of the full length gives a string equal
                                    // to the whole code.
                                    string code = f.listOfItems[i].Code.Substring(0, f.listOfItems[i].Code.Length);

                                    // Items are written from the clicked row downward; new rows are
                                    // inserted below it so existing rows are kept.
                                    dt.Rows[fromRow]["#"] = fromRow + 1;
                                    dt.Rows[fromRow]["Code"] = code.Trim();
                                    dt.Rows[fromRow]["Name"] = f.listOfItems[i].Name.Trim();
                                    dt.Rows[fromRow]["Unit"] = f.listOfItems[i].Unit.Trim();
                                    dt.Rows[fromRow]["UnitID"] = 0;
                                    dt.Rows[fromRow]["Price"] = f.listOfItems[i].Price;
                                    dt.Rows[fromRow]["Qnty"] = 1d;
                                    dt.Rows[fromRow]["QntyPrice"] = f.listOfItems[i].Price;
                                    dt.Rows[fromRow]["DiscountAmount"] = 0;
                                    dt.Rows[fromRow]["DiscountPerc"] = 0;
                                    dt.Rows[fromRow]["QntyPriceCamp"] = f.listOfItems[i].Price;

                                    // Adding rows to datagrid
                                    if (i < f.listOfItems.Count - 1)
                                    {
                                        // A blank row is inserted after every added item except
                                        // the last one, so the next item has a row to fill and no
                                        // extra empty row is left at the end. The rows below the
                                        // insertion are renumbered to keep # in sequence.
                                        gridData.DataSource = dt;
                                        dt.Rows.InsertAt(dt.NewRow(), fromRow + 1);
                                        for (int r = fromRow + 1; r < dt.Rows.Count; r++) dt.Rows[r]["#"] = r + 1;
                                    }

                                    // fromRow moves down only for items that were added. Example:
                                    // clicking row index 2 and adding three new items fills rows
                                    // 2, 3 and 4 and ends with fromRow at 5.
                                    dt.AcceptChanges();
                                    fromRow++;
                                }

                            }

                            // Selection moves to column 2 of the last row that was filled, which
                            // is fromRow minus 1.
                            gridData.CurrentCell = gridData[2, fromRow - 1];                            
                        }
                    }
                }

                // CalculateRows runs after every click on a data row, whichever branch ran or
                // none.
                CalculateRows();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Does the same work as gridData_CellClick for the second grid, with its own bound
        /// DataTable. It does not clear resetRow or unlock the price class combo after a delete.
        /// </summary>
        private void gridData2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                #region Validations and Check

                if (e.RowIndex < 0) return;

                #endregion

                if (gridData2.CurrentCell == null) return;

                // The delete blanks the last remaining row instead of removing it, and otherwise
                // removes the current row from the table and renumbers #.
                if (gridData2.CurrentCell.OwningColumn.Name == "colDelete")
                {

                    System.Data.DataTable dt = gridData2.DataSource as DataTable;

                    string itemCode = gridData2.Rows[gridData2.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();

                    if (itemCode.Trim() != "" && MessageBox.Show("هل انت متأكد من حذف السجل؟", "إدارة الحملات", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (gridData2.RowCount == 1)
                        {
                            gridData2.Rows[0].Cells["Code"].Value = "";
                            gridData2.Rows[0].Cells["Name"].Value = "";
                            gridData2.Rows[0].Cells["Unit"].Value = "";
                            gridData2.Rows[0].Cells["UnitID"].Value = "";
                            gridData2.Rows[0].Cells["Qnty"].Value = 0;
                            gridData2.Rows[0].Cells["QntyPrice"].Value = 0;
                            gridData2.Rows[0].Cells["QntyPriceCamp"].Value = 0;
                            gridData2.Rows[0].Cells["Price"].Value = 0;
                            gridData2.Rows[0].Cells["DiscountPerc"].Value = 0;
                            gridData2.Rows[0].Cells["DiscountAmount"].Value = 0;
                            gridData2.Rows[0].Cells["Notes"].Value = "";
                        }
                        else
                        {
                            gridData2.DataSource = dt;
                            dt.Rows.RemoveAt(this.gridData2.CurrentRow.Index);
                            for (int i = 0; i < gridData2.RowCount; i++)
                            {
                                gridData2.Rows[i].Cells["#"].Value = (i + 1);
                            }
                            dt.AcceptChanges();
                            gridData2.Refresh();
                        }
                        ChangeFlag = true;
                    }
                }

                // Same unit lookup as in the first grid; the line total is recomputed from the
                // chosen unit price and the row's quantity.
                if (gridData2.CurrentCell.OwningColumn.Name == "colBrowseUnit")
                {
                    string sItemCode1 = gridData2.Rows[gridData2.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();

                    if (sItemCode1.Trim() == "") return;

                    frmSearchUnits f = new frmSearchUnits();
                    f.Stock = sItemCode1;
                    f.ShowDialog();

                    if (f.isDone == true)
                    {
                        int rowInd = gridData2.CurrentRow.Index;
                        gridData2.Rows[rowInd].Cells["Unit"].Value = f.unitName;
                        gridData2.Rows[rowInd].Cells["Price"].Value = f.unitPrice;
                        gridData2.Rows[rowInd].Cells["UnitID"].Value = f.unitID;

                        string q = gridData2.CurrentRow.Cells["Qnty"].Value.ToString();
                        double qp = double.Parse(f.unitPrice) * double.Parse(q);
                        gridData2.Rows[rowInd].Cells["QntyPrice"].Value = qp.ToString();
                        gridData2.Rows[rowInd].Cells["QntyPriceCamp"].Value = qp.ToString();
                    }
                }

                // Same item adding as in the first grid: already listed names are skipped and each
                // new item fills the next row, starting from the clicked one.
                if (gridData2.CurrentCell.OwningColumn.Name == "colBrowse")
                {
                    frmSearchItems f = new frmSearchItems();
                    f.PriceClass = this.comboPriceClass.SelectedIndex;
                    f.ShowDialog();
                    if (f.isDone == true)
                    {
                        System.Data.DataTable dt = gridData2.DataSource as DataTable;
                        if (dt != null)
                        {
                            int fromRow = gridData2.CurrentRow.Index;

                            for (int i = 0; i < f.listOfItems.Count; i++)
                            {
                                // The duplicate check looks only at gridData2's own table, so the
                                // same item can still appear in gridData.
                                DataRow[] drTest = dt.Select(" Name='" + f.listOfItems[i].Name.Trim().Replace("'", "''") + "' ");
                                if (drTest != null && drTest.Length > 0)
                                {
                                    //If the item is already in the list then do not add it, just skip it.
                                }
                                else
                                {
                                    string code = f.listOfItems[i].Code.Substring(0, f.listOfItems[i].Code.Length);

                                    dt.Rows[fromRow]["#"] = fromRow + 1;
                                    dt.Rows[fromRow]["Code"] = code.Trim();
                                    dt.Rows[fromRow]["Name"] = f.listOfItems[i].Name.Trim();
                                    dt.Rows[fromRow]["Unit"] = f.listOfItems[i].Unit.Trim();
                                    dt.Rows[fromRow]["UnitID"] = 0;
                                    dt.Rows[fromRow]["Price"] = f.listOfItems[i].Price;
                                    dt.Rows[fromRow]["Qnty"] = 1d;
                                    dt.Rows[fromRow]["QntyPrice"] = f.listOfItems[i].Price;
                                    dt.Rows[fromRow]["DiscountAmount"] = 0;
                                    dt.Rows[fromRow]["DiscountPerc"] = 0;
                                    dt.Rows[fromRow]["QntyPriceCamp"] = f.listOfItems[i].Price;

                                    // Adding rows to datagrid
                                    if (i < f.listOfItems.Count - 1)
                                    {
                                        // As in the first grid, a blank row is inserted only
                                        // between items and the rows below it are renumbered.
                                        gridData2.DataSource = dt;
                                        dt.Rows.InsertAt(dt.NewRow(), fromRow + 1);
                                        for (int r = fromRow + 1; r < dt.Rows.Count; r++) dt.Rows[r]["#"] = r + 1;
                                    }

                                    dt.AcceptChanges();
                                    fromRow++;
                                }

                            }

                            // Selection ends on column 2 of the last row filled by this pick.
                            gridData2.CurrentCell = gridData2[2, fromRow - 1];                            
                        }
                    }
                }

                // Totals are recalculated after any click on a data row of the second grid as
                // well.
                CalculateRows();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// CheckedChanged fires both when the button is checked and when it is unchecked, so the
        /// layout is rebuilt from the current state of all four radio buttons.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            ShowHideControls();
        }
    }
}
