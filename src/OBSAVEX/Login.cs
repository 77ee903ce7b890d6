/*
 * Load reads the connection settings, and OK reads them again before a parameterized query for the
 * User_Id matching name and password. A match fills Program's user fields, sets Program.isLogin
 * and closes with OK. Any other close goes through Login_FormClosed, which ends the process while
 * isLogin is false. Reading the settings again on OK picks up values entered in the Settings form
 * opened on Load.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace OBSAVEX
{
    /// <summary>
    /// Asks the user name and password before the server starts and checks them against
    /// User_Master. Closing it without logging in ends the program.
    /// </summary>
    public class Login : Form
    {
        private Label lblUserName;
        private Label lblPassword;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public Login()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds Program.ConnectionString from the registry. A blank setting is told and the
        /// Database Settings form is opened so it can be entered; false until all four are set.
        /// </summary>
        private bool CheckSettings()
        {
            string sError;
            Program.ConnectionString = SettingsDAL.ConnectionString(out sError);
            if (sError == "")
                return true;
            MessageBox.Show(sError, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            using (Settings frmSettings = new Settings())
            {
                frmSettings.ShowDialog();
            }
            return false;
        }

        private void Login_Load(object sender, EventArgs e)
        {
            // The result is ignored here; a blank setting only opens Settings, and OK checks
            // again.
            CheckSettings();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The user name is trimmed but the password is not, so spaces in a password count.
            if (txtUserName.Text.Trim() == "" || txtPassword.Text == "")
            {
                MessageBox.Show("Enter user name and password.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!CheckSettings())
                return;
            object oUserId;
            try
            {
                using (SqlConnection con = new SqlConnection(Program.ConnectionString))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand("SELECT User_Id FROM User_Master WHERE User_Name=@UserName AND Password=@Password", con);
                    cmd.Parameters.AddWithValue("@UserName", txtUserName.Text.Trim());
                    cmd.Parameters.AddWithValue("@Password", txtPassword.Text);
                    // ExecuteScalar gives the first column of the first row, or null when no user
                    // matches.
                    oUserId = cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Both null (no row) and DBNull (a NULL User_Id) count as a failed login.
            if (oUserId == null || oUserId == DBNull.Value)
            {
                MessageBox.Show("Invalid user name or password!", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPassword.Text = "";
                txtPassword.Focus();
                return;
            }
            Program.iUserId = Convert.ToInt32(oUserId);
            Program.UserId = Program.iUserId.ToString();
            Program.UserName = txtUserName.Text.Trim();
            Program.UserPwd = txtPassword.Text;
            // Must be set before Close, since Login_FormClosed reads it to decide whether to end
            // the process.
            Program.isLogin = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The caller (MDIForm_Load) goes on to read the database after ShowDialog returns, so
        /// without a login the process is ended here. Environment.Exit rather than
        /// Application.Exit: the latter would run MDIForm's closing questions. Under Mono the
        /// finalizer of a form that still has an owner fails at exit, so the owner is let go first.
        /// </summary>
        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            // isLogin is set only by a successful login, so Cancel, Escape (the CancelButton) and
            // the close box all end the process.
            if (Program.isLogin)
                return;
            this.Owner = null;
            Environment.Exit(0);
        }

        private void InitializeComponent()
        {
            this.lblUserName = new Label();
            this.lblPassword = new Label();
            this.txtUserName = new TextBox();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(20, 23);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new Size(60, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "User Name";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(20, 55);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(53, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(100, 20);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(170, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(100, 52);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(170, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(114, 88);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&Login";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(195, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // Login
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(292, 127);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.Load += new EventHandler(this.Login_Load);
            this.FormClosed += new FormClosedEventHandler(this.Login_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
