/*
 * Checks the new password locally, then changes it with one parameterized UPDATE whose WHERE
 * clause also matches the old password for Program.iUserId. The number of rows changed separates
 * success from a wrong old password. On success the change is logged and Program.UserPwd is
 * updated, so Form_Exit accepts the new password, and the dialog closes.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace OBSAVEX
{
    /// <summary>
    /// Changes the logged-in user's password in User_Master and logs the change in User_Log.
    /// </summary>
    public class ChangePassword : Form
    {
        private Label lblOldPassword;
        private Label lblNewPassword;
        private Label lblConfirmPassword;
        private TextBox txtOldPassword;
        private TextBox txtNewPassword;
        private TextBox txtConfirmPassword;
        private Button btnOK;
        private Button btnCancel;

        public ChangePassword()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked; length and whitespace are not.
            if (txtNewPassword.Text == "")
            {
                MessageBox.Show("New password is blank.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNewPassword.Focus();
                return;
            }
            if (txtNewPassword.Text != txtConfirmPassword.Text)
            {
                MessageBox.Show("New password and confirm password do not match.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtConfirmPassword.Focus();
                return;
            }
            int iRows;
            try
            {
                // The old password is checked by the database in the same statement: no row
                // changes unless it is the logged-in user's.
                using (SqlConnection con = new SqlConnection(Program.ConnectionString))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand("UPDATE User_Master SET Password=@NewPassword WHERE User_Id=@UserId AND Password=@OldPassword", con);
                    cmd.Parameters.AddWithValue("@NewPassword", txtNewPassword.Text);
                    cmd.Parameters.AddWithValue("@UserId", Program.iUserId);
                    cmd.Parameters.AddWithValue("@OldPassword", txtOldPassword.Text);
                    iRows = cmd.ExecuteNonQuery();
                }
                // The log is written only when a row changed; an exception from it reaches the
                // catch below, which returns before UserPwd is updated.
                if (iRows > 0)
                    new ELVAROSqlServerDAL().InsertUserLog("Password changed");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // iRows is certain to be assigned here because the catch returns; 0 means no row had
            // this user id with that old password.
            if (iRows == 0)
            {
                MessageBox.Show("Old password is wrong.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtOldPassword.Focus();
                return;
            }
            // Keeps the in-memory password in step with the database value just written.
            Program.UserPwd = txtNewPassword.Text;
            MessageBox.Show("Password changed.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblOldPassword = new Label();
            this.lblNewPassword = new Label();
            this.lblConfirmPassword = new Label();
            this.txtOldPassword = new TextBox();
            this.txtNewPassword = new TextBox();
            this.txtConfirmPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblOldPassword
            // 
            this.lblOldPassword.AutoSize = true;
            this.lblOldPassword.Location = new Point(20, 23);
            this.lblOldPassword.Name = "lblOldPassword";
            this.lblOldPassword.Size = new Size(72, 13);
            this.lblOldPassword.TabIndex = 0;
            this.lblOldPassword.Text = "Old Password";
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Location = new Point(130, 20);
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.Size = new Size(170, 20);
            this.txtOldPassword.TabIndex = 1;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new Point(20, 55);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new Size(78, 13);
            this.lblNewPassword.TabIndex = 2;
            this.lblNewPassword.Text = "New Password";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new Point(130, 52);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new Size(170, 20);
            this.txtNewPassword.TabIndex = 3;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.Location = new Point(20, 87);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new Size(91, 13);
            this.lblConfirmPassword.TabIndex = 4;
            this.lblConfirmPassword.Text = "Confirm Password";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Location = new Point(130, 84);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.Size = new Size(170, 20);
            this.txtConfirmPassword.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(144, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(225, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // ChangePassword
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(322, 159);
            this.Controls.Add(this.lblOldPassword);
            this.Controls.Add(this.txtOldPassword);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.txtConfirmPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePassword";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Change Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
