/*
 * Applies one fixed visual theme to a WinForms DataGridView and offers helpers that show or hide
 * columns and set, clear or flip a check column named "_". SetGridColor reads the shared font
 * settings on frmCashier and derives one font family and size from them. It then writes colours,
 * fonts, header and row heights and per-column layout. Later assignments in it overwrite earlier
 * ones for the same property, so their order decides the final look. The check helpers work row by
 * row on the same grid and expect that column to exist.
 */
using System.Drawing;
using System.Windows.Forms;


namespace CashierDLL
{
    internal class GridProper
    {
        /// <summary>
        /// autoFitColumn makes every column except one headed "#" fill the grid width, and isReport
        /// lowers the header and row heights from 50 and 40 to 30. Without a positive
        /// frmCashier.DefaultFontSize, the fixed fallback fonts below are used.
        /// </summary>
        public static void SetGridColor(DataGridView Grid, bool autoFitColumn =false,bool isReport =false)
        {
            string fontStyle = "";
            int fontSize = 0;
            if (frmCashier.DefaultFontSize > 0)
            {
                // A size above 15 is written back to the shared setting as 5, which changes it for
                // every later caller. Example: 3 gives fontSize 8 and headers 10, while 20 is
                // reset to 5 and gives 10 and 12.
                if (frmCashier.DefaultFontSize < 0 || frmCashier.DefaultFontSize > 15)
                    frmCashier.DefaultFontSize = 5;
                fontSize = frmCashier.DefaultFontSize + 5;
                // Style codes 1 to 4 pick the font family; any other code leaves fontStyle empty.
                if (frmCashier.DefaultFontStyle == 1)
                    fontStyle = "Times New Roman";
                else if (frmCashier.DefaultFontStyle == 2)
                    fontStyle = "Arial";
                else if (frmCashier.DefaultFontStyle == 3)
                    fontStyle = "Simplified Arabic";
                else if(frmCashier.DefaultFontStyle  == 4)
                    fontStyle = "Traditional Arabic";
            }
            Grid.Font = new Font("Times New Roman", Grid.Font.Size);
            Grid.AlternatingRowsDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            Grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(211, 223, 238);
            Grid.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(94, 123, 163);
            Grid.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.FromArgb(255, 255, 255);
            Grid.AlternatingRowsDefaultCellStyle.Font = new Font("Times New Roman", 10f, FontStyle.Bold);

            Grid.RowsDefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
            Grid.RowsDefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);//255, 255, 255
            Grid.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(94, 123, 163);//94, 123, 163
            Grid.RowsDefaultCellStyle.SelectionForeColor = Color.FromArgb(255, 255, 255);//255, 255, 255
            Font font = new Font("Neo Sans Arabic", 10f, FontStyle.Bold);
            if (frmCashier.DefaultFontSize > 0)
            {
                font = new Font(fontStyle, fontSize, FontStyle.Bold);
            }
            Grid.RowsDefaultCellStyle.Font = font;
            // This header back colour, the alternating back and selection colours and the
            // plain-row selection colour set above are all assigned again at the end of the
            // method, so the values there are the ones that stay.
            Grid.ColumnHeadersDefaultCellStyle.BackColor = Color.Green;
            Grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.Navy;
            Grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.FromArgb(155, 205, 255);
            Grid.ColumnHeadersDefaultCellStyle.SelectionForeColor = Color.FromArgb(255, 255, 255);
            Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            Grid.ColumnHeadersHeight = 50;
            if (isReport)
                Grid.ColumnHeadersHeight = 30;
            font = new Font("Neo Sans Arabic", 11f, FontStyle.Bold);
            if (frmCashier.DefaultFontSize > 0)
            {
                font = new Font(fontStyle, fontSize + 2, FontStyle.Bold);
            }
            Grid.ColumnHeadersDefaultCellStyle.Font = font;
            Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            DataGridViewCellStyle gridStyle = new DataGridViewCellStyle();
            //Declare the style
            Grid.DefaultCellStyle = gridStyle;    //Apply the style to the Grid
            gridStyle.Font = new Font("Times New Roman", 10.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)178);
            for (int i = 0; i < Grid.Columns.Count; i++)
            {
                Grid.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                Grid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                // Fill columns share the width that is left over, so the "#" column keeps its own
                // width.
                if (autoFitColumn && Grid.Columns[i].HeaderText != "#")
                    Grid.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            Grid.ShowCellToolTips = false;
            Grid.BackgroundColor = Color.FromArgb(255, 255, 255);
            Grid.EnableHeadersVisualStyles = false;
            Grid.RowTemplate.Height = 40;
            if (isReport)
                Grid.RowTemplate.Height = 30;
            Grid.DefaultCellStyle.BackColor = Color.FromArgb(240, 248, 255);
            Grid.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(94, 123, 163);
            Grid.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(240, 248, 255);
            font = new Font("Neo Sans Arabic", 12f, FontStyle.Bold);
            if (frmCashier.DefaultFontSize > 0)
            {
                font = new Font(fontStyle, fontSize);
            }
            Grid.RowTemplate.DefaultCellStyle.Font = font;
            Grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(240, 248, 255);
            Grid.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(94, 123, 163);
            // Selected plain rows end up with the same light back colour as unselected rows, while
            // alternating rows keep the darker selection colour from the line above.
            Grid.RowsDefaultCellStyle.SelectionBackColor = Color.FromArgb(240, 248, 255);
            Grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(240, 248, 255);
        }

