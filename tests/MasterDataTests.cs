/*
 * Drives the gateway, group and address-book forms as a user would: it sets controls found by
 * name, presses the form's commands, and then checks both the fields shown and the rows in the
 * database. The Texts held by the Dialogs object in each using block are compared with the
 * messages each form is expected to show, in order.
 */
using System.Windows.Forms;
using OBSAVEX.Master;
using Xunit;

namespace OBSAVEX.Tests
{
    public class MasterDataTests
    {
        /// <summary>
        /// With searchAllChildren true, Find looks through nested containers. Indexing [0] throws
        /// IndexOutOfRangeException when no control has the name, so a renamed control fails the
        /// test here.
        /// </summary>
        static void Set(Form form, string name, string text)
        {
            form.Controls.Find(name, true)[0].Text = text;
        }

        static string Get(Form form, string name)
        {
            return form.Controls.Find(name, true)[0].Text;
        }

        /// <summary>
        /// A new ELVAROSqlServerDAL is made for each call, so the count reads the database as the
        /// form left it.
        /// </summary>
        static int Count(string sql)
        {
            return new ELVAROSqlServerDAL().GetInteger(sql);
        }

        [Fact]
        public void GatewaySavedIsShownAndReadByTheServer()
        {
            TestDb.Fresh();
            // This flag is cleared first, so the later Assert.True shows that saving the gateway
            // is what set it.
            Program.IsGatewayChange = false;
            using (var d = new Dialogs())
            using (var form = new GSM_GATEWAY_MASTER())
            {
                // Show makes the form raise its Load event before any field is set.
                form.Show();
                Set(form, "GATEWAY_NAME", "GW1");
                Set(form, "GATEWAY_IP", "127.0.0.1");
                Set(form, "GATEWAY_PORT", "5038");
                Set(form, "NO_Of_Retry", "3");
                Set(form, "TOTAL_SIM", "4");
                ((CheckBox)form.Controls.Find("Active_Gateway", true)[0]).Checked = true;
                form.ButtonCommand("Save");
                form.ButtonCommand("Last");

                Assert.Contains("Record saved successfully.", d.Texts);
                Assert.True(Program.IsGatewayChange);
                Assert.Equal("GW1", Get(form, "GATEWAY_NAME"));
                Assert.Equal("5038", Get(form, "GATEWAY_PORT"));
                Assert.True(((CheckBox)form.Controls.Find("Active_Gateway", true)[0]).Checked);
                // Start Server reads the active gateways this way.
                Assert.Equal(1, Count("SELECT COUNT(*) FROM GSM_GATEWAY_MASTER WHERE Active_Gateway=1 AND NO_Of_Retry=3 AND TOTAL_SIM=4"));
            }
        }

        [Fact]
        public void GatewayWithBlankIPIsNotSaved()
        {
            TestDb.Fresh();
            using (var d = new Dialogs())
            using (var form = new GSM_GATEWAY_MASTER())
            {
                form.Show();
                Set(form, "GATEWAY_NAME", "GW1");
                Set(form, "GATEWAY_PORT", "5038");
                form.ButtonCommand("Save");

                // Comparing against a one-element array checks that the blank-IP message is the
                // only text shown. The count of 0 checks that nothing reached the table.
                Assert.Equal(new[] { "Gateway IP can not be left blank." }, d.Texts);
                Assert.Equal(0, Count("SELECT COUNT(*) FROM GSM_GATEWAY_MASTER"));
            }
        }

        [Fact]
        public void GroupSavedIsShown()
        {
            TestDb.Fresh();
            using (var d = new Dialogs())
            using (var form = new Groups())
            {
                form.Show();
                Set(form, "Group_Name", "Friends");
                form.ButtonCommand("Save");
                form.ButtonCommand("First");

                Assert.Contains("Record saved successfully.", d.Texts);
                Assert.Equal("Friends", Get(form, "Group_Name"));
            }
        }

        [Fact]
        public void RepeatedGroupNameIsRefusedButTheGroupItselfSavesAgain()
        {
            TestDb.Fresh();
            using (var d = new Dialogs())
            using (var form = new Groups())
            {
                form.Show();
                Set(form, "Group_Name", "Friends");
                form.ButtonCommand("Save");
                Set(form, "Group_Name", "Friends");
                form.ButtonCommand("Save");
                // The same name given twice must produce the duplicate message and leave a single
                // row.
                Assert.Equal(new[] { "Record saved successfully.", "Group Name already exists." }, d.Texts);
                Assert.Equal(1, Count("SELECT COUNT(*) FROM GSM_USER_Group_Master"));

                // Editing the saved group and saving it unchanged must still succeed, so the
                // duplicate check has to pass over the group's own row. d.Texts[2] is that third
                // message.
                form.ButtonCommand("First");
                form.ButtonCommand("Edit");
                form.ButtonCommand("Save");
                Assert.Equal("Record saved successfully.", d.Texts[2]);
            }
        }

        [Fact]
        public void ContactSavedIsShownInItsGroup()
        {
            TestDb.Fresh();
            // The later count looks for Group_id=1, so this row is expected to get key 1.
            new ELVAROSqlServerDAL().RunSqlCommand("INSERT INTO GSM_USER_Group_Master (Group_Name) VALUES ('Friends')");
            using (var d = new Dialogs())
            using (var form = new Address_Book())
            {
                form.Show();
                Set(form, "Contact_Name", "Ravi");
                Set(form, "Mobile_1", "9876543210");
                ((ComboBox)form.Controls.Find("Group_id", true)[0]).SelectedIndex = 1;
                form.ButtonCommand("Save");
                form.ButtonCommand("First");

                Assert.Contains("Record saved successfully.", d.Texts);
                Assert.Equal("Ravi", Get(form, "Contact_Name"));
                Assert.Equal("9876543210", Get(form, "Mobile_1"));
                Assert.Equal("Friends", Get(form, "Group_id"));
                // ComposeSMS sends to a group's numbers this way.
                Assert.Equal(1, Count("SELECT COUNT(*) FROM GSM_Address_Book WHERE Group_id=1 AND Mobile_1 IS NOT NULL AND Mobile_1!=''"));
            }
        }

        [Fact]
        public void ContactWithBadMobileNumberIsNotSaved()
        {
            TestDb.Fresh();
            using (var d = new Dialogs())
            using (var form = new Address_Book())
            {
                form.Show();
                Set(form, "Contact_Name", "Ravi");
                Set(form, "Mobile_1", "12345");
                form.ButtonCommand("Save");

                // A five-digit number must be refused with this single message, and no row may be
                // written.
                Assert.Equal(new[] { "Invalid Mobile No." }, d.Texts);
                Assert.Equal(0, Count("SELECT COUNT(*) FROM GSM_Address_Book"));
            }
        }
    }
}
