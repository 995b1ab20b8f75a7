// Stand-in for Telerik UI for WinForms' grid columns and template (Telerik.WinControls.UI:
// GridViewTemplate, GridViewColumn and its text, check box, image and command kinds), a
// commercial suite that no registry serves. Written from 009's calls: each column is a Windows
// Forms DataGridViewColumn of the grid that RadGridView hosts, and its properties are that
// column's.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public enum SystemRowPosition
    {
        Top,
        Bottom,
    }

    public enum GridViewAutoSizeColumnsMode
    {
        None,
        Fill,
    }

    public enum RadSortOrder
    {
        None,
        Ascending,
        Descending,
    }

    public abstract class GridViewColumn
    {
        private int width;

        protected GridViewColumn(DataGridViewColumn inner)
        {
            Inner = inner;
            inner.SortMode = DataGridViewColumnSortMode.Automatic;
            Width = 100;
        }

        /// <summary>The Windows Forms column that shows it.</summary>
        internal DataGridViewColumn Inner { get; private set; }

        internal GridViewTemplate OwnerTemplateInternal { get; set; }

        public string Name
        {
            get { return Inner.Name; }
            set { Inner.Name = value; }
        }

        public string HeaderText
        {
            get { return Inner.HeaderText; }
            set { Inner.HeaderText = value; }
        }

        /// <summary>The bound field's name (the column's name when none was given).</summary>
        internal string FieldName
        {
            get { return string.IsNullOrEmpty(Inner.DataPropertyName) ? Name : Inner.DataPropertyName; }
            set { Inner.DataPropertyName = value; }
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                Inner.Width = Math.Max(value, Inner.MinimumWidth);
                Inner.FillWeight = Math.Max(1, value);
            }
        }

        public bool IsVisible
        {
            get { return Inner.Visible; }
            set { Inner.Visible = value; }
        }

        public bool ReadOnly
        {
            get { return Inner.ReadOnly; }
            set { Inner.ReadOnly = value; }
        }

        internal bool AllowSort
        {
            get { return Inner.SortMode != DataGridViewColumnSortMode.NotSortable; }
            set { Inner.SortMode = value ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable; }
        }

        /// <summary>
        /// Setting this changes nothing on the hosted column, whereas Telerik aligns the column's
        /// cell text by it.
        /// </summary>
        public ContentAlignment TextAlignment { get; set; }

        /// <summary>Whether the column offers the expression editor; the stand-in offers none.</summary>
        public bool EnableExpressionEditor { get; set; }

        /// <summary>The column's position in its template, or -1.</summary>
        public int Index
        {
            get { return OwnerTemplateInternal == null ? -1 : OwnerTemplateInternal.Columns.IndexOf(this as GridViewDataColumn); }
        }

        public RadSortOrder SortOrder
        {
            get
            {
                switch (Inner.HeaderCell.SortGlyphDirection)
                {
                    case System.Windows.Forms.SortOrder.Ascending:
                        return RadSortOrder.Ascending;
                    case System.Windows.Forms.SortOrder.Descending:
                        return RadSortOrder.Descending;
                    default:
                        return RadSortOrder.None;
                }
            }
            set
            {
                if (OwnerTemplateInternal == null)
                    return;
                OwnerTemplateInternal.SortDescriptors.Clear();
                if (value != RadSortOrder.None)
                    OwnerTemplateInternal.SortDescriptors.Add(new SortDescriptor(Name,
                        value == RadSortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending));
            }
        }

        /// <summary>Whether the current cell is in this column; setting it moves the current cell here.</summary>
        public bool IsCurrent
        {
            get
            {
                DataGridView grid = Inner.DataGridView;
                return grid != null && grid.CurrentCell != null && grid.CurrentCell.OwningColumn == Inner;
            }
            set
            {
                DataGridView grid = Inner.DataGridView;
                if (!value || grid == null || !Inner.Visible)
                    return;
                int row = grid.CurrentCell != null ? grid.CurrentCell.RowIndex : (grid.Rows.Count > 0 ? 0 : -1);
                if (row >= 0)
                    grid.CurrentCell = grid.Rows[row].Cells[Inner.Index];
            }
        }

        /// <summary>Widens or narrows the column to fit its header and cells.</summary>
        public void BestFit()
        {
            DataGridView grid = Inner.DataGridView;
            if (grid == null)
                return;
            Font font = grid.ColumnHeadersDefaultCellStyle.Font ?? grid.Font;
            int fit = TextRenderer.MeasureText(HeaderText ?? "", font).Width + 24;
            foreach (DataGridViewRow row in grid.Rows)
            {
                object value = row.Cells[Inner.Index].FormattedValue;
                if (value is Image)
                    fit = Math.Max(fit, ((Image)value).Width + 8);
                else if (value != null)
                    fit = Math.Max(fit, TextRenderer.MeasureText(value.ToString(), grid.Font).Width + 12);
            }
            Width = fit;
        }
    }

    public abstract class GridViewDataColumn : GridViewColumn
    {
        protected GridViewDataColumn(DataGridViewColumn inner)
            : base(inner)
        {
        }

        /// <summary>The name the column is saved under in a layout file.</summary>
        internal abstract string Kind { get; }

        internal static GridViewDataColumn Create(string kind)
        {
            switch (kind)
            {
                case "CheckBox":
                    return new GridViewCheckBoxColumn();
                case "Image":
                    return new GridViewImageColumn();
                case "Command":
                    return new GridViewCommandColumn();
                default:
                    return new GridViewTextBoxColumn();
            }
        }
    }

    /// <summary>A text column; its cells take the editor that EditorRequired chooses.</summary>
    public class GridViewTextBoxColumn : GridViewDataColumn
    {
        public GridViewTextBoxColumn()
            : base(new DataGridViewTextBoxColumn { CellTemplate = new GridTextCell() })
        {
        }

        public GridViewTextBoxColumn(string fieldName)
            : this()
        {
            Name = fieldName;
            HeaderText = fieldName;
            FieldName = fieldName;
        }

        internal override string Kind
        {
            get { return "TextBox"; }
        }
    }

    public class GridViewCheckBoxColumn : GridViewDataColumn
    {
        public GridViewCheckBoxColumn()
            : base(new DataGridViewCheckBoxColumn())
        {
            Inner.ValueType = typeof(bool);
        }

        internal override string Kind
        {
            get { return "CheckBox"; }
        }
    }

    public class GridViewImageColumn : GridViewDataColumn
    {
        public GridViewImageColumn()
            : base(new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom })
        {
            // An empty image cell shows nothing rather than the "missing image" cross.
            ((DataGridViewImageColumn)Inner).DefaultCellStyle.NullValue = null;
            Inner.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        internal override string Kind
        {
            get { return "Image"; }
        }
    }

    /// <summary>A column of buttons; a click raises the grid's CommandCellClick.</summary>
    public class GridViewCommandColumn : GridViewDataColumn
    {
        public GridViewCommandColumn()
            : base(new DataGridViewButtonColumn())
        {
            Inner.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        internal override string Kind
        {
            get { return "Command"; }
        }
    }

    /// <summary>The columns of a template, kept in step with the hosted grid's columns.</summary>
    public class GridViewColumnCollection : Collection<GridViewDataColumn>
    {
        private readonly GridViewTemplate owner;

        internal GridViewColumnCollection(GridViewTemplate owner)
        {
            this.owner = owner;
        }

        public GridViewDataColumn this[string name]
        {
            get { return this.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.Ordinal)); }
        }

        /// <summary>Adds a text column of this name and header.</summary>
        public GridViewDataColumn Add(string name)
        {
            GridViewTextBoxColumn column = new GridViewTextBoxColumn(name);
            Add(column);
            return column;
        }

        public void AddRange(params GridViewDataColumn[] columns)
        {
            foreach (GridViewDataColumn column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, GridViewDataColumn item)
        {
            if (item.OwnerTemplateInternal != null)
                throw new InvalidOperationException("The column already belongs to a grid.");
            base.InsertItem(index, item);
            item.OwnerTemplateInternal = owner;
            item.AllowSort = owner.EnableSorting && item.AllowSort;
            owner.Grid.Columns.Insert(index, item.Inner);
        }

        protected override void RemoveItem(int index)
        {
            GridViewDataColumn item = this[index];
            owner.LeaveCurrentCell();
            owner.Grid.Columns.Remove(item.Inner);
            item.OwnerTemplateInternal = null;
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, GridViewDataColumn item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            owner.LeaveCurrentCell();
            owner.Grid.Columns.Clear();
            foreach (GridViewDataColumn item in this)
                item.OwnerTemplateInternal = null;
            base.ClearItems();
        }
    }

    /// <summary>The grid's settings, columns and sorting; its switches are the hosted grid's.</summary>
    public class GridViewTemplate : ISupportInitialize
    {
        private readonly RadGridView owner;

        // The designer brackets the template's settings with these; they take effect at once.
        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        private GridViewAutoSizeColumnsMode autoSizeColumnsMode;

        internal GridViewTemplate(RadGridView owner)
        {
            this.owner = owner;
            Columns = new GridViewColumnCollection(this);
            SortDescriptors = new SortDescriptorCollection();
            SortDescriptors.CollectionChanged += SortDescriptorsChanged;
            AddNewRowPosition = SystemRowPosition.Top;
            EnableSorting = true;
        }

        internal DataGridView Grid
        {
            get { return owner.Grid; }
        }

        internal RadGridView Owner
        {
            get { return owner; }
        }

        public GridViewColumnCollection Columns { get; private set; }

        public SortDescriptorCollection SortDescriptors { get; private set; }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return autoSizeColumnsMode; }
            set
            {
                autoSizeColumnsMode = value;
                Grid.AutoSizeColumnsMode = value == GridViewAutoSizeColumnsMode.Fill
                    ? DataGridViewAutoSizeColumnsMode.Fill
                    : DataGridViewAutoSizeColumnsMode.None;
            }
        }

        public bool AllowAddNewRow
        {
            get { return Grid.AllowUserToAddRows; }
            set { Grid.AllowUserToAddRows = value; }
        }

        public bool AllowDeleteRow
        {
            get { return Grid.AllowUserToDeleteRows; }
            set { Grid.AllowUserToDeleteRows = value; }
        }

        public bool AllowColumnResize
        {
            get { return Grid.AllowUserToResizeColumns; }
            set { Grid.AllowUserToResizeColumns = value; }
        }

        public bool AllowColumnReorder
        {
            get { return Grid.AllowUserToOrderColumns; }
            set { Grid.AllowUserToOrderColumns = value; }
        }

        /// <summary>Where the new row is offered; the hosted grid offers it at the bottom.</summary>
        public SystemRowPosition AddNewRowPosition { get; set; }

        public bool EnableSorting
        {
            get { return enableSorting; }
            set
            {
                enableSorting = value;
                foreach (GridViewDataColumn column in Columns)
                    column.AllowSort = value;
            }
        }

        private bool enableSorting;

        public bool ShowFilteringRow { get; set; }

        /// <summary>
        /// This starts false here, unlike Telerik, where it starts true and the grid makes columns
        /// from its data source.
        /// </summary>
        public bool AutoGenerateColumns { get; set; }

        /// <summary>
        /// This and AllowDragToGroup start false here. Telerik starts both true and shows its group
        /// panel.
        /// </summary>
        public bool EnableGrouping { get; set; }

        public bool AllowDragToGroup { get; set; }

        public bool AllowRowReorder { get; set; }

        /// <summary>No cell is current any more (before columns or rows go).</summary>
        internal void LeaveCurrentCell()
        {
            if (Grid.IsCurrentCellInEditMode)
                Grid.EndEdit();
            if (Grid.CurrentCell != null)
                Grid.CurrentCell = null;
        }

        private void SortDescriptorsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            owner.ApplySort();
        }
    }

    /// <summary>The grid's view of its master template (rows made for it belong to this grid).</summary>
    public class GridViewInfo
    {
        internal GridViewInfo(GridViewTemplate template)
        {
            ViewTemplate = template;
        }

        internal GridViewTemplate ViewTemplate { get; private set; }
    }
}
