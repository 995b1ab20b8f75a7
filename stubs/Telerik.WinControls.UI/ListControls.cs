// Stand-in for Telerik UI for WinForms' list controls (Telerik.WinControls.UI: RadDropDownList,
// RadListDataItem, RadListDataItemCollection; Telerik.WinControls.UI.Data: PositionChanged), a
// commercial suite that no registry serves. Written from 009's calls: RadDropDownList is a
// Windows Forms ComboBox that really holds the items, the selection and the text.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI.Data
{
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; private set; }
    }

    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);
}

namespace Telerik.WinControls.UI
{
    public class RadListDataItem
    {
        private string text = "";

        public RadListDataItem()
        {
        }

        public RadListDataItem(string text)
        {
            Text = text;
        }

        public RadListDataItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }

        /// <summary>The item's value; its text when none was given.</summary>
        public object Value { get; set; }

        /// <summary>
        /// Stored only: the hosted ComboBox draws every item the same way, so this changes nothing
        /// on screen in this stub, unlike Telerik, where it aligns the item's text in the list.
        /// </summary>
        public System.Drawing.ContentAlignment TextAlignment { get; set; }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>The items of a list; Changed tells the control that shows them.</summary>
    public class RadListDataItemCollection : Collection<RadListDataItem>
    {
        internal event EventHandler Changed;

        public RadListDataItem Add(string text)
        {
            RadListDataItem item = new RadListDataItem(text);
            Add(item);
            return item;
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, RadListDataItem item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void SetItem(int index, RadListDataItem item)
        {
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        /// <summary>Shows the items in a ComboBox, keeping its selection where it can.</summary>
        internal void FillComboBox(ComboBox comboBox)
        {
            int selected = comboBox.SelectedIndex;
            comboBox.BeginUpdate();
            comboBox.Items.Clear();
            foreach (RadListDataItem item in this)
                comboBox.Items.Add(item);
            comboBox.EndUpdate();
            comboBox.SelectedIndex = selected < Count ? selected : -1;
        }
    }

    /// <summary>The element a RadDropDownList holds at GetChildAt(0): its style and direction.</summary>
    public class RadDropDownListElement : RadItem
    {
        private readonly RadDropDownList owner;

        internal RadDropDownListElement(RadDropDownList owner)
        {
            this.owner = owner;
        }

        public RadDropDownStyle DropDownStyle
        {
            get { return owner.DropDownStyle; }
            set { owner.DropDownStyle = value; }
        }

        public override bool RightToLeft
        {
            get { return owner.RightToLeft == System.Windows.Forms.RightToLeft.Yes; }
            set { owner.RightToLeft = value ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No; }
        }

    }

    public class RadDropDownList : RadControl
    {
        private readonly ComboBox comboBox = new ComboBox();
        private readonly RadListDataItemCollection items = new RadListDataItemCollection();
        private RadDropDownStyle dropDownStyle = RadDropDownStyle.DropDown;

        public event PositionChangedEventHandler SelectedIndexChanged;

        public RadDropDownList()
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDown;
            HostedControl = comboBox;
            Size = new System.Drawing.Size(125, comboBox.PreferredHeight);
            RootElement.Children.Add(new RadDropDownListElement(this));
            items.Changed += (s, e) => items.FillComboBox(comboBox);
            comboBox.SelectedIndexChanged += (s, e) =>
            {
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, new PositionChangedEventArgs(comboBox.SelectedIndex));
            };
            comboBox.TextChanged += (s, e) => OnTextChanged(e);
        }

        public RadListDataItemCollection Items
        {
            get { return items; }
        }

        public RadDropDownStyle DropDownStyle
        {
            get { return dropDownStyle; }
            set
            {
                dropDownStyle = value;
                comboBox.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        public int SelectedIndex
        {
            get { return comboBox.SelectedIndex; }
            set
            {
                if (value < -1 || value >= items.Count)
                    throw new ArgumentOutOfRangeException("value", value, "There is no item at this index.");
                comboBox.SelectedIndex = value;
            }
        }

        public override string Text
        {
            get { return comboBox.Text; }
            set { comboBox.Text = value; }
        }
    }
}
