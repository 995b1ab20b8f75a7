/*
 * Shows a borderless modal dialog in place of the standard message box and returns which button
 * was pressed. Each static Show overload builds a fresh instance, stores it in the shared
 * archiveMsgBox field, shows either the Yes/No pair or the single OK button, fills in the texts
 * and positions the buttons, then blocks in ShowDialog. The button handlers write the shared
 * result field and close the instance held in archiveMsgBox. Show then returns that field, not
 * ShowDialog's own value. While the dialog opens, its Load handler reads this form's rows from a
 * translation table and uses them to rewrite the caption, menu item texts, grid headers and
 * control texts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;
using System.Collections;
using System.Data;

namespace ArchivingIntegrationDll
{
    public partial class ArchiveMessageBox : Form
    {
        /// <summary>
        /// The dialog most recently created by a Show overload. Every button handler closes this
        /// instance rather than its own form, so anything that opens a second dialog while one is
        /// showing must restore it afterwards, as the catch in LoadMessages does.
        /// </summary>
        static  ArchiveMessageBox archiveMsgBox;
        /// <summary>
        /// Shared by every Show call. Each new dialog resets it to No and the button handlers set
        /// it, so each Show returns what its own dialog's handler stored, or No if none ran.
        /// </summary>
        static DialogResult result = DialogResult.No;
        /// <summary>
        /// Scratch list of top-level menu items. LoadMessages recreates it for each top-level
        /// control, and setmenuestripitemtext fills it.
        /// </summary>
        private ArrayList controls;
        /// <summary>
        /// Scratch list of column indexes. LoadMessages recreates it for each top-level control,
        /// and SetRadGridCulomnText fills it from every grid found below that control.
        /// </summary>
        private ArrayList RadGridClumnsIndex;
        /// <summary>
        /// The last grid SetRadGridCulomnText visited. It is never cleared, so after a pass that
        /// finds no grid it still holds the grid from an earlier pass.
        /// </summary>
        RadGridView contr;
        #region Constructor
        public ArchiveMessageBox ()
        {
            InitializeComponent();
            result = DialogResult.No;
        }
        #endregion

        #region  messageBoxOverloads
        /// <summary>
        /// Yes/No dialog with a title and an icon loaded from iconPath. Image.FromFile throws if
        /// the file can't be read, and that happens before ShowDialog, so no dialog appears and the
        /// exception reaches the caller.
        /// </summary>
        public static DialogResult Show(string title, string messageText, string okValue, string cancelValue , string iconPath)
        {
            archiveMsgBox = new ArchiveMessageBox();
            archiveMsgBox.btn_No.Visible = true;
            archiveMsgBox.btn_yes.Visible = true;
            archiveMsgBox.btn_yes.Select();
            archiveMsgBox.btn_ok.Visible = false;
            archiveMsgBox.btn_msgTitle.Text = title;
            archiveMsgBox.btn_yes.Text = okValue;
            archiveMsgBox.btn_No.Text = cancelValue;
            archiveMsgBox.btn_msgText.Text = messageText;
            archiveMsgBox.pbx_icon.Image = Image.FromFile(iconPath);
            // When the message button is narrower than the form, both buttons move to fixed left
            // offsets of 63 and 155 pixels. Otherwise they keep the positions given by the
            // resource file.
            if (archiveMsgBox.btn_msgText.Width < archiveMsgBox.Width)
            { archiveMsgBox.btn_No.Left = 63; archiveMsgBox.btn_yes.Left = 155; }

                // The Load event fires inside ShowDialog, after the texts above are set, so
                // translation rows in LoadMessages can still overwrite them.
                archiveMsgBox.ShowDialog();
               return result;

        }
        /// <summary>
        /// Same as the icon overload but without an icon. The picture box is removed from its
        /// panel, and the message text docks to fill the space it leaves.
        /// </summary>
        public static DialogResult Show(string title, string messageText, string okValue, string cancelValue )
        {
            archiveMsgBox = new ArchiveMessageBox();
            archiveMsgBox.btn_No.Visible = true;
            archiveMsgBox.btn_yes.Visible = true;
            archiveMsgBox.btn_yes.Select();
            archiveMsgBox.btn_ok.Visible = false;
            archiveMsgBox.btn_msgTitle.Text = title;
            archiveMsgBox.btn_yes.Text = okValue;
            archiveMsgBox.btn_No.Text = cancelValue;
            archiveMsgBox.btn_msgText.Text = messageText;
            archiveMsgBox.pnl_msgContent.Controls.Remove(archiveMsgBox.pbx_icon);
            archiveMsgBox.btn_msgText.Dock = DockStyle.Fill;
            archiveMsgBox.ShowDialog();
            return result;

        }
        /// <summary>
        /// Yes/No dialog with a blank title and button positions computed from the message width.
        /// </summary>
        public static DialogResult Show(string messageText, string okValue, string cancelValue)
        {
            archiveMsgBox = new ArchiveMessageBox();
            archiveMsgBox.btn_No.Visible = true;
            archiveMsgBox.btn_yes.Visible = true;
            archiveMsgBox.btn_yes.Select();
            archiveMsgBox.btn_ok.Visible = false;
            // A single space counts as blank after trimming, so a type 2 or 5 row in LoadMessages
            // will not replace this title.
            archiveMsgBox.btn_msgTitle.Text = " ";
            archiveMsgBox.btn_yes.Text = okValue;
            archiveMsgBox.btn_No.Text = cancelValue;
            archiveMsgBox.btn_msgText.Text = messageText;
            archiveMsgBox.btn_No.Left = (archiveMsgBox.btn_msgText.Width / 3) - 15 ;
            archiveMsgBox.btn_yes.Left = archiveMsgBox.btn_No.Left+ archiveMsgBox.btn_No.Width + (archiveMsgBox.btn_msgText.Width / 9)-5;
            archiveMsgBox.pnl_msgContent.Controls.Remove(archiveMsgBox.pbx_icon);
            archiveMsgBox.btn_msgText.Dock = DockStyle.Fill;
            archiveMsgBox.ShowDialog();
            return result;

        }
        /// <summary>
        /// Dialog with a title and only the OK button, which stores OK as the result.
        /// </summary>
        public static DialogResult Show(string title, string messageText)
        {
            archiveMsgBox = new ArchiveMessageBox();
            archiveMsgBox.btn_No.Visible = false;
            archiveMsgBox.btn_yes.Visible = false;
            archiveMsgBox.btn_ok.Visible = true;
            archiveMsgBox.btn_ok.Select();
            archiveMsgBox.btn_msgTitle.Text = title;
            archiveMsgBox.btn_msgText.Text = messageText;
            archiveMsgBox.pnl_msgContent.Controls.Remove(archiveMsgBox.pbx_icon);
            archiveMsgBox.btn_msgText.Dock = DockStyle.Fill;
            archiveMsgBox.ShowDialog();
            return result;
        }
        public static DialogResult Show(string messageText)
        {
            archiveMsgBox = new ArchiveMessageBox();
            archiveMsgBox.btn_No.Visible = false;
            archiveMsgBox.btn_yes.Visible = false;
            archiveMsgBox.btn_ok.Visible = true;
            archiveMsgBox.btn_ok.Select();
            archiveMsgBox.btn_ok.Select();
            archiveMsgBox.btn_msgTitle.Text = " ";
            archiveMsgBox.btn_msgText.Text = messageText;
            // Only messages wider than 292 pixels move the OK button. Multiplication runs before
            // division, so the left edge is half the width minus 5 percent of it. For 400 pixels
            // that gives 400/2 - 5*400/100 = 200 - 20 = 180.
            if (archiveMsgBox.btn_msgText.Width > 292)
            {
                archiveMsgBox.btn_ok.Left = (archiveMsgBox.btn_msgText.Width / 2) - 5 
                    * archiveMsgBox.btn_msgText.Width / 100;
            }
            archiveMsgBox.pnl_msgContent.Controls.Remove(archiveMsgBox.pbx_icon);
            archiveMsgBox.btn_msgText.Dock = DockStyle.Fill;
            archiveMsgBox.ShowDialog();
            return result;
        }

        #endregion

        #region Buttons Events
        /// <summary>
        /// Stores Yes and closes the shared dialog. Any exception from these two steps is
        /// swallowed.
        /// </summary>
        private void btn_yes_Click(object sender, EventArgs e)
        {
            try{
                result = DialogResult.Yes;
               archiveMsgBox.Close();
            }
            catch { }
        }

        private void btn_No_Click(object sender, EventArgs e)
        {
            result = DialogResult.No;
            archiveMsgBox.Close();
        }

        /// <summary>
        /// Shared hover handler for all three buttons; it highlights whichever button raised the
        /// event. MouseLeave restores the background and text colours the designer gives these
        /// buttons.
        /// </summary>
        private void btn_ok_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(252, 157, 36);
            (sender as Button).ForeColor = Color.White;
            (sender as Button).FlatAppearance.BorderColor = Color.FromArgb(252 , 157, 36); 
        }

        private void btn_ok_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(244, 178, 95);
            (sender as Button).ForeColor= Color.FromArgb(75, 74, 74);
            (sender as Button).FlatAppearance.BorderColor = Color.FromArgb(244, 178, 95); 
        }
        /// <summary>
        /// Stores OK, so the OK-only overloads return DialogResult.OK when this button is clicked.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            result = DialogResult.OK;
            archiveMsgBox.Close();

        }

        private void btn_ok_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives in KeyPress as the carriage-return character, which is what
            // Convert.ToChar(Keys.Enter) gives, since that key's code is 13. Other keys do
            // nothing.
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                result = DialogResult.OK;
                archiveMsgBox.Close();
            }
        }

        private void btn_yes_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                result = DialogResult.Yes;
                archiveMsgBox.Close();
            }
        }

        private void btn_No_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                result = DialogResult.No;
                
                archiveMsgBox.Close();
            }
        }
        #endregion

        /// <summary>
        /// Looks up a message text and a title among this form's translation rows by message_id,
        /// falling back to the defaults, then shows a Yes/No dialog with fixed captions. A later
        /// matching row overrides an earlier one. If the lookup throws, for example when int.Parse
        /// rejects a message_id, the values found so far are still used and the dialog is still
        /// shown.
        /// </summary>
        DialogResult DialogMessageTrans(int msgID, int titleid, string defaulttitle, string defaultText)
        {
            string msg = defaultText;
            string title = defaulttitle;
            try
            {
                // Rows are matched on this form's Name, which the designer sets to
                // ArchiveMessageBox.
                DataRow[] drs = translation_localaization.translationOP.dt_ProjectMessages.Select("Page_Control_Name='" + this.Name + "'");
                if (drs != null)
                {
                    foreach (DataRow dr in drs)
                    {
                        if (int.Parse(dr["message_id"].ToString()) == msgID)
                        { msg = dr["message_text"].ToString();}
                        else if (int.Parse(dr["message_id"].ToString()) == titleid)
                        { title = dr["message_text"].ToString(); }
                    }
                }
             }
            catch
            {
                return ArchiveMessageBox.Show(title, msg, "نعم", "لا");
            } 
            return ArchiveMessageBox.Show(title, msg, "نعم", "لا");
        }

         /// <summary>
         /// Walks the control tree depth-first. Each grid found is stored in contr and its column
         /// indexes are appended, so after a pass contr holds the last grid visited while the index
         /// list may hold indexes from several grids. Children of a grid are not searched.
         /// </summary>
         void SetRadGridCulomnText(Control ctrl)
        {
            if (ctrl is RadGridView)
            {
                contr = ctrl as RadGridView;
                foreach (GridViewTextBoxColumn colm in (ctrl as RadGridView).Columns)
                {RadGridClumnsIndex.Add(colm.Index);
                  
                   
                }
            }
            else
                if (ctrl.HasChildren)
                {
                    foreach (Control c in ctrl.Controls)
                    {
                        SetRadGridCulomnText(c);
                    }
                }
        }  
         /// <summary>
         /// Collects the top-level items of every MenuStrip under ctrl. Submenu items are not
         /// collected, and children of a MenuStrip are not searched.
         /// </summary>
         void setmenuestripitemtext(Control ctrl)
        {
            if (ctrl is MenuStrip)
            {
                foreach (ToolStripMenuItem controlitem in (ctrl as MenuStrip).Items)
                {
                    controls.Add(controlitem);
                }
            }
            else
                if (ctrl.HasChildren)
                {
                    foreach (Control c in ctrl.Controls)
                    {
                        setmenuestripitemtext(c);
                    }
                }
        }
        /// <summary>
        /// Returns the text of the last row for this form whose message_id equals ValueID. It
        /// returns the default when no row matches or when the lookup throws.
        /// </summary>
        string MultyValueTranslat(int ValueID, string defaulttext)
        {
            string Txt = defaulttext;
            try
            {
                DataRow[] drs = translation_localaization.translationOP.dt_ProjectMessages.Select("Page_Control_Name='" + this.Name + "'");
                if (drs != null)
                {
                    foreach (DataRow dr in drs)
                    {
                        if (int.Parse(dr["message_id"].ToString()) == ValueID)
                        { Txt = dr["message_text"].ToString(); }

                    }
                }
             }
                catch
            {
               return Txt;
                } 
            return Txt;
        }
        /// <summary>
        /// Runs the same lookup as MultyValueTranslat, then shows the text in an OK-only dialog
        /// whether or not the lookup succeeded.
        /// </summary>
        void MessageTrans(int msgID, string defaulttext)
        {
            string Msg = defaulttext;
            try
            {
                DataRow[] drs = translation_localaization.translationOP.dt_ProjectMessages.Select("Page_Control_Name='" + this.Name + "'");
                if (drs != null)
                {
                    foreach (DataRow dr in drs)
                    {
                        if (int.Parse(dr["message_id"].ToString()) == msgID)
                        { Msg = dr["message_text"].ToString(); }

                    }
                }
             }
                catch
            {
                Show(Msg);
                return;
                } 
             Show(Msg);
        }
        /// <summary>
        /// Applies this form's translation rows. For each row it handles, in order: the form
        /// caption for MessageTypeID 9, top-level menu items named by controlName, grid column
        /// headers matched by controlName and control_index, and finally any descendant control
        /// named by controlName.
        /// </summary>
        void LoadMessages()
        {
            // Nothing is translated when the table hasn't been loaded or has no rows.
            if (translation_localaization.translationOP.dt_ProjectMessages == null) { return; }
            if (translation_localaization.translationOP.dt_ProjectMessages.Rows.Count != 0)
            {
                DataRow[] drs = translation_localaization.translationOP.dt_ProjectMessages.Select("Page_Control_Name='" + this.Name + "'");
                foreach (DataRow drr in drs)
                {
                    if (drr["MessageTypeID"].ToString() != "" && (int.Parse(drr["MessageTypeID"].ToString()) == 9)) { this.Text = drr["message_text"].ToString(); }

                    foreach (Control ctrl in this.Controls)
                    {
                        controls = new ArrayList();
                        setmenuestripitemtext(ctrl);
                        if (controls.Count != 0)
                        {
                            foreach (ToolStripMenuItem item in controls)
                            {
                                if (item.Name.Equals(drr["controlName"].ToString()))
                                {
                                    item.Text = drr["message_text"].ToString();
                                }
                            }
                        }
                    }
                    foreach (Control ctrl in this.Controls)
                    {
                        RadGridClumnsIndex = new ArrayList();
                        SetRadGridCulomnText(ctrl);
                        // Indexes collected from every grid under ctrl are compared against contr
                        // alone. A header changes only when contr's Name matches the row's
                        // controlName.
                        if (RadGridClumnsIndex.Count != 0 && contr != null)
                        {
                            foreach (int index in RadGridClumnsIndex)
                            {
                                if (contr.Name.Equals(drr["controlName"].ToString()) && index == Convert.ToInt32(drr["control_index"].ToString()))
                                {
                                    (contr.Columns[index] as GridViewColumn).HeaderText = drr["message_text"].ToString();
                                }
                            }
                        }

                    }
                    Control control = new Control();
                    // Find searches all descendants, so nested controls can match, but only the
                    // first match is changed.
                    if (this.Controls.Find(drr["controlName"].ToString(), true).Length != 0)
                    {
                        try
                        {
                            control = this.Controls.Find(drr["controlName"].ToString(), true)[0];
                            string ctrl = control.GetType().Name;
                            if (drr["MessageTypeID"] != null && drr["MessageTypeID"].ToString() != null && drr["MessageTypeID"].ToString() != "")
                            {
                                // Only message types 2 and 5 change control text. The listed input
                                // controls are skipped by exact type name, so subclasses with
                                // other names are not skipped.
                                if (int.Parse(drr["MessageTypeID"].ToString()) == 2 || int.Parse(drr["MessageTypeID"].ToString()) == 5)
                                {
                                    if (ctrl != "TextBox" && ctrl != "ListBox" && ctrl != "ListView" && ctrl != "ComboBox")
                                    {
                                        // A control keeps its text when that text is blank after
                                        // trimming. For example, the single-space title set by
                                        // some Show overloads stays as it is.
                                        if (control.Text.Trim() != "") { control.Text = drr["message_text"].ToString(); }
                                    }
                                }
                            }
                        }
                        catch (Exception ex) { ArchiveMessageBox owner = archiveMsgBox; DialogResult prior = result; Show((ex).ToString()); archiveMsgBox = owner; result = prior; }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when ShowDialog first shows the form, so translation happens after the Show
        /// overload has set its texts and button layout.
        /// </summary>
        private void ArchiveMessageBox_Load(object sender, EventArgs e)
        {
            LoadMessages();
        }

    }
}