        /// <summary>
        /// Bolds a row at size 10 when it becomes selected and otherwise restores the grid font's
        /// size in regular style, using the grid's own font family. A sender that is not a
        /// DataGridView is ignored.
        /// </summary>
        private static void Grid_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            var grid = sender as DataGridView;
            if (grid == null) return;
            DataGridViewCellStyle gridStyle = new DataGridViewCellStyle();
            if (e.Row.Selected) gridStyle.Font = new Font(grid.Font.FontFamily, 10f, FontStyle.Bold);
            else gridStyle.Font = new Font(grid.Font.FontFamily, grid.Font.Size, FontStyle.Regular);
            e.Row.DefaultCellStyle = gridStyle;
        }

        /// <summary>
        /// Makes every column visible again, undoing UnVisibleThisColumn.
        /// </summary>
        public void VisibleHidenColumns(DataGridView Grid)
        {
            for (int i = 0; i < Grid.Columns.Count; i++)
            {
                Grid.Columns[i].Visible = true;
            }
        }

        public void UnVisibleThisColumn(DataGridView Grid, int ColumnIndex)
        {
            // An index outside the column range throws ArgumentOutOfRangeException.
            Grid.Columns[ColumnIndex].Visible = false;
        }

        /// <summary>
        /// Stops at the first visible column; a grid with no columns counts as all hidden and
        /// returns true.
        /// </summary>
        public bool AllColumnsHiden(DataGridView Grid)
        {
            bool AllColumnsHiden = true;
            for (int i = 0; i < Grid.ColumnCount; i++)
            {
                if (Grid.Columns[i].Visible == true)
                {
                    AllColumnsHiden = false;
                    break;
                }
            }
            return AllColumnsHiden;
        }

        /// <summary>
        /// Sets the "_" cell of every row to true, and UnCheckedAllColumns below does the same with
        /// false. Both address the column by the name "_".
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
        /// Flips each "_" cell by its text: a value whose text is "true" in any letter case becomes
        /// false, any other non-null value becomes true, and null cells are left as they are.
        /// </summary>
        public void OpositCheckedColumns(DataGridView Grid, int Cell)
        {
            for (int i = 0; i < Grid.RowCount; i++)
            {
                if (Grid.Rows[i].Cells["_"].Value == null)
                    continue;
                if (Grid.Rows[i].Cells["_"].Value.ToString().ToLower() == "true")
                    Grid.Rows[i].Cells["_"].Value = false;
                else
                    Grid.Rows[i].Cells["_"].Value = true;
            }
        }


    }
}
