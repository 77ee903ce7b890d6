/*
 * Checks the startup forms: login, database settings, password change and the exit prompt. Each
 * test sets the fields of a shown form by control name, clicks its buttons, then checks the static
 * session values on Program, the database or registry, and the captured message boxes. ShowLogin
 * clears the session values first, so any login result must come from the click that follows.
 */
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace OBSAVEX.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// Only the form's direct children are searched, so the named controls must sit on the form
        /// itself.
        /// </summary>
        static void Type(Form f, string name, string text) { ((TextBox)f.Controls[name]).Text = text; }
        static void Click(Form f, string name) { ((Button)f.Controls[name]).PerformClick(); }

        static Login ShowLogin()
        {
            Program.isLogin = false; Program.UserId = "0"; Program.iUserId = 0; Program.UserName = ""; Program.UserPwd = "";
            Login login = new Login();
            login.Show();
            return login;
        }

        /// <summary>
        /// Internal so other test classes can log in through a Login form, as SimMasterTests does
        /// from a timer.
        /// </summary>
        internal static void TryLogin(Login login, string user, string pwd)
        {
            Type(login, "txtUserName", user); Type(login, "txtPassword", pwd);
            Click(login, "btnOK");
        }

        [Fact]
        public void LoginRefusesWrongPasswordThenLogsIn()
        {
            TestDb.Fresh();
            string conn = Program.ConnectionString;
            using (var d = new Dialogs())
            {
                Login login = ShowLogin();
                // The connection string is blanked before the attempt, and the successful login
                // below must bring back its original value.
                Program.ConnectionString = "";
                TryLogin(login, "admin", "wrong");
                Assert.False(Program.isLogin);
                Assert.Equal("0", Program.UserId);
                Assert.Equal("", Program.UserPwd);
                // A wrong password shows one message, leaves the session unset and keeps the form
                // open.
                Assert.Equal(new[] { "Invalid user name or password!" }, d.Texts);
                Assert.True(login.Visible);

                TryLogin(login, "admin", "admin");
                Assert.True(Program.isLogin);
                Assert.Equal(conn, Program.ConnectionString);
                Assert.Equal(1, Program.iUserId);
                Assert.Equal("1", Program.UserId);
                Assert.Equal("admin", Program.UserName);
                Assert.Equal("admin", Program.UserPwd);
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
        }

        [Fact]
        public void SettingsBlankFieldNotSavedSavedValuesReadBack()
        {
            string folder = TestDb.Fresh();
            using (var d = new Dialogs())
            {
                Settings settings = new Settings();
                settings.Show();
                // A database name of one space counts as blank; nothing is saved, so the stored
                // password is still 'sa'.
                Type(settings, "txtDatabase", " ");
                Type(settings, "txtPassword", "pw2");
                Click(settings, "btnSave");
                Assert.Equal("Database name is blank.", d.Texts[0]);
                string error;
                Assert.Contains("Password =sa", SettingsDAL.ConnectionString(out error));

                Type(settings, "txtDatabase", "Other");
                Type(settings, "txtUserId", "user2");
                Click(settings, "btnSave");
                // Built exactly as SettingsDAL formats the string, including the space before the
                // '=' of Password.
                string expected = "Server=" + folder + ";Database=Other;User Id=user2;Password =pw2";
                Assert.Equal(expected, SettingsDAL.ConnectionString(out error));
                Assert.Equal("", error);
                Assert.Equal(expected, Program.ConnectionString);
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ELVAROCcs\DatabaseConfig");
                // The registry holds the name encrypted, so it is compared with EncryptString of
                // the same text.
                Assert.Equal(SettingsDAL.EncryptString("Other"), key.GetValue("Database_Name"));
                key.Close();
            }
        }

        [Fact]
        public void ChangePasswordChecksOldPasswordThenNewOneLogsIn()
        {
            TestDb.Fresh();
            using (var d = new Dialogs())
            {
                TryLogin(ShowLogin(), "admin", "admin");
                ChangePassword change = new ChangePassword();
                change.Show();
                // A wrong old password is refused before the new pair is compared.
                Type(change, "txtOldPassword", "wrong"); Type(change, "txtNewPassword", "new1"); Type(change, "txtConfirmPassword", "new1");
                Click(change, "btnOK");
                Assert.Equal("Old password is wrong.", d.Texts[0]);
                Assert.Equal("admin", Program.UserPwd);

                // The old password is right this time, but the confirmation differs from the new
                // one.
                Type(change, "txtOldPassword", "admin"); Type(change, "txtConfirmPassword", "new2");
                Click(change, "btnOK");
                Assert.Equal("New password and confirm password do not match.", d.Texts[1]);

                Type(change, "txtConfirmPassword", "new1");
                Click(change, "btnOK");
                Assert.Equal("new1", Program.UserPwd);
                // Only the accepted change writes a user-log row, and it belongs to user 1.
                DataTable log = new ELVAROSqlServerDAL().GetDataTable("SELECT User_Id, Log_Desc FROM User_Log");
                Assert.Equal(1, log.Rows.Count);
                Assert.Equal(1, System.Convert.ToInt32(log.Rows[0]["User_Id"]));

                // Logging in again with the new password shows that it was saved to the database.
                Login login = ShowLogin();
                TryLogin(login, "admin", "new1");
                Assert.True(Program.isLogin);
                Assert.Equal("new1", Program.UserPwd);
            }
        }

        [Fact]
        public void FormExitOnlyTheRightPasswordExits()
        {
            // Form_Exit checks what is typed against this session password.
            Program.UserPwd = "secret";
            using (var d = new Dialogs())
            {
                foreach (string pwd in new[] { "wrong", "secret" })
                {
                    Form_Exit exit = new Form_Exit();
                    exit.Show();
                    Type(exit, "txtPassword", pwd);
                    Click(exit, "btnOK");
                    Assert.Equal(pwd == "secret", exit.IsExit());
                }
                Form_Exit cancelled = new Form_Exit();
                cancelled.Show();
                Type(cancelled, "txtPassword", "secret");
                // Cancel does not exit, even with the right password typed.
                Click(cancelled, "btnCancel");
                Assert.False(cancelled.IsExit());
                // Only the wrong password shows a message; the right one and Cancel show none.
                Assert.Single(d.Texts);
            }
        }
    }
}
