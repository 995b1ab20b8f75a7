/*
 * Edits one of three address lists, chosen by kind. The public constructor copies the caller's
 * list into the list box and adopts that same ArrayList as TOEmails, CCEmails or BCCEmails. OK
 * clears that list and refills it from the box, so the caller's ArrayList is changed in place,
 * while Cancel leaves it untouched. Each address is checked with MailAddress before it is added,
 * and duplicates are skipped.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;

namespace ArchivingIntegrationDll
{
    /// <summary>
    /// Edits a list of e-mail addresses: the To (1), CC (2) or BCC (3) list of SendEmail. OK
    /// leaves the edited list in TOEmails, CCEmails or BCCEmails.
    /// </summary>
    internal class EmailAdressesDilaog : Form
    {
        /// <summary>
        /// 1 is To, 2 is CC and any other value is BCC; it is fixed at construction and read by the
        /// title and by List.
        /// </summary>
        private readonly int _kind;
        private readonly ListBox lst_Emails = new ListBox();
        private readonly TextBox txt_Email = new TextBox();

        public ArrayList TOEmails = new ArrayList();
        public ArrayList CCEmails = new ArrayList();
        public ArrayList BCCEmails = new ArrayList();

        /// <summary>
        /// Without arguments the dialog edits a fresh To list.
        /// </summary>
        public EmailAdressesDilaog() : this(1)
        {
        }

        public EmailAdressesDilaog(int kind, ref ArrayList emails) : this(kind)
        {
            if (emails != null)
                foreach (object email in emails)
                    lst_Emails.Items.Add(email);
            // The caller's ArrayList itself is kept (a new one if it is null), so OK's in-place
            // refill is what the caller sees.
            List = emails ?? new ArrayList();
        }

        private EmailAdressesDilaog(int kind)
        {
            _kind = kind;
            Text = kind == 1 ? "الى" : kind == 2 ? "نسخة" : "نسخة مخفية";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 260);
            txt_Email.SetBounds(100, 12, 248, 22);
            Button btn_Add = new Button { Text = "اضافة" };
            btn_Add.SetBounds(12, 10, 80, 26);
            btn_Add.Click += (s, e) => AddEmail();
            lst_Emails.SetBounds(12, 45, 336, 160);
            Button btn_Remove = new Button { Text = "حذف" };
            btn_Remove.SetBounds(268, 220, 80, 28);
            btn_Remove.Click += (s, e) =>
            {
                if (lst_Emails.SelectedIndex >= 0)
                    lst_Emails.Items.RemoveAt(lst_Emails.SelectedIndex);
            };
            Button btn_OK = new Button { Text = "موافق" };
            btn_OK.SetBounds(100, 220, 80, 28);
            btn_OK.Click += btn_OK_Click;
            Button btn_Cancel = new Button { Text = "الغاء", DialogResult = DialogResult.Cancel };
            btn_Cancel.SetBounds(12, 220, 80, 28);
            Controls.AddRange(new Control[] { txt_Email, btn_Add, lst_Emails, btn_Remove, btn_OK, btn_Cancel });
            CancelButton = btn_Cancel;
        }

        private ArrayList List
        {
            // Routes to the field chosen by _kind, so a dialog reads and writes only one of the
            // three lists.
            get { return _kind == 1 ? TOEmails : _kind == 2 ? CCEmails : BCCEmails; }
            set
            {
                if (_kind == 1) TOEmails = value;
                else if (_kind == 2) CCEmails = value;
                else BCCEmails = value;
            }
        }

        private void AddEmail()
        {
            string email = txt_Email.Text.Trim();
            try
            {
                // The object is built only to validate the text; on a FormatException a message is
                // shown and the text stays in the box for correction.
                new MailAddress(email);
            }
            catch (FormatException)
            {
                ArchiveMessageBox.Show("البريد الالكتروني غير صحيح");
                return;
            }
            // Contains compares the exact trimmed text, so addresses that differ only in case are
            // both kept.
            if (!lst_Emails.Items.Contains(email))
                lst_Emails.Items.Add(email);
            txt_Email.Clear();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Text still in the box is added before saving; if it is invalid, the message appears
            // but the dialog still saves and closes.
            if (txt_Email.Text.Trim().Length > 0)
                AddEmail();
            ArrayList list = List;
            list.Clear();
            foreach (object email in lst_Emails.Items)
                list.Add(email);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
