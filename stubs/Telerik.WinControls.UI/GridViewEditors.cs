// Stand-in for Telerik UI for WinForms' grid editors (Telerik.WinControls.UI: IInputEditor,
// IValueEditor, BaseInputEditor, BaseGridEditor, RadTextBoxEditor, RadDropDownListEditor,
// RadDateTimeEditor and their elements), a commercial suite that no registry serves. Written from
// 009's calls: an editor wraps the editing control of the Windows Forms grid that RadGridView
// hosts (a TextBox, a ComboBox or a DateTimePicker); its Value is that control's value, and its
// element raises the control's keys.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public interface IValueEditor
    {
        object Value { get; set; }
    }

    public interface IInputEditor : IValueEditor
    {
    }

    public abstract class BaseInputEditor : IInputEditor
    {
        private Control control;
        private object pendingValue;
        private bool hasPendingValue;
        private object originalValue;

        /// <summary>The element that shows the editor (and raises its keys).</summary>
        public abstract RadElement EditorElement { get; }

        /// <summary>The editing control, once the grid shows it.</summary>
        protected Control Control
        {
            get { return control; }
        }

        public object Value
        {
            get { return control == null ? (hasPendingValue ? pendingValue : originalValue) : GetControlValue(); }
            set
            {
                if (control == null)
                {
                    pendingValue = value;
                    hasPendingValue = true;
                }
                else
                {
                    SetControlValue(value);
                    NotifyDirty();
                }
            }
        }

        /// <summary>Tells the grid that the editing control's value changed, so that it is kept.</summary>
        private void NotifyDirty()
        {
            IDataGridViewEditingControl editing = control as IDataGridViewEditingControl;
            if (editing == null)
                return;
            editing.EditingControlValueChanged = true;
            if (editing.EditingControlDataGridView != null)
                editing.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        protected abstract object GetControlValue();

        protected abstract void SetControlValue(object value);

        internal void Attach(Control editingControl, object cellValue)
        {
            control = editingControl;
            originalValue = cellValue;
            OnAttached(editingControl);
            if (hasPendingValue)
            {
                SetControlValue(pendingValue);
                hasPendingValue = false;
                NotifyDirty();
            }
        }

        internal void Detach()
        {
            if (control != null)
                OnDetaching(control);
            control = null;
        }

        protected virtual void OnAttached(Control editingControl)
        {
            RadEditorElement element = EditorElement as RadEditorElement;
            if (element != null)
                element.AttachKeys(editingControl);
        }

        protected virtual void OnDetaching(Control editingControl)
        {
            RadEditorElement element = EditorElement as RadEditorElement;
            if (element != null)
                element.DetachKeys(editingControl);
        }
    }

    public abstract class BaseGridEditor : BaseInputEditor
    {
    }

    /// <summary>An editor's element: raises the editing control's keys as its own.</summary>
    public class RadEditorElement : RadItem
    {
        private readonly KeyEventHandler keyDown;
        private readonly KeyPressEventHandler keyPress;

        public RadEditorElement()
        {
            keyDown = (s, e) => OnKeyDown(e);
            keyPress = (s, e) => OnKeyPress(e);
        }

        internal void AttachKeys(Control control)
        {
            control.KeyDown += keyDown;
            control.KeyPress += keyPress;
        }

        internal void DetachKeys(Control control)
        {
            control.KeyDown -= keyDown;
            control.KeyPress -= keyPress;
        }
    }

    /// <summary>The text box inside a text editor's element (its Children[0]).</summary>
    public class RadTextBoxItem : RadItem
    {
        private TextBox textBox;
        private string text = "";

        internal void Attach(TextBox box)
        {
            textBox = box;
        }

        public override string Text
        {
            get { return textBox == null ? text : textBox.Text; }
            set
            {
                text = value ?? "";
                if (textBox != null)
                    textBox.Text = text;
            }
        }

        /// <summary>
        /// While no text box is attached, this stub drops a set start and reads 0, unlike Telerik's
        /// RadTextBoxItem, which always hosts its own text box and keeps the selection. It also
        /// clamps the start instead of throwing: -3 becomes 0, and 50 on a 10-character text
        /// becomes 10, where a TextBox alone throws on a negative start.
        /// </summary>
        public int SelectionStart
        {
            get { return textBox == null ? 0 : textBox.SelectionStart; }
            set
            {
                if (textBox != null)
                    textBox.SelectionStart = Math.Min(Math.Max(0, value), textBox.TextLength);
            }
        }

        /// <summary>
        /// This stub turns a negative length into 0 rather than throwing as a TextBox does, and
        /// drops the length while no text box is attached.
        /// </summary>
        public int SelectionLength
        {
            get { return textBox == null ? 0 : textBox.SelectionLength; }
            set
            {
                if (textBox != null)
                    textBox.SelectionLength = Math.Max(0, value);
            }
        }

    }

    public class RadTextBoxEditorElement : RadEditorElement
    {
        public RadTextBoxEditorElement()
        {
            Children.Add(new RadTextBoxItem());
        }

        internal RadTextBoxItem TextBoxItem
        {
            get { return (RadTextBoxItem)Children[0]; }
        }
    }

    /// <summary>The grid's text editor (a TextBox).</summary>
    public class RadTextBoxEditor : BaseGridEditor
    {
        private readonly RadTextBoxEditorElement element = new RadTextBoxEditorElement();

        public override RadElement EditorElement
        {
            get { return element; }
        }

        protected override void OnAttached(Control editingControl)
        {
            TextBox box = editingControl as TextBox;
            if (box != null)
                element.TextBoxItem.Attach(box);
            base.OnAttached(editingControl);
        }

        protected override void OnDetaching(Control editingControl)
        {
            base.OnDetaching(editingControl);
            element.TextBoxItem.Attach(null);
        }

        protected override object GetControlValue()
        {
            return Control.Text;
        }

        protected override void SetControlValue(object value)
        {
            TextBox box = Control as TextBox;
            Control.Text = Convert.ToString(value, CultureInfo.CurrentCulture);
            if (box != null)
                box.SelectionStart = box.TextLength;
        }
    }

    /// <summary>The list of a drop-down editor: its items, shown in the editing ComboBox.</summary>
    public class RadDropDownListEditorElement : RadEditorElement
    {
        private readonly RadListDataItemCollection items = new RadListDataItemCollection();
        private ComboBox comboBox;

        public RadDropDownListEditorElement()
        {
            items.Changed += (s, e) =>
            {
                if (comboBox != null)
                    items.FillComboBox(comboBox);
            };
        }

        internal void Attach(ComboBox box)
        {
            comboBox = box;
            if (box != null)
                items.FillComboBox(box);
        }

        public RadListDataItemCollection Items
        {
            get { return items; }
        }

        internal RadListDataItem SelectedItem
        {
            get { return comboBox == null ? null : comboBox.SelectedItem as RadListDataItem; }
        }

        internal static void SelectText(ComboBox box, string value)
        {
            int index = -1;
            for (int i = 0; i < box.Items.Count; i++)
                if (string.Equals(box.Items[i].ToString(), value, StringComparison.Ordinal))
                    index = i;
            if (index >= 0 || box.DropDownStyle == ComboBoxStyle.DropDownList)
                box.SelectedIndex = index;
            else
                box.Text = value;
        }
    }

    /// <summary>The grid's drop-down editor (a ComboBox of the element's items).</summary>
    public class RadDropDownListEditor : BaseGridEditor
    {
        private readonly RadDropDownListEditorElement element = new RadDropDownListEditorElement();

        public override RadElement EditorElement
        {
            get { return element; }
        }

        protected override void OnAttached(Control editingControl)
        {
            element.Attach(editingControl as ComboBox);
            base.OnAttached(editingControl);
        }

        protected override void OnDetaching(Control editingControl)
        {
            base.OnDetaching(editingControl);
            element.Attach(null);
        }

        /// <summary>The selected item's value (its text), or the typed text.</summary>
        protected override object GetControlValue()
        {
            RadListDataItem item = element.SelectedItem;
            return item != null ? item.Value ?? item.Text : Control.Text;
        }

        protected override void SetControlValue(object value)
        {
            RadDropDownListEditorElement.SelectText((ComboBox)Control, Convert.ToString(value, CultureInfo.CurrentCulture));
        }
    }

    public class RadDateTimeEditorElement : RadEditorElement
    {
        private DateTimePicker picker;

        internal void Attach(DateTimePicker control)
        {
            picker = control;
        }

        /// <summary>
        /// While no picker is attached, this stub reads Long (the DateTimePicker default) and drops
        /// any Format it is given, unlike Telerik's element, which keeps the Format set on it.
        /// </summary>
        public DateTimePickerFormat Format
        {
            get { return picker == null ? DateTimePickerFormat.Long : picker.Format; }
            set
            {
                if (picker != null)
                    picker.Format = value;
            }
        }
    }

    /// <summary>The grid's date and time editor (a DateTimePicker).</summary>
    public class RadDateTimeEditor : BaseGridEditor
    {
        private readonly RadDateTimeEditorElement element = new RadDateTimeEditorElement();

        public override RadElement EditorElement
        {
            get { return element; }
        }

        protected override void OnAttached(Control editingControl)
        {
            element.Attach(editingControl as DateTimePicker);
            base.OnAttached(editingControl);
        }

        protected override void OnDetaching(Control editingControl)
        {
            base.OnDetaching(editingControl);
            element.Attach(null);
        }

        protected override object GetControlValue()
        {
            return ((DateTimePicker)Control).Value;
        }

        protected override void SetControlValue(object value)
        {
            DateTime date;
            if (value is DateTime)
                ((DateTimePicker)Control).Value = (DateTime)value;
            else if (DateTime.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), out date))
                ((DateTimePicker)Control).Value = date;
        }
    }

    /// <summary>The hosted grid's drop-down editing control.</summary>
    internal class GridComboEditingControl : ComboBox, IDataGridViewEditingControl
    {
        public GridComboEditingControl()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            TabStop = false;
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get { return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
            set { RadDropDownListEditorElement.SelectText(this, Convert.ToString(value, CultureInfo.CurrentCulture)); }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            RadListDataItem item = SelectedItem as RadListDataItem;
            return item != null ? Convert.ToString(item.Value ?? item.Text, CultureInfo.CurrentCulture) : Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            NotifyChange();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            NotifyChange();
        }

        private void NotifyChange()
        {
            EditingControlValueChanged = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }

    /// <summary>The hosted grid's date and time editing control.</summary>
    internal class GridDateTimeEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        public GridDateTimeEditingControl()
        {
            Format = DateTimePickerFormat.Short;
            TabStop = false;
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get { return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
            set
            {
                DateTime date;
                if (DateTime.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), out date))
                    Value = date;
            }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Value.ToString(CultureInfo.CurrentCulture);
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            EditingControlValueChanged = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }

    /// <summary>
    /// The cell of a text column: it is edited with the control of the editor that the grid's
    /// EditorRequired chose for this edit (a TextBox by default).
    /// </summary>
    internal class GridTextCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get
            {
                GridHost host = DataGridView as GridHost;
                Type editor = host == null ? null : host.Owner.PendingEditorType(this);
                if (editor == typeof(RadDropDownListEditor))
                    return typeof(GridComboEditingControl);
                if (editor == typeof(RadDateTimeEditor))
                    return typeof(GridDateTimeEditingControl);
                return base.EditType;
            }
        }

        /// <summary>
        /// A column of no set type keeps the edited text as it is (not parsed back to the type of
        /// the value the cell held before).
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            if (ValueType == null || ValueType == typeof(object))
                return formattedValue;
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            IDataGridViewEditingControl custom = DataGridView.EditingControl as GridComboEditingControl;
            if (custom == null)
                custom = DataGridView.EditingControl as GridDateTimeEditingControl;
            if (custom == null)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                return;
            }
            custom.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
            custom.EditingControlFormattedValue = Convert.ToString(Value, CultureInfo.CurrentCulture);
            custom.EditingControlValueChanged = false;
        }
    }
}
