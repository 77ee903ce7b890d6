/*
 * Either button closes the dialog, and bExit records whether the typed password matched; the
 * caller reads IsExit after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBSAVEX
{
    /// <summary>
    /// Asks the logged-in user's password before the server is closed. The password is compared
    /// with Program.UserPwd (set by Login, kept by ChangePassword), so closing does not depend on
    /// the database being reachable.
    /// </summary>
    public class Form_Exit : Form
    {
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Stays false when the dialog is cancelled, escaped or closed from its title bar.
        /// </summary>
        private bool bExit = false;

        public Form_Exit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only when the dialog was confirmed with the right password.
        /// </summary>
        public bool IsExit() { return bExit; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Exact, case-sensitive comparison; a wrong password still closes the dialog, with
            // bExit false.
            bExit = txtPassword.Text == Program.UserPwd;
            if (!bExit)
                MessageBox.Show("Wrong password! The server keeps running.", Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(20, 20);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(205, 13);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "Enter your password to close the server:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(23, 42);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(230, 20);
            this.txtPassword.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(97, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(178, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // Form_Exit
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(276, 115);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Exit";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Close Server";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
