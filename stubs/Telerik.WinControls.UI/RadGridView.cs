// Stand-in for Telerik UI for WinForms' RadGridView and its events (Telerik.WinControls.UI), a
// commercial suite that no registry serves. Written from 009's calls: the grid is a Windows Forms
// DataGridView that really holds, shows, sorts and edits the rows; the Telerik events are raised
// from the DataGridView's (cell click, value changed, begin/end edit with the editor EditorRequired
// chooses, validating, current cell, selection, the user adding and deleting rows, command cells,
// check box value changing). SaveLayout/LoadLayout write and read the columns as XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public class GridViewCellEventArgs : EventArgs
    {
        public GridViewCellEventArgs(GridViewRowInfo row, GridViewColumn column, IInputEditor editor)
        {
            Row = row;
            Column = column;
            ActiveEditor = editor;
        }

        public GridViewRowInfo Row { get; private set; }

        public GridViewColumn Column { get; private set; }

        /// <summary>The row's index (-1 for the header).</summary>
        public int RowIndex
        {
            get { return Row == null ? -1 : Row.Index; }
        }

        public int ColumnIndex
        {
            get { return Column == null ? -1 : Column.Index; }
        }

        public IInputEditor ActiveEditor { get; private set; }
    }

    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    public class GridViewCellCancelEventArgs : CancelEventArgs
    {
        public GridViewCellCancelEventArgs(GridViewRowInfo row, GridViewColumn column, IInputEditor editor)
        {
            Row = row;
            Column = column;
            ActiveEditor = editor;
        }

        public GridViewRowInfo Row { get; private set; }

        public GridViewColumn Column { get; private set; }

        public int RowIndex
        {
            get { return Row == null ? -1 : Row.Index; }
        }

        public int ColumnIndex
        {
            get { return Column == null ? -1 : Column.Index; }
        }

        public IInputEditor ActiveEditor { get; private set; }
    }

    public delegate void GridViewCellCancelEventHandler(object sender, GridViewCellCancelEventArgs e);

    public class CellValidatingEventArgs : CancelEventArgs
    {
        public CellValidatingEventArgs(GridViewRowInfo row, GridViewColumn column, object value, IInputEditor editor)
        {
            Row = row;
            Column = column;
            Value = value;
            ActiveEditor = editor;
        }

        public GridViewRowInfo Row { get; private set; }

        public GridViewColumn Column { get; private set; }

        public int RowIndex
        {
            get { return Row == null ? -1 : Row.Index; }
        }

        public int ColumnIndex
        {
            get { return Column == null ? -1 : Column.Index; }
        }

        /// <summary>The value the cell is about to take.</summary>
        public object Value { get; private set; }

        /// <summary>The editor when the cell is being edited; otherwise the cell's value holder.</summary>
        public IInputEditor ActiveEditor { get; private set; }
    }

    public delegate void CellValidatingEventHandler(object sender, CellValidatingEventArgs e);

    public class CellValidatedEventArgs : EventArgs
    {
        public CellValidatedEventArgs(GridViewRowInfo row, GridViewColumn column, object value)
        {
            Row = row;
            Column = column;
            Value = value;
        }

        public GridViewRowInfo Row { get; private set; }

        public GridViewColumn Column { get; private set; }

        public int RowIndex
        {
            get { return Row == null ? -1 : Row.Index; }
        }

        public int ColumnIndex
        {
            get { return Column == null ? -1 : Column.Index; }
        }

        public object Value { get; private set; }
    }

    public delegate void CellValidatedEventHandler(object sender, CellValidatedEventArgs e);

    public class CurrentCellChangedEventArgs : EventArgs
    {
        public CurrentCellChangedEventArgs(GridDataCellElement currentCell, GridDataCellElement newCell)
        {
            CurrentCell = currentCell;
            NewCell = newCell;
        }

        /// <summary>The cell that was current before.</summary>
        public GridDataCellElement CurrentCell { get; private set; }

        public GridDataCellElement NewCell { get; private set; }
    }

    public delegate void CurrentCellChangedEventHandler(object sender, CurrentCellChangedEventArgs e);

    public class GridViewRowEventArgs : EventArgs
    {
        public GridViewRowEventArgs(params GridViewRowInfo[] rows)
        {
            Rows = rows;
        }

        public GridViewRowInfo[] Rows { get; private set; }

    }

    public delegate void GridViewRowEventHandler(object sender, GridViewRowEventArgs e);

    public class GridViewRowCancelEventArgs : CancelEventArgs
    {
        public GridViewRowCancelEventArgs(params GridViewRowInfo[] rows)
        {
            Rows = rows;
        }

        public GridViewRowInfo[] Rows { get; private set; }
    }

    public delegate void GridViewRowCancelEventHandler(object sender, GridViewRowCancelEventArgs e);

    public class EditorRequiredEventArgs : EventArgs
    {
        public EditorRequiredEventArgs(Type editorType)
        {
            EditorType = editorType;
        }

        /// <summary>The editor to make: RadTextBoxEditor, RadDropDownListEditor or RadDateTimeEditor.</summary>
        public Type EditorType { get; set; }
    }

    public delegate void EditorRequiredEventHandler(object sender, EditorRequiredEventArgs e);

    public class ValueChangingEventArgs : CancelEventArgs
    {
        public ValueChangingEventArgs(object newValue)
        {
            NewValue = newValue;
        }

        public object NewValue { get; private set; }

    }

    public delegate void ValueChangingEventHandler(object sender, ValueChangingEventArgs e);

    public delegate void CommandCellClickEventHandler(object sender, GridViewCellEventArgs e);

    public delegate void CellMouseMoveEventHandler(object sender, MouseEventArgs e);

    /// <summary>The DataGridView that a RadGridView hosts.</summary>
    internal class GridHost : DataGridView
    {
        internal GridHost(RadGridView owner)
        {
            Owner = owner;
        }

        internal RadGridView Owner { get; private set; }

        /// <summary>Every edit starts here: the editor is chosen before the cell names its control.</summary>
        public override bool BeginEdit(bool selectAll)
        {
            if (!IsCurrentCellInEditMode && CurrentCell != null)
                Owner.PrepareEditor();
            return base.BeginEdit(selectAll);
        }
    }

    public class RadGridView : RadControl
    {
        private readonly GridHost grid;
        private readonly ConditionalWeakTable<DataGridViewRow, GridViewRowInfo> rows = new ConditionalWeakTable<DataGridViewRow, GridViewRowInfo>();
        private BaseInputEditor activeEditor;
        private BaseInputEditor preparedEditor;
        private Point preparedFor = new Point(-1, -1);
        private GridDataCellElement lastCurrentCell;
        private readonly HashSet<DataGridViewRow> knownRows = new HashSet<DataGridViewRow>();
        private bool validating;

        public event GridViewCellEventHandler CellClick;
        public event GridViewCellEventHandler CellValueChanged;
        public event GridViewCellCancelEventHandler CellBeginEdit;
        public event GridViewCellEventHandler CellEditorInitialized;
        public event GridViewCellEventHandler CellEndEdit;
        public event CellValidatingEventHandler CellValidating;
        public event CellValidatedEventHandler CellValidated;
        public event CurrentCellChangedEventHandler CurrentCellChanged;
        public event EventHandler SelectionChanged;
        public event GridViewRowCancelEventHandler UserAddingRow;
        public event GridViewRowEventHandler UserAddedRow;
        public event GridViewRowCancelEventHandler UserDeletingRow;
        public event GridViewRowEventHandler UserDeletedRow;
        public event EditorRequiredEventHandler EditorRequired;
        public event ValueChangingEventHandler ValueChanging;
        public event CommandCellClickEventHandler CommandCellClick;
        public event CellMouseMoveEventHandler CellMouseMove;

        public RadGridView()
        {
            grid = new GridHost(this);
            grid.BackgroundColor = SystemColors.Window;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.AllowUserToAddRows = true;
            grid.AllowUserToDeleteRows = true;
            grid.RowHeadersWidth = 24;
            grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            MasterTemplate = new GridViewTemplate(this);
            MasterView = new GridViewInfo(MasterTemplate);
            Rows = new GridViewRowCollection(this);
            HostedControl = grid;
            Size = new Size(240, 150);

            grid.CellClick += (s, e) => Raise(CellClick, e.RowIndex, e.ColumnIndex);
            grid.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                    Raise(CellValueChanged, e.RowIndex, e.ColumnIndex);
            };
            grid.CellContentClick += GridCellContentClick;
            grid.CellBeginEdit += GridCellBeginEdit;
            grid.EditingControlShowing += GridEditingControlShowing;
            grid.CellEndEdit += GridCellEndEdit;
            grid.CellValidating += GridCellValidating;
            grid.CellValidated += GridCellValidated;
            grid.CurrentCellChanged += GridCurrentCellChanged;
            grid.SelectionChanged += (s, e) =>
            {
                if (SelectionChanged != null)
                    SelectionChanged(this, e);
            };
            grid.CurrentCellDirtyStateChanged += GridCurrentCellDirtyStateChanged;
            grid.Leave += (s, e) => CommitUserRows(null);
            grid.UserDeletingRow += GridUserDeletingRow;
            grid.UserDeletedRow += (s, e) =>
            {
                if (UserDeletedRow != null)
                    UserDeletedRow(this, new GridViewRowEventArgs(RowOf(e.Row)));
            };
            grid.CellMouseMove += (s, e) =>
            {
                if (CellMouseMove != null)
                    CellMouseMove(this, e);
            };
            grid.DataError += (s, e) => e.ThrowException = false;
        }

        /// <summary>The DataGridView that holds the rows.</summary>
        internal DataGridView Grid
        {
            get { return grid; }
        }

        /// <summary>The editor type EditorRequired chose for an edit of this cell that is starting.</summary>
        internal Type PendingEditorType(DataGridViewCell cell)
        {
            if (preparedEditor != null && preparedFor == new Point(cell.ColumnIndex, cell.RowIndex))
                return preparedEditor.GetType();
            return activeEditor != null && grid.CurrentCell != null && grid.CurrentCell.RowIndex == cell.RowIndex
                && grid.CurrentCell.ColumnIndex == cell.ColumnIndex ? activeEditor.GetType() : null;
        }

        /// <summary>Asks EditorRequired which editor the current cell's edit takes (text cells only).</summary>
        internal void PrepareEditor()
        {
            DataGridViewCell cell = grid.CurrentCell;
            preparedEditor = null;
            preparedFor = new Point(-1, -1);
            // Only text box columns ask EditorRequired here; the edits of every other kind of
            // column get the grid's own control without the event, unlike Telerik, which raises
            // EditorRequired for those edits as well.
            if (cell == null || !(ColumnOf(cell.ColumnIndex) is GridViewTextBoxColumn))
                return;
            EditorRequiredEventArgs required = new EditorRequiredEventArgs(typeof(RadTextBoxEditor));
            if (EditorRequired != null)
                EditorRequired(this, required);
            BaseInputEditor editor = null;
            if (required.EditorType != null && typeof(BaseInputEditor).IsAssignableFrom(required.EditorType))
                editor = (BaseInputEditor)Activator.CreateInstance(required.EditorType);
            preparedEditor = editor ?? new RadTextBoxEditor();
            preparedFor = new Point(cell.ColumnIndex, cell.RowIndex);
        }

        public GridViewTemplate MasterTemplate { get; private set; }

        public GridViewInfo MasterView { get; private set; }

        public GridViewColumnCollection Columns
        {
            get { return MasterTemplate.Columns; }
        }

        public GridViewRowCollection Rows { get; private set; }

        public int RowCount
        {
            get { return Rows.Count; }
        }

        public bool AllowAddNewRow
        {
            get { return MasterTemplate.AllowAddNewRow; }
            set { MasterTemplate.AllowAddNewRow = value; }
        }

        public bool AllowDeleteRow
        {
            get { return MasterTemplate.AllowDeleteRow; }
            set { MasterTemplate.AllowDeleteRow = value; }
        }

        public bool ReadOnly
        {
            get { return grid.ReadOnly; }
            set { grid.ReadOnly = value; }
        }

        /// <summary>
        /// Stored only: this stub shows no group panel, unlike Telerik, where true shows the panel
        /// above the rows into which the user drags column headers to group the rows.
        /// </summary>
        public bool ShowGroupPanel { get; set; }

        /// <summary>
        /// Stored only: nothing in this stub reads it, unlike Telerik, where it lets the user open
        /// the expression editor.
        /// </summary>
        public bool EnableExpressionEditor { get; set; }

        public bool IsInEditMode
        {
            get { return grid.IsCurrentCellInEditMode; }
        }

        /// <summary>The editor of the cell being edited, or null.</summary>
        public IInputEditor ActiveEditor
        {
            get { return activeEditor; }
        }

        public GridViewRowInfo CurrentRow
        {
            get { return grid.CurrentRow == null ? null : RowOf(grid.CurrentRow); }
            set
            {
                if (value == null || value.Inner == null || value.Inner.DataGridView != grid)
                {
                    grid.CurrentCell = null;
                    return;
                }
                int column = grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : FirstVisibleColumn();
                if (column >= 0)
                    grid.CurrentCell = value.Inner.Cells[column];
            }
        }

        public GridViewColumn CurrentColumn
        {
            get { return grid.CurrentCell == null ? null : ColumnOf(grid.CurrentCell.ColumnIndex); }
            set
            {
                if (value != null)
                    value.IsCurrent = true;
            }
        }

        /// <summary>
        /// Each read builds a new element from the current DataGridView cell, so two reads never
        /// give the same object, unlike Telerik, where this is the cell element the grid shows.
        /// </summary>
        public GridDataCellElement CurrentCell
        {
            get { return CellAt(grid.CurrentCell); }
        }

        /// <summary>The selected rows, in the grid's order.</summary>
        public IList<GridViewRowInfo> SelectedRows
        {
            get
            {
                IEnumerable<DataGridViewRow> selected = grid.SelectionMode == DataGridViewSelectionMode.FullRowSelect
                    ? grid.SelectedRows.Cast<DataGridViewRow>()
                    : grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Distinct();
                return selected.Where(r => !r.IsNewRow).OrderBy(r => r.Index).Select(RowOf).ToList();
            }
        }

        public void ClearSelection()
        {
            grid.ClearSelection();
        }

        public bool BeginEdit()
        {
            if (grid.CurrentCell == null)
                return false;
            return grid.IsCurrentCellInEditMode || grid.BeginEdit(true);
        }

        public bool EndEdit()
        {
            return !grid.IsCurrentCellInEditMode || grid.EndEdit();
        }

        /// <summary>Leaves editing and puts the cell's value back.</summary>
        public bool CancelEdit()
        {
            if (!grid.IsCurrentCellInEditMode)
                return false;
            bool cancelled = grid.CancelEdit();
            if (!validating && grid.IsCurrentCellInEditMode)
                grid.EndEdit();
            return cancelled;
        }

        /// <summary>Writes the columns (kind, name, header, width, shown, read only) as XML.</summary>
        public void SaveLayout(string fileName)
        {
            XElement layout = new XElement("RadGridViewLayout",
                Columns.Select(c => new XElement("Column",
                    new XAttribute("Kind", c.Kind),
                    new XAttribute("Name", c.Name ?? ""),
                    new XAttribute("HeaderText", c.HeaderText ?? ""),
                    new XAttribute("FieldName", c.FieldName ?? ""),
                    new XAttribute("Width", c.Width),
                    new XAttribute("IsVisible", c.IsVisible),
                    new XAttribute("ReadOnly", c.ReadOnly))));
            layout.Save(fileName);
        }

        /// <summary>Puts back the columns SaveLayout wrote; the rows are cleared.</summary>
        public void LoadLayout(string fileName)
        {
            XElement layout = XElement.Load(fileName);
            Rows.Clear();
            Columns.Clear();
            foreach (XElement element in layout.Elements("Column"))
            {
                GridViewDataColumn column = GridViewDataColumn.Create((string)element.Attribute("Kind"));
                column.Name = (string)element.Attribute("Name");
                column.HeaderText = (string)element.Attribute("HeaderText");
                column.FieldName = (string)element.Attribute("FieldName");
                column.Width = (int)element.Attribute("Width");
                column.IsVisible = (bool)element.Attribute("IsVisible");
                column.ReadOnly = (bool)element.Attribute("ReadOnly");
                Columns.Add(column);
            }
        }

        // ---- rows and cells ----

        internal GridViewRowInfo RowOf(DataGridViewRow row)
        {
            GridViewRowInfo info;
            if (rows.TryGetValue(row, out info) && info is GridViewNewRowInfo && !row.IsNewRow)
            {
                // The user typed into the new row: it is a row of the grid now.
                rows.Remove(row);
                info = null;
            }
            if (info == null)
            {
                info = row.IsNewRow ? new GridViewNewRowInfo(this, row) : (GridViewRowInfo)new GridViewDataRowInfo(this, row);
                rows.Add(row, info);
            }
            return info;
        }

        internal void Remember(GridViewRowInfo row)
        {
            rows.Remove(row.Inner);
            rows.Add(row.Inner, row);
        }

        private GridViewColumn ColumnOf(int columnIndex)
        {
            if (columnIndex < 0)
                return null;
            DataGridViewColumn inner = grid.Columns[columnIndex];
            return Columns.FirstOrDefault(c => c.Inner == inner);
        }

        private GridViewRowInfo RowAt(int rowIndex)
        {
            return rowIndex < 0 || rowIndex >= grid.Rows.Count ? null : RowOf(grid.Rows[rowIndex]);
        }

        private GridDataCellElement CellAt(DataGridViewCell cell)
        {
            if (cell == null || cell.RowIndex < 0 || cell.ColumnIndex < 0)
                return null;
            return new GridDataCellElement(RowOf(grid.Rows[cell.RowIndex]), ColumnOf(cell.ColumnIndex));
        }

        internal bool CurrentCellIs(GridViewRowInfo row, GridViewColumn column)
        {
            DataGridViewCell cell = grid.CurrentCell;
            return cell != null && row.Inner != null && cell.OwningRow == row.Inner && cell.OwningColumn == column.Inner;
        }

        private int FirstVisibleColumn()
        {
            DataGridViewColumn column = grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return column == null ? -1 : column.Index;
        }

        /// <summary>Sorts the rows by the template's sort descriptors.</summary>
        internal void ApplySort()
        {
            List<KeyValuePair<GridViewColumn, ListSortDirection>> keys = MasterTemplate.SortDescriptors
                .Select(d => new KeyValuePair<GridViewColumn, ListSortDirection>(Columns[d.PropertyName], d.Direction))
                .Where(k => k.Key != null)
                .ToList();
            if (keys.Count == 0 || grid.Rows.Count < 2)
                return;
            if (grid.IsCurrentCellInEditMode)
                grid.EndEdit();
            grid.Sort(new RowComparer(keys));
        }

        private class RowComparer : System.Collections.IComparer
        {
            private readonly List<KeyValuePair<GridViewColumn, ListSortDirection>> keys;

            public RowComparer(List<KeyValuePair<GridViewColumn, ListSortDirection>> keys)
            {
                this.keys = keys;
            }

            public int Compare(object x, object y)
            {
                DataGridViewRow a = (DataGridViewRow)x;
                DataGridViewRow b = (DataGridViewRow)y;
                foreach (KeyValuePair<GridViewColumn, ListSortDirection> key in keys)
                {
                    int result = CompareValues(a.Cells[key.Key.Inner.Index].Value, b.Cells[key.Key.Inner.Index].Value);
                    if (result != 0)
                        return key.Value == ListSortDirection.Ascending ? result : -result;
                }
                return a.Index.CompareTo(b.Index);
            }

            private static int CompareValues(object a, object b)
            {
                if (a == null || a is DBNull)
                    return b == null || b is DBNull ? 0 : -1;
                if (b == null || b is DBNull)
                    return 1;
                double x, y;
                if (double.TryParse(Convert.ToString(a, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out x)
                    && double.TryParse(Convert.ToString(b, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out y))
                    return x.CompareTo(y);
                if (a.GetType() == b.GetType() && a is IComparable)
                    return ((IComparable)a).CompareTo(b);
                return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
            }
        }

        // ---- events of the hosted grid ----

        private void Raise(GridViewCellEventHandler handler, int rowIndex, int columnIndex)
        {
            // Cells only (the row headers are no column of the grid's).
            if (handler != null && columnIndex >= 0)
                handler(this, new GridViewCellEventArgs(RowAt(rowIndex), ColumnOf(columnIndex), activeEditor));
        }

        private void GridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && CommandCellClick != null)
                CommandCellClick(this, new GridViewCellEventArgs(RowAt(e.RowIndex), ColumnOf(e.ColumnIndex), null));
            if (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && grid.IsCurrentCellDirty)
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void GridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridViewRowInfo row = RowAt(e.RowIndex);
            GridViewColumn column = ColumnOf(e.ColumnIndex);
            activeEditor = null;
            if (column is GridViewTextBoxColumn)
            {
                if (preparedFor != new Point(e.ColumnIndex, e.RowIndex))
                    PrepareEditor();
                activeEditor = preparedEditor;
            }
            preparedEditor = null;
            preparedFor = new Point(-1, -1);
            GridViewCellCancelEventArgs args = new GridViewCellCancelEventArgs(row, column, activeEditor);
            if (CellBeginEdit != null)
                CellBeginEdit(this, args);
            if (args.Cancel)
            {
                e.Cancel = true;
                activeEditor = null;
            }
        }

        private void GridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewCell cell = grid.CurrentCell;
            if (activeEditor == null || cell == null)
                return;
            // An editor whose control the grid did not make (it chose the control first) gives
            // way to the text editor.
            bool fits = activeEditor is RadDropDownListEditor ? e.Control is ComboBox
                : activeEditor is RadDateTimeEditor ? e.Control is DateTimePicker
                : e.Control is TextBox;
            if (!fits && e.Control is TextBox)
                activeEditor = new RadTextBoxEditor();
            activeEditor.Attach(e.Control, cell.Value);
            Raise(CellEditorInitialized, cell.RowIndex, cell.ColumnIndex);
        }

        private void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Raise(CellEndEdit, e.RowIndex, e.ColumnIndex);
            if (activeEditor != null)
                activeEditor.Detach();
            activeEditor = null;
        }

        private void GridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (CellValidating == null || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            GridViewRowInfo row = RowAt(e.RowIndex);
            IInputEditor editor = activeEditor;
            if (editor == null)
            {
                RadTextBoxEditor holder = new RadTextBoxEditor();
                holder.Value = e.FormattedValue;
                editor = holder;
            }
            CellValidatingEventArgs args = new CellValidatingEventArgs(row, ColumnOf(e.ColumnIndex), e.FormattedValue, editor);
            validating = true;
            try
            {
                CellValidating(this, args);
            }
            finally
            {
                validating = false;
            }
            e.Cancel = args.Cancel;
        }

        private void GridCellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (CellValidated == null || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            CellValidated(this, new CellValidatedEventArgs(RowAt(e.RowIndex), ColumnOf(e.ColumnIndex), grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
        }

        private void GridCurrentCellChanged(object sender, EventArgs e)
        {
            CommitUserRows(grid.CurrentCell == null ? null : grid.CurrentCell.OwningRow);
            GridDataCellElement now = CellAt(grid.CurrentCell);
            GridDataCellElement before = lastCurrentCell;
            lastCurrentCell = now;
            if (CurrentCellChanged != null)
                CurrentCellChanged(this, new CurrentCellChangedEventArgs(before, now));
        }

        /// <summary>A check box's change is offered to ValueChanging, then kept or put back.</summary>
        private void GridCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridViewCell cell = grid.CurrentCell;
            // ValueChanging is raised here only for check box cells, when their tick changes,
            // unlike Telerik, where it is raised whenever the active editor's value is about to
            // change, text editors included.
            if (!grid.IsCurrentCellDirty || cell == null || !(cell is DataGridViewCheckBoxCell))
                return;
            ValueChangingEventArgs args = new ValueChangingEventArgs(cell.EditedFormattedValue);
            if (ValueChanging != null)
                ValueChanging(this, args);
            if (args.Cancel)
            {
                grid.CancelEdit();
                return;
            }
            grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>Adds rows from code (they are no rows the user is adding); returns the first's index.</summary>
        internal void AddFromCode(int index, int count, Action add)
        {
            add();
            for (int i = index; i < index + count && i < grid.Rows.Count; i++)
                knownRows.Add(grid.Rows[i]);
        }

        internal void ForgetRows()
        {
            knownRows.RemoveWhere(r => r.DataGridView != grid);
        }

        /// <summary>
        /// The rows the user typed into the new row (rows the grid holds that the code did not add
        /// and that were not taken yet), except the one the user is still in (Staying): each is
        /// offered to UserAddingRow, which may refuse it (it stays and becomes current again),
        /// else UserAddedRow follows. A row left empty is dropped.
        /// </summary>
        private void CommitUserRows(DataGridViewRow staying)
        {
            List<DataGridViewRow> added = grid.Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow && r != staying && !knownRows.Contains(r)).ToList();
            foreach (DataGridViewRow row in added)
                CommitUserRow(row, staying != null);
        }

        private void CommitUserRow(DataGridViewRow row, bool moveBack)
        {
            if (row.Cells.Cast<DataGridViewCell>().All(c => c.Value == null || c.Value is DBNull || "".Equals(c.Value)
                || Equals(c.Value, c.DefaultNewRowValue) || Equals(c.Value, false)))
            {
                // Left untouched: nothing is added.
                knownRows.Add(row);
                AfterEvent(() =>
                {
                    if (row.DataGridView == grid && !row.IsNewRow)
                        grid.Rows.Remove(row);
                    knownRows.Remove(row);
                });
                return;
            }
            GridViewRowCancelEventArgs args = new GridViewRowCancelEventArgs(RowOf(row));
            if (UserAddingRow != null)
                UserAddingRow(this, args);
            if (args.Cancel)
            {
                if (moveBack)
                {
                    int column = grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : FirstVisibleColumn();
                    AfterEvent(() =>
                    {
                        if (row.DataGridView == grid && column >= 0)
                            grid.CurrentCell = row.Cells[column];
                    });
                }
                return;
            }
            knownRows.Add(row);
            if (UserAddedRow != null)
                UserAddedRow(this, new GridViewRowEventArgs(RowOf(row)));
        }

        /// <summary>Runs once the grid's event is over (at once when the grid has no window yet).</summary>
        private void AfterEvent(Action action)
        {
            if (IsHandleCreated)
                BeginInvoke(action);
            else
                action();
        }

        private void GridUserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (UserDeletingRow == null)
                return;
            GridViewRowCancelEventArgs args = new GridViewRowCancelEventArgs(RowOf(e.Row));
            UserDeletingRow(this, args);
            e.Cancel = args.Cancel;
        }
    }
}
