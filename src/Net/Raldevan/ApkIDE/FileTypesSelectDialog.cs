/*
 * Builds a fixed-size dialog in code, with a checked list of extensions, a box for adding one, and
 * OK and Cancel buttons. Callers hand both lists in as '|'-joined strings and read them back the
 * same way after OK; Split and Join do the conversion. AddType keeps the list free of duplicates
 * by returning the index of a type already listed. AllFileTypes must be set before
 * SelectedFileTypes, because setting it clears the list and every check with it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// Edits the list of file types known to the search ('|'-separated extensions such as
    /// ".smali|.xml") and which of them are searched.
    /// </summary>
    internal class FileTypesSelectDialog : Form
    {
        private const char Separator = '|';
        private CheckedListBox clbFileTypes;
        private TextBox tbxNewType;
        private Button btnAdd;
        private Button btnOk;
        private Button btnCancel;

        public FileTypesSelectDialog()
        {
            this.clbFileTypes = new CheckedListBox();
            this.clbFileTypes.Name = "clbFileTypes";
            this.clbFileTypes.CheckOnClick = true;
            this.clbFileTypes.SetBounds(8, 8, 220, 200);
            this.tbxNewType = new TextBox();
            this.tbxNewType.Name = "tbxNewType";
            this.tbxNewType.SetBounds(8, 216, 140, 22);
            this.btnAdd = new Button();
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "&Add";
            this.btnAdd.SetBounds(154, 215, 74, 24);
            this.btnAdd.Click += this.btnAdd_Click;
            this.btnOk = new Button();
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.SetBounds(74, 248, 74, 24);
            this.btnCancel = new Button();
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.SetBounds(154, 248, 74, 24);
            this.Controls.AddRange(new Control[] { this.clbFileTypes, this.tbxNewType, this.btnAdd, this.btnOk, this.btnCancel });
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(236, 280);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.Name = "FileTypesSelectDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "File Types";
        }

        /// <summary>
        /// Every type in the list.
        /// </summary>
        public string AllFileTypes
        {
            get
            {
                return Join(this.clbFileTypes.Items);
            }
            set
            {
                this.clbFileTypes.Items.Clear();
                // Duplicates collapse and empty pieces are dropped: ".smali||.smali|.xml" gives
                // two items.
                foreach (string type in Split(value))
                    this.AddType(type);
            }
        }

        /// <summary>
        /// The checked types; setting it checks them, adding any that are not in the list.
        /// </summary>
        public string SelectedFileTypes
        {
            get
            {
                return Join(this.clbFileTypes.CheckedItems);
            }
            set
            {
                // Unchecking everything first makes the value replace the earlier selection
                // instead of adding to it.
                for (int i = 0; i < this.clbFileTypes.Items.Count; i++)
                    this.clbFileTypes.SetItemChecked(i, false);
                // A type not yet listed is appended, then checked. With ".smali|.xml" listed,
                // setting ".txt" gives three items with only .txt checked.
                foreach (string type in Split(value))
                    this.clbFileTypes.SetItemChecked(this.AddType(type), true);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Trimming, lower-casing and adding the dot turn " SMALI " into ".smali", so it is
            // found by the case-sensitive IndexOf in AddType. Types set through the properties are
            // not normalised this way.
            string type = this.tbxNewType.Text.Trim().ToLower();
            if (type.Length == 0)
                return;
            if (!type.StartsWith("."))
                type = "." + type;
            // A type typed in is checked at once, whether it was just added or already listed.
            this.clbFileTypes.SetItemChecked(this.AddType(type), true);
            this.tbxNewType.Clear();
        }

        private int AddType(string type)
        {
            int index = this.clbFileTypes.Items.IndexOf(type);
            // Items.Add returns the index of the new item, so callers get a usable index either
            // way.
            return index >= 0 ? index : this.clbFileTypes.Items.Add(type);
        }

        private static string Join(IEnumerable items)
        {
            List<string> types = new List<string>();
            foreach (object item in items)
                types.Add(item.ToString());
            // An empty list gives an empty string, which Split turns back into no types.
            return string.Join(Separator.ToString(), types.ToArray());
        }

        private static string[] Split(string types)
        {
            return (types ?? string.Empty).Split(new char[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
