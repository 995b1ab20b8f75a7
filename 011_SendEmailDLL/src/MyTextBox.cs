/*
 * Extends the WinForms TextBox with typed input. The Type setting (String, Integer, Double, Email,
 * Code) decides which keys OnKeyDown and OnKeyPress let through, what the Text setter accepts, and
 * what OnLeave checks when focus leaves. Keys are filtered first in OnKeyDown, where
 * SuppressKeyPress stops OnKeyPress from firing; OnKeyPress then rewrites or drops characters.
 * Double boxes share MaxLength and Decimals, and each setter re-derives the allowed decimal places
 * from the other. Code boxes pass each change through OnTextChanged and SetBegienChar, which keeps
 * StartCharacter at the front, while focus and mouse events handle highlighting, a hover label
 * holding ToolTip and the on-screen keyboard.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SendEmailDLL
{
    /// <summary>
    /// Case forced on typed ASCII letters, but only in String boxes; None leaves input unchanged.
    /// </summary>
    public enum CharCase
    {
        None = 0, UpperCase = 1, LowerCase = 2,
    }
    /// <summary>
    /// Selects which checks MyTextBox applies; Double, Email and Code take the implicit values 2, 3
    /// and 4.
    /// </summary>
    public enum TextBoxType
    {
        String = 0, Integer = 1, Double, Email, Code,
    }

    /// <summary>
    /// Internal, so only forms in this assembly can place it.
    /// </summary>
    internal class MyTextBox : System.Windows.Forms.TextBox
    {
        #region Parameters

       /// <summary>
       /// When true, OnEnter starts osk.exe and OnLostFocus kills the first running process named
       /// osk.
       /// </summary>
       bool _showOnScreenKeyBoard = false;

        #region --Pramiters---

        string _toolTip;
        /// <summary>
        /// Created in OnCreateControl, and added to the parent's controls only when the mouse
        /// hovers.
        /// </summary>
        Label lblToolTip;

        /// <summary>
        /// Backing value for borderStyle; this default is not pushed to the base BorderStyle until
        /// that setter runs.
        /// </summary>
        BorderStyle border = System.Windows.Forms.BorderStyle.FixedSingle;
        bool _isQutation = false;
        TextBoxType _txtType;

        /// <summary>
        /// Captured in OnGotFocus; OnLostFocus restores only the foreground, from _oldForceColor.
        /// </summary>
        Color _oldColor;
        Color _oldForceColor;
        string _startChar;
        /// <summary>
        /// Allowed digits after '.', kept in step with MaxLength by both setters.
        /// </summary>
        int _decimal = 0;

        /// <summary>
        /// For both limits, 0 means no bound, so a limit of exactly 0 cannot be enforced.
        /// </summary>
        double _maxvalue;
        double _minvalue;

        /// <summary>
        /// Read only by OnKeyPress, and only for String boxes.
        /// </summary>
        CharCase _case;

        #endregion--Parameters---

        #endregion--Pramiters---

        #region --Override----

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The label text is copied from ToolTip when the control is created, so later ToolTip
            // changes do not reach the label.
            this.lblToolTip = new System.Windows.Forms.Label();
            this.lblToolTip.AutoSize = true;
            this.lblToolTip.Text = this.ToolTip;
            this.lblToolTip.BackColor = System.Drawing.Color.Gold;
            this.lblToolTip.ForeColor = System.Drawing.Color.Black;
            this.lblToolTip.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));

            // The background is chosen from ReadOnly at creation only; changing ReadOnly later
            // does not recolor the box.
            if (this.ReadOnly)
                this.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            else
                this.BackColor = System.Drawing.Color.White;

            this.ForeColor = System.Drawing.Color.Black;
        }

        protected override void OnEnter(EventArgs e)
        {
            try
            {

                // Email and Double boxes switch the input language to en-US; nothing in this class
                // switches it back on leave.
                if (this.Type == TextBoxType.Email)
                {
                    InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new CultureInfo("en-US"));
                }
                else if (this.Type == TextBoxType.Double)
                {
                    InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new CultureInfo("en-US"));
                    // Set on every entry and never reset, so a Double box stays right-aligned
                    // after its first focus.
                    this.TextAlign = HorizontalAlignment.Right;
                }
                else
                {
                }

                base.OnEnter(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // In finally, so the keyboard starts even when the try block threw; a new osk
                // process starts on every entry.
                if (ShowOnScreenKeyBoard)
                {
                    System.Diagnostics.Process.Start("osk.exe");
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void OnLeave(EventArgs e)
        {

            try
            {

                // A failed check shows a message, calls Focus and returns, but finally still runs
                // base.OnLeave for editable boxes.
                if (this.Type == TextBoxType.Integer)
                {
                    // int.Parse throws on empty or non-numeric text, and the empty catch then
                    // skips the remaining checks; a bound of 0 counts as unset.
                    if ((MaxValue != 0 || MaxValue != 0) && int.Parse(this.Text) > MaxValue)
                    {
                        MessageBox.Show("القيمة_يجب_ان_تكون_اقل_من_او_تساوي" + MaxValue.ToString(), "القيمة العظمى", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.Focus();
                        return;
                    }

                    // With MinValue 5, the text "3" fails here and focus is pulled back.
                    if (MinValue != 0 && int.Parse(this.Text) < MinValue)
                    {
                        MessageBox.Show("القيمة_يجب_ان_تكون اكبر من او " + MinValue.ToString(), "القيمة_الصغرى", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.Focus();
                        return;
                    }
                }
                else if (this.Type == TextBoxType.Double)
                {
                    if (MaxValue != 0 && Double.Parse(this.Text) > MaxValue)
                    {
                        MessageBox.Show("القيمة_يجب_ان_تكون_اقل_من_او_ت0" + MaxValue.ToString(), "القيمة_العظمى", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.Focus();
                        return;
                    }

                    if (MinValue != 0 && Double.Parse(this.Text) < MinValue)
                    {
                        MessageBox.Show("القيمة_يجب_ان_تكون_اكبر_من_او_0 " + MinValue.ToString(), "القيمة_الصغرى", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.Focus();
                        return;
                    }

                    // Counts the digits after the first '.'; for example, "12.345" with Decimals 2
                    // gives 3 and is rejected.
                    if (this.Text.Contains('.'))
                    {
                        int count = this.Text.Split('.')[1].Length;
                        if (count > this.Decimals)
                        {
                            MessageBox.Show("الرجاء_التاكد_من_الخانات_العشر", "الخانات_العشرية", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.Focus();
                            return;
                        }

                    }

                    // Empty text reaches this default only when both bounds are 0, because
                    // otherwise Double.Parse throws first and the catch skips it.
                    if (this.Text.Trim().Length == 0)
                    {
                        this.Text = "0.0";
                    }
                }
                else if (this.Type == TextBoxType.Email)
                {
                    if (!this.ReadOnly)
                    {
                        if (this.Text.Trim() != "")
                        {
                            if (!Regex.IsMatch(this.Text, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
                            {
                                MessageBox.Show("الرجاء التاكد من البريد الالكتروني", "خطأ في الايميل", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this.Focus();
                                return;
                            }
                        }
                    }
                }
                else if (this.Type == TextBoxType.Code)
                {
                    if (this.Text.Trim().Length != 0)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Read-only boxes never call base.OnLeave, so their Leave event is not raised.
                if (!this.ReadOnly)
                    base.OnLeave(e);
            }
        }

        protected override void OnMouseHover(EventArgs e)
        {
            try
            {
                if (lblToolTip.Text != "")
                {
                    // Location is in parent coordinates; a box at Y 100 with height 20 puts the
                    // label at Y 122.
                    System.Drawing.Point pp = new Point(Location.X, Location.Y + Height + 2);
                    // If the label would pass the parent's bottom, its top moves to 2 pixels above
                    // the box's top, where it overlaps the box (Y 98 in the example).
                    if (pp.Y + lblToolTip.Height > Parent.Height)
                    {
                        pp = new Point(Location.X, Location.Y - 2);
                    }
                    lblToolTip.Location = pp;
                    Parent.Controls.Add(lblToolTip);
                    lblToolTip.Visible = true;
                    lblToolTip.BringToFront();
                }
                base.OnMouseHover(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                // Only hides the label; it stays in the parent's controls for the next hover.
                if (lblToolTip.Text != "")
                {
                    lblToolTip.Visible = false;
                }
                base.OnMouseLeave(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            try
            {
                if (Type == TextBoxType.String)
                {
                    switch (_case)
                    {
                        case CharCase.None:
                            break;
                        case CharCase.LowerCase:
                            // Adding 0x20 maps ASCII 'A'–'Z' to 'a'–'z'; for example, 'G' (0x47)
                            // becomes 'g' (0x67). Other characters, including non-ASCII letters,
                            // pass unchanged.
                            if (e.KeyChar >= '\x0041' && e.KeyChar <= '\x005A')
                            {
                                e.KeyChar = (char)(e.KeyChar + '\x0020');
                            }
                            break;
                        case CharCase.UpperCase:
                            if (e.KeyChar >= '\x0061' && e.KeyChar <= '\x007A')
                            {
                                e.KeyChar = (char)(e.KeyChar - '\x0020');
                            }
                            break;
                    }
                }
                if (Type == TextBoxType.Code)
                {

                    // Code boxes accept only ASCII letters, digits, backspace and '-'; any other
                    // character is marked handled, so it never reaches the text.
                    if ((e.KeyChar < 'a' || e.KeyChar > 'z')
                                && (e.KeyChar < 'A' || e.KeyChar > 'Z')
                                && (e.KeyChar < '0' || e.KeyChar > '9')
                                && (e.KeyChar != '\x0008')
                                && (e.KeyChar != '-'))
                    {
                        e.Handled = true;
                        return;
                    }
                    // Typed lowercase letters are upper-cased, so typed Code text enters in upper
                    // case.
                    if (e.KeyChar >= '\x0061' && e.KeyChar <= '\x007A')
                    {
                        e.KeyChar = (char)(e.KeyChar - '\x0020');
                    }
                }
                // Letters pass this filter, but for Double boxes OnKeyDown has already suppressed
                // every key outside its whitelist, so those keys never get here.
                if (Type == TextBoxType.Double)
                {
                    if (e.KeyChar == '.')
                    {
                    }
                    else if ((e.KeyChar < 'a' || e.KeyChar > 'z')
                                && (e.KeyChar < 'A' || e.KeyChar > 'Z')
                                && (e.KeyChar < '0' || e.KeyChar > '9')
                                && (e.KeyChar != '\x0008')
                                && (e.KeyChar != '-'))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                base.OnKeyPress(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            try
            {
                base.OnGotFocus(e);
                // The pale highlight set here is the marker OnLostFocus checks before resetting
                // colors.
                _oldColor = this.BackColor;
                _oldForceColor = this.ForeColor;
                this.BackColor = System.Drawing.Color.FromArgb(250, 250, 190);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            try
            {
                // Resets colors only while the background still shows the focus highlight, so a
                // color set by code while focused is kept. The background goes to white, and the
                // foreground returns to the color saved on focus.
                if (Color.FromArgb(250, 250, 190) == this.BackColor)
                {
                    this.BackColor = System.Drawing.Color.White;
                    this.ForeColor = _oldForceColor;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                if (ShowOnScreenKeyBoard)
                {
                    // Kills only the first process named osk, which need not be the one this
                    // control started.
                    System.Diagnostics.Process[] k = System.Diagnostics.Process.GetProcessesByName("osk");
                    if (k.Length != 0) k[0].Kill();
                }
                base.OnLostFocus(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch (Exception ex)
            {
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            try
            {
                // Each change in a Code box re-applies the prefix. The Text assignment inside
                // SetBegienChar raises this event again, and that repeat stops once the text
                // starts with the prefix.
                if (Type == TextBoxType.Code)
                {
                    SetBegienChar(_startChar);
                }
                if (Type == TextBoxType.Double)
                {
                    int indexPoint = this.Text.IndexOf('.');
                    if (indexPoint > 0)
                    {
                        string decimalText = this.Text.Substring(indexPoint + 1, this.Text.Length - indexPoint - 1);
                        if (decimalText.Length > Decimals)
                        {

                        }
                    }
                }
                base.OnTextChanged(e);
            }
            catch (Exception ex)
            {
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {

            try
            {
                // Blocks keys once Text is already longer than MaxLength; text of exactly
                // MaxLength still passes. base.OnKeyDown still runs from finally.
                if (this.Text.Length > this.MaxLength)
                {
                    e.Handled = true;
                    return;
                }
                // Key values 38 and 40 move focus to the previous and next tab-stop control,
                // wrapping at either end of the form's order.
                if (e.KeyValue == 38)
                {
                    FindForm().SelectNextControl(FindForm().ActiveControl, false, true, true, true);
                }
                if (e.KeyValue == 40)
                {
                    FindForm().SelectNextControl(FindForm().ActiveControl, true, true, true, true);
                }

                if (e.KeyCode == Keys.F8)
                {
                    this.SelectAll();
                }
                if (this.Type == TextBoxType.Integer)
                {
                    // IsInteger acts as a whitelist of key values, and Shift with a top-row digit
                    // key is blocked as well, so only unshifted digit keys enter digits.
                    if (!IsInteger(e.KeyValue) || (e.Shift && e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
                    {
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                        return;
                    }
                }

                if (this.Type == TextBoxType.Double)
                {
                    // Once Text contains '.', a further decimal point from either the keypad or
                    // the main keyboard is suppressed.
                    if (this.Text.Contains('.'))
                    {
                        if (this.Text.IndexOf('.') >= 0 && e.KeyCode == Keys.Decimal)
                        {
                            e.SuppressKeyPress = true;
                            return;
                        }

                        if (this.Text.IndexOf('.') >= 0 && e.KeyCode == Keys.OemPeriod)
                        {
                            e.SuppressKeyPress = true;
                            return;
                        }
                    }

                    // Double boxes take only digits, Left, Right, Home, End, Delete, Back, Tab and
                    // the two period keys. The minus key is not listed, so the '-' that OnKeyPress
                    // allows never arrives from the keyboard.
                    if ((e.Shift && e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || !((e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                        || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left || e.KeyCode == Keys.Home
                        || e.KeyCode == Keys.End || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back
                        || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Decimal || e.KeyCode == Keys.OemPeriod))
                    {
                        e.SuppressKeyPress = true;
                        return;
                    }


                    if (this.Text.Contains('.'))
                    {
                        int indexPoint = this.Text.IndexOf('.');
                        if (indexPoint >= 0)
                        {
                            // IsNavigatorKey exempts caret and editing keys from the check on keys
                            // pressed after the point.
                            if (!IsNavigatorKey(e.KeyCode) && this.SelectionStart > indexPoint)
                            {
                                string decimalText = this.Text.Substring(indexPoint + 1, this.Text.Length - indexPoint - 1);
                                if (e.KeyCode == Keys.Decimal || e.KeyCode == Keys.OemPeriod)
                                {
                                    e.SuppressKeyPress = true;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // base.OnKeyDown runs even after SuppressKeyPress, so KeyDown handlers still see
                // rejected keys.
                base.OnKeyDown(e);
            }
        }


        #endregion--Override----

        #region ---properties---

        #region Overrides

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                string text = value;
                // In a Double box, non-empty text that does not parse is dropped silently, and
                // Text keeps its old value.
                if (Type == TextBoxType.Double)
                {
                    double v = 0;
                    if (text.Trim().Length > 0 && !double.TryParse(text, out v))
                        return;

                    // Cuts the fraction to Decimals digits: "3.14159" with Decimals 2 gives
                    // indexPoint 1 and Substring(0, 4) = "3.14". A leading '.' (indexPoint 0) is
                    // not trimmed.
                    int indexPoint = value.IndexOf('.');
                    if (indexPoint > 0)
                    {
                        string decimalText = value.Substring(indexPoint + 1, value.Length - indexPoint - 1);
                        if (decimalText.Length >= Decimals)
                        {
                            value = value.Substring(0, indexPoint + Decimals + 1);
                        }
                    }
                }
                if (Type == TextBoxType.Integer)
                {
                    int v = 0;
                    // Integer boxes likewise ignore non-numeric assignments such as "12a".
                    if (text.Trim().Length > 0 && !int.TryParse(text, out v))
                        return;
                }
                if (value != null)
                {
                    // A value equal to the single NUL string is ignored.
                    if (value.ToString() != "\0")
                        base.Text = value;
                }
            }
        }

        #endregion--Overrides---
        #region New

        public bool ShowOnScreenKeyBoard
        {
            get
            {
                return _showOnScreenKeyBoard;
            }
            set
            {
                _showOnScreenKeyBoard = value;
            }
        }
        
        public TextBoxType Type
        {
            get
            {
                return _txtType;
            }
            set
            {
                _txtType = value;
            }
        }
        
        
        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
            set
            {
                _toolTip = value;
            }
        }

        public BorderStyle borderStyle
        {
            get
            {
                return border;
            }
            set
            {
                border = value;
                // Also pushes the value to the base BorderStyle so the change shows.
                this.BorderStyle = border;
            }
        }
        
        public string StartCharacter
        {
            get
            {
                return _startChar;
            }
            set
            {
                _startChar = value;
            }
        }

        public CharCase LetterCase
        {
            get
            {
                return _case;
            }
            set
            {
                _case = value;
            }
        }

        public double MaxValue
        {
            get
            {
                return _maxvalue;
            }
            set
            {
                _maxvalue = value;
            }
        }

        public double MinValue
        {
            get
            {
                return _minvalue;
            }
            set
            {
                _minvalue = value;
            }
        }

        public int Decimals
        {
            get
            {
                return _decimal;
            }
            set
            {
                // Clamped to leave room for at least one integer digit and the point: MaxLength 6
                // allows at most 4, and MaxLength 2 or less forces 0.
                if (MaxLength <= 2)
                    _decimal = 0;
                else if (value > MaxLength - 2)
                    _decimal = MaxLength - 2;
                else
                    _decimal = value;
            }
        }

        public override int MaxLength
        {
            get
            {
                return base.MaxLength;
            }
            set
            {
                // Re-derives _decimal from the new length. With Decimals 0, MaxLength 10 sets it
                // to 8; with Decimals 3, MaxLength 4 sets 2; with Decimals 3, MaxLength 8 keeps 3.
                // When the value equals Decimals + 2, no branch runs and _decimal is unchanged.
                if (value <= 2)
                    _decimal = 0;
                else if (Decimals == 0 || value <= Decimals + 1)
                    _decimal = value - 2;
                else if (value > (Decimals + 2))
                {
                    _decimal = Decimals;
                }
                base.MaxLength = value;
            }
        }

        #endregion--New--
        #endregion ---properties---

        #region ---Functions---

        #region --Member----

        /// <summary>
        /// Pads str to len with spaces, then right-aligns the digit part and fills with zeros; with
        /// StartCharacter "A", the input "A12" with len 5 becomes "A0012".
        /// </summary>
        private string CovertToCode(string str, int len)
        {
            string _str = "";
            _str = AdjustCode1(str, len);
            _str = AdjustCode(_str.ToCharArray());
            return _str;
        }

        /// <summary>
        /// Right-aligns everything from the first digit onward within the array, then turns every
        /// space into '0'.
        /// </summary>
        private string AdjustCode(Char[] code)
        {
            int i, pos;
            int length = code.Length;
            string Str = "";
            i = 0;
            pos = -1;
            // pos is the first character that parses as a digit; it is -1 when there is none, and
            // then only the space-to-zero step runs.
            while (i < length && pos == -1)
            {
                int f = 0;
                if (int.TryParse(code[i].ToString(), out f))
                {
                    pos = i;
                }
                i++;
            }
            if (pos >= 0)
            {
                // Each pass shifts the slice from pos to the end right by one, leaving a space at
                // pos, until the last character is not a space: [A,1,2,_,_] becomes [A,_,_,1,2].
                while (code[length - 1] == ' ')
                {
                    i = length - 1;
                    while (i > pos)
                    {
                        if (i == 0)
                            code[i] = ' ';
                        else
                        {
                            code[i] = code[i - 1];
                            code[i - 1] = ' ';
                        }
                        i--;
                    }
                }
            }
            // Every remaining space, including those left between prefix and digits, becomes '0'.
            for (i = 0; i < code.Length; i++)
            {
                if (code[i] == ' ')
                    code[i] = '0';
            }
            Str = new string(code);
            return Str;
        }

        private string AdjustCode1(string code, int length)
        {
            int i;
            int lc = code.Length;
            string str = code;
            // Text equal to the trimmed StartCharacter comes back unpadded; text already at or
            // beyond length comes back as is.
            if (StartCharacter != null && code == StartCharacter.ToString().Trim())
                return code;
            for (i = lc; i < length; i++)
            {
                str += " ";
            }
            return str;
        }

        /// <summary>
        /// True when Text contains '.' anywhere.
        /// </summary>
        private bool Dot(string Text)
        {
            bool f = false;
            for (int i = 0; i < Text.Length; i++)
            {
                if (Text[i] == '.')
                {
                    f = true;
                    break;
                }
            }
            return f;
        }

        /// <summary>
        /// Takes a KeyValue, not a character, and returns true only for the listed values;
        /// OnKeyDown uses it as the Integer whitelist.
        /// </summary>
        private bool IsInteger(int charASCI)
        {
            if ((charASCI == 39 //'
                        || charASCI == 37 //%
                        || charASCI == 35 //#
                        || charASCI == 36 //$
                        || charASCI == 46 //.
                        || charASCI == 8 // Backspace key
                        || charASCI == 9 // Tab
                        || (charASCI > 47 && charASCI < 58)
                        || (charASCI > 95 && charASCI < 106)) == false)
            {
                return false;
            }
            return true;
        }

        #endregion---Member---

        #region ---Functions--

        /// <summary>
        /// Makes Text begin with the trimmed prefix; returns false only for a null prefix,
        /// otherwise true.
        /// </summary>
        private bool SetBegienChar(string begienChar)
        {
            if (begienChar == null)
                return false;
            // Self-assignment reruns the MaxLength setter and re-derives _decimal; with Decimals 0
            // and MaxLength 6, it becomes 4.
            MaxLength = MaxLength;
            // An empty box stays empty. Typing "5" into a box with prefix "A" turns it into "A5"
            // and puts the caret at the end.
            if (Text == "" || !Text.StartsWith(begienChar.Trim(), StringComparison.Ordinal))
            {
                // A NUL prefix becomes a space, which trims to empty, so nothing is prepended.
                if (begienChar.ToString().Trim() == "\0")
                    begienChar = " ";
                if (Text.Trim() != "")
                    Text = begienChar.ToString().Trim() + Text;
                this.Select(this.Text.Length, this.Text.Length);
            }
            return true;
        }

        #endregion---Functions--
        /// <summary>
        /// True only for the listed caret and editing keys.
        /// </summary>
        private bool IsNavigatorKey(Keys key)
        {

            if (key == Keys.Up || key == Keys.Down || key == Keys.Right || key == Keys.Left
                || key == Keys.Home || key == Keys.End || key == Keys.Delete
                || key == Keys.Back || key == Keys.Tab)
            {
                return true;
            }

            return false;
        }
        #endregion ---functions--
    }
}
