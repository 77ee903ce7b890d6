/*
 * Runs the SMS server code end to end against a separate gateway process that each test starts
 * afresh, and checks login, connection pings, received messages, SIM status replies and timed
 * sending. The constructor resets the database and the static tables and lists on Program and
 * MDIForm that all server threads share. It then picks a free loopback port, starts the gateway on
 * it and waits for its start line; Dispose aborts the server's threads and kills the gateway.
 * Tests type lines into the gateway's standard input to make it deliver messages, and read its
 * standard output through Out to see what the server sent. Until polls a condition while pumping
 * the WinForms message loop, so that forms and timers update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OBSAVEX.Master;
using Xunit;

namespace OBSAVEX.Tests
{
    /// <summary>The SMS server against the gateway stand-in (stubs/GsmGateway).</summary>
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// Used by the tests to seed and query the database directly, apart from what the server
        /// code writes.
        /// </summary>
        readonly ELVAROSqlServerDAL dal = new ELVAROSqlServerDAL();
        /// <summary>
        /// Every line the gateway prints, appended from the process's output-reading thread; the
        /// list is guarded by locking on itself, both here and in Out.
        /// </summary>
        readonly List<string> gatewayOut = new List<string>();
        readonly Process gateway;
        readonly int port;

        public ServerTests()
        {
            TestDb.Fresh();
            dal.GetInteger("SELECT COUNT(*) FROM GSM_Incomming"); // the database is made here, not by two threads at once
            // These statics live for the whole test process, so the registered port count and all
            // gateway, manager and connection-check collections are emptied before each test.
            Program.No_of_Register_port = 0;
            MDIForm.lstConnectToMultipleGateWay.Clear(); MDIForm.htGateWay.Clear(); MDIForm.htAsteriskManager.Clear();
            MDIForm.htCheckConnection.Clear(); MDIForm.checkConnectionThreadList.Clear();
            // The shared tables as Program.Main lays them out.
            Program.dtIncomming = Table("SIM_No", "Sender_Mobile_No", "Receive_Time", "SMS_Content", "SMS_ID", "GateWay");
            // Table makes every column a string, so the integer id is added separately.
            Program.dtOutgoing = Table("Mobile_No", "SIM_No", "Send_Time", "SMS_Content", "Status", "GateWay");
            Program.dtOutgoing.Columns.Add("GSM_Outgoing_Id", typeof(int));
            // SIM status also needs integer serial and SIM numbers, plus an Image column for the
            // signal icon that the SIM Status test checks is filled.
            Program.dtSIMStatus = Table("SIM_DESC", "Status", "GateWay");
            Program.dtSIMStatus.Columns.Add("Serial_No", typeof(int)); Program.dtSIMStatus.Columns.Add("SIM_NO", typeof(int));
            Program.dtSIMStatus.Columns.Add("Signal", typeof(Image));

            // Binding to port 0 lets the system choose a free port; the listener is stopped at
            // once so the gateway can bind that port itself.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start(); port = ((IPEndPoint)free.LocalEndpoint).Port; free.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GsmGateway.exe");
            // The gateway gets the port, user, secret and a SIM count of 2, which CheckNoOfPort
            // later reads back; stdin and stdout are redirected so tests can type messages and
            // read what it reports.
            gateway = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " admin secret 2") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true } };
            // e.Data is null when the stream closes; storing an empty string keeps Out from
            // calling Contains on null.
            gateway.OutputDataReceived += (s, e) => { lock (gatewayOut) gatewayOut.Add(e.Data ?? ""); };
            gateway.Start(); gateway.BeginOutputReadLine();
            // No connection is tried until the gateway has printed its start line.
            Until(() => Out("GSM gateway stand-in on"), "stand-in started");
        }

        public void Dispose()
        {
            // Without this, server reader threads would keep running into the next test and touch
            // its fresh tables.
            foreach (Thread t in MDIForm.threadList) t.Abort();
            MDIForm.threadList.Clear();
            // A connection check left waiting for a ping would tell the next test's status list
            // that the gateway, killed below, is disconnected.
            foreach (Thread t in MDIForm.checkConnectionThreadList) { t.Abort(); t.Join(); }
            gateway.Kill();
        }

        /// <summary>
        /// Builds a table whose columns, in the given order, are all of type string.
        /// </summary>
        static DataTable Table(params string[] columns)
        {
            DataTable t = new DataTable();
            foreach (string c in columns) t.Columns.Add(c, typeof(string));
            return t;
        }

        /// <summary>
        /// True once any printed line contains the text; matching is by substring, so the text may
        /// be just part of a longer line.
        /// </summary>
        bool Out(string text) { lock (gatewayOut) return gatewayOut.Any(l => l.Contains(text)); }

        /// <summary>
        /// Checks done every 50 ms and pumps the message loop in between, so that timers and form
        /// updates run; fails the test after 30 seconds, naming what was awaited.
        /// </summary>
        static void Until(Func<bool> done, string what)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.Elapsed.TotalSeconds < 30, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        MDIForm.ConnectToMultipleGateWay Connect(string secret, bool log, out string str)
        {
            var gw = new MDIForm.ConnectToMultipleGateWay("127.0.0.1", "GW1", port, "admin", secret, log, 3, 2, 1, 1, 2);
            // ApplyGSMSeeting must succeed before ConnectToGSMGateway is called; str receives the
            // login reply text.
            Assert.True(gw.ApplyGSMSeeting());
            gw.ConnectToGSMGateway(out str);
            return gw;
        }

        void AddGatewayAndSims()
        {
            // Adds gateway GW1 on the test port with two SIMs, then SIMs 1 and 2 on it; only SIM 1
            // has an auto-reply text, so only its senders get a reply queued.
            dal.RunSqlCommand("INSERT INTO GSM_GATEWAY_MASTER (GATEWAY_NAME,GATEWAY_IP,GATEWAY_PORT,GSM_User_Id,GSM_PASS,NO_Of_Retry,GENERATE_LOG,TOTAL_SIM,Active_Gateway) VALUES ('GW1','127.0.0.1'," + port + ",'admin','secret',3,0,2,1)");
            dal.RunSqlCommand("INSERT INTO GSM_SIM_MASTER (SIM_No,GATEWAY_ID,Serial_No,SIM_DESC,Auto_Reply_SMS) VALUES (1,1,1,'SIM one','Thanks'),(2,1,2,'SIM two','')");
        }

        /// <summary>
        /// In these tests a line gives the SIM number, the sender and the text, with '|' between
        /// the parts of a multipart message.
        /// </summary>
        void Type(string line) { gateway.StandardInput.WriteLine(line); }

        [Fact]
        public void LogsInWrongSecretFailsReaderTakesPingsAfterIdleStatusAndLog()
        {
            // Only what is appended after the length recorded here is checked, so lines from
            // earlier runs on the same day don't count.
            string log = Application.StartupPath + "\\Log-" + DateTime.Now.ToString("dd-MM-yyyy") + "127.0.0.1.txt";
            long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;
            using (ConnectToGateway status = new ConnectToGateway())
            {
                // The status window must be open to receive the ping lines checked below.
                status.Show();
                string str;
                MDIForm.ConnectToMultipleGateWay gw = Connect("secret", true, out str);
                Assert.Contains("Authentication accepted :127.0.0.1:" + port, str);
                // A wrong secret: the reply is read until the receive times out (10 s), which
                // leaves the reader above idle that long.
                AsteriskManager wrong = new AsteriskManager();
                Assert.True(wrong.ConnectToServer("127.0.0.1", port.ToString(), out str));
                Assert.True(wrong.ConnectToServer("127.0.0.1", port.ToString(), out str)); // reuses the connected socket
                Assert.False(wrong.AuthenticateLogin("admin", "wrong", out str));
                // Each check must still find the gateway working, even though the reader sat idle
                // through the failed login.
                for (int i = 0; i < 3; i++)
                {
                    gw.CheckConnectionUsingThread();
                    Assert.True(gw.IsWorking);
                }
                // A second port count reads the same; a send on a socket that can't send is told.
                AsteriskManager ports = new AsteriskManager("127.0.0.1", port.ToString(), "admin", "secret", out str);
                Assert.Equal(2, ports.CheckNoOfPort());
                Assert.Equal(2, ports.CheckNoOfPort());
                // Once sending is shut down on the socket, SendSMS must report failure by
                // returning false.
                ports.AsteriskClientSocket.Shutdown(SocketShutdown.Send);
                Assert.False(ports.SendSMS("Hi", "9876543210", 2, "1"));
                ListBox lines = status.Controls.OfType<ListBox>().Single();
                // Ping lines reach the status window asynchronously, so this waits until at least
                // three success lines are there.
                Until(() => lines.Items.Cast<string>().Count(l => l.Contains("Response Success :127.0.0.1")) >= 3, "ping lines in the status window");
                // A disconnect line here would mean a check gave up while the reader was idle.
                Assert.DoesNotContain(lines.Items.Cast<string>(), l => l.Contains("disconnected"));
                string logged;
                using (FileStream f = File.OpenRead(log)) { f.Seek(logStart, SeekOrigin.Begin); logged = new StreamReader(f).ReadToEnd(); }
                Assert.Contains("Authentication accepted :127.0.0.1:" + port, logged);
                Assert.Contains("Response Success :127.0.0.1", logged);
            }
        }

        [Fact]
        public void ReceivedSmsStoredPartsJoinedAutoReplyQueuedOncePerMessageInboxShowsThem()
        {
            AddGatewayAndSims();
            using (IncommingMsgForm inbox = new IncommingMsgForm())
            {
                inbox.Show();
                string str;
                Connect("secret", false, out str);
                // Messages on SIM 1 and SIM 2; the second one has two parts, which must be stored
                // joined by a space.
                Type("1 +4411 Hello there");
                Type("1 +4422 Part ID one|part two");
                Type("2 +4433 No reply");
                // Waiting only for the last message relies on the three being stored in the order
                // they were typed.
                Until(() => dal.GetInteger("SELECT COUNT(*) FROM GSM_Incomming WHERE Sender_Mobile_No='+4433'") == 1, "the third message");
                DataTable dt = dal.GetDataTable("SELECT SIM_No,Sender_Mobile_No,SMS_Content,Gateway_ID FROM GSM_Incomming ORDER BY GSM_Incomming_ID");
                // Each row is flattened to SIM, sender, joined text and gateway id 1, the id of
                // the only gateway row.
                Assert.Equal(new[] { "1 +4411 Hello there 1", "1 +4422 Part ID one part two 1", "2 +4433 No reply 1" },
                    dt.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
                // The shared incoming table gets the same texts, and these are what the Inbox grid
                // shows.
                Assert.Equal(new[] { "Hello there", "Part ID one part two", "No reply" }, Program.dtIncomming.Rows.Cast<DataRow>().Select(r => (string)r["SMS_Content"]));
                DataGridView grid = inbox.Controls.OfType<DataGridView>().Single();
                Until(() => grid.Rows.Count == 3, "three rows in the Inbox");
                using (Dialogs d = new Dialogs())
                {
                    // The private handler is called for row 1, the two-part message; the Dialogs
                    // scope captures the box it shows.
                    typeof(IncommingMsgForm).GetMethod("dataGridView1_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(inbox, new object[] { grid, new DataGridViewCellEventArgs(3, 1) });
                    Assert.Equal(new[] { "SMS Time:" + Program.dtIncomming.Rows[1]["Receive_Time"] + Environment.NewLine + "Phone No:+4422" + Environment.NewLine + "Message :Part ID one part two" }, d.Texts);
                }
                dt = dal.GetDataTable("SELECT Mobile_No,SIM_No,SMS_Content,Status,No_of_Retry,Queue_Status FROM GSM_outgoing ORDER BY GSM_Outgoing_Id");
                // Only SIM 1 has an auto-reply, so one reply is queued for each of its two
                // senders, both unsent with no retries; the two-part message still gets just one.
                Assert.Equal(new[] { "+4411 1 Thanks False 0 0", "+4422 1 Thanks False 0 0" }, dt.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));

                // Nine parts of a thousand characters arrive over several reads, one part split between two.
                string[] parts = Enumerable.Range(0, 9).Select(p => new string((char)('a' + p), 1000)).ToArray();
                Type("2 +4477 " + string.Join("|", parts));
                // Nine parts of 1000 characters each, 'a' through 'i', must be stored as a single
                // text of 9000 + 8 spaces = 9008 characters.
                Until(() => dal.GetString("SELECT SMS_Content FROM GSM_Incomming WHERE Sender_Mobile_No='+4477'") == string.Join(" ", parts), "all parts of the long message");
            }
        }

        [Fact]
        public void SimStatusRepliesInDemoTableAddPortsAndKeepTheReaderRunning()
        {
            string str;
            MDIForm.ConnectToMultipleGateWay gw = Connect("secret", false, out str);
            // This second gateway is created but never connected; the form below must still list
            // only GW1's two ports.
            new MDIForm.ConnectToMultipleGateWay("127.0.0.2", "GW2", port, "admin", "secret", false, 3, 1, 2, 3, 3); // a gateway with its own SIM count
            using (SIM_Status form = new SIM_Status())
            {
                form.Show();
                // The check made after the form opens brings in the status replies that fill the
                // grid.
                gw.CheckConnectionUsingThread();
                DataGridView grid = form.Controls.OfType<DataGridView>().Single();
                Until(() => grid.Rows.Count == 2, "both ports in SIM Status");
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // The gateway reports every port as not registered, yet each row still gets a
                    // signal image.
                    Assert.Equal("Not Register", row.Cells["Status"].Value);
                    Assert.Equal("GW1", row.Cells["GateWay"].Value);
                    Assert.IsAssignableFrom<Image>(row.Cells["Signal"].Value);
                }
            }
            // A message typed after the status replies must still be stored, which shows the
            // reader kept parsing.
            Type("2 +4433 Still read");
            Until(() => dal.GetInteger("SELECT COUNT(*) FROM GSM_Incomming") == 1, "a message after the status replies");
        }

        [Fact]
        public void TimerSendsOnlyRegisteredPortsDeliveryRecordedAutoReplySent()
        {
            AddGatewayAndSims();
            // As MDIForm_Load loads the SIMs of a registered program.
            Program.dtSIMStatus = dal.GetDataTable("SELECT Serial_No,SIM_NO,''Status,GateWay_NAME GateWay,SIM_DESC FROM GSM_SIM_MASTER JOIN GSM_GATEWAY_MASTER ON GSM_SIM_MASTER.GATEWAY_ID=GSM_GATEWAY_MASTER.GATEWAY_ID WHERE Active_Gateway=1 AND SERIAL_NO<=2");
            // The query has no Signal column, so one is added for the icon that the tick sets.
            Program.dtSIMStatus.Columns.Add("Signal", typeof(Image));
            // The queued text contains double quotes, which must reach the gateway exactly as
            // stored.
            dal.RunSqlCommand("INSERT INTO GSM_outgoing (Mobile_No,SIM_No,Send_Time,SMS_Content,Status,No_of_Retry,Queue_Status) VALUES ('+4455',1,GETDATE(),'Hi \"there\"',0,0,0)");
            using (MDIForm mdi = new MDIForm())
            {
                // timer1_Tick is private, so it is invoked by reflection; each call is one tick.
                Action call = () => typeof(MDIForm).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mdi, new object[] { null, EventArgs.Empty });
                typeof(MDIForm).GetMethod("toolStripSendReceive_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mdi, new object[] { null, EventArgs.Empty });
                call();
                // The first tick only brings both SIMs up with a signal icon.
                Until(() => Program.dtSIMStatus.Select("Status LIKE '%Up%' AND Signal IS NOT NULL").Length == 2, "both SIMs up");
                // With no registered ports, the tick sends nothing and the Outbox table stays
                // empty.
                call();
                Assert.False(Out("SMS out"));
                Assert.Equal(0, Program.dtOutgoing.Rows.Count);

                // Registering two ports lets the next tick send the queued message.
                Program.No_of_Register_port = 2;
                call();
                Until(() => Out("SMS out: id 1, span 2 (port 1), to +4455: \"Hi \"there\"\""), "the message sent");
                // A sent message ends with status 1, out of the queue, with one try counted.
                Until(() => dal.GetInteger("SELECT COUNT(*) FROM GSM_outgoing WHERE Status=1 AND Queue_Status=0 AND No_of_Retry=1") == 1, "the delivery recorded");
                Until(() => Program.dtOutgoing.Rows[0]["Status"].ToString() == "Yes", "delivered in the Outbox");

                // A message to SIM 1 queues its auto reply, and the next tick sends it.
                Type("1 +4466 Hello");
                Until(() => dal.GetInteger("SELECT COUNT(*) FROM GSM_outgoing") == 2, "the auto reply queued");
                call();
                Until(() => Out("SMS out: id 2, span 2 (port 1), to +4466: \"Thanks\""), "the auto reply sent");
            }
        }
    }
}
