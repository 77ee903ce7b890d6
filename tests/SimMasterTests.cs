/*
 * Tests the SIM master data-entry form against a fresh database that holds one gateway, covering
 * saving, navigation, editing, deleting, search and the blank SIM No check, plus two direct calls
 * into ELVAROWindowsDAL. Controls are found by name at any depth of the form's control tree and
 * driven by setting their text or clicking their buttons. Message boxes are captured by the
 * Dialogs scope; tests that delete or save pass DialogResult.Yes as the answer. One test opens the
 * form from the main window's menu, logging in through StartupTests.TryLogin from a timer.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace OBSAVEX.Tests
{
    /// <summary>View > SIM Master: the form on the data-entry template, with one gateway in the database.</summary>
    public class SimMasterTests
    {
        readonly ELVAROSqlServerDAL dal = new ELVAROSqlServerDAL();

        public SimMasterTests()
        {
            TestDb.Fresh();
            Program.No_of_Register_port = 4;
            dal.RunSqlCommand("INSERT INTO GSM_GATEWAY_MASTER (GATEWAY_NAME, GATEWAY_IP, GATEWAY_PORT, GSM_User_Id, GSM_PASS, NO_Of_Retry, GENERATE_LOG, TOTAL_SIM, Active_Gateway) VALUES ('GW1', '127.0.0.1', 5038, 'admin', 'admin', 1, 0, 4, 1)");
        }

        /// <summary>
        /// Returns the first control with that name at any depth, cast to T; throws if there is
        /// none or it has another type.
        /// </summary>
        static T C<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        static void Click(Form f, string button)
        {
            C<Button>(f, button).PerformClick();
        }

        /// <summary>
        /// Fills in one SIM record; index 1 of the gateway list is the entry AssertShown later
        /// expects to read GW1.
        /// </summary>
        static void Enter(Form f, string simNo, string serialNo, string desc, string autoReply)
        {
            C<ELVAROTextBox>(f, "SIM_No").Text = simNo;
            C<ComboBox>(f, "GATEWAY_ID").SelectedIndex = 1;
            C<ELVAROTextBox>(f, "Serial_No").Text = serialNo;
            C<ELVAROTextBox>(f, "SIM_DESC").Text = desc;
            C<ELVAROTextBox>(f, "Auto_Reply_SMS").Text = autoReply;
        }

        /// <summary>
        /// The serial number is not checked; the gateway combo must show the gateway's name, not
        /// its id.
        /// </summary>
        static void AssertShown(Form f, string simNo, string desc, string autoReply)
        {
            Assert.Equal(simNo, C<ELVAROTextBox>(f, "SIM_No").Text);
            Assert.Equal("GW1", C<ComboBox>(f, "GATEWAY_ID").Text);
            Assert.Equal(desc, C<ELVAROTextBox>(f, "SIM_DESC").Text);
            Assert.Equal(autoReply, C<ELVAROTextBox>(f, "Auto_Reply_SMS").Text);
        }

        [Fact]
        public void SavesTwoSimsWalksThemEditsAndDeletes()
        {
            using (var d = new Dialogs(DialogResult.Yes))
            using (var f = new GSM_SIM_MASTER())
            {
                f.Show();
                // The form must put focus on SIM No when it opens.
                Assert.Same(C<ELVAROTextBox>(f, "SIM_No"), f.ActiveControl);
                Enter(f, "1", "1", "11", "Thnks");
                // An 'a' typed between "Th" and "nks" of the multiline reply (0x102: WM_CHAR).
                ELVAROTextBox reply = C<ELVAROTextBox>(f, "Auto_Reply_SMS");
                // The caret goes after the second character, so the typed key lands in the middle
                // of the text.
                reply.Select(2, 0);
                Message key = Message.Create(reply.Handle, 0x102, (IntPtr)'a', IntPtr.Zero);
                // WndProc is protected, so it is called by reflection to deliver the key the way a
                // real keystroke reaches the control.
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(reply, new object[] { key });
                Assert.Equal("Thanks", reply.Text);
                Click(f, "btnSave");
                Enter(f, "2", "2", "12", "");
                Click(f, "btnSave");
                // Each save shows one confirmation and writes one user-log row.
                Assert.Equal(2, d.Texts.FindAll(t => t == "Record saved successfully.").Count);
                Assert.Equal(2, dal.GetInteger("SELECT COUNT(*) FROM GSM_SIM_MASTER"));
                Assert.Equal(2, dal.GetInteger("SELECT COUNT(*) FROM User_Log"));

                // Cancel leaves entry mode, so the navigation buttons then move through stored
                // records.
                Click(f, "btnCancel");
                Click(f, "btnFirst");
                AssertShown(f, "1", "11", "Thanks");
                Click(f, "btnNext");
                AssertShown(f, "2", "12", "");
                Click(f, "btnPrevious");
                AssertShown(f, "1", "11", "Thanks");

                Click(f, "btnEdit");
                C<ELVAROTextBox>(f, "SIM_DESC").Text = "21";
                // Edit followed by Save updates the record both on screen and in the table.
                Click(f, "btnSave");
                AssertShown(f, "1", "21", "Thanks");
                Assert.Equal("21", dal.GetString("SELECT SIM_DESC FROM GSM_SIM_MASTER WHERE SIM_No = 1"));

                // The Yes answer confirms the delete, and the form then shows the next record, SIM
                // 2.
                Click(f, "btnDelete");
                Assert.Contains("Are you sure you want to delete this record?", d.Texts);
                Assert.Equal(0, dal.GetInteger("SELECT COUNT(*) FROM GSM_SIM_MASTER WHERE SIM_No = 1"));
                AssertShown(f, "2", "12", "");
            }
        }

        [Fact]
        public void OpensFromTheMenuQuietlyAndTabbingOutOfABlankSimNoIsTold()
        {
            // Showing the main form while not logged in brings up a Login form; the timer logs in
            // through it once it is visible.
            Program.isLogin = false;
            using (var login = new Timer { Interval = 50 })
            using (var d = new Dialogs())
            using (var mdi = new MDIForm())
            {
                login.Tick += delegate
                {
                    foreach (Form x in Application.OpenForms)
                        if (x is Login && x.Visible) { StartupTests.TryLogin((Login)x, "admin", "admin"); return; }
                };
                login.Start();
                mdi.Show();
                // The menu item is used twice, to check that opening the form again shows no
                // message and puts focus on SIM No again.
                for (int i = 0; i < 2; i++)
                {
                    typeof(MDIForm).GetMethod("sIMMasterToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mdi, new object[] { null, EventArgs.Empty });
                    Application.DoEvents();
                    Form f = Array.Find(mdi.MdiChildren, c => c is GSM_SIM_MASTER);
                    Assert.Empty(d.Texts);
                    Assert.Same(C<ELVAROTextBox>(f, "SIM_No"), f.ActiveControl);
                    if (i == 1)
                    {
                        // A Tab key as the message loop hands it to the focused control (0x100: WM_KEYDOWN).
                        Message tab = Message.Create(f.ActiveControl.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);
                        // Tab is handled in PreProcessMessage, so leaving a blank SIM No must show
                        // the message and keep focus there.
                        f.ActiveControl.PreProcessMessage(ref tab);
                        Assert.Equal(new[] { "SIM No can not be left blank." }, d.Texts);
                        Assert.Same(C<ELVAROTextBox>(f, "SIM_No"), f.ActiveControl);
                    }
                    f.Close();
                }
            }
        }

        [Fact]
        public void WindowsDalSkipsUnboundLabelsAndTakesAnUnselectedComboAsBlank()
        {
            using (var f = new GSM_SIM_MASTER())
            {
                f.Show();
                // A label with text but no data binding must come through DisplayData unchanged.
                var label = new ELVAROLabelType2 { Text = "SIM No" };
                f.Controls.Add(label);
                var dt = new System.Data.DataTable();
                dt.Rows.Add();
                ZallaRio.ELVAROWindowsDAL.DisplayData(false, f, dt);
                Assert.Equal("SIM No", label.Text);
                // A numeric combo with nothing selected goes into the insert as an empty quoted
                // value, and the expected query holds only that column.
                f.Controls.Add(new ELVAROComboBox { zDataValueMember = "GATEWAY_ID", zDataValueMemberType = "N", zValueMember = "GATEWAY_ID" });
                Assert.Equal("INSERT INTO GSM_SIM_MASTER ([GATEWAY_ID]) Values('')", ZallaRio.ELVAROWindowsDAL.GetSQLQuery(false, f, null));
            }
        }

        [Fact]
        public void RefusesABlankSimNo()
        {
            using (var d = new Dialogs(DialogResult.Yes))
            using (var f = new GSM_SIM_MASTER())
            {
                f.Show();
                // Every field but the serial number is left blank.
                Enter(f, "", "1", "", "");
                Click(f, "btnSave");
                Assert.Contains("SIM No can not be left blank.", d.Texts);
                Assert.Equal(0, dal.GetInteger("SELECT COUNT(*) FROM GSM_SIM_MASTER"));
            }
        }

        [Fact]
        public void FindShowsEachMatchInTurn()
        {
            // Two auto replies contain 'thanks' in different case, and one does not.
            dal.RunSqlCommand("INSERT INTO GSM_SIM_MASTER (SIM_No, GATEWAY_ID, Serial_No, SIM_DESC, Auto_Reply_SMS, SMS_API) VALUES (1, 1, 1, '', 'Thanks a lot', ''), (2, 1, 2, '', 'No', ''), (3, 1, 3, '', 'thanks', '')");
            using (var d = new Dialogs(DialogResult.Yes))
            using (var f = new GSM_SIM_MASTER())
            {
                f.Show();
                Click(f, "btnSearch");
                ComboBox searchIn = C<ComboBox>(f, "Search_In");
                searchIn.SelectedIndex = searchIn.FindStringExact("Auto Reply SMS");
                C<ComboBox>(f, "Search_Condition").Text = "LIKE";
                // Upper-case search text must find both 'Thanks a lot' and 'thanks', so LIKE
                // matches here regardless of case, and SIM 2 is passed over.
                C<ELVAROTextBox>(f, "Search_For").Text = "THANKS";
                Click(f, "btnFind");
                AssertShown(f, "1", "", "Thanks a lot");
                Click(f, "btnFindNext");
                AssertShown(f, "3", "", "thanks");
                // Cancelling the search brings back the command buttons in place of the search
                // panel.
                Click(f, "btnFindCancel");
                Assert.True(C<Panel>(f, "pnlCmdButtons").Visible);
                Assert.False(C<Panel>(f, "pnlSearch").Visible);
            }
        }
    }
}
