/*
 * Applies a fixed visual theme to a WinForms DataGridView and offers helpers for column visibility
 * and for a checkbox column named "_". SetGridColor is static and first sets base colours, fonts,
 * header layout and per-column options. It then lets the current Utility._system value override
 * part of the palette, so it should be called after the grid's columns exist for the column loop
 * to reach them. The instance helpers each act only on the grid passed in and share no state, and
 * the checkbox helpers expect every row to have a cell in a column named "_".
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CampaignsDLL
{
    class GridProper
    {
        //grid : grid you want to set its color.
        //autoFitColumn: caption : Fill Or DisplayCell...etc
        //isReport: header row height ... used if true

        public static void SetGridColor(DataGridView Grid, bool autoFitColumn = false, bool isReport = false)
        {
            // Keeps the grid's current font size but switches the family; the style falls back to
            // regular because none is passed.
            Grid.Font = new Font("Times New Roman", (Grid.Font.Size));
            Grid.AlternatingRowsDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            // Alternating rows take these colours on top of RowsDefaultCellStyle below, which
            // gives striped rows with the same selection colours on both stripes.
            Grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(211, 223, 238);
            Grid.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(94, 123, 163);
            Grid.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.FromArgb(255, 255, 255);

            Grid.RowsDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            Grid.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            Grid.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(94, 123, 163);
            Grid.RowsDefaultCellStyle.SelectionForeColor = Color.FromArgb(255, 255, 255);

            Grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(94, 123, 163);
            Grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            Grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.FromArgb(155, 205, 255);
            Grid.ColumnHeadersDefaultCellStyle.SelectionForeColor = Color.Black;
            // The header height is assigned while resizing is enabled, and the mode is switched to
            // DisableResizing further down so users cannot drag the header row to another height.
            Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            Grid.ColumnHeadersHeight = 30;

            if (isReport)
                Grid.ColumnHeadersHeight = 30;

            Grid.ColumnHeadersDefaultCellStyle.Font = new Font("Times New Roman", 10, FontStyle.Bold);
            Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // A fresh style object replaces whatever default cell style the grid had, so earlier
            // DefaultCellStyle settings such as alignment or colours are dropped; only the font is
            // set on it.
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            Grid.DefaultCellStyle = defaultCellStyle;
            defaultCellStyle.Font = new Font("Simplified Arabic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));

            // Runs only over the columns that exist at call time; columns added later keep their
            // own header alignment, sort mode and size mode.
            for (int i = 0; i < Grid.Columns.Count; i++)
            {
                Grid.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                Grid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                // With autoFitColumn, every column except one whose header text is exactly "#"
                // stretches to fill the grid width, so a "#" column keeps its own width.
                if (autoFitColumn && Grid.Columns[i].HeaderText != "#")
                    Grid.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            Grid.ShowCellToolTips = false;
            Grid.BackgroundColor = Color.FromArgb(246, 246, 246);
            Grid.EnableHeadersVisualStyles = false;
            // RowTemplate applies to rows created after this call; rows already in the grid keep
            // their height.
            Grid.RowTemplate.Height = 26;           

            // Runs last so the POS and PelvalixPro colours override the base palette set above; any
            // other system keeps the base palette.
            if (Utility._system == SystemCode.POS)
            {
                // POS swaps the stripe and selection colours, darkens the header and makes row
                // text bold Times New Roman 10, which takes precedence over the Simplified Arabic
                // font in DefaultCellStyle.
                Grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(235, 235, 214);
                Grid.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 128, 0);
                Grid.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 128, 0);
                Grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(64, 64, 64);
                Grid.RowsDefaultCellStyle.Font = new Font("Times New Roman", 10, FontStyle.Bold);
            }
            else if (Utility._system == SystemCode.PelvalixPro)
            {
                // For PelvalixPro the stripe and selection colours equal the base values already
                // set, so only the header background (69, 97, 157) differs from the base palette.
                Grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(211, 223, 238);
                Grid.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(94, 123, 163);
                Grid.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(94, 123, 163);
                Grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(69, 97, 157);
            }
        }

        /// <summary>
        /// Makes a selected row bold at size 10 and any other row regular at the grid's font size;
        /// a new style object is assigned each time, so other row-level style settings on that row
        /// are replaced.
        /// </summary>
        private static void Grid_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            DataGridView g = sender as DataGridView;
            // Returns without changing anything when the sender is not a DataGridView.
            if (g == null) return;
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            if (e.Row.Selected)
                defaultCellStyle.Font = new Font(g.Font.FontFamily, 10, FontStyle.Bold);
            else
                defaultCellStyle.Font = new Font(g.Font.FontFamily, g.Font.Size, FontStyle.Regular);
            e.Row.DefaultCellStyle = defaultCellStyle;
        }

        /// <summary>
        /// Sets every column visible, including ones hidden through UnVisibleThisColumn.
        /// </summary>
        public void VisibleHidenColumns(DataGridView Grid)
        {
            for (int i = 0; i < Grid.Columns.Count; ++i)
            {
                Grid.Columns[i].Visible = true;
            }
        }

        public void UnVisibleThisColumn(DataGridView Grid, int ColumnIndex)
        {
            // ColumnIndex must be a valid index into Grid.Columns; an out-of-range value throws.
            Grid.Columns[ColumnIndex].Visible = false;
        }

        /// <summary>
        /// Returns true when no column is visible, which includes a grid with no columns; the loop
        /// stops at the first visible column it finds.
        /// </summary>
        public bool AllColumnsHiden(DataGridView Grid)
        {
            bool res = true;
            for (int i = 0; i < Grid.ColumnCount; ++i)
            {
                if (Grid.Columns[i].Visible)
                {
                    res = false;
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// Sets the "_" cell of every row to true, including the new-row placeholder when the grid
        /// shows one, because RowCount counts it.
        /// </summary>
        public void CheckedAllColumns(DataGridView Grid, int Cell)
        {
            for (int i = 0; i < Grid.RowCount; i++)
            {
                Grid.Rows[i].Cells["_"].Value = true;
            }
        }

        public void UnCheckedAllColumns(DataGridView Grid, int Cell)
        {
            for (int i = 0; i < Grid.RowCount; i++)
            {
                Grid.Rows[i].Cells["_"].Value = false;
            }
        }

        /// <summary>
        /// Flips each "_" cell. A null value is skipped, a value whose text lowercases to "true" (a
        /// bool true gives "True") becomes false, and any other value, such as false or "0",
        /// becomes true.
        /// </summary>
        public void OpositCheckedColumns(DataGridView Grid, int Cell)
        {
            for (int i = 0; i < Grid.RowCount; i++)
            {
                if (Grid.Rows[i].Cells["_"].Value == null) continue;
                if (Grid.Rows[i].Cells["_"].Value.ToString().ToLower() == "true")
                    Grid.Rows[i].Cells["_"].Value = false;
                else
                    Grid.Rows[i].Cells["_"].Value = true;
            }
        }
    }
}
