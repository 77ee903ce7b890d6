/*
 * Entry point that lets only one instance run, builds the empty column layouts of three shared
 * in-memory tables, and then runs the main MDI form. The static fields are process-wide shared
 * state. For example, CallAPI clears IsCallingAPION when it finishes, and SettingsDAL logs against
 * iUserId.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Data;

namespace OBSAVEX
{
    static class Program
    {
        private const string PROGRAM_MUTEX_NAME = "PROGRAM_MUTEX_NAME";

        public static string SoftwareName = "Elvaro SMS Blaster";
        public static string CompanyName = "ELVARO Softwares";
        
        public static string ConnectionString=string.Empty;
        public static int No_Of_Retry=0;
        public static int No_Of_SIM = 0;
        public static int TotalIncomming = 0;
        public static int TotalOutgoing = 0;
        public static string UserPwd = "";

        public static DataTable dtIncomming = new DataTable();
        public static DataTable dtOutgoing = new DataTable();
        public static DataTable dtSIMStatus = new DataTable();
        public static string UserId = "0";
        public static string UserName = string.Empty;
        public static bool isLogin=false;
        public static bool isAdmin=false;
        public static bool isSuperAdmin=false;
        public static int iUserId = 0;

        public static string RunningStatus = "Please start SERVER..";
        public static bool Auto_Archive=false;
        public static int Auto_Archive_Days=0;
        public static int No_of_Register_port = 0;
        public static bool IsGatewayChange = false;
        /// <summary>
        /// Set back to false by Call_API on each of its normal exit paths, including no connection
        /// and no records.
        /// </summary>
        public static bool IsCallingAPION = false;

        [STAThread]
        static void Main()
        {
            //Run Once
            bool mutexCreated;
            // Asks to own the named mutex at once; mutexCreated is false when a mutex with this
            // name already exists, which is how a second launch is detected.
            var mutex = new Mutex(true, PROGRAM_MUTEX_NAME, out mutexCreated);
            if (!mutexCreated)
            {
                MessageBox.Show("Already Running !", "ELVARO SMS Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Ownership is given up straight away, but the handle stays open, and the named
                // mutex goes on existing for other processes as long as any handle to it is open.
                mutex.ReleaseMutex();
                
                // Columns are added before the main form starts, so every form that uses these
                // tables sees the same schema.
                dtIncomming.Columns.Add("SIM_No", typeof(string));
                dtIncomming.Columns.Add("Sender_Mobile_No", typeof(string));
                dtIncomming.Columns.Add("Receive_Time", typeof(string));
                dtIncomming.Columns.Add("SMS_Content", typeof(string));
                dtIncomming.Columns.Add("SMS_ID", typeof(string));
                dtIncomming.Columns.Add("GateWay", typeof(string));
                dtIncomming.AcceptChanges();

                dtOutgoing.Columns.Add("GSM_Outgoing_Id", typeof(int));
                dtOutgoing.Columns.Add("Mobile_No", typeof(string));
                dtOutgoing.Columns.Add("SIM_No", typeof(string));
                dtOutgoing.Columns.Add("Send_Time", typeof(string));
                dtOutgoing.Columns.Add("SMS_Content", typeof(string));
                dtOutgoing.Columns.Add("Status", typeof(string));
                dtOutgoing.Columns.Add("GateWay", typeof(string));
                dtOutgoing.AcceptChanges();

                dtSIMStatus.Columns.Add("Serial_No", typeof(int));
                dtSIMStatus.Columns.Add("SIM_DESC", typeof(string));
                // SIM_NO here is an int, while the other two tables store SIM_No as a string.
                dtSIMStatus.Columns.Add("SIM_NO", typeof(int));
                dtSIMStatus.Columns.Add("Status", typeof(string));
                dtSIMStatus.Columns.Add("GateWay", typeof(string));
                // Demo leaves this table in place (MDIForm_Load stops before it loads the SIMs), and
                // ManupulateSIMStatus sets Signal on every status reply.
                dtSIMStatus.Columns.Add("Signal", typeof(System.Drawing.Image));
                dtSIMStatus.AcceptChanges();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MDIForm());
                // The mutex stays alive, and so held open, while the program runs.
                GC.KeepAlive(mutex);
            }
            
        }
    }
}
