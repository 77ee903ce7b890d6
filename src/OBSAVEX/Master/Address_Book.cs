/*
 * Binds GSM_Address_Book columns to three text boxes and a group combo. Every toolbar button goes
 * through btnCommand_Click to ButtonCommand, which lets the base dataCommand change state first
 * and then adds focus, delete and save. Saving validates with SaveCheck, writes with a
 * parameterized INSERT or UPDATE, logs the action, then starts a new record or redisplays the
 * edited one. ToggleEnable swaps the edit buttons against the navigation buttons and enables only
 * panel1's fields.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace OBSAVEX.Master
{
    /// <summary>
    /// Address book (GSM_Address_Book): the contacts ComposeSMS lists and sends to by group.
    /// </summary>
    public class Address_Book : ELVARODataFormTemplate
    {
        private Panel panel1;
        private Panel pnlCmdButtons;
        private ELVAROTextBox Contact_Name;
        private ELVAROTextBox Mobile_1;
        private ELVAROTextBox Mobile_2;
        private ELVAROComboBox Group_id;
        private ELVAROLabelType2 lblContactName;
        private ELVAROLabelType2 lblMobile1;
        private ELVAROLabelType2 lblMobile2;
        private ELVAROLabelType2 lblGroup;
        private Button btnNew;
        private Button btnEdit;
        private Button btnSave;
        private Button btnCancel;
        private Button btnDelete;
        private Button btnFirst;
        private Button btnNext;
        private Button btnPrevious;
        private Button btnLast;
        private System.ComponentModel.IContainer components = null;

        public Address_Book()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Also sets zTableName, zPrimaryKeyName and zOrderBy near the end, which every base query
        /// depends on; button names here decide the commands they send.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.Contact_Name = new ELVAROTextBox();
            this.Mobile_1 = new ELVAROTextBox();
            this.Mobile_2 = new ELVAROTextBox();
            this.Group_id = new ELVAROComboBox();
            this.lblContactName = new ELVAROLabelType2();
            this.lblMobile1 = new ELVAROLabelType2();
            this.lblMobile2 = new ELVAROLabelType2();
            this.lblGroup = new ELVAROLabelType2();
            this.pnlCmdButtons = new Panel();
            this.btnNew = new Button();
            this.btnEdit = new Button();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.btnDelete = new Button();
            this.btnFirst = new Button();
            this.btnNext = new Button();
            this.btnPrevious = new Button();
            this.btnLast = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dtMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtSearch)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlCmdButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblContactName);
            this.panel1.Controls.Add(this.Contact_Name);
            this.panel1.Controls.Add(this.lblMobile1);
            this.panel1.Controls.Add(this.Mobile_1);
            this.panel1.Controls.Add(this.lblMobile2);
            this.panel1.Controls.Add(this.Mobile_2);
            this.panel1.Controls.Add(this.lblGroup);
            this.panel1.Controls.Add(this.Group_id);
            this.panel1.Location = new System.Drawing.Point(2, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 114);
            this.panel1.TabIndex = 1;
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.Location = new System.Drawing.Point(7, 11);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Text = "Contact Name";
            // 
            // Contact_Name
            // 
            this.Contact_Name.BorderStyle = BorderStyle.FixedSingle;
            this.Contact_Name.Location = new System.Drawing.Point(110, 8);
            this.Contact_Name.MaxLength = 50;
            this.Contact_Name.Name = "Contact_Name";
            this.Contact_Name.Size = new System.Drawing.Size(200, 20);
            this.Contact_Name.TabIndex = 0;
            this.Contact_Name.zDataValueMember = "Contact_Name";
            this.Contact_Name.zDataValueMemberType = "C";
            // 
            // lblMobile1
            // 
            this.lblMobile1.AutoSize = true;
            this.lblMobile1.Location = new System.Drawing.Point(7, 37);
            this.lblMobile1.Name = "lblMobile1";
            this.lblMobile1.Text = "Mobile No";
            // 
            // Mobile_1
            // 
            this.Mobile_1.BorderStyle = BorderStyle.FixedSingle;
            this.Mobile_1.Location = new System.Drawing.Point(110, 34);
            this.Mobile_1.MaxLength = 12;
            this.Mobile_1.Name = "Mobile_1";
            this.Mobile_1.Size = new System.Drawing.Size(100, 20);
            this.Mobile_1.TabIndex = 1;
            this.Mobile_1.zDataValueMember = "Mobile_1";
            this.Mobile_1.zDataValueMemberType = "C";
            this.Mobile_1.zIsNumeric = true;
            // 
            // lblMobile2
            // 
            this.lblMobile2.AutoSize = true;
            this.lblMobile2.Location = new System.Drawing.Point(7, 63);
            this.lblMobile2.Name = "lblMobile2";
            this.lblMobile2.Text = "Alternate No";
            // 
            // Mobile_2
            // 
            this.Mobile_2.BorderStyle = BorderStyle.FixedSingle;
            this.Mobile_2.Location = new System.Drawing.Point(110, 60);
            this.Mobile_2.MaxLength = 12;
            this.Mobile_2.Name = "Mobile_2";
            this.Mobile_2.Size = new System.Drawing.Size(100, 20);
            this.Mobile_2.TabIndex = 2;
            this.Mobile_2.zDataValueMember = "Mobile_2";
            this.Mobile_2.zDataValueMemberType = "C";
            this.Mobile_2.zIsNumeric = true;
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(7, 89);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Text = "Group";
            // 
            // Group_id
            // 
            this.Group_id.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Group_id.Location = new System.Drawing.Point(110, 86);
            this.Group_id.Name = "Group_id";
            this.Group_id.Size = new System.Drawing.Size(200, 21);
            this.Group_id.TabIndex = 3;
            this.Group_id.zDataSource = "GSM_USER_Group_Master";
            this.Group_id.zDataValueMember = "Group_id";
            this.Group_id.zDataValueMemberType = "N";
            this.Group_id.zDisplayMember = "Group_Name";
            this.Group_id.zValueMember = "Group_Id";
            // 
            // pnlCmdButtons
            // 
            this.pnlCmdButtons.Controls.Add(this.btnLast);
            this.pnlCmdButtons.Controls.Add(this.btnSave);
            this.pnlCmdButtons.Controls.Add(this.btnCancel);
            this.pnlCmdButtons.Controls.Add(this.btnPrevious);
            this.pnlCmdButtons.Controls.Add(this.btnEdit);
            this.pnlCmdButtons.Controls.Add(this.btnDelete);
            this.pnlCmdButtons.Controls.Add(this.btnNext);
            this.pnlCmdButtons.Controls.Add(this.btnFirst);
            this.pnlCmdButtons.Controls.Add(this.btnNew);
            this.pnlCmdButtons.Dock = DockStyle.Top;
            this.pnlCmdButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlCmdButtons.Name = "pnlCmdButtons";
            this.pnlCmdButtons.Size = new System.Drawing.Size(434, 40);
            this.pnlCmdButtons.TabIndex = 0;
            // 
            // btnNew
            // 
            this.btnNew.FlatStyle = FlatStyle.Popup;
            this.btnNew.Location = new System.Drawing.Point(1, 1);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(38, 39);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&Add";
            this.btnNew.Click += new EventHandler(this.btnCommand_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = FlatStyle.Popup;
            this.btnEdit.Location = new System.Drawing.Point(39, 1);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(38, 39);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new EventHandler(this.btnCommand_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = FlatStyle.Popup;
            this.btnSave.Location = new System.Drawing.Point(77, 1);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(38, 39);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new EventHandler(this.btnCommand_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(115, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(44, 39);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCommand_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = FlatStyle.Popup;
            this.btnDelete.Location = new System.Drawing.Point(159, 1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(42, 39);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.Click += new EventHandler(this.btnCommand_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.FlatStyle = FlatStyle.Popup;
            this.btnFirst.Location = new System.Drawing.Point(201, 1);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(38, 39);
            this.btnFirst.TabIndex = 5;
            this.btnFirst.Text = "&First";
            this.btnFirst.Click += new EventHandler(this.btnCommand_Click);
            // 
            // btnNext
            // 
            this.btnNext.FlatStyle = FlatStyle.Popup;
            this.btnNext.Location = new System.Drawing.Point(239, 1);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(38, 39);
            this.btnNext.TabIndex = 6;
            this.btnNext.Text = "&Next";
            this.btnNext.Click += new EventHandler(this.btnCommand_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.FlatStyle = FlatStyle.Popup;
            this.btnPrevious.Location = new System.Drawing.Point(277, 1);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(39, 39);
            this.btnPrevious.TabIndex = 7;
            this.btnPrevious.Text = "Pre&us";
            this.btnPrevious.Click += new EventHandler(this.btnCommand_Click);
            // 
            // btnLast
            // 
            this.btnLast.FlatStyle = FlatStyle.Popup;
            this.btnLast.Location = new System.Drawing.Point(316, 1);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(38, 39);
            this.btnLast.TabIndex = 8;
            this.btnLast.Text = "Las&t";
            this.btnLast.Click += new EventHandler(this.btnCommand_Click);
            // 
            // Address_Book
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(434, 160);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlCmdButtons);
            this.Name = "Address_Book";
            this.ShowIcon = false;
            this.Text = "ADDRESS BOOK";
            this.zOrderBy = "Contact_Name";
            this.zPrimaryKeyName = "Address_Book_Id";
            this.zPrimaryKeyType = "D";
            this.zRightsAdd = true;
            this.zRightsDelete = true;
            this.zRightsEdit = true;
            this.zTableName = "GSM_Address_Book";
            this.Load += new EventHandler(this.Address_Book_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtSearch)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlCmdButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void Address_Book_Load(object sender, EventArgs e)
        {
            try
            {
                string RetString = "";

                // A message about the settings stops the load before the group combo is filled or
                // a record is shown.
                Program.ConnectionString = SettingsDAL.ConnectionString(out RetString);

                if (!string.IsNullOrEmpty(RetString))
                {
                    MessageBox.Show(RetString, "ELVARO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The four-argument overload reads GSM_USER_Group_Master sorted by Group_Name,
                // with a --Select-- row first.
                BindComboBox(ref Group_id, "Group_Name", "Group_Id", "GSM_USER_Group_Master");

                // The form opens in add mode with empty fields rather than on the first record.
                ButtonCommand("New");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error : " + ex.Message);
            }
        }

        private void btnCommand_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // Example: btnNew gives "New" and btnPrevious gives "Previous"; renaming a button
            // changes the command it sends.
            ButtonCommand(btn.Name.Substring(3));
        }

        private bool SaveCheck()
        {
            // Runs first, so a record changed by someone else is reported before any field errors.
            if (isEditing && !isRecordUpdated())
                return false;

            if (string.IsNullOrEmpty(Contact_Name.Text.Trim()))
            {
                DisplayError("Contact Name can not be left blank.");
                Contact_Name.Focus();
                return false;
            }

            // Mobile_1 is required, while Mobile_2 is checked only when something was typed in it.
            if (!ELVAROHelper.IsMobileNo(Mobile_1.Text))
            {
                DisplayError("Invalid Mobile No.");
                Mobile_1.Focus();
                return false;
            }

            if (!string.IsNullOrEmpty(Mobile_2.Text.Trim()) && !ELVAROHelper.IsMobileNo(Mobile_2.Text))
            {
                DisplayError("Invalid Alternate No.");
                Mobile_2.Focus();
                return false;
            }

            return true;
        }

        public void ButtonCommand(string commandName)
        {
            try
            {
                // Runs first for every command; Save and Delete match none of its cases, and a
                // refused New or Edit returns without telling this method, which still moves
                // focus.
                dataCommand(commandName);

                switch (commandName)
                {
                    case "New":
                    case "Edit":
                        Contact_Name.Focus();
                        break;

                    case "Delete":
                        // Short-circuit order: no prompt without a record, and the time_stamp
                        // check runs only after Yes.
                        if (dtMain.Rows.Count > 0 && MessageBox.Show("Are you sure you want to delete this record?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes && isRecordUpdated())
                        {
                            DeleteRecord();
                            ELVAROSqlServerDALObj.InsertUserLog("Contact " + Contact_Name.SQLText + " Deleted");
                        }

                        // Runs whether or not anything was deleted, re-reading from the database;
                        // ShowRecord clamps a position past the end to the last record.
                        ButtonCommand("Next");
                        break;

                    case "Save":
                        if (SaveCheck() == false)
                            return;

                        using (SqlConnection conn = new SqlConnection(Program.ConnectionString))
                        {
                            // SELECT SCOPE_IDENTITY() in the same batch returns the key generated
                            // by this insert.
                            SqlCommand cmd = new SqlCommand(isAdding
                                ? "INSERT INTO GSM_Address_Book (Contact_Name,Mobile_1,Mobile_2,Group_id) VALUES (@Name,@Mobile1,@Mobile2,@GroupId);SELECT SCOPE_IDENTITY()"
                                : "UPDATE GSM_Address_Book SET Contact_Name=@Name,Mobile_1=@Mobile1,Mobile_2=@Mobile2,Group_id=@GroupId WHERE Address_Book_Id=@Id", conn);
                            cmd.Parameters.AddWithValue("@Name", Contact_Name.Text.Trim());
                            cmd.Parameters.AddWithValue("@Mobile1", Mobile_1.Text.Trim());
                            cmd.Parameters.AddWithValue("@Mobile2", Mobile_2.Text.Trim());
                            // No group chosen ("--Select--") is kept as NULL.
                            cmd.Parameters.AddWithValue("@GroupId", Group_id.SelectedIndex > 0 ? (object)Convert.ToInt32(Group_id.SelectedValue) : DBNull.Value);
                            if (isEditing)
                                cmd.Parameters.AddWithValue("@Id", Convert.ToInt32(zPrimaryKeyValue));
                            conn.Open();
                            if (isAdding)
                                zPrimaryKeyValue = Convert.ToString(cmd.ExecuteScalar());
                            else
                                cmd.ExecuteNonQuery();
                        }
                        // isAdding still describes this save here, since the flags change only in
                        // the ButtonCommand calls below.
                        ELVAROSqlServerDALObj.InsertUserLog("Contact " + Contact_Name.SQLText + (isAdding ? " Added" : " Updated"));

                        DisplayMessage("Record saved successfully.");
                        // Adding goes on with a fresh blank record; editing goes through Cancel,
                        // which re-reads and shows the saved row and ends edit mode.
                        if (isAdding)
                            ButtonCommand("New");
                        else if (isEditing)
                            ButtonCommand("Cancel");
                        break;

                    case "Cancel":
                        btnNew.Focus();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from any command, database writes included, are only shown; the form
                // stays in its current mode.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Replaces the base version, so only panel1's bound controls are toggled, together with
        /// the toolbar buttons.
        /// </summary>
        public override void ToggleEnable(bool flag)
        {
            btnSave.Enabled = flag;
            btnCancel.Enabled = flag;

            btnNew.Enabled = !flag;
            btnEdit.Enabled = !flag;
            btnDelete.Enabled = !flag;

            btnFirst.Enabled = !flag;
            btnLast.Enabled = !flag;
            btnNext.Enabled = !flag;
            btnPrevious.Enabled = !flag;

            ToggleEnableFormControls(flag, panel1);
        }
    }
}
