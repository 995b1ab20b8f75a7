// Stand-in for Telerik UI for WinForms' grid rows and cells (Telerik.WinControls.UI:
// GridViewRowInfo, GridViewDataRowInfo, GridViewRowCollection, GridViewCellInfo, GridDataCellElement
// and the cell style), a commercial suite that no registry serves. Written from 009's calls: a row
// is a row of the Windows Forms grid that RadGridView hosts (or, made with new GridViewRowInfo and
// not added yet, a row of its own values), and a cell's value is that grid cell's value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class GridViewRowInfo
    {
        private readonly Dictionary<string, object> ownValues = new Dictionary<string, object>();

        /// <summary>A row of the grid's view that is in no grid yet; Rows.Add adds it.</summary>
        public GridViewRowInfo(GridViewInfo viewInfo)
        {
            Grid = viewInfo.ViewTemplate.Owner;
            Cells = new GridViewCellInfoCollection(this);
        }

        internal GridViewRowInfo(RadGridView grid, DataGridViewRow inner)
        {
            Grid = grid;
            Inner = inner;
            Cells = new GridViewCellInfoCollection(this);
        }

        internal RadGridView Grid { get; private set; }

        /// <summary>The hosted grid's row (null while the row is in no grid).</summary>
        internal DataGridViewRow Inner { get; set; }

        internal IDictionary<string, object> OwnValues
        {
            get { return ownValues; }
        }

        public GridViewCellInfoCollection Cells { get; private set; }

        /// <summary>The row's position in the grid, or -1 when it is in none.</summary>
        public virtual int Index
        {
            get { return Inner == null || Inner.DataGridView == null ? -1 : Inner.Index; }
        }

        public bool IsSelected
        {
            get { return Inner != null && Inner.DataGridView != null && Inner.Selected; }
            set
            {
                if (Inner != null && Inner.DataGridView != null)
                    Inner.Selected = value;
            }
        }

        public bool IsCurrent
        {
            get { return Inner != null && Inner.DataGridView != null && Inner.DataGridView.CurrentRow == Inner; }
            set
            {
                if (value && Inner != null && Inner.DataGridView != null)
                    Grid.CurrentRow = this;
            }
        }

        /// <summary>The least height of the row.</summary>
        public int MinHeight
        {
            get { return Inner == null ? 3 : Inner.MinimumHeight; }
            set
            {
                if (Inner != null)
                    Inner.MinimumHeight = Math.Max(2, value);
            }
        }

        /// <summary>Scrolls the grid to show the row.</summary>
        public void EnsureVisible()
        {
            if (Inner != null && Inner.DataGridView != null && Inner.Visible && Inner.Index >= 0)
            {
                try
                {
                    Inner.DataGridView.FirstDisplayedScrollingRowIndex = Inner.Index;
                }
                catch (InvalidOperationException)
                {
                    // The grid has no room to show rows yet (not laid out).
                }
            }
        }

        /// <summary>Removes the row from its grid.</summary>
        public void Delete()
        {
            if (Inner != null && Inner.DataGridView != null)
                Grid.Rows.Remove(this);
        }

        internal object GetValue(GridViewColumn column)
        {
            if (Inner != null)
                return Inner.Cells[column.Inner.Index].Value;
            object value;
            return ownValues.TryGetValue(column.Name, out value) ? value : null;
        }

        internal void SetValue(GridViewColumn column, object value)
        {
            if (Inner != null)
                Inner.Cells[column.Inner.Index].Value = value;
            else
                ownValues[column.Name] = value;
        }
    }

    public class GridViewDataRowInfo : GridViewRowInfo
    {
        public GridViewDataRowInfo(GridViewInfo viewInfo)
            : base(viewInfo)
        {
        }

        internal GridViewDataRowInfo(RadGridView grid, DataGridViewRow inner)
            : base(grid, inner)
        {
        }
    }

    /// <summary>The row in which the user types a new row.</summary>
    public class GridViewNewRowInfo : GridViewRowInfo
    {
        internal GridViewNewRowInfo(RadGridView grid, DataGridViewRow inner)
            : base(grid, inner)
        {
        }

        /// <summary>The new row is not among the grid's rows: -1.</summary>
        public override int Index
        {
            get { return -1; }
        }
    }

    public class GridViewCellInfoCollection : IEnumerable<GridViewCellInfo>
    {
        private readonly GridViewRowInfo row;

        internal GridViewCellInfoCollection(GridViewRowInfo row)
        {
            this.row = row;
        }

        public GridViewCellInfo this[int index]
        {
            get
            {
                if (index < 0 || index >= row.Grid.Columns.Count)
                    throw new ArgumentOutOfRangeException("index", index, "There is no column at this index.");
                return new GridViewCellInfo(row, row.Grid.Columns[index]);
            }
        }

        /// <summary>The cell of the named column; null when the grid has no such column.</summary>
        public GridViewCellInfo this[string name]
        {
            get
            {
                GridViewDataColumn column = row.Grid.Columns[name];
                return column == null ? null : new GridViewCellInfo(row, column);
            }
        }

        public IEnumerator<GridViewCellInfo> GetEnumerator()
        {
            return row.Grid.Columns.Select(c => new GridViewCellInfo(row, c)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GridViewCellInfo
    {
        internal GridViewCellInfo(GridViewRowInfo row, GridViewColumn column)
        {
            RowInfo = row;
            ColumnInfo = column;
        }

        public GridViewRowInfo RowInfo { get; private set; }

        public GridViewColumn ColumnInfo { get; private set; }

        public object Value
        {
            get { return RowInfo.GetValue(ColumnInfo); }
            set { RowInfo.SetValue(ColumnInfo, value); }
        }

        private DataGridViewCell InnerCell
        {
            get { return RowInfo.Inner == null ? null : RowInfo.Inner.Cells[ColumnInfo.Inner.Index]; }
        }

        public bool ReadOnly
        {
            get { return InnerCell != null && InnerCell.ReadOnly; }
            set
            {
                if (InnerCell != null)
                    InnerCell.ReadOnly = value;
            }
        }

        public GridViewCellStyle Style
        {
            get { return new GridViewCellStyle(InnerCell); }
        }

        public void EnsureVisible()
        {
            DataGridViewCell cell = InnerCell;
            if (cell != null && cell.Visible)
                cell.DataGridView.FirstDisplayedScrollingRowIndex = cell.RowIndex;
        }

    }

    /// <summary>A cell's own look; its fill colours the hosted grid's cell.</summary>
    public class GridViewCellStyle
    {
        private static readonly ConditionalWeakTable<DataGridViewCell, StyleState> States = new ConditionalWeakTable<DataGridViewCell, StyleState>();
        private readonly DataGridViewCell cell;
        private readonly StyleState state;

        private class StyleState
        {
            public bool CustomizeFill;
            public Color BackColor;
            public GradientStyles GradientStyle;
        }

        internal GridViewCellStyle(DataGridViewCell cell)
        {
            this.cell = cell;
            state = cell == null ? new StyleState() : States.GetOrCreateValue(cell);
        }

        /// <summary>Whether the cell is filled with BackColor rather than the grid's colour.</summary>
        public bool CustomizeFill
        {
            get { return state.CustomizeFill; }
            set
            {
                state.CustomizeFill = value;
                Apply();
            }
        }

        public Color BackColor
        {
            get { return state.BackColor; }
            set
            {
                state.BackColor = value;
                Apply();
            }
        }

        public GradientStyles GradientStyle
        {
            get { return state.GradientStyle; }
            set { state.GradientStyle = value; }
        }

        /// <summary>Back to the grid's look.</summary>
        public void Reset()
        {
            state.CustomizeFill = false;
            state.BackColor = Color.Empty;
            state.GradientStyle = GradientStyles.Solid;
            if (cell != null)
                cell.Style = null;
        }

        private void Apply()
        {
            if (cell != null)
                cell.Style.BackColor = state.CustomizeFill ? state.BackColor : Color.Empty;
        }
    }

    /// <summary>The current cell as the grid shows it.</summary>
    public class GridCellElement : RadItem
    {
        internal GridCellElement(GridViewRowInfo row, GridViewColumn column)
        {
            RowInfo = row;
            ColumnInfo = column;
        }

        public GridViewRowInfo RowInfo { get; private set; }

        public GridViewColumn ColumnInfo { get; private set; }

        public object Value
        {
            get { return RowInfo.GetValue(ColumnInfo); }
            set { RowInfo.SetValue(ColumnInfo, value); }
        }

    }

    public class GridDataCellElement : GridCellElement
    {
        internal GridDataCellElement(GridViewRowInfo row, GridViewColumn column)
            : base(row, column)
        {
        }

        /// <summary>The editor editing this cell, or null.</summary>
        public IInputEditor Editor
        {
            get { return RowInfo.Grid.IsInEditMode && RowInfo.Grid.CurrentCellIs(RowInfo, ColumnInfo) ? RowInfo.Grid.ActiveEditor : null; }
        }
    }

    /// <summary>The rows of the grid (the row for typing a new one is not among them).</summary>
    public class GridViewRowCollection : IEnumerable<GridViewRowInfo>
    {
        private readonly RadGridView owner;

        internal GridViewRowCollection(RadGridView owner)
        {
            this.owner = owner;
        }

        private DataGridView Grid
        {
            get { return owner.Grid; }
        }

        public int Count
        {
            get { return Grid.NewRowIndex >= 0 ? Grid.Rows.Count - 1 : Grid.Rows.Count; }
        }

        public GridViewRowInfo this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException("index", index, "There is no row at this index.");
                return owner.RowOf(Grid.Rows[index]);
            }
        }

        /// <summary>Adds a row of these values, in column order; returns it.</summary>
        public GridViewRowInfo Add(params object[] values)
        {
            return Insert(Count, values);
        }

        private GridViewRowInfo Insert(int index, params object[] values)
        {
            if (Grid.Columns.Count == 0)
                throw new InvalidOperationException("The grid has no columns to add a row to.");
            object[] cells = (values ?? new object[0]).Take(Grid.Columns.Count).ToArray();
            owner.AddFromCode(index, 1, () => Grid.Rows.Insert(index, cells));
            return owner.RowOf(Grid.Rows[index]);
        }

        /// <summary>Adds a row made with new GridViewRowInfo, with its values.</summary>
        public void Add(GridViewRowInfo row)
        {
            if (row.Inner != null && row.Inner.DataGridView != null)
                throw new InvalidOperationException("The row already belongs to a grid.");
            object[] values = owner.Columns.Select(c =>
            {
                object value;
                return row.OwnValues.TryGetValue(c.Name, out value) ? value : null;
            }).ToArray();
            int index = Count;
            owner.AddFromCode(index, 1, () => Grid.Rows.Insert(index, values));
            row.Inner = Grid.Rows[index];
            row.OwnValues.Clear();
            owner.Remember(row);
        }

        public void Clear()
        {
            if (Grid.IsCurrentCellInEditMode)
                Grid.CancelEdit();
            // Leaving no current cell first: the grid would move it onto the removed rows.
            owner.MasterTemplate.LeaveCurrentCell();
            if (Grid.NewRowIndex >= 0)
            {
                for (int i = Count - 1; i >= 0; i--)
                    Grid.Rows.RemoveAt(i);
            }
            else
                Grid.Rows.Clear();
            owner.ForgetRows();
        }

        public bool Remove(GridViewRowInfo row)
        {
            int index = IndexOf(row);
            if (index < 0)
                return false;
            Grid.Rows.RemoveAt(index);
            return true;
        }

        internal int IndexOf(GridViewRowInfo row)
        {
            return row == null || row.Inner == null || row.Inner.DataGridView != Grid ? -1 : row.Inner.Index;
        }

        /// <summary>Moves the row at OldIndex to NewIndex.</summary>
        public void Move(int oldIndex, int newIndex)
        {
            if (oldIndex < 0 || oldIndex >= Count)
                throw new ArgumentOutOfRangeException("oldIndex", oldIndex, "There is no row at this index.");
            if (newIndex < 0 || newIndex >= Count)
                throw new ArgumentOutOfRangeException("newIndex", newIndex, "There is no row at this index.");
            if (oldIndex == newIndex)
                return;
            if (Grid.IsCurrentCellInEditMode)
                Grid.EndEdit();
            DataGridViewRow row = Grid.Rows[oldIndex];
            Grid.Rows.RemoveAt(oldIndex);
            owner.AddFromCode(newIndex, 1, () => Grid.Rows.Insert(newIndex, row));
        }

        public IEnumerator<GridViewRowInfo> GetEnumerator()
        {
            List<GridViewRowInfo> rows = new List<GridViewRowInfo>();
            for (int i = 0; i < Count; i++)
                rows.Add(owner.RowOf(Grid.Rows[i]));
            return rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
