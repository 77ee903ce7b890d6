/*
 * Edits the rows of the GSM_GATEWAY_MASTER table through the ELVARODataFormTemplate record
 * machinery, which is driven by zTableName and zPrimaryKeyName and by the zDataValueMember names
 * on the inputs. Every toolbar button sends its own name, minus the first three characters, to
 * ButtonCommand. ButtonCommand first hands the command to the base dataCommand and then does this
 * form's own follow-up, such as focus changes, the delete confirmation, and the parameterized
 * INSERT or UPDATE on Save. A successful save or delete writes a user log entry and raises
 * Program.IsGatewayChange.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace OBSAVEX.Master
{
    /// <summary>
    /// Gateway master: the gateways Start Server connects to. A saved or deleted gateway sets
    /// Program.IsGatewayChange, so a running server takes the changed settings.
    /// </summary>
    public class GSM_GATEWAY_MASTER : ELVARODataFormTemplate
    {
        private Panel panel1;
        private Panel pnlCmdButtons;
        private ELVAROTextBox GATEWAY_NAME;
        private ELVAROTextBox GATEWAY_IP;
        private ELVAROTextBox GATEWAY_PORT;
        private ELVAROTextBox GSM_User_Id;
        private ELVAROTextBox GSM_PASS;
        private ELVAROTextBox NO_Of_Retry;
        private ELVAROTextBox TOTAL_SIM;
        private ELVAROCheckBox GENERATE_LOG;
        private ELVAROCheckBox Active_Gateway;
        private ELVAROLabelType2 lblName;
        private ELVAROLabelType2 lblIP;
        private ELVAROLabelType2 lblPort;
        private ELVAROLabelType2 lblUserId;
        private ELVAROLabelType2 lblPass;
        private ELVAROLabelType2 lblRetry;
        private ELVAROLabelType2 lblTotalSIM;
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

        public GSM_GATEWAY_MASTER()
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

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.GATEWAY_NAME = new ELVAROTextBox();
            this.GATEWAY_IP = new ELVAROTextBox();
            this.GATEWAY_PORT = new ELVAROTextBox();
            this.GSM_User_Id = new ELVAROTextBox();
            this.GSM_PASS = new ELVAROTextBox();
            this.NO_Of_Retry = new ELVAROTextBox();
            this.TOTAL_SIM = new ELVAROTextBox();
            this.GENERATE_LOG = new ELVAROCheckBox();
            this.Active_Gateway = new ELVAROCheckBox();
            this.lblName = new ELVAROLabelType2();
            this.lblIP = new ELVAROLabelType2();
            this.lblPort = new ELVAROLabelType2();
            this.lblUserId = new ELVAROLabelType2();
            this.lblPass = new ELVAROLabelType2();
            this.lblRetry = new ELVAROLabelType2();
            this.lblTotalSIM = new ELVAROLabelType2();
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
            this.panel1.Controls.Add(this.lblName);
            this.panel1.Controls.Add(this.GATEWAY_NAME);
            this.panel1.Controls.Add(this.lblIP);
            this.panel1.Controls.Add(this.GATEWAY_IP);
            this.panel1.Controls.Add(this.lblPort);
            this.panel1.Controls.Add(this.GATEWAY_PORT);
            this.panel1.Controls.Add(this.lblUserId);
            this.panel1.Controls.Add(this.GSM_User_Id);
            this.panel1.Controls.Add(this.lblPass);
            this.panel1.Controls.Add(this.GSM_PASS);
            this.panel1.Controls.Add(this.lblRetry);
            this.panel1.Controls.Add(this.NO_Of_Retry);
            this.panel1.Controls.Add(this.lblTotalSIM);
            this.panel1.Controls.Add(this.TOTAL_SIM);
            this.panel1.Controls.Add(this.GENERATE_LOG);
            this.panel1.Controls.Add(this.Active_Gateway);
            this.panel1.Location = new System.Drawing.Point(2, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 212);
            this.panel1.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(7, 11);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Gateway Name";
            // 
            // GATEWAY_NAME
            // 
            this.GATEWAY_NAME.BorderStyle = BorderStyle.FixedSingle;
            this.GATEWAY_NAME.Location = new System.Drawing.Point(110, 8);
            this.GATEWAY_NAME.MaxLength = 50;
            this.GATEWAY_NAME.Name = "GATEWAY_NAME";
            this.GATEWAY_NAME.Size = new System.Drawing.Size(200, 20);
            this.GATEWAY_NAME.TabIndex = 0;
            this.GATEWAY_NAME.zDataValueMember = "GATEWAY_NAME";
            this.GATEWAY_NAME.zDataValueMemberType = "C";
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(7, 37);
            this.lblIP.Name = "lblIP";
            this.lblIP.Text = "Gateway IP";
            // 
            // GATEWAY_IP
            // 
            this.GATEWAY_IP.BorderStyle = BorderStyle.FixedSingle;
            this.GATEWAY_IP.Location = new System.Drawing.Point(110, 34);
            this.GATEWAY_IP.MaxLength = 50;
            this.GATEWAY_IP.Name = "GATEWAY_IP";
            this.GATEWAY_IP.Size = new System.Drawing.Size(200, 20);
            this.GATEWAY_IP.TabIndex = 1;
            this.GATEWAY_IP.zDataValueMember = "GATEWAY_IP";
            this.GATEWAY_IP.zDataValueMemberType = "C";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(7, 63);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "Port";
            // 
            // GATEWAY_PORT
            // 
            this.GATEWAY_PORT.BorderStyle = BorderStyle.FixedSingle;
            this.GATEWAY_PORT.Location = new System.Drawing.Point(110, 60);
            this.GATEWAY_PORT.MaxLength = 5;
            this.GATEWAY_PORT.Name = "GATEWAY_PORT";
            this.GATEWAY_PORT.Size = new System.Drawing.Size(60, 20);
            this.GATEWAY_PORT.TabIndex = 2;
            this.GATEWAY_PORT.zDataValueMember = "GATEWAY_PORT";
            this.GATEWAY_PORT.zDataValueMemberType = "N";
            this.GATEWAY_PORT.zIsNumeric = true;
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Location = new System.Drawing.Point(7, 89);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Text = "User Id";
            // 
            // GSM_User_Id
            // 
            this.GSM_User_Id.BorderStyle = BorderStyle.FixedSingle;
            this.GSM_User_Id.Location = new System.Drawing.Point(110, 86);
            this.GSM_User_Id.MaxLength = 50;
            this.GSM_User_Id.Name = "GSM_User_Id";
            this.GSM_User_Id.Size = new System.Drawing.Size(200, 20);
            this.GSM_User_Id.TabIndex = 3;
            this.GSM_User_Id.zDataValueMember = "GSM_User_Id";
            this.GSM_User_Id.zDataValueMemberType = "C";
            // 
            // lblPass
            // 
            this.lblPass.AutoSize = true;
            this.lblPass.Location = new System.Drawing.Point(7, 115);
            this.lblPass.Name = "lblPass";
            this.lblPass.Text = "Password";
            // 
            // GSM_PASS
            // 
            this.GSM_PASS.BorderStyle = BorderStyle.FixedSingle;
            this.GSM_PASS.Location = new System.Drawing.Point(110, 112);
            this.GSM_PASS.MaxLength = 50;
            this.GSM_PASS.Name = "GSM_PASS";
            this.GSM_PASS.PasswordChar = '*';
            this.GSM_PASS.Size = new System.Drawing.Size(200, 20);
            this.GSM_PASS.TabIndex = 4;
            this.GSM_PASS.zDataValueMember = "GSM_PASS";
            this.GSM_PASS.zDataValueMemberType = "C";
            // 
            // lblRetry
            // 
            this.lblRetry.AutoSize = true;
            this.lblRetry.Location = new System.Drawing.Point(7, 141);
            this.lblRetry.Name = "lblRetry";
            this.lblRetry.Text = "No. of Retry";
            // 
            // NO_Of_Retry
            // 
            this.NO_Of_Retry.BorderStyle = BorderStyle.FixedSingle;
            this.NO_Of_Retry.Location = new System.Drawing.Point(110, 138);
            this.NO_Of_Retry.MaxLength = 2;
            this.NO_Of_Retry.Name = "NO_Of_Retry";
            this.NO_Of_Retry.Size = new System.Drawing.Size(60, 20);
            this.NO_Of_Retry.TabIndex = 5;
            this.NO_Of_Retry.zDataValueMember = "NO_Of_Retry";
            this.NO_Of_Retry.zDataValueMemberType = "N";
            this.NO_Of_Retry.zIsNumeric = true;
            // 
            // lblTotalSIM
            // 
            this.lblTotalSIM.AutoSize = true;
            this.lblTotalSIM.Location = new System.Drawing.Point(7, 167);
            this.lblTotalSIM.Name = "lblTotalSIM";
            this.lblTotalSIM.Text = "Total SIM";
            // 
            // TOTAL_SIM
            // 
            this.TOTAL_SIM.BorderStyle = BorderStyle.FixedSingle;
            this.TOTAL_SIM.Location = new System.Drawing.Point(110, 164);
            this.TOTAL_SIM.MaxLength = 3;
            this.TOTAL_SIM.Name = "TOTAL_SIM";
            this.TOTAL_SIM.Size = new System.Drawing.Size(60, 20);
            this.TOTAL_SIM.TabIndex = 6;
            this.TOTAL_SIM.zDataValueMember = "TOTAL_SIM";
            this.TOTAL_SIM.zDataValueMemberType = "N";
            this.TOTAL_SIM.zIsNumeric = true;
            // 
            // GENERATE_LOG
            // 
            this.GENERATE_LOG.AutoSize = true;
            this.GENERATE_LOG.Location = new System.Drawing.Point(110, 188);
            this.GENERATE_LOG.Name = "GENERATE_LOG";
            this.GENERATE_LOG.TabIndex = 7;
            this.GENERATE_LOG.Text = "Generate Log";
            this.GENERATE_LOG.zDataValueMember = "GENERATE_LOG";
            // 
            // Active_Gateway
            // 
            this.Active_Gateway.AutoSize = true;
            this.Active_Gateway.Location = new System.Drawing.Point(230, 188);
            this.Active_Gateway.Name = "Active_Gateway";
            this.Active_Gateway.TabIndex = 8;
            this.Active_Gateway.Text = "Active";
            this.Active_Gateway.zDataValueMember = "Active_Gateway";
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
            // GSM_GATEWAY_MASTER
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(434, 258);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlCmdButtons);
            this.Name = "GSM_GATEWAY_MASTER";
            this.ShowIcon = false;
            this.Text = "GATEWAY MASTER";
            this.zOrderBy = "GATEWAY_ID";
            this.zPrimaryKeyName = "GATEWAY_ID";
            this.zPrimaryKeyType = "D";
            this.zRightsAdd = true;
            this.zRightsDelete = true;
            this.zRightsEdit = true;
            this.zTableName = "GSM_GATEWAY_MASTER";
            this.Load += new EventHandler(this.GSM_GATEWAY_MASTER_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtSearch)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlCmdButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void GSM_GATEWAY_MASTER_Load(object sender, EventArgs e)
        {
            try
            {
                string RetString = "";

                // Loading stops here when the settings lookup returns a message. In that case the
                // form is never put into New mode.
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
            // Buttons are named "btn" plus the command, so "btnSave" gives "Save" and
            // "btnPrevious" gives "Previous". Renaming a button changes the command it sends.
            ButtonCommand(btn.Name.Substring(3));
        }

        private bool SaveCheck()
        {
            // When editing and isRecordUpdated returns false, the save stops here without any
            // message from this method.
            if (isEditing && !isRecordUpdated())
                return false;

            if (string.IsNullOrEmpty(GATEWAY_NAME.Text.Trim()))
            {
                DisplayError("Gateway Name can not be left blank.");
                GATEWAY_NAME.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(GATEWAY_IP.Text.Trim()))
            {
                DisplayError("Gateway IP can not be left blank.");
                GATEWAY_IP.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(GATEWAY_PORT.Text.Trim()))
            {
                DisplayError("Port can not be left blank.");
                GATEWAY_PORT.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// dataCommand always runs first with the same name. The switch only adds what this form
        /// needs after the base handling.
        /// </summary>
        public void ButtonCommand(string commandName)
        {
            try
            {
                dataCommand(commandName);

                switch (commandName)
                {
                    case "New":
                    case "Edit":
                        GATEWAY_NAME.Focus();
                        break;

                    case "Delete":
                        // The && chain runs in order: it needs a row, then a Yes answer, then
                        // isRecordUpdated. The dialog is only shown when rows exist.
                        if (dtMain.Rows.Count > 0 && MessageBox.Show("Are you sure you want to delete this record?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes && isRecordUpdated())
                        {
                            DeleteRecord();
                            ELVAROSqlServerDALObj.InsertUserLog("Gateway " + GATEWAY_NAME.SQLText + " Deleted");
                            Program.IsGatewayChange = true;
                        }

                        // The form moves to the next record whether or not anything was deleted.
                        ButtonCommand("Next");
                        break;

                    case "Save":
                        if (SaveCheck() == false)
                            return;

                        using (SqlConnection conn = new SqlConnection(Program.ConnectionString))
                        {
                            // isAdding picks the query. INSERT ends with SELECT SCOPE_IDENTITY()
                            // so that ExecuteScalar returns the new GATEWAY_ID, while UPDATE
                            // targets the current key through @Id.
                            SqlCommand cmd = new SqlCommand(isAdding
                                ? "INSERT INTO GSM_GATEWAY_MASTER (GATEWAY_NAME,GATEWAY_IP,GATEWAY_PORT,GSM_User_Id,GSM_PASS,NO_Of_Retry,TOTAL_SIM,GENERATE_LOG,Active_Gateway) VALUES (@Name,@IP,@Port,@UserId,@Pass,@Retry,@TotalSIM,@Log,@Active);SELECT SCOPE_IDENTITY()"
                                : "UPDATE GSM_GATEWAY_MASTER SET GATEWAY_NAME=@Name,GATEWAY_IP=@IP,GATEWAY_PORT=@Port,GSM_User_Id=@UserId,GSM_PASS=@Pass,NO_Of_Retry=@Retry,TOTAL_SIM=@TotalSIM,GENERATE_LOG=@Log,Active_Gateway=@Active WHERE GATEWAY_ID=@Id", conn);
                            cmd.Parameters.AddWithValue("@Name", GATEWAY_NAME.Text.Trim());
                            cmd.Parameters.AddWithValue("@IP", GATEWAY_IP.Text.Trim());
                            cmd.Parameters.AddWithValue("@Port", ELVAROHelper.StringToInt(GATEWAY_PORT.Text));
                            cmd.Parameters.AddWithValue("@UserId", GSM_User_Id.Text.Trim());
                            cmd.Parameters.AddWithValue("@Pass", GSM_PASS.Text.Trim());
                            cmd.Parameters.AddWithValue("@Retry", ELVAROHelper.StringToInt(NO_Of_Retry.Text));
                            cmd.Parameters.AddWithValue("@TotalSIM", ELVAROHelper.StringToInt(TOTAL_SIM.Text));
                            cmd.Parameters.AddWithValue("@Log", GENERATE_LOG.Checked);
                            cmd.Parameters.AddWithValue("@Active", Active_Gateway.Checked);
                            // @Id exists only for the UPDATE text, so it is added only while
                            // editing.
                            if (isEditing)
                                cmd.Parameters.AddWithValue("@Id", Convert.ToInt32(zPrimaryKeyValue));
                            conn.Open();
                            if (isAdding)
                                zPrimaryKeyValue = Convert.ToString(cmd.ExecuteScalar());
                            else
                                cmd.ExecuteNonQuery();
                        }
                        // isAdding is still set at this point, so the log says "Added" for an
                        // insert and "Updated" for an edit.
                        ELVAROSqlServerDALObj.InsertUserLog("Gateway " + GATEWAY_NAME.SQLText + (isAdding ? " Added" : " Updated"));
                        // The flag is raised only after the database write succeeded. An exception
                        // jumps to the catch below, and the flag stays unchanged.
                        Program.IsGatewayChange = true;

                        DisplayMessage("Record saved successfully.");
                        // After an add, New starts another blank record. After an edit, Cancel
                        // leaves edit mode.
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
        /// A true flag means entry mode: only Save and Cancel work. False means browse mode, where
        /// adding, editing, deleting and moving between records work. The inputs in panel1 follow
        /// the flag as well.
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
