/*
 * Shows annotations in a grid dialog, lets the user add new ones in the bottom row and delete only
 * the ones not yet saved, and returns results through public fields. One constructor shows only
 * pending annotations from a Hashtable keyed by number strings. The other first lists saved rows
 * from a DataTable as read-only with the gray icon, then the pending ones. Rows added here carry 1
 * in the hidden FlagNew column, which CellClick checks before deleting, and both adding and
 * deleting keep NewlyAddedAnnotation in step with the grid.
 */
using BusinessLayer;
using ELNONO_DB_Classes;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace ArchivingIntegrationDll
{
    internal partial class Annnotations : Form
    {

        /// <summary>
        /// The first constructor builds this table's four columns; the second replaces it with the
        /// caller's table. btn_ok_Click appends one row per grid row to whichever table is held.
        /// </summary>
        public DataTable dt_AddedAnnotaions = new DataTable();
        public ArrayList NewAnnotations = new ArrayList();
        private ELNONO_Connection _con;
        /// <summary>
        /// Icons are read from paths relative to the working directory when the form is created;
        /// Del marks deletable pending rows and Des_Del marks saved rows.
        /// </summary>
        private Image Del = Image.FromFile(@"Integration\Icons\toolbox\selected\delete.png");
        private Image Des_Del = Image.FromFile(@"Integration\Icons\toolbox\gray not selected\Sh_icon_delete.png");
        /// <summary>
        /// Holds the caller's own Hashtable object, keyed by row number as a string with the
        /// annotation text as value, so adds and deletes here change the caller's table.
        /// </summary>
        public Hashtable NewlyAddedAnnotation = new Hashtable();
        private bool HasPermissionToAddNote;
        /// <summary>
        /// Hashtable keys must be strings that parse as integers, or the loops below throw.
        /// </summary>
        public Annnotations(Hashtable newAnnotations)
        {
            _con = Util.OpenConnection();
            dt_AddedAnnotaions.Columns.Add("#");
            dt_AddedAnnotaions.Columns.Add("AnnotationText");
            dt_AddedAnnotaions.Columns.Add("EntryUserID");
            dt_AddedAnnotaions.Columns.Add("EntryDate");

            InitializeComponent();

            string[] Username = GetUserFirstLastName(Util.UserId);

            NewlyAddedAnnotation = newAnnotations;

            ArrayList key = new ArrayList();

            foreach (string ks in newAnnotations.Keys)
            {
                key.Add(Convert.ToInt32(ks));
            }
            // Sorting as integers orders "2" before "10", where string order would not.
            key.Sort();
            foreach (int k in key)
            {
                // Values follow the designer column order Number, Delete, AnnotationText,
                // EntryUser, EntryDate, FlagNew; flag 1 lets the row be deleted.
                rgv_addField.Rows.Add(new object[] { k.ToString(), Del, newAnnotations[k.ToString()].ToString(), Username[0] + " " + Username[1], DateTime.Now.ToString(), 1 });
            }

        }
        public Annnotations(DataTable dt_Annotaion, Hashtable NewlyaddedAnnotations)
        {
            _con = Util.OpenConnection();
            InitializeComponent();

            dt_AddedAnnotaions = dt_Annotaion;

            NewlyAddedAnnotation = NewlyaddedAnnotations;
            int i = 1;

            foreach (DataRow row in dt_AddedAnnotaions.Rows)
            {
                // EntryUserID must parse as an integer; each saved row makes its own user query.
                int UserID = int.Parse(row["EntryUserID"].ToString());
                string Username = "";

                DataTable dt_User = Users.GetData(_con, Users.StoreProcedures.sp_Users_Select_Username, Util.Debug, null, Util.UserId, UserID);
                if (dt_User.Rows.Count > 0)
                {
                    Username = dt_User.Rows[0]["FirstName"] + " " + dt_User.Rows[0]["LastName"];
                }
                // Saved rows are numbered 1, 2, 3 in table order and get flag 0, so CellClick
                // never deletes them.
                rgv_addField.Rows.Add(new object[] { i, Des_Del, row["AnnotationText"], Username, row["EntryDate"], 0 });
                i++;
            }

            //make it readonly 
            foreach (GridViewRowInfo row in rgv_addField.Rows)
            {
                // Only rows present at this point become read-only; pending rows added below stay
                // editable.
                row.Cells["AnnotationText"].ReadOnly = true;
            }

            string[] NewUsername = GetUserFirstLastName(Util.UserId);

            ArrayList key = new ArrayList();

            foreach (string ks in NewlyaddedAnnotations.Keys)
            {
                key.Add(Convert.ToInt32(ks));
            }
            key.Sort();
            foreach (int k in key)
            {
                // Pending rows keep their Hashtable key as their number instead of continuing the
                // count from i.
                rgv_addField.Rows.Add(new object[] { k.ToString(), Del, NewlyaddedAnnotations[k.ToString()].ToString(), NewUsername[0] + " " + NewUsername[1], DateTime.Now.ToString(), 1 });
            }
        }

        /// <summary>
        /// Returns first and last name of the given user; with no matching row both entries stay
        /// null, so a caller's concatenation gives " ".
        /// </summary>
        private string[] GetUserFirstLastName(int UserID)
        {
            string[] Username = new string[2];

            DataTable dt_User = Users.GetData(_con, Users.StoreProcedures.sp_Users_Select_UserDetails, Util.Debug, null, Util.UserId, UserID);

            if (dt_User.Rows.Count > 0)
            {
                Username[0] = dt_User.Rows[0]["FirstName"].ToString();
                Username[1] = dt_User.Rows[0]["LastName"].ToString();
            }

            return Username;
        }

        private void Annnotations_Load(object sender, EventArgs e)
        {
            SetGridTextAlignment(rgv_addField);
            // Opens the bottom new-row line, whose entries are checked in
            // rgv_addField_UserAddingRow.
            rgv_addField.AllowAddNewRow = true;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            //need to loop over all rows in grid to add them in the list (datatable)
            foreach (GridViewRowInfo row in rgv_addField.Rows)
            {
                // The stored number comes from row position plus one, not the Number cell, and
                // EntryUserID receives the display name from EntryUser. Every row needs non-null
                // text, user and date cells for ToString.
                dt_AddedAnnotaions.Rows.Add(new object[] { row.Index + 1, row.Cells["AnnotationText"].Value.ToString(), row.Cells["EntryUser"].Value.ToString(), row.Cells["EntryDate"].Value.ToString() });
            }

        }

        private void rgv_addField_UserAddingRow(object sender, GridViewRowCancelEventArgs e)
        {
            // Both a null and an empty text cancel the new row, so only rows with text are added.
            if (e.Rows[0].Cells["AnnotationText"].Value != null)
            {
                if (string.IsNullOrEmpty(e.Rows[0].Cells["AnnotationText"].Value.ToString()))
                {
                    e.Cancel = true;
                    return;
                }
                string Username = "";
                DataTable dt_User = Users.GetData(_con, Users.StoreProcedures.sp_Users_Select_Username, Util.Debug, null, Util.UserId, Util.UserId);
                if (dt_User.Rows.Count > 0)
                {
                    Username = dt_User.Rows[0]["FirstName"] + " " + dt_User.Rows[0]["LastName"];
                }
                // The new row is numbered one past the highest number shown; with rows 1-3
                // already shown, it gets 4.
                int nextNumber = 1;
                foreach (GridViewRowInfo r in rgv_addField.Rows)
                    nextNumber = Math.Max(nextNumber, Convert.ToInt32(r.Cells["Number"].Value) + 1);
                e.Rows[0].Cells["Number"].Value = nextNumber;
                e.Rows[0].Cells["EntryUser"].Value = Username;
                e.Rows[0].Cells["EntryDate"].Value = DateTime.Now.ToString();
                e.Rows[0].Cells["FlagNew"].Value = 1;
                e.Rows[0].Cells["Delete"].Value = Del;

                // The key matches the Number value that CellClick removes on delete;
                // NewAnnotations only gains text here and nothing shown removes from it.
                NewlyAddedAnnotation.Add(e.Rows[0].Cells["Number"].Value.ToString(), e.Rows[0].Cells["AnnotationText"].Value.ToString());
                NewAnnotations.Add(e.Rows[0].Cells["AnnotationText"].Value.ToString());

            }
            else
                e.Cancel = true;
        }

        private void SetGridTextAlignment(RadGridView gr)
        {
            foreach (GridViewColumn c in gr.Columns)
            {
                // Any other language leaves the alignment the designer set.
                if (Util.SelectedLang == Util.Arabic)
                {
                    c.TextAlignment = ContentAlignment.MiddleRight;
                }
                else if (Util.SelectedLang == Util.English)
                {
                    c.TextAlignment = ContentAlignment.MiddleLeft;
                }
            }
        }

        private void rgv_addField_CellClick(object sender, GridViewCellEventArgs e)
        {
            // A negative RowIndex means a header or other non-data row; only FlagNew "1" rows
            // react to the Delete column.
            if (e.RowIndex > -1)
            {
                if (e.Column.Name.Equals("Delete") && e.Row.Cells["FlagNew"].Value.ToString().Equals("1"))
                {
                    NewlyAddedAnnotation.Remove(e.Row.Cells["Number"].Value.ToString());
                    e.Row.Delete();
                }
            }
        }

        /// <summary>
        /// Both buttons share this hover handler; btn_ok_MouseLeave restores the designer colors.
        /// </summary>
        private void btn_ok_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(252, 157, 36);
            (sender as Button).ForeColor = Color.White;
            (sender as Button).FlatAppearance.BorderColor = Color.FromArgb(252, 157, 36);
        }

        private void btn_ok_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(244, 178, 95);
            (sender as Button).ForeColor = Color.FromArgb(75, 74, 74);
            (sender as Button).FlatAppearance.BorderColor = Color.FromArgb(244, 178, 95);
        }
    }
}
