// Stand-in for Telerik UI for WinForms' RadAutoCompleteBox and RadSpinEditor
// (Telerik.WinControls.UI), a commercial suite that no registry serves. Written from 009's calls:
// RadAutoCompleteBox is a Windows Forms TextBox whose suggestions come from AutoCompleteItems;
// RadSpinEditor is a NumericUpDown.
using System;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Telerik's RadAutoCompleteBox turns entries into tokens split by a delimiter. This stub makes
    /// no tokens and suggests for the whole text, not for each entry.
    /// </summary>
    public class RadAutoCompleteBox : RadControl
    {
        private readonly TextBox textBox = new TextBox();
        private readonly RadListDataItemCollection autoCompleteItems = new RadListDataItemCollection();

        public RadAutoCompleteBox()
        {
            HostedControl = textBox;
            Size = new System.Drawing.Size(150, textBox.PreferredHeight);
            textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
            autoCompleteItems.Changed += (s, e) => FillSuggestions();
            textBox.TextChanged += (s, e) => OnTextChanged(e);
        }

        /// <summary>The suggestions offered while typing.</summary>
        public RadListDataItemCollection AutoCompleteItems
        {
            get { return autoCompleteItems; }
        }

        public AutoCompleteMode AutoCompleteMode
        {
            get { return textBox.AutoCompleteMode; }
            set { textBox.AutoCompleteMode = value; }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public void Clear()
        {
            textBox.Clear();
        }

        private void FillSuggestions()
        {
            AutoCompleteStringCollection source = new AutoCompleteStringCollection();
            foreach (RadListDataItem item in autoCompleteItems)
                source.Add(item.Text);
            textBox.AutoCompleteCustomSource = source;
        }
    }

    public class RadSpinEditor : RadControl
    {
        private readonly NumericUpDown numericUpDown = new NumericUpDown();

        public RadSpinEditor()
        {
            HostedControl = numericUpDown;
            Size = new System.Drawing.Size(100, numericUpDown.PreferredHeight);
            numericUpDown.TextChanged += (s, e) => OnTextChanged(e);
        }

        public decimal Value
        {
            get { return numericUpDown.Value; }
            set { numericUpDown.Value = Math.Max(numericUpDown.Minimum, Math.Min(numericUpDown.Maximum, value)); }
        }

        public decimal Maximum
        {
            get { return numericUpDown.Maximum; }
            set { numericUpDown.Maximum = value; }
        }

        public override string Text
        {
            get { return numericUpDown.Text; }
            set { numericUpDown.Text = value; }
        }
    }
}
