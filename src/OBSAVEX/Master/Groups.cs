/*
 * Maintains the address book groups in GSM_USER_Group_Master on a form built on
 * ELVARODataFormTemplate. Every toolbar button goes through btnCommand_Click into ButtonCommand.
 * ButtonCommand first hands the command to the inherited dataCommand, then adds this form's own
 * steps: focus, a confirmed delete, and saving through direct SQL. Save runs SaveCheck first, and
 * both the duplicate-name test and the choice of INSERT or UPDATE depend on the inherited isAdding
 * and isEditing flags.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace OBSAVEX.Master
{
    /// <summary>
    /// Groups of the address book (GSM_USER_Group_Master); ComposeSMS sends to a group.
    /// </summary>
    public class Groups : ELVARODataFormTemplate
    {
        private Panel panel1;
        private Panel pnlCmdButtons;
        private ELVAROTextBox Group_Name;
        private ELVAROLabelType2 lblGroupName;
        /// <summary>
        /// Each button's Name is "btn" plus the command it sends, because btnCommand_Click strips
        /// the first three characters, so renaming a button changes its command.
        /// </summary>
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

        public Groups()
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
        /// All nine buttons share one Click handler. The z-prefixed settings give the inherited
        /// form its table, the Group_Id key with its type code, and the sort column. Group_Name's
        /// zDataValueMember names the column that text box is tied to.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.Group_Name = new ELVAROTextBox();
            this.lblGroupName = new ELVAROLabelType2();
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
            this.panel1.Controls.Add(this.lblGroupName);
            this.panel1.Controls.Add(this.Group_Name);
            this.panel1.Location = new System.Drawing.Point(2, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 40);
            this.panel1.TabIndex = 1;
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Location = new System.Drawing.Point(7, 11);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Text = "Group Name";
            // 
            // Group_Name
            // 
            this.Group_Name.BorderStyle = BorderStyle.FixedSingle;
            this.Group_Name.Location = new System.Drawing.Point(110, 8);
            this.Group_Name.MaxLength = 50;
            this.Group_Name.Name = "Group_Name";
            this.Group_Name.Size = new System.Drawing.Size(200, 20);
            this.Group_Name.TabIndex = 0;
            this.Group_Name.zDataValueMember = "Group_Name";
            this.Group_Name.zDataValueMemberType = "C";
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
            // Groups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(434, 86);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlCmdButtons);
            this.Name = "Groups";
            this.ShowIcon = false;
            this.Text = "GROUPS";
            this.zOrderBy = "Group_Name";
            this.zPrimaryKeyName = "Group_Id";
            this.zPrimaryKeyType = "D";
            this.zRightsAdd = true;
            this.zRightsDelete = true;
            this.zRightsEdit = true;
            this.zTableName = "GSM_USER_Group_Master";
            this.Load += new EventHandler(this.Groups_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtSearch)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlCmdButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void Groups_Load(object sender, EventArgs e)
        {
            try
            {
                string RetString = "";

                // The connection string is set before the first "New" because SaveCheck and Save
                // open connections from Program.ConnectionString; if RetString is not empty, it is
                // shown and no new record is started.
                Program.ConnectionString = SettingsDAL.ConnectionString(out RetString);

                if (!string.IsNullOrEmpty(RetString))
                {
                    MessageBox.Show(RetString, "ELVARO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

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
            // btnNew gives "New" and btnPrevious gives "Previous".
            ButtonCommand(btn.Name.Substring(3));
        }

        private bool SaveCheck()
        {
            // When editing, a false isRecordUpdated ends the check before any field is validated.
            if (isEditing && !isRecordUpdated())
                return false;

            if (string.IsNullOrEmpty(Group_Name.Text.Trim()))
            {
                DisplayError("Group Name can not be left blank.");
                Group_Name.Focus();
                return false;
            }

            // Another group of the same name; the shown group itself when editing is not counted.
            using (SqlConnection conn = new SqlConnection(Program.ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM GSM_USER_Group_Master WHERE Group_Name=@Name AND Group_Id<>@Id", conn);
                cmd.Parameters.AddWithValue("@Name", Group_Name.Text.Trim());
                // Adding passes 0, so any row with the name counts. Editing group 5 passes 5, so
                // keeping group 5's own name is not reported as a duplicate.
                cmd.Parameters.AddWithValue("@Id", isEditing ? Convert.ToInt32(zPrimaryKeyValue) : 0);
                conn.Open();
                if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                {
                    DisplayError("Group Name already exists.");
                    Group_Name.Focus();
                    return false;
                }
            }

            return true;
        }

        public void ButtonCommand(string commandName)
        {
            try
            {
                // dataCommand runs first for every command; the switch below only adds steps after
                // it.
                dataCommand(commandName);

                switch (commandName)
                {
                    case "New":
                    case "Edit":
                        Group_Name.Focus();
                        break;

                    case "Delete":
                        // Because of the && order, the question is asked only when rows exist, and
                        // isRecordUpdated is consulted only after a Yes.
                        if (dtMain.Rows.Count > 0 && MessageBox.Show("Are you sure you want to delete this record?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes && isRecordUpdated())
                        {
                            DeleteRecord();
                            ELVAROSqlServerDALObj.InsertUserLog("Group " + Group_Name.SQLText + " Deleted");
                        }

                        // Next runs whether or not anything was deleted, including after a No.
                        ButtonCommand("Next");
                        break;

                    case "Save":
                        if (SaveCheck() == false)
                            return;

                        using (SqlConnection conn = new SqlConnection(Program.ConnectionString))
                        {
                            // The INSERT also returns SCOPE_IDENTITY, which is kept as the new
                            // record's key in zPrimaryKeyValue as a string.
                            SqlCommand cmd = new SqlCommand(isAdding
                                ? "INSERT INTO GSM_USER_Group_Master (Group_Name) VALUES (@Name);SELECT SCOPE_IDENTITY()"
                                : "UPDATE GSM_USER_Group_Master SET Group_Name=@Name WHERE Group_Id=@Id", conn);
                            cmd.Parameters.AddWithValue("@Name", Group_Name.Text.Trim());
                            if (isEditing)
                                cmd.Parameters.AddWithValue("@Id", Convert.ToInt32(zPrimaryKeyValue));
                            conn.Open();
                            if (isAdding)
                                zPrimaryKeyValue = Convert.ToString(cmd.ExecuteScalar());
                            else
                                cmd.ExecuteNonQuery();
                        }
                        // isAdding is read again after the write, so the log says Added or Updated
                        // to match the SQL that ran.
                        ELVAROSqlServerDALObj.InsertUserLog("Group " + Group_Name.SQLText + (isAdding ? " Added" : " Updated"));

                        DisplayMessage("Record saved successfully.");
                        // After an add, a fresh New record follows at once; after an edit, the
                        // Cancel command is issued.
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
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A flag of true is entry mode: Save and Cancel are enabled, the add, edit, delete and
        /// navigation buttons are disabled, and panel1's fields follow the flag; false is the
        /// reverse.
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
