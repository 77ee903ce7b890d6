/*
 * Drives SMS traffic through one or more GSM gateways from an MDI main window. Start Server reads
 * the active gateways from GSM_GATEWAY_MASTER and gives each one a ConnectToMultipleGateWay. Each
 * such object connects and logs in through its own ObjAsteriskManager, then starts a background
 * reader thread that parses gateway events into database writes and into the shared tables
 * Program.dtOutgoing, Program.dtIncomming and Program.dtSIMStatus. Every ten seconds timer1_Tick
 * re-checks each gateway on a separate thread, then takes up to 50 due GSM_OUTGOING rows and sends
 * each one through the gateway whose serial SIM range holds its SIM. The static lists and
 * hashtables, keyed by gateway IP or name, are shared between the UI thread and the gateway
 * threads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Management;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Threading;
using OBSAVEX.Master;
using System.Security.Permissions;
using OBSAVEX.Properties;
using System.Web;
using System.Text.RegularExpressions;
using System.Net;

namespace OBSAVEX
{
    public partial class MDIForm : Form
    {
        /// <summary>
        /// Data-access object used by the UI-thread handlers; each gateway object holds its own
        /// instance.
        /// </summary>
        private ELVAROSqlServerDAL ObjELVAROSqlServerDAL = new ELVAROSqlServerDAL();
        /// <summary>
        /// Maps each gateway IP to the first manager object registered for it in ApplyGSMSeeting.
        /// </summary>
        public static Hashtable htAsteriskManager = new Hashtable();
        /// <summary>
        /// Reader threads started by ConnectToGSMGateway, each named by its gateway's IP, which is
        /// how a reconnect finds and replaces the old one.
        /// </summary>
        public static List<Thread> threadList = new List<Thread>();
        /// <summary>
        /// Connection-check threads started by CheckGateway, also named by gateway IP; at most one
        /// per IP is kept here.
        /// </summary>
        public static List<Thread> checkConnectionThreadList = new List<Thread>();
        /// <summary>
        /// Every gateway started by toolStripSendReceive_Click, in GATEWAY_ID order, which is also
        /// the order of their serial SIM ranges.
        /// </summary>
        public static List<ConnectToMultipleGateWay> lstConnectToMultipleGateWay = new List<ConnectToMultipleGateWay>();
        /// <summary>
        /// Gateway IP to "Not Complete" while a check thread runs, or "Complete" once it has
        /// finished; the key alone blocks a second check for that IP.
        /// </summary>
        public static Hashtable htCheckConnection = new Hashtable();
        /// <summary>
        /// Gateway name to IP for every started gateway, so a second Start Server click skips
        /// gateways that are already running.
        /// </summary>
        public static Hashtable htGateWay = new Hashtable();
        
        /// <summary>
        /// The batch of due outgoing rows fetched by the latest timer1_Tick.
        /// </summary>
        DataTable dtSendSMS = new DataTable();
        /// <summary>
        /// SIMNO is the running total of SIMs over all started gateways, and so the top of the
        /// serial numbering; RandomNo picks a serial SIM when a row names none.
        /// </summary>
        int SIMNO = 0; Random RandomNo = new Random();
        /// <summary>
        /// Status of the SIM picked for the row being sent, read from Program.dtSIMStatus by serial
        /// number.
        /// </summary>
        string sSimStatus = "";
        public MDIForm()
        {
            this.InitializeComponent();

        }
        /// <summary>
        /// One gateway's connection, reader loop and event parser; it must be configured with
        /// ApplyGSMSeeting before any method that uses ObjAsteriskManager, which is null until
        /// then.
        /// </summary>
        public class ConnectToMultipleGateWay
        {
            AsteriskManager ObjAsteriskManager;
            public NetworkStream networkStreamer;
            public StreamReader _streamReader;
            public string GATEWAY_IP, GATEWAY_Name;
            int GATEWAY_PORT;
            string GSM_User, GSM_Password; 
            /// <summary>
            /// Folder that msg writes this gateway's daily log files into.
            /// </summary>
            string IndexFileName = Application.StartupPath;
            /// <summary>
            /// True while no event batch is being processed; GetData clears it around each
            /// ManuPulateData call.
            /// </summary>
            public bool ManupulateFlag = true;
            /// <summary>
            /// Receive buffer for the socket; one Receive takes at most 8192 bytes.
            /// </summary>
            public byte[] buffer = new byte[8192];
            public bool GenerateLogFlag = false;
            /// <summary>
            /// The most recent chunk read from the socket.
            /// </summary>
            public string readDataString = "";
            /// <summary>
            /// Received text not yet processed; it grows until a complete event block arrives and
            /// keeps any partial tail for the next read.
            /// </summary>
            public string GetDataString = "";
            /// <summary>
            /// No_Of_Retry is static, so every gateway sees the value set last by any constructor
            /// or ChangeGateWaySetting call.
            /// </summary>
            public static int No_Of_Retry = 0; ELVAROSqlServerDAL ObjELVAROSqlServerDAL = new ELVAROSqlServerDAL();
            int Total_SIM = 0;
            int Gateway_Id = 0;
            /// <summary>
            /// First and last serial SIM numbers of this gateway across all gateways; for example,
            /// with 8 SIMs on the first gateway and 4 on the second, the second gets 9 to 12.
            /// </summary>
            public int StartSimFrom = 0,EndSimTo = 0;
            /// <summary>
            /// IsWorking is set from the latest connect or login check; IsGatewayWorking follows
            /// the Active_Gateway flag from the database.
            /// </summary>
            public bool IsWorking = false;
            public bool IsGatewayWorking = true;
            /// <summary>
            /// Only stores the settings; nothing connects until ApplyGSMSeeting and then
            /// ConnectToGSMGateway are called.
            /// </summary>
            public ConnectToMultipleGateWay(string GATEWAYIP, string GateWayName, int GATEWAYPORT, string GSMUser, string GSMPassword, bool GenerateLog,int NoOfRetry,int TotalSIM, int GatewayID, int SimStart, int SimEnd)
            {
                No_Of_Retry = NoOfRetry;
                GATEWAY_IP = GATEWAYIP; GATEWAY_PORT = GATEWAYPORT; GSM_User = GSMUser; GSM_Password = GSMPassword;
                GenerateLogFlag = GenerateLog;
                Total_SIM = TotalSIM;
                Gateway_Id = GatewayID;
                GATEWAY_Name = GateWayName;
                StartSimFrom = SimStart;
                EndSimTo = SimEnd;
            }
            /// <summary>
            /// Applies edited gateway settings while running; IP, port and login stay as they were
            /// set at construction.
            /// </summary>
            public void ChangeGateWaySetting(bool GenerateLog, int NoOfRetry, int TotalSIM, bool Is_GatewayActive)
            {
                No_Of_Retry = NoOfRetry; IsGatewayWorking = Is_GatewayActive;
                GenerateLogFlag = GenerateLog;
                Total_SIM = TotalSIM;
            }
            /// <summary>
            /// Aborts the thread, waits until it has ended, then forces a garbage collection.
            /// </summary>
            [SecurityPermissionAttribute(SecurityAction.Demand, ControlThread = true)]
            public void KillThread(Thread MyThread)
            {
                MyThread.Abort();
                MyThread.Join();
                GC.Collect();
            }

            /// <summary>
            /// Runs on its own thread, started by CheckGateway; whatever happens it marks the IP
            /// "Complete" in htCheckConnection so that the next CheckGateway call can replace this
            /// thread.
            /// </summary>
            public void CheckConnectionUsingThread()
            {
                try
                {
                    string Str = "";
                    // A failed login check triggers a full reconnect, and IsWorking follows
                    // whether that reconnect's message reports an accepted login.
                    if (!ObjAsteriskManager.CheckAuthentication())
                    {
                        msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ": Please Check Gateway " + GATEWAY_Name + " ( " + GATEWAY_IP + " ) it is disconnected !!!!" + Environment.NewLine + " Try auto connecting..... ");
                        ConnectToGSMGateway(out Str);
                        if (Str.Contains("Authentication accepted"))
                            IsWorking = true;
                        else
                            IsWorking = false;
                    }
                    else
                    {
                        IsWorking = true;
                        msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ": Response Success :" + GATEWAY_IP);
                        if (Total_SIM > 0)
                        {
                            // Asks for the status of every SIM, passing 2 through Total_SIM+1 (for
                            // 4 SIMs: 2, 3, 4, 5), which is the same one-above numbering SensSMS
                            // takes; the replies come back as D-channel events to the reader
                            // thread.
                            for (int i = 1; i <= Total_SIM; i++)
                            {
                                ObjAsteriskManager.CheckSIMStatus(i + 1);
                            }
                        }
                    }
                    htCheckConnection[GATEWAY_IP] = "Complete";

                }
                catch (Exception e)
                {
                    msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ":" + e.Message + GATEWAY_IP);
                    htCheckConnection[GATEWAY_IP] = "Complete";
                }
            }

            /// <summary>
            /// Sends one SMS through this gateway's manager; SIMNO is the gateway-local SIM number
            /// plus one, which is why the log line shows SIMNO - 1.
            /// </summary>
            public bool SensSMS(string SMSContent, string MobileNo, int SIMNO, string GSMOUTGOINGID)
            {
                if (!ObjAsteriskManager.SendSMS(SMSContent, MobileNo, SIMNO, GSMOUTGOINGID))
                {
                    msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ": SEND SMS failed; GSM_OUTGOING_ID :" + GSMOUTGOINGID);
                    return false;
                }
                msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ": SEND SMS :" + SMSContent + ";Mobile No :" + MobileNo + "; SIM NO :" + (SIMNO - 1) + "; GSM_OUTGOING_ID :" + GSMOUTGOINGID);
                return true;
            }
            
            /// <summary>
            /// Connects to the gateway, replaces the gateway's reader thread and logs in; returns
            /// true only when the login is accepted, and str carries the last status line so
            /// callers can test it for "Authentication accepted".
            /// </summary>
            public bool ConnectToGSMGateway(out string str)
            {
                bool Flag = false;
                try
                {
                    string ResponseMsg = "";
                    // ResponseMsg is "Success" when the socket connects; any other text is treated
                    // as a failed connection.
                    ObjAsteriskManager.ConnectToServer(out ResponseMsg, GATEWAY_IP);
                    msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ": " + ResponseMsg + " :" + GATEWAY_IP + ":" + GATEWAY_PORT);
                    // Any reader thread still running for this IP is aborted and removed first, so
                    // each gateway keeps a single reader of its socket.
                    lock (MDIForm.threadList)
                    {
                        for (int j = 0; j < MDIForm.threadList.Count; j++)
                        {
                            Thread t = MDIForm.threadList[j];
                            if (t.Name == GATEWAY_IP)
                            {
                                t.Abort(); t.Join();
                                // j-- keeps the index on the element that slid into the removed
                                // slot.
                                MDIForm.threadList.RemoveAt(j--);
                                GC.Collect();
                            }
                        }
                    }
                    // The login is tried only on a connected socket, and each outcome is both
                    // logged and returned through str.
                    if (ResponseMsg == "Success")
                    {
                        str = "Time:" + DateTime.Now.ToString("HH:mm:ss") + ": Connected Successfully : " + GATEWAY_IP + ":" + GATEWAY_PORT;
                        msg(str);                      
                        if (ObjAsteriskManager.AuthenticateLogin(out ResponseMsg))
                        {
                            str = "Time:" + DateTime.Now.ToString("HH:mm:ss") + ": Authentication accepted :" + GATEWAY_IP + ":" + GATEWAY_PORT;
                            msg(str);
                            Flag = true;
                        }
                        else
                        {
                            str = "Time:" + DateTime.Now.ToString("HH:mm:ss") + ": Authentication failed " + GATEWAY_IP + ":" + GATEWAY_PORT;
                            msg(str);
                            Flag = false;
                        }

                    }
                    else
                    {
                        str = "Time:" + DateTime.Now.ToString("HH:mm:ss") + ": Connection failed : " + GATEWAY_IP + ":" + GATEWAY_PORT;
                        msg(str);
                        Flag = false;
                    }
                    // The reader starts after the login, so it cannot take the login's reply, and waits
                    // without a time limit: from now on it alone reads this socket.
                    ObjAsteriskManager.AsteriskClientSocket.ReceiveTimeout = 0;
                    // A new reader starts whatever the outcome above; it ends at once if the
                    // manager reports no connection.
                    Thread thread1 = new Thread(new ThreadStart(GetData));
                    thread1.IsBackground = true;
                    thread1.Name = GATEWAY_IP;
                    thread1.Start();
                    lock (MDIForm.threadList)
                        MDIForm.threadList.Add(thread1);
                }
                catch (Exception e)
                {
                    str = e.Message;
                    msg("Time:"+ DateTime.Now.ToString("HH:mm:ss") + ": " + str);
                    Flag = false;
                }
                return Flag;
            }
            /// <summary>
            /// Writes a status line to the log file when logging is on and shows it in
            /// ConnectToGateway's status list.
            /// </summary>
            public void msg(string str)
            {
                // The gateway's greeting banner is replaced by a short line that names the IP and
                // port.
                if (str.Contains("Asterisk Call Manager"))
                    str = "Time:" + DateTime.Now.ToString("HH:mm:ss") + ": " + GATEWAY_IP + " : " + GATEWAY_PORT + "  Asterisk Call Manager";
                if (GenerateLogFlag)
                {
                    // Appends are serialized per gateway, since the reader thread, the check
                    // thread and the UI thread all call msg.
                    lock (this)
                    {
                        // One file per day and gateway, named "Log-" + dd-MM-yyyy + IP + ".txt";
                        // line breaks inside the text are dropped so each message takes one line.
                        File.AppendAllText(IndexFileName + "\\Log-" + DateTime.Now.ToString("dd-MM-yyyy") + GATEWAY_IP + ".txt", str.Replace("\r\n", "") + Environment.NewLine);
                    }
                }
                // An empty string is not sent to the status list.
                if (str != "")
                    ConnectToGateway.FillStatus(str.Replace("\r", "").Replace("\n", ""));
            }

            /// <summary>
            /// Reader loop for this gateway's socket: it runs until an exception, which is logged
            /// and ends the thread.
            /// </summary>
            public void GetData()
            {
                try
                {
                    if (ObjAsteriskManager.IsConnected())
                    {
                        while (true)
                        {
                            if (ObjAsteriskManager.IsConnected())
                            {
                                // Receive blocks until data comes, since ReceiveTimeout is 0.
                                int bytesRead = ObjAsteriskManager.AsteriskClientSocket.Receive(buffer);
                                readDataString = System.Text.Encoding.ASCII.GetString(buffer, 0, bytesRead);
                                // A "Ping: Pong" reply sets PingPong on the manager.
                                if (readDataString.Contains("Ping: Pong"))
                                    ObjAsteriskManager.PingPong = true;
                                GetDataString = GetDataString + readDataString;
                                if (readDataString.Contains("Asterisk Call Manager"))
                                    msg(HttpUtility.UrlDecode(readDataString));
                                if (ManupulateFlag == true)
                                {
                                    // Processing waits for an event or D-channel reply and a blank
                                    // line (\r\n\r\n) that closes a block.
                                    if ((GetDataString.Contains("Event") || GetDataString.Contains("D-channel")) && GetDataString.Contains("\r\n\r\n"))
                                    {
                                        // Takes everything before the last blank line as whole
                                        // blocks, without NUL characters.
                                        string StrMnpData = GetDataString.Substring(0, GetDataString.LastIndexOf("\r\n\r\n")).Replace("\0", "");
                                        // Keeps the text from the last blank line on; for example
                                        // "Event: A\r\n\r\nEvent: B\r\nPa" passes "Event: A" on
                                        // and keeps "\r\n\r\nEvent: B\r\nPa" for the next read.
                                        this.GetDataString = this.GetDataString.Substring(this.GetDataString.LastIndexOf("\r\n\r\n")).Replace("\0", "");
                                        this.ManupulateFlag = false;
                                        ManuPulateData(StrMnpData);
                                        this.ManupulateFlag = true;
                                    }
                                }
                                // A garbage collection is forced after every chunk read.
                                GC.Collect();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    readDataString = ex.Message;
                    msg(readDataString);
                }
            }

            /// <summary>
            /// Parses a run of event blocks separated by blank lines: send reports update
            /// GSM_outgoing, received messages go to GSM_Incomming, and D-channel replies update
            /// SIM status; nothing is done if the connection string cannot be set.
            /// </summary>
            public void ManuPulateData(string strData)
            {
                if (SetConnectionString())
                {
                    // Each element is one block of "Key:value" lines.
                    string[] split = System.Text.RegularExpressions.Regex.Split(strData, "\r\n\r\n");

                    for (int i = 0; split.Length >= (i + 1); i++)
                    {
                        if (split[i].Contains("UpdateSMSSend"))
                        {
                            string[] split1 = System.Text.RegularExpressions.Regex.Split(split[i], "\r\n");
                            string SMS_ID = "", Send_Status = "";
                            for (int j = 0; split1.Length >= (j + 1); j++)
                            {
                                // "ID:123" gives SMS_ID "123" (after the three characters "ID:"),
                                // and "Status: 1" gives Send_Status " 1" (after the seven
                                // characters "Status:"), which is trimmed before comparing.
                                if (split1[j].Contains("ID:") || split1[j].Contains("Status:"))
                                {
                                    if (split1[j].Contains("ID"))
                                        SMS_ID = split1[j].Substring(3);
                                    if (split1[j].Contains("Status"))
                                        Send_Status = split1[j].Substring(7);
                                }
                            }
                            if (SMS_ID != "" && Send_Status != "")
                            {
                                // The report frees the row from the queue, records success only
                                // when the status is exactly 1, and counts one more attempt;
                                // timer1_Tick then stops retrying once No_of_Retry passes the
                                // gateway's limit.
                                ObjELVAROSqlServerDAL.RunSqlCommand("UPDATE GSM_outgoing SET  Queue_Status=0,status=" + (Send_Status.Trim() == "1" ? "1" : "0") + ",No_of_Retry=ISNULL(No_of_Retry,0)+1 WHERE GSM_Outgoing_Id=" + ELVAROHelper.StringToInt(SMS_ID));
                                // The shared tables are changed under their lock, as timer1_Tick changes them too.
                                lock (Program.dtOutgoing)
                                {
                                    // The Outbox copy of the row, if it is still among the kept
                                    // rows, shows "Yes" or "No".
                                    if (ELVAROHelper.FilterRecords(Program.dtOutgoing, "GSM_Outgoing_Id='" + SMS_ID.Replace("'", "''") + "'").Rows.Count > 0)
                                    {
                                        DataRow drOutGoingTemp = Program.dtOutgoing.Select("GSM_Outgoing_Id='" + SMS_ID.Replace("'", "''") + "'").FirstOrDefault<DataRow>();
                                        drOutGoingTemp["status"] = (Send_Status.Trim() == "1" ? "Yes" : "No");
                                    }
                                }
                                msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ": message delivery report :" + Send_Status + " For ID :" + SMS_ID);  
                            }
                        }
                        else if (split[i].Contains("ReceivedSMS"))
                        {
                            string[] split1 = Regex.Split(split[i], "\r\n");
                            string GsmSIM_NO = "", Sender = "", CurDate = "", index = "", GsmTotalIndex = "", content = "", SMSID = "";                           
                            // Fields are taken by prefix length, for example "GsmSpan:3" gives "3"
                            // and "Sender:" lines give the text after seven characters; a field
                            // that is missing stays empty.
                            for (int i2 = 0; split1.Length >= (i2 + 1); i2++)
                            {
                                if (split1[i2].StartsWith("ID:"))
                                    SMSID = split1[i2].Substring(3);
                                if (split1[i2].Contains("GsmSpan:"))
                                    GsmSIM_NO = split1[i2].Substring(8);
                                if (split1[i2].Contains("Sender:"))
                                    Sender = split1[i2].Substring(7);
                                if (split1[i2].Contains("Recvtime:"))
                                    CurDate = split1[i2].Substring(9);
                                if (split1[i2].Contains("Index:"))
                                    index = split1[i2].Substring(6);
                                if (split1[i2].Contains("Total:"))
                                    GsmTotalIndex = split1[i2].Substring(6);
                                if (split1[i2].Contains("Content:"))
                                    content = split1[i2].Substring(8);
                            }
                            // Blocks without span, sender, receive time, index and total are
                            // skipped; content and ID may be empty.
                            if (GsmSIM_NO != "" && Sender != "" && CurDate != "" && index != "" && GsmTotalIndex != "")
                            {
                                msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ":Message Sender :" + Sender + ";Content:" + content);
                                // A part of a multipart message (Total above 1, with an ID) is
                                // appended to today's row with the same SMS_ID, or starts that
                                // row; single-part messages are always inserted. SIM_No is stored
                                // as GsmSpan - 1, so span 3 is saved as SIM 2.
                                if (SMSID != "" && ELVAROHelper.StringToInt(GsmTotalIndex) > 1)
                                    ObjELVAROSqlServerDAL.RunSqlCommand("IF EXISTS (SELECT SMS_ID FROM GSM_Incomming WHERE SMS_ID='" + SMSID.Replace("'", "''") + "' AND CONVERT(DATE,Receive_Time)=CONVERT(DATE,GETDATE())) UPDATE GSM_Incomming SET SMS_CONTENT=SMS_CONTENT+' " + HttpUtility.UrlDecode(content).Replace("'", "''") + "' WHERE SMS_ID='" + SMSID.Replace("'", "''") + "' AND CONVERT(DATE,Receive_Time)=CONVERT(DATE,GETDATE()) ELSE INSERT INTO GSM_Incomming(SIM_No,Sender_Mobile_No,Receive_Time,Index_No,Total_Index,SMS_Content,SMS_ID,Gateway_ID) VALUES('" + (ELVAROHelper.StringToInt(GsmSIM_NO.Trim()) - 1) + "','" + Sender.Trim().Replace("'", "''") + "','" + CurDate.Trim().Replace("'", "''") + "','" + index.Trim().Replace("'", "''") + "','" + GsmTotalIndex.Trim().Replace("'", "''") + "','" + HttpUtility.UrlDecode(content).Replace("'", "''") + "','" + SMSID.Replace("'", "''") + "','" + Gateway_Id + "')");
                                else
                                    ObjELVAROSqlServerDAL.RunSqlCommand("INSERT INTO GSM_Incomming(SIM_No,Sender_Mobile_No,Receive_Time,Index_No,Total_Index,SMS_Content,Gateway_ID) VALUES('" + (ELVAROHelper.StringToInt(GsmSIM_NO.Trim()) - 1) + "','" + Sender.Trim().Replace("'", "''") + "','" + CurDate.Trim().Replace("'", "''") + "','" + index.Trim().Replace("'", "''") + "','" + GsmTotalIndex.Trim().Replace("'", "''") + "','" + HttpUtility.UrlDecode(content).Replace("'", "''") + "','" + Gateway_Id + "')");
                                // The in-memory Inbox table mirrors the same rule: it appends to
                                // an existing row with that SMS_ID for multipart messages and
                                // otherwise adds a new row.
                                lock (Program.dtIncomming)
                                {
                                    if (ELVAROHelper.FilterRecords(Program.dtIncomming, "SMS_ID='" + SMSID.Replace("'", "''") + "'").Rows.Count > 0 && SMSID != "" && ELVAROHelper.StringToInt(GsmTotalIndex) > 1)
                                    {
                                        DataRow drTemp = Program.dtIncomming.Select("SMS_ID='" + SMSID.Replace("'", "''") + "'").FirstOrDefault<DataRow>();
                                        drTemp["SMS_Content"] = drTemp["SMS_Content"] + " " + HttpUtility.UrlDecode(content);
                                        Program.dtIncomming.AcceptChanges();
                                    }
                                    else
                                    {
                                        DataRow drIncomming = Program.dtIncomming.NewRow();
                                        drIncomming["SIM_No"] = (ELVAROHelper.StringToInt(GsmSIM_NO.Trim()) - 1);
                                        drIncomming["Sender_Mobile_No"] = Sender;
                                        drIncomming["Receive_Time"] = CurDate;
                                        drIncomming["SMS_Content"] = HttpUtility.UrlDecode(content);
                                        drIncomming["SMS_ID"] = SMSID;
                                        drIncomming["GateWay"] = GATEWAY_Name;
                                        Program.dtIncomming.Rows.Add(drIncomming);
                                        Program.dtIncomming.AcceptChanges();
                                    }
                                }
                                // The SIM's auto reply goes back once per message: with its first part.
                                if (ELVAROHelper.StringToInt(index.Trim()) <= 1)
                                    QueueAutoReply(Sender.Trim(), ELVAROHelper.StringToInt(GsmSIM_NO.Trim()) - 1);
                            }
                        }
                        else if (split[i].Contains("D-channel"))
                            ManupulateSIMStatus(split[i]);
                    }
                }
            }

            // Queues the Auto_Reply_SMS of the SIM on this gateway's port SIM_No, if it has one, to
            // MobileNo in GSM_outgoing, on the SIM's serial number, for timer1_Tick to send.
            void QueueAutoReply(string MobileNo, int SIM_No)
            {
                using (SqlConnection conn = new SqlConnection(Program.ConnectionString))
                {
                    // INSERT ... SELECT adds nothing when no SIM of this gateway has that SIM_No
                    // or its Auto_Reply_SMS is null or empty; the new row has Status 0,
                    // No_of_Retry 0 and Queue_Status 0, which timer1_Tick selects for sending.
                    SqlCommand cmd = new SqlCommand("INSERT INTO GSM_outgoing (Mobile_No,SIM_No,Send_Time,SMS_Content,Status,No_of_Retry,Queue_Status) SELECT @Mobile_No,Serial_No,GETDATE(),Auto_Reply_SMS,0,0,0 FROM GSM_SIM_MASTER WHERE GATEWAY_ID=@Gateway_Id AND SIM_No=@SIM_No AND ISNULL(Auto_Reply_SMS,'')<>''", conn);
                    cmd.Parameters.AddWithValue("@Mobile_No", MobileNo);
                    cmd.Parameters.AddWithValue("@Gateway_Id", Gateway_Id);
                    cmd.Parameters.AddWithValue("@SIM_No", SIM_No);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }

            /// <summary>
            /// Creates this gateway's manager and gives it the IP, port and login; returns false
            /// and logs if any step throws, for example when GATEWAY_IP does not parse as an IP
            /// address.
            /// </summary>
            public bool ApplyGSMSeeting()
            {
                try
                {
                    ObjAsteriskManager = new AsteriskManager();
                    // A second call for the same IP creates a new manager for this object but
                    // leaves the one first stored in htAsteriskManager.
                    if (!(htAsteriskManager.Contains(GATEWAY_IP)))
                    { htAsteriskManager.Add(GATEWAY_IP, ObjAsteriskManager); }
                    ObjAsteriskManager.AsteriskIPAddress = IPAddress.Parse(GATEWAY_IP);
                    ObjAsteriskManager.AsteriskPortNo = GATEWAY_PORT; ObjAsteriskManager.LoginName = GSM_User; ObjAsteriskManager.LoginPassword = GSM_Password;
                    msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ": Apply GSM setting sucessfully!! " + GATEWAY_IP + ":" + GATEWAY_PORT);
                    return true;
                }
                catch
                {
                    msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ": Apply GSM setting failed!! " + GATEWAY_IP + ":" + GATEWAY_PORT);
                    return false;
                }
            }
            /// <summary>
            /// Builds Program.ConnectionString from the registry the first time it is needed, and
            /// afterwards returns true at once.
            /// </summary>
            public bool SetConnectionString()
            {
                try
                {
                    if (Program.ConnectionString == "")
                    {
                        // CreateSubKey opens the key, creating it if absent; each stored value is
                        // passed through SettingsDAL.EncryptString before it goes into the string.
                        RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\ELVAROCcs\\DatabaseConfig");
                        Program.ConnectionString = "Server=" + SettingsDAL.EncryptString((string)key.GetValue("Database_Server")) + ";Database=" + SettingsDAL.EncryptString((string)key.GetValue("Database_Name")) + ";User Id=" + SettingsDAL.EncryptString((string)key.GetValue("User_Id")) + ";Password =" + SettingsDAL.EncryptString((string)key.GetValue("Password"));
                        key.Close();
                        msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ": Apply GSM Connection String sucessfully!! " + GATEWAY_IP + ":" + GATEWAY_PORT);
                    }
                    return true;
                }
                catch
                {
                    msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ": Apply GSM Connection String failed!! " + GATEWAY_IP + ":" + GATEWAY_PORT);
                    return false;
                }
            }
            /// <summary>
            /// Reads one D-channel reply and updates or adds this gateway's SIM row in
            /// Program.dtSIMStatus with its last event as status and a signal image.
            /// </summary>
            public void ManupulateSIMStatus(string str)
            {
                if (str.Length > 0)
                {
                    if (str.Contains("D-channel"))
                    {
                        // Lines are split at the first colons; a line without one is skipped.
                        string[] split1 = Regex.Split(str, "\n");
                        string Status = ""; int Signal = 0, SIM_No = 0;
                        for (int i = 0; split1.Length > i; i++)
                        {
                            string[] split2 = split1[i].Split(':');
                            if (split2.Length > 1)
                            {
                                if (split2[0].Contains("Last event"))
                                    Status = split2[1];//Get GSM Status
                                if (split2[0].Contains("Signal Quality"))
                                    Signal = ELVAROHelper.StringToInt(split2[1].Trim());
                                if (split2[0].Contains("D-channel"))
                                {
                                    // The D-channel value is halved to get the SIM number, with
                                    // integer division: 4 gives SIM 2 and 5 also gives 2.
                                    SIM_No = ELVAROHelper.StringToInt(split2[1].Trim()); SIM_No = SIM_No / 2;
                                }
                            }
                        }
                        lock (Program.dtSIMStatus)
                        {
                            // Rows are matched on SIM number and gateway name together, as the
                            // same SIM number occurs on each gateway.
                            if (ELVAROHelper.FilterRecords(Program.dtSIMStatus, "SIM_No='" + SIM_No + "' AND GateWay='"+GATEWAY_Name+"'").Rows.Count > 0)
                            {
                                DataRow drSIMStatus = Program.dtSIMStatus.Select("SIM_No='" + SIM_No + "' AND GateWay='" + GATEWAY_Name + "'").FirstOrDefault<DataRow>();
                                drSIMStatus["Status"] = Status;
                                // Signal to image: 5 or below gives single1, 6 to 9 single2, 10 to
                                // 14 single3, 15 to 24 single4, and 25 or more single5; a "SIM
                                // failed" status overrides it with single1.
                                if (Signal <= 5)
                                    drSIMStatus["Signal"] = Resources.single1;
                                if (Signal > 5 && Signal < 10)
                                    drSIMStatus["Signal"] = Resources.single2;
                                if (Signal >= 10 && Signal < 15)
                                    drSIMStatus["Signal"] = Resources.single3;
                                if (Signal >= 15 && Signal < 25)
                                    drSIMStatus["Signal"] = Resources.single4;
                                if (Signal >= 25)
                                    drSIMStatus["Signal"] = Resources.single5;
                                if (Status.Contains("SIM failed"))
                                    drSIMStatus["Signal"] = Resources.single1;
                                // A SIM with no serial number is always shown as "Not Register",
                                // whatever the gateway reports.
                                if (ELVAROHelper.StringToInt(drSIMStatus["Serial_No"].ToString()) == 0)
                                    drSIMStatus["Status"] = "Not Register";
                                Program.dtSIMStatus.AcceptChanges();
                            }
                            else
                            {
                                // A SIM not yet listed is added with serial number 0 and status
                                // "Not Register".
                                DataRow drSIMStatus = Program.dtSIMStatus.NewRow();
                                drSIMStatus["Serial_No"] = 0;
                                drSIMStatus["SIM_No"] = SIM_No;
                                drSIMStatus["Status"] = "Not Register";
                                drSIMStatus["GateWay"] = GATEWAY_Name;
                                if (Signal <= 5)
                                    drSIMStatus["Signal"] = Resources.single1;
                                if (Signal > 5 && Signal < 10)
                                    drSIMStatus["Signal"] = Resources.single2;
                                if (Signal >= 10 && Signal < 15)
                                    drSIMStatus["Signal"] = Resources.single3;
                                if (Signal >= 15 && Signal < 25)
                                    drSIMStatus["Signal"] = Resources.single4;
                                if (Signal >= 25)
                                    drSIMStatus["Signal"] = Resources.single5;
                                if (Status.Contains("SIM failed"))
                                    drSIMStatus["Signal"] = Resources.single1;
                                Program.dtSIMStatus.Rows.Add(drSIMStatus);
                                Program.dtSIMStatus.AcceptChanges();
                            }
                        }
                    }
                }
            }
        }
        private void ExitToolsStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings frmSettings = new Settings();
            CheckOpened(frmSettings);
        }

        /// <summary>
        /// Runs the login dialog, opens the status window, records the start time and loads SIM
        /// status and registration data from the registry and database; any failure leaves the
        /// registration label as "Demo".
        /// </summary>
        private void MDIForm_Load(object sender, EventArgs e)
        {
            try
            {
                // ShowDialog blocks, so nothing below runs until the login window closes.
                Login log = new Login(); log.ShowDialog();
                ConnectToGateway ObjConnect = new ConnectToGateway(); ObjConnect.MdiParent = this; ObjConnect.Show();
                ServerStartTime.Text = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\ELVAROCcs\\DatabaseConfig");
                
                Program.No_of_Register_port = ELVAROHelper.StringToInt(SettingsDAL.EncryptString((string)key.GetValue("No_Of_Port")));
                // Only SIMs on active gateways whose serial number is within the registered port
                // count are listed, each with an empty status that D-channel replies fill in
                // later.
                Program.dtSIMStatus = ObjELVAROSqlServerDAL.GetDataTable("SELECT Serial_No,SIM_NO,''Status,GateWay_NAME GateWay,SIM_DESC FROM GSM_SIM_MASTER JOIN GSM_GATEWAY_MASTER ON GSM_SIM_MASTER.GATEWAY_ID=GSM_GATEWAY_MASTER.GATEWAY_ID WHERE Active_Gateway=1 AND SERIAL_NO<="+ Program.No_of_Register_port);
                // The Signal column holds the images that ManupulateSIMStatus assigns.
                Program.dtSIMStatus.Columns.Add("Signal", typeof(Image));
                Program.dtSIMStatus.AcceptChanges();
                // An empty Registration_Upto value shows "Demo".
                SoftwareRegisterUpto.Text = SettingsDAL.EncryptString((string)key.GetValue("Registration_Upto")) == "" ? "Demo" : SettingsDAL.EncryptString((string)key.GetValue("Registration_Upto"));
                key.Close();
            }
            catch
            {
                SoftwareRegisterUpto.Text = "Demo";
            }
            finally
            {
                // Any text but "Demo" is passed through ELVAROHelper.ConvertMdy for display.
                SoftwareRegisterUpto.Text = SoftwareRegisterUpto.Text == "Demo" ? "Demo" : ELVAROHelper.ConvertMdy(SoftwareRegisterUpto.Text);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Starts every active gateway not yet started and assigns it the next block of serial SIM
        /// numbers; repeated clicks start only gateways added since, because htGateWay is keyed by
        /// gateway name.
        /// </summary>
        private void toolStripSendReceive_Click(object sender, EventArgs e)
        {
            // timer2 starts here whether or not any gateway connects.
            if (!timer2.Enabled) timer2.Enabled = true;
            DataTable dtGateway = ObjELVAROSqlServerDAL.GetDataTable("SELECT GATEWAY_ID,GATEWAY_NAME,GATEWAY_IP,GATEWAY_PORT,GSM_User_Id,GSM_PASS,NO_Of_Retry,GENERATE_LOG,TOTAL_SIM FROM GSM_GATEWAY_MASTER WHERE Active_Gateway=1 ORDER BY GATEWAY_ID");
            for (int i = 0; i < dtGateway.Rows.Count; i++)
            {
                if (!(htGateWay.Contains(dtGateway.Rows[i]["GATEWAY_NAME"].ToString())))
                {
                    htGateWay.Add(dtGateway.Rows[i]["GATEWAY_NAME"].ToString(), dtGateway.Rows[i]["GATEWAY_IP"].ToString());
                    // Ranges follow GATEWAY_ID order: with SIMNO at 8 and a gateway of 4 SIMs, the
                    // range is 9 to 12 and SIMNO becomes 12.
                    ConnectToMultipleGateWay ConnectToMultipleGateWayobj = new ConnectToMultipleGateWay(dtGateway.Rows[i]["GATEWAY_IP"].ToString(), dtGateway.Rows[i]["GATEWAY_Name"].ToString(), ELVAROHelper.StringToInt(dtGateway.Rows[i]["GATEWAY_PORT"].ToString()), dtGateway.Rows[i]["GSM_User_Id"].ToString(), dtGateway.Rows[i]["GSM_PASS"].ToString(), Convert.ToBoolean(dtGateway.Rows[i]["GENERATE_LOG"]), ELVAROHelper.StringToInt(dtGateway.Rows[i]["NO_Of_Retry"].ToString()), ELVAROHelper.StringToInt(dtGateway.Rows[i]["Total_SIM"].ToString()), ELVAROHelper.StringToInt(dtGateway.Rows[i]["Gateway_ID"].ToString()), SIMNO + 1, SIMNO + ELVAROHelper.StringToInt(dtGateway.Rows[i]["Total_SIM"].ToString()));
                    SIMNO = SIMNO + ELVAROHelper.StringToInt(dtGateway.Rows[i]["Total_SIM"].ToString());
                    lstConnectToMultipleGateWay.Add(ConnectToMultipleGateWayobj);
                    ConnectToMultipleGateWayobj.msg("Time:" + DateTime.Now.ToString("HH:mm:ss") + ": Server Start For:" + dtGateway.Rows[i]["GATEWAY_IP"].ToString());
                    if (ConnectToMultipleGateWayobj.ApplyGSMSeeting())
                    {
                        string str = "";
                        ConnectToMultipleGateWayobj.ConnectToGSMGateway(out str);
                        if (str.Contains("Authentication accepted"))
                        {
                            ConnectToMultipleGateWayobj.IsWorking = true;
                            // The send timer starts only once a gateway has accepted the login.
                            if (!timer1.Enabled) timer1.Enabled = true;
                        }
                    }
                }
            }
        }

        private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangePassword frmChangePassword = new ChangePassword();
            CheckOpened(frmChangePassword);
        }

        private void incommingMsgsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IncommingMsgForm frmIncommingSMS = new IncommingMsgForm();
            CheckOpened(frmIncommingSMS);
        }

        private void outgoingMsgsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OutgoingSMSForm frmOutgoingSMS = new OutgoingSMSForm();
            CheckOpened(frmOutgoingSMS);
        }

        private void composeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ComposeSMS frmComposeMsg = new ComposeSMS();
            CheckOpened(frmComposeMsg);
        }

        /// <summary>
        /// Every tick applies gateway setting changes, starts connection checks, sends up to 50 due
        /// messages and trims the shared tables to 50 rows.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            { //Add Gateway At Runtime
                // When the gateway master has changed, each running gateway reloads its log,
                // retry, SIM count and active settings by IP; gateways that are no longer in the
                // table keep their old settings.
                if (Program.IsGatewayChange)
                {
                    DataTable dtRunTimeGate = ObjELVAROSqlServerDAL.GetDataTable("SELECT GATEWAY_ID,GATEWAY_NAME,GATEWAY_IP,NO_Of_Retry,GENERATE_LOG,TOTAL_SIM,ISNULL(Active_Gateway,0) Active_Gateway FROM GSM_GATEWAY_MASTER ORDER BY GATEWAY_ID");
                    for (int sizes = 0; lstConnectToMultipleGateWay.Count > sizes; sizes++)
                    {
                        if (ELVAROHelper.FilterRecords(dtRunTimeGate, "GATEWAY_IP='" + lstConnectToMultipleGateWay[sizes].GATEWAY_IP + "'").Rows.Count > 0)
                        {
                            DataRow[] drrGate = dtRunTimeGate.Select("GATEWAY_IP='" + lstConnectToMultipleGateWay[sizes].GATEWAY_IP + "'");
                            DataRow drrr = drrGate.FirstOrDefault<DataRow>();
                            lstConnectToMultipleGateWay[sizes].ChangeGateWaySetting(Convert.ToBoolean(drrr["GENERATE_LOG"]), Convert.ToInt32(drrr["NO_Of_Retry"]), Convert.ToInt32(drrr["TOTAL_SIM"]), Convert.ToBoolean(drrr["Active_Gateway"]));
                        }
                    }
                    Program.IsGatewayChange = false;
                }

                // Starts a connection check for every gateway that has none running.
                for (int j = 0; MDIForm.lstConnectToMultipleGateWay.Count > j; j++)
                    CheckGateway(MDIForm.lstConnectToMultipleGateWay[j]);
                // The timer is stopped while the batch runs and restarted at the end or after an
                // error, so ticks never stack and the next one comes ten seconds after this one
                // ends.
                this.timer1.Enabled = false;
                //Get 50 Record only.
                dtSendSMS = ObjELVAROSqlServerDAL.GetDataTable("SELECT TOP 50 GSM_OUTGOING_ID,MOBILE_NO,CASE WHEN SM.SIM_NO IS NULL THEN 0 ELSE SM.SIM_NO END SIM_NO,SMS_CONTENT,CONVERT(VARCHAR,Send_Time,103)+' '+CONVERT(VARCHAR,Send_Time,108) Send_Time,GateWay_Name GateWay FROM GSM_OUTGOING G_OUT  LEFT JOIN GSM_SIM_MASTER SM ON SM.Serial_No=G_OUT.SIM_NO LEFT JOIN GSM_GATEWAY_MASTER GGM ON GGM.GateWay_ID=SM.GateWay_ID WHERE G_OUT.SIM_NO<="+Program.No_of_Register_port+"  AND(STATUS IS NULL OR STATUS=0) AND (Queue_Status IS NULL OR Queue_Status=0) AND G_OUT.No_Of_Retry<=ISNULL(GGM.NO_OF_RETRY,1) AND Send_Time<=GETDATE()");
                // The batch holds due rows that are unsent and unqueued, whose retry count is
                // within their gateway's NO_OF_RETRY (1 when there is none) and whose SIM serial
                // is within the registered port count; SIM_NO is the SIM master's SIM_NO, or 0
                // when the row's SIM matches none.
                if (dtSendSMS.Rows.Count > 0)
                {
                    // Joins the batch IDs into a list such as "5,9,12"; Aggregate would throw on
                    // an empty batch, which the row count test above rules out.
                    string GSMOUTGOINGIDFroQueueing = dtSendSMS.AsEnumerable().Select<DataRow, string>(row => row["GSM_OUTGOING_ID"].ToString()).Aggregate((s1, s2) => s1 + "," + s2);
                    // Marks the whole batch as queued so that the next query leaves it out until a
                    // row is reset to 0 or a send report comes back.
                    ObjELVAROSqlServerDAL.RunSqlCommand("Update GSM_OUTGOING SET Queue_Status=1 WHERE GSM_OUTGOING_ID IN(" + GSMOUTGOINGIDFroQueueing + ")");
                    for (int MyDtRows = 0; dtSendSMS.Rows.Count > MyDtRows; MyDtRows++)
                    {
                        // The Outbox row is built for every message but added to
                        // Program.dtOutgoing only after a send succeeds.
                        DataRow dtRow = Program.dtOutgoing.NewRow();
                        dtRow["GSM_OUTGOING_ID"] = dtSendSMS.Rows[MyDtRows]["GSM_OUTGOING_ID"];
                        dtRow["MOBILE_NO"] = dtSendSMS.Rows[MyDtRows]["MOBILE_NO"];
                        dtRow["Send_Time"] = dtSendSMS.Rows[MyDtRows]["Send_Time"];
                        dtRow["GateWay"] = dtSendSMS.Rows[MyDtRows]["GateWay"];
                        int SIM_NO_Temp = ELVAROHelper.StringToInt(dtSendSMS.Rows[MyDtRows]["SIM_NO"].ToString());//For SIMNo in Trans for Random otherwise take 0 in case of SIM no define
                        // With no registered ports the Outbox copy gets the trial suffix appended.
                        if (Program.No_of_Register_port == 0)
                            dtRow["SMS_CONTENT"] = dtSendSMS.Rows[MyDtRows]["SMS_CONTENT"] + " Sent via ELVARO-SMS";
                        else
                            dtRow["SMS_CONTENT"] = dtSendSMS.Rows[MyDtRows]["SMS_CONTENT"];
                        for (int i = 0; MDIForm.lstConnectToMultipleGateWay.Count > i; i++)// Check Which Gateway Contain SIM NO
                        {
                            CheckGateway(MDIForm.lstConnectToMultipleGateWay[i]);/// for Retry Manage
                            if (Program.No_of_Register_port == 0) //For Send SMS When No count of Port Define
                            {
                                SIM_NO_Temp = 1;
                            }
                            else
                            {
                                // A row with no SIM gets a random serial from 1 to SIMNO, drawn
                                // once; later gateways in the loop test that same number.
                                if (SIM_NO_Temp == 0)
                                    SIM_NO_Temp = RandomNo.Next(1, SIMNO + 1);
                                
                                // Only the gateway whose serial range holds the SIM handles the
                                // row.
                                if (SIM_NO_Temp >= lstConnectToMultipleGateWay[i].StartSimFrom && SIM_NO_Temp <= lstConnectToMultipleGateWay[i].EndSimTo)
                                {   //Check Sim Connection Status

                                    // Status is looked up by serial number; a SIM not listed
                                    // counts as an empty status and is not used.
                                    if (ELVAROHelper.FilterRecords(Program.dtSIMStatus, "Serial_No=" + SIM_NO_Temp).Rows.Count > 0)
                                        sSimStatus = ELVAROHelper.FilterRecords(Program.dtSIMStatus, "Serial_No=" + SIM_NO_Temp).Rows[0]["Status"].ToString().Trim();
                                    else
                                        sSimStatus = "";
                                    // Sending needs a connected, active gateway and a SIM
                                    // reporting a status other than failed or unregistered; the
                                    // serial number is then made local to the gateway, for example
                                    // serial 10 on a gateway starting at 9 becomes (10 + 1) - 9 =
                                    // 2, and 3 is passed to SensSMS.
                                    if (MDIForm.lstConnectToMultipleGateWay[i].IsWorking && lstConnectToMultipleGateWay[i].IsGatewayWorking && sSimStatus != "SIM failed" && sSimStatus != "Not Register" && sSimStatus != "")
                                    { 
                                        //Assign Send Sim Back to Sim Gateway
                                        SIM_NO_Temp = (SIM_NO_Temp + 1) - lstConnectToMultipleGateWay[i].StartSimFrom;
                                        if (MDIForm.lstConnectToMultipleGateWay[i].SensSMS(Program.No_of_Register_port == 0 ? dtSendSMS.Rows[MyDtRows]["SMS_CONTENT"].ToString() + "Sent via ELVARO-SMS" : dtSendSMS.Rows[MyDtRows]["SMS_CONTENT"].ToString(), dtSendSMS.Rows[MyDtRows]["MOBILE_NO"].ToString(), SIM_NO_Temp + 1, dtSendSMS.Rows[MyDtRows]["GSM_OUTGOING_ID"].ToString()))
                                        {
                                            dtRow["GateWay"] = lstConnectToMultipleGateWay[i].GATEWAY_Name;
                                            lock (Program.dtOutgoing)
                                            {
                                                Program.dtOutgoing.Rows.Add(dtRow); Program.dtOutgoing.AcceptChanges();
                                                dtRow["SIM_NO"] = SIM_NO_Temp;
                                            }
                                        }
                                        else //Not sent: queued again for the next tick
                                            ObjELVAROSqlServerDAL.RunSqlCommand("Update GSM_OUTGOING SET Queue_Status=0 WHERE GSM_OUTGOING_ID=" + dtSendSMS.Rows[MyDtRows]["GSM_OUTGOING_ID"].ToString());
                                    }
                                    else //Update Queue Status to zero so that we can send SMS through different gateway
                                    {
                                        // Any other case frees the row from the queue so that a
                                        // later tick can try it again.
                                        ObjELVAROSqlServerDAL.RunSqlCommand("Update GSM_OUTGOING SET Queue_Status=0 WHERE GSM_OUTGOING_ID=" + dtSendSMS.Rows[MyDtRows]["GSM_OUTGOING_ID"].ToString());
                                    }
                                }
                            }
                        }
                    }
                }
                // The tables keep the latest 50 rows: the oldest, first, go.
                lock (Program.dtIncomming)
                {
                    // Row 0 is removed each time, as rows are only ever appended at the end.
                    while (Program.dtIncomming.Rows.Count > 50)
                    {
                        Program.dtIncomming.Rows.RemoveAt(0);
                        Program.dtIncomming.AcceptChanges();
                    }
                }
                lock (Program.dtOutgoing)
                {
                    while (Program.dtOutgoing.Rows.Count > 50)
                    {
                        Program.dtOutgoing.Rows.RemoveAt(0);
                        Program.dtOutgoing.AcceptChanges();
                    }
                }
                this.timer1.Enabled = true;
            }
            catch(Exception ex)
            {
                // Errors are shown in the status window and the timer restarts, so one bad tick
                // does not stop sending.
                ConnectToGateway.FillStatus("Error From Timer :" + ex.Message);
                this.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps one connection-check thread per gateway IP: a finished one is cleared from the
        /// list and the hashtable, and a new one starts only when no entry remains for that IP, so
        /// a running check makes this call do nothing.
        /// </summary>
        public void CheckGateway(ConnectToMultipleGateWay obj)
        {
            for (int j = 0; MDIForm.checkConnectionThreadList.Count > j; j++)
            {
                if (MDIForm.checkConnectionThreadList[j].Name == obj.GATEWAY_IP)
                {
                    if (!MDIForm.checkConnectionThreadList[j].IsAlive)
                    {
                        obj.KillThread(MDIForm.checkConnectionThreadList[j]);
                        MDIForm.checkConnectionThreadList.RemoveAt(j);
                        MDIForm.htCheckConnection.Remove(obj.GATEWAY_IP);
                    }
                }
            }
            // The entry is added before the thread starts, so the thread's "Complete" always
            // overwrites "Not Complete".
            if (!(MDIForm.htCheckConnection.ContainsKey(obj.GATEWAY_IP)))
            {
                Thread thread1 = new Thread(new ThreadStart(obj.CheckConnectionUsingThread));
                thread1.Name = obj.GATEWAY_IP;
                thread1.IsBackground = true;
                MDIForm.checkConnectionThreadList.Add(thread1);
                MDIForm.htCheckConnection.Add(obj.GATEWAY_IP, "Not Complete");
                thread1.Start();
            }
        }

        private void toolStripButtonInbox_Click(object sender, EventArgs e)
        {
            IncommingMsgForm frmIncommingSMS = new IncommingMsgForm();
            CheckOpened(frmIncommingSMS);
        }

        private void toolStripOutbox_Click(object sender, EventArgs e)
        {
            OutgoingSMSForm frmOutgoingSMS = new OutgoingSMSForm();
            CheckOpened(frmOutgoingSMS);
        }

        private void groupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Groups frmGroups = new Groups();
            CheckOpened(frmGroups);
        }

        private void addressBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Address_Book frmAdd_Book = new Address_Book();
            CheckOpened(frmAdd_Book);
        }

        private void toolStripButtonGroups_Click(object sender, EventArgs e)
        {
            Groups frmGroups = new Groups();
            CheckOpened(frmGroups);
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            Address_Book frmAdd_Book = new Address_Book();
            CheckOpened(frmAdd_Book);
        }

        private void toolStripButtonCompose_Click(object sender, EventArgs e)
        {
            ComposeSMS frmComposeMsg = new ComposeSMS();
            CheckOpened(frmComposeMsg);
        }

        private void MDIForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK opens Form_Exit, whose IsExit result decides whether closing goes on; Cancel
            // always keeps the window open.
            if (DialogResult.OK == MessageBox.Show("Are you sure you want to close application ?", "ELVARO SMS Blaster", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                Form_Exit objExit = new Form_Exit(); objExit.ShowDialog(); e.Cancel = !(objExit.IsExit());
            }
            else
                e.Cancel = true;
        }

        private void gatewayMasterToolStripMenuItem_Click(object sender, EventArgs e)
        {
           GSM_GATEWAY_MASTER frmConfigure = new GSM_GATEWAY_MASTER();
            CheckOpened(frmConfigure);
        }

        private void sIMMasterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GSM_SIM_MASTER frmConfigure = new GSM_SIM_MASTER();
            CheckOpened(frmConfigure);
        }

        private void statusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectToGateway frmConfigure = new ConnectToGateway();
            CheckOpened(frmConfigure);
        }

        private void sIMStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SIM_Status frmConfigure = new SIM_Status();
            CheckOpened(frmConfigure);
        }

        private void SIM_Status_Btn_Click(object sender, EventArgs e)
        {
            SIM_Status frmConfigure = new SIM_Status();
            CheckOpened(frmConfigure);
        }

        /// <summary>
        /// Handles all four layout items and tells them apart by Name; the chosen layout is checked
        /// and the other three unchecked.
        /// </summary>
        private void ArrangeIcons_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem SelectedMenu = (ToolStripMenuItem)sender;
            if (SelectedMenu.Name == "ArrangeIcons")
            {
                this.LayoutMdi(MdiLayout.ArrangeIcons);
                SelectedMenu.Checked = true;
                Cascade.Checked = TileHorizontal.Checked = TileVertical.Checked = false;
            }
            else if (SelectedMenu.Name == "Cascade")
            {
                this.LayoutMdi(MdiLayout.Cascade);
                SelectedMenu.Checked = true;
                ArrangeIcons.Checked = TileHorizontal.Checked = TileVertical.Checked = false;
            }
            else if (SelectedMenu.Name == "TileHorizontal")
            {
                this.LayoutMdi(MdiLayout.TileHorizontal);
                SelectedMenu.Checked = true;
                ArrangeIcons.Checked = Cascade.Checked = TileVertical.Checked = false;
            }
            else if (SelectedMenu.Name == "TileVertical")
            {
                this.LayoutMdi(MdiLayout.TileVertical);
                SelectedMenu.Checked = true;
                ArrangeIcons.Checked = Cascade.Checked = TileHorizontal.Checked = false;
            }
        }

        private void reportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Reports frmConfigure = new Reports();
            CheckOpened(frmConfigure);
        }

        private void btnReports_Click(object sender, EventArgs e)
        {
            Reports frmConfigure = new Reports();
            CheckOpened(frmConfigure);
        }

        private void MDIForm_Resize(object sender, EventArgs e)
        {
            // When the window is minimized while the tray icon is hidden, it shows the icon with a
            // ten-second balloon and hides the window; any other resize hides the icon again.
            if (this.WindowState == FormWindowState.Minimized)
            {
                // Show notify icon.
                if (!notifyIcon1.Visible)
                {
                    notifyIcon1.Visible = true;
                    notifyIcon1.ShowBalloonTip(10000, "ELVARO SMS Server", "ELVARO SMS Server Running...", ToolTipIcon.Info);
                    this.Hide();
                }
            }
            else
                notifyIcon1.Visible = false;
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// A click on the tray icon brings the window back maximized, and the Resize that follows
        /// hides the icon.
        /// </summary>
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            this.Show(); this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Opens FrmObj as an MDI child unless an open form has the same Name; in that case it
        /// warns, focuses the open form and disposes FrmObj without showing it.
        /// </summary>
        private void CheckOpened(Form FrmObj)
        {
            FormCollection fc = Application.OpenForms;
            foreach (Form frm in fc)
            {
                if (frm.Name == FrmObj.Name)
                {
                    MessageBox.Show("Form already open!", "ElvaroSMS Balster", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    frm.Focus(); FrmObj.Dispose(); return;
                }
            }
            FrmObj.MdiParent = this;
            FrmObj.Show();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Counts the SIMs that have a non-empty SMS_API.
            int SIM_IDS_VALUE = ObjELVAROSqlServerDAL.GetInteger("SELECT COUNT(*) FROM GSM_SIM_MASTER WHERE SMS_API!=''");
            if (SIM_IDS_VALUE > 0)
            {
                // Program.IsCallingAPION makes this open only one CallAPI window; further ticks
                // open none while the flag stays set.
                if (!Program.IsCallingAPION)
                {
                    Program.IsCallingAPION = true;
                    CallAPI Ob = new CallAPI(); Ob.MdiParent = this; Ob.Show();
                }
            }
        }
    }
}
