/*
 * Exercises sending and reporting end to end: composing SMS into the outgoing queue, searching and
 * exporting received messages, calling each SIM's HTTP API for pending rows, and sending mail.
 * Private controls of the forms are reached by reflection through Get. The HTTP API and the SMTP
 * server are small local listeners on background threads, and the tests assert on what those
 * listeners received. Mail runs in a separate AppDomain so the program's own config file applies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.IO.Packaging;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using OBSAVEX.Master;
using Xunit;

namespace OBSAVEX.Tests
{
    public class MessagesTests
    {
        readonly ELVAROSqlServerDAL db = new ELVAROSqlServerDAL();

        static T Get<T>(object form, string name)
        {
            // GetField with NonPublic and Instance finds private fields declared on the form's own
            // class. For an unknown name it returns null, and GetValue then throws
            // NullReferenceException; a field of another type fails the cast.
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        void Gateway()
        {
            TestDb.Fresh();
            // The incoming and SIM rows inserted later refer to this gateway as Gateway_ID 1.
            db.RunSqlCommand("INSERT INTO GSM_GATEWAY_MASTER (GATEWAY_NAME,GATEWAY_IP,GATEWAY_PORT,GSM_User_Id,GSM_PASS,NO_Of_Retry,GENERATE_LOG,TOTAL_SIM,Active_Gateway) VALUES ('GW1','127.0.0.1',5038,'admin','admin',1,0,2,1)");
        }

        ComposeSMS Compose(string numbers)
        {
            Gateway();
            db.RunSqlCommand("INSERT INTO GSM_SIM_MASTER (SIM_No,GATEWAY_ID,Serial_No,SIM_DESC) VALUES (1,1,1,'a'); INSERT INTO GSM_SIM_MASTER (SIM_No,GATEWAY_ID,Serial_No,SIM_DESC) VALUES (2,1,2,'b')");
            Program.No_of_Register_port = 2;
            var f = new ComposeSMS();
            f.Show();
            Get<TextBox>(f, "Mobiles_Nos").Text = numbers;
            // Index 1 is chosen, and the queued rows are later expected on SIM_No 1.
            Get<ComboBox>(f, "ddlSIM_No").SelectedIndex = 1;
            Get<DateTimePicker>(f, "Shedule_Time").Value = new DateTime(2026, 12, 14, 21, 30, 0);
            Get<TextBox>(f, "sMessages").Text = "Hello";
            return f;
        }

        [Fact]
        public void ComposeQueuesEachNumberOnTheChosenSim()
        {
            // The empty entry between ;; must be skipped, so three numbers are queued and the
            // dialog reports 3.
            ComposeSMS f = Compose("9876543210;8765432109;;9765432108");
            Get<Button>(f, "button1").PerformClick(); // contacts, with an empty address book
            using (var d = new Dialogs())
            {
                Get<Button>(f, "btnSendToOutbox").PerformClick();
                Assert.Equal(new[] { "3 Messeges Sent." }, d.Texts);
            }
            DataTable dt = db.GetDataTable("SELECT Mobile_No,SIM_No,Send_Time,SMS_Content FROM GSM_outgoing ORDER BY Mobile_No");
            Assert.Equal(3, dt.Rows.Count);
            foreach (DataRow r in dt.Rows)
            {
                Assert.Equal(1, Convert.ToInt32(r["SIM_No"]));
                Assert.Equal(new DateTime(2026, 12, 14, 21, 30, 0), Convert.ToDateTime(r["Send_Time"]));
                Assert.Equal("Hello", r["SMS_Content"]);
            }
            // Sorted as text, 8765432109 comes before 9765432108 and 9876543210.
            Assert.Equal("8765432109", dt.Rows[0]["Mobile_No"]);

            // The same form is sent again with only the numbers changed, and the SIM choice must
            // still give SIM_No 1.
            Get<TextBox>(f, "Mobiles_Nos").Text = "7654321098";
            using (var d = new Dialogs())
                Get<Button>(f, "btnSendToOutbox").PerformClick();
            Assert.Equal(1, db.GetInteger("SELECT SIM_No FROM GSM_outgoing WHERE Mobile_No='7654321098'"));
            f.Close();
        }

        [Fact]
        public void ComposeWithARefusedNumberQueuesNone()
        {
            // One bad number stops the whole send: not even 9876543210 may be queued. The second
            // send shows that a lone short number is refused the same way.
            ComposeSMS f = Compose("9876543210;12345");
            using (var d = new Dialogs())
            {
                Get<Button>(f, "btnSendToOutbox").PerformClick();
                Assert.Equal(new[] { "This is not a Mobile No.(12345)" }, d.Texts);
            }
            Get<TextBox>(f, "Mobiles_Nos").Text = "98765";
            using (var d = new Dialogs())
            {
                Get<Button>(f, "btnSendToOutbox").PerformClick();
                Assert.Equal(new[] { "This is not a Mobile No.(98765)" }, d.Texts);
            }
            Assert.Equal(0, db.GetInteger("SELECT COUNT(*) FROM GSM_outgoing"));
            f.Close();
        }

        [Fact]
        public void ReportsSearchesIncomingByDateAndExportsTheGrid()
        {
            Gateway();
            // Literals are read month first, so '01/12/2026 09:15' becomes 2026-01-12 09:15:00.
            foreach (string row in new[] { "'9800000001','01/05/2026 10:00','early'", "'9800000002','01/12/2026 09:15','first'", "'9800000003','01/15/2026 18:00','second'", "'9800000005','01/20/2026 18:00','last day'", "'9800000004','01/25/2026 10:00','late'" })
                db.RunSqlCommand("INSERT INTO GSM_Incomming (SIM_No,Sender_Mobile_No,Receive_Time,SMS_Content,Gateway_ID) VALUES (1," + row + ",1)");
            var f = new Reports();
            f.Show();
            var grid = Get<DataGridView>(f, "dataGridView1");
            var from = Get<ELVARODateTimePicker>(f, "Date_From");
            // With zValue empty there is no From date, so the first search must stop with 'Date
            // Required!'.
            from.zValue = "";
            using (var d = new Dialogs())
            {
                Get<Button>(f, "btnSearch").PerformClick();
                Assert.Equal(new[] { "Date Required!" }, d.Texts);
            }
            // From 01/10 (month first) to 20/01 (day first) must return the 12th, 15th and 20th
            // but not the 5th or 25th. 'last day' at 18:00 on the 20th counts, so the search has
            // to cover the whole of the To day.
            from.MDYText = "01/10/2026";
            Get<ELVARODateTimePicker>(f, "Date_To").zValue = "20/01/2026"; // day/month/year, as the box shows it
            using (var d = new Dialogs())
            {
                Get<Button>(f, "btnSearch").PerformClick();
                Assert.Empty(d.Texts);
            }

            Assert.Equal(4, grid.Columns.Count);
            Assert.Equal(3, grid.Rows.Count);
            // Times are shown day first with seconds, as CONVERT styles 103 and 108 give them.
            Assert.Equal("12/01/2026 09:15:00", grid.Rows[0].Cells["Time"].Value);
            Assert.Equal("9800000002", grid.Rows[0].Cells["Phone_No"].Value);
            Assert.Equal("second", grid.Rows[1].Cells["Message"].Value);
            Assert.Equal("last day", grid.Rows[2].Cells["Message"].Value);

            // An .xlsx file is a zip package, so System.IO.Packaging opens it. Each header and
            // value must appear as element text, between > and <, in the first sheet's XML.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            ELVAROHelper.GridViewToExcel(grid, file);
            string sheet;
            using (Package p = Package.Open(file, FileMode.Open, FileAccess.Read))
            using (var reader = new StreamReader(p.GetPart(new Uri("/xl/worksheets/sheet1.xml", UriKind.Relative)).GetStream()))
                sheet = reader.ReadToEnd();
            File.Delete(file);
            foreach (string cell in new[] { "Serial No", "Time", "Phone No", "Message", "12/01/2026 09:15:00", "9800000002", "first", "second" })
                Assert.Contains(">" + cell + "<", sheet);

            // A grid with an empty cell exports too.
            var plain = new DataGridView { AllowUserToAddRows = false };
            // With AllowUserToAddRows false, the grid holds only this row, whose one cell is null.
            plain.Columns.Add("A", "A");
            plain.Rows.Add(new object[] { null });
            ELVAROHelper.GridViewToExcel(plain, file);
            Assert.True(File.Exists(file));
            File.Delete(file);

            // This row's Send_Time is also read month first, as the 20th, so it is the only
            // outgoing row in range; Single throws unless exactly one row is shown.
            db.RunSqlCommand("INSERT INTO GSM_outgoing (Mobile_No,SIM_No,Send_Time,SMS_Content,Status,No_of_Retry,Queue_Status) VALUES ('9800000006',1,'01/20/2026 18:00','sent last day',1,1,0)");
            Get<RadioButton>(f, "rbOutgoing").Checked = true;
            Get<Button>(f, "btnSearch").PerformClick();
            Assert.Equal("sent last day", grid.Rows.Cast<DataGridViewRow>().Single().Cells["Message"].Value);
            f.Close();
        }

        [Fact]
        public void CallApiSendsEachPendingMessageOnceAndStoresTheReply()
        {
            Gateway();
            // Binding to port 0 lets the system pick a free port. Stopping the listener releases
            // that port for the HttpListener.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // SIM 1's API points at the local listener, and SIM 2's at loopback port 1, where
            // nothing is expected to answer. Each incoming row belongs to one of these SIMs.
            db.RunSqlCommand("INSERT INTO GSM_SIM_MASTER (SIM_No,GATEWAY_ID,Serial_No,SIM_DESC,SMS_API) VALUES (1,1,1,'a','http://127.0.0.1:" + port + "/sms?PhoneNo=##PhoneNo##&Msg=##Msg##&Port=##PortNo##');"
                + "INSERT INTO GSM_SIM_MASTER (SIM_No,GATEWAY_ID,Serial_No,SIM_DESC,SMS_API) VALUES (2,1,2,'b','http://127.0.0.1:1/down?PhoneNo=##PhoneNo##');"
                + "INSERT INTO GSM_Incomming (SIM_No,Sender_Mobile_No,Receive_Time,SMS_Content,Gateway_ID) VALUES (1,'9800000001','01/05/2026 10:00','Hi & bye',1);"
                + "INSERT INTO GSM_Incomming (SIM_No,Sender_Mobile_No,Receive_Time,SMS_Content,Gateway_ID) VALUES (2,'9800000002','01/05/2026 10:00','lost',1)");

            // A local API that records the query it gets and answers "Received 1".
            var calls = new List<string>();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    // GetContext blocks until a request arrives. Once listener.Close runs it
                    // throws, the catch ends the thread, and the loop's last step closes each
                    // response. The 10 bytes written are exactly "Received 1".
                    for (HttpListenerContext c; (c = listener.GetContext()) != null; c.Response.Close())
                    {
                        lock (calls) calls.Add(c.Request.QueryString["PhoneNo"] + "|" + c.Request.QueryString["Msg"] + "|" + c.Request.QueryString["Port"]);
                        c.Response.OutputStream.Write(System.Text.Encoding.UTF8.GetBytes("Received 1"), 0, 10);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            try
            {
                // The second call must send nothing new, since calls may hold only one entry. 'Hi
                // & bye' arrives whole only if the message was URL-encoded, because a bare & would
                // split the query.
                new CallAPI().Call_API();
                new CallAPI().Call_API();
            }
            finally
            {
                listener.Close();
            }

            Assert.Equal(new[] { "9800000001|Hi & bye|1" }, calls);
            DataTable dt = db.GetDataTable("SELECT GSMAPIStatus FROM GSM_Incomming ORDER BY GSM_Incomming_ID");
            Assert.Equal("Received 1", dt.Rows[0][0]);
            // The row for the unreachable API must still get some status text.
            Assert.NotEqual("", dt.Rows[1][0].ToString());
            Assert.False(Program.IsCallingAPION);
        }

        [Fact]
        public void SendMailDeliversToTheConfiguredServer()
        {
            // Host and port come from the program's own mailSettings, so SendMail reaches the
            // listener started here.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string config = Path.Combine(bin, "OBSAVEX.exe.config");
            var xml = new XmlDocument();
            xml.Load(config);
            XmlElement network = (XmlElement)xml.SelectSingleNode("/configuration/system.net/mailSettings/smtp/network");
            var listener = new TcpListener(IPAddress.Parse(network.GetAttribute("host")), int.Parse(network.GetAttribute("port")));
            listener.Start();
            string received = "";
            // A local mail server that answers each command as SMTP expects and keeps what it gets.
            var server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream()))
                using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 test");
                    bool data = false;
                    // Lines are added to received after each pass, so the loop ends once QUIT has
                    // been stored or the stream closes. Inside DATA, lines get no reply until the
                    // lone "." line, which is answered with 250.
                    for (string line; !received.EndsWith("QUIT\n") && (line = reader.ReadLine()) != null; received += line + "\n")
                    {
                        if (data && line == ".") { data = false; writer.WriteLine("250 queued"); }
                        else if (!data) writer.WriteLine(line.StartsWith("DATA") ? "354 go" : line.StartsWith("QUIT") ? "221 bye" : "250 ok");
                        data = data || line.StartsWith("DATA");
                    }
                }
            }) { IsBackground = true };
            server.Start();

            // The program's code runs in a domain configured as the program is, by OBSAVEX.exe.config.
            AppDomain domain = AppDomain.CreateDomain("mail", null, new AppDomainSetup
            {
                ApplicationBase = bin,
                ConfigurationFile = config
            });
            try
            {
                // DoCallBack needs a static method with no captured state. The result comes back
                // through SetData and GetData, which carry the string across domains.
                domain.DoCallBack(SendInDomain);
                Assert.Equal("Mail Sent Sussecfully!!", domain.GetData("result"));
            }
            finally
            {
                AppDomain.Unload(domain);
                // The wait is capped at 10 seconds so a stalled server thread cannot hang the
                // test; the thread is a background thread in any case.
                server.Join(10000);
                listener.Stop();
            }
            Assert.Contains("RCPT TO:<to@example.com>", received);
            Assert.Contains("Subject: Report", received);
            Assert.Contains("All sent.", received);
        }

        static void SendInDomain()
        {
            AppDomain.CurrentDomain.SetData("result", new ELVAROHelper().SendMail("to@example.com", "from@example.com", "Report", "All sent."));
        }
    }
}
