/*
 * Edits the database connection settings kept under a per-user registry key: Load fills the four
 * boxes from it, and Save refuses a blank field, writes all four back and rebuilds
 * Program.ConnectionString. Both paths open the key with CreateSubKey, which creates it on first
 * use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace OBSAVEX
{
    /// <summary>
    /// Shows and saves the four database settings SettingsDAL.ConnectionString reads, each kept
    /// in the registry encoded with SettingsDAL.EncryptString. No other registry value is written.
    /// </summary>
    public class Settings : Form
    {
        /// <summary>
        /// Opened under HKEY_CURRENT_USER, so each Windows user has separate settings.
        /// </summary>
        private const string REGISTRY_KEY = @"SOFTWARE\ELVAROCcs\DatabaseConfig";
        private Label lblServer;
        private Label lblDatabase;
        private Label lblUserId;
        private Label lblPassword;
        private TextBox txtServer;
        private TextBox txtDatabase;
        private TextBox txtUserId;
        private TextBox txtPassword;
        private Button btnSave;
        private Button btnCancel;

        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A missing value (GetValue gives null) or an empty one yields an empty box; any other
        /// stored text is passed through the same SettingsDAL.EncryptString call that Save uses.
        /// </summary>
        private static string ReadValue(RegistryKey key, string sName)
        {
            string sValue = (string)key.GetValue(sName);
            return string.IsNullOrEmpty(sValue) ? "" : SettingsDAL.EncryptString(sValue);
        }

        private void Settings_Load(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(REGISTRY_KEY);
            txtServer.Text = ReadValue(key, "Database_Server");
            txtDatabase.Text = ReadValue(key, "Database_Name");
            txtUserId.Text = ReadValue(key, "User_Id");
            txtPassword.Text = ReadValue(key, "Password");
            key.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            TextBox[] fields = { txtServer, txtDatabase, txtUserId, txtPassword };
            string[] names = { "Database server", "Database name", "User id", "Password" };
            for (int i = 0; i < fields.Length; i++)
            {
                // Whitespace-only input counts as blank; the first blank field, in the order
                // server, database, user id, password, is named and focused, and nothing is
                // written.
                if (fields[i].Text.Trim() == "")
                {
                    MessageBox.Show(names[i] + " is blank.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    fields[i].Focus();
                    return;
                }
            }
            RegistryKey key = Registry.CurrentUser.CreateSubKey(REGISTRY_KEY);
            key.SetValue("Database_Server", SettingsDAL.EncryptString(txtServer.Text.Trim()));
            key.SetValue("Database_Name", SettingsDAL.EncryptString(txtDatabase.Text.Trim()));
            key.SetValue("User_Id", SettingsDAL.EncryptString(txtUserId.Text.Trim()));
            // The password is stored untrimmed, unlike the other three, so its leading or trailing
            // spaces are kept.
            key.SetValue("Password", SettingsDAL.EncryptString(txtPassword.Text));
            key.Close();
            string sError;
            // Rebuilding it right after the write lets the running program use the new settings
            // without a restart.
            Program.ConnectionString = SettingsDAL.ConnectionString(out sError);
            MessageBox.Show("Settings saved.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblServer = new Label();
            this.lblDatabase = new Label();
            this.lblUserId = new Label();
            this.lblPassword = new Label();
            this.txtServer = new TextBox();
            this.txtDatabase = new TextBox();
            this.txtUserId = new TextBox();
            this.txtPassword = new TextBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new Point(20, 23);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new Size(87, 13);
            this.lblServer.TabIndex = 0;
            this.lblServer.Text = "Database Server";
            // 
            // txtServer
            // 
            this.txtServer.Location = new Point(120, 20);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new Size(200, 20);
            this.txtServer.TabIndex = 1;
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new Point(20, 55);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new Size(84, 13);
            this.lblDatabase.TabIndex = 2;
            this.lblDatabase.Text = "Database Name";
            // 
            // txtDatabase
            // 
            this.txtDatabase.Location = new Point(120, 52);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new Size(200, 20);
            this.txtDatabase.TabIndex = 3;
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Location = new Point(20, 87);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new Size(43, 13);
            this.lblUserId.TabIndex = 4;
            this.lblUserId.Text = "User Id";
            // 
            // txtUserId
            // 
            this.txtUserId.Location = new Point(120, 84);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new Size(200, 20);
            this.txtUserId.TabIndex = 5;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(20, 119);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(53, 13);
            this.lblPassword.TabIndex = 6;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(120, 116);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(200, 20);
            this.txtPassword.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(164, 152);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(245, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // Settings
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(342, 191);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.txtDatabase);
            this.Controls.Add(this.lblUserId);
            this.Controls.Add(this.txtUserId);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Database Settings";
            this.Load += new EventHandler(this.Settings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
