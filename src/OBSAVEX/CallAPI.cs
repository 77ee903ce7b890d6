/*
 * Progress window that forwards stored incoming SMS messages to each SIM's configured web address
 * and records the outcome. Loading the form starts a one-second timer whose first tick stops it
 * and runs Call_API once on the UI thread. Call_API reads every message whose SIM has a non-empty
 * SMS_API and whose GSMAPIStatus is still null, and sends one web request per row. It writes the
 * response or error text back to GSMAPIStatus so the row is not picked again, then clears
 * Program.IsCallingAPION and closes the form.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Net;

namespace OBSAVEX
{
    public class CallAPI : Form
    {
        #region "Delegates"
        public delegate void traceMessagedelegate(string strMessage);
        public delegate void updateProgressBardelegate(int value);
        #endregion

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        public CallAPI()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 23);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(457, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Calling API for External Log";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(12, 58);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(64, 13);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "Calling API..";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CallAPI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 89);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.MaximizeBox = false;
            this.Name = "CallAPI";
            this.Text = "Call API";
            this.Load += new System.EventHandler(this.CallAPI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        ELVAROSqlServerDAL ObjELVAROSqlServerDAL = new ELVAROSqlServerDAL();

        private void CallAPI_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// Public function to call the configured API for each pending incoming message
        /// </summary>
       public void Call_API()
        {
            if (Internet.CheckConnection.IsConnectedToInternet() == false)
            {
                traceMessage("No internet connection availabe !!");
                Program.IsCallingAPION = false;
                Thread.Sleep(100);
                this.Close();
                return;
            }
            // Style 121 formats the receive time as year-month-day with milliseconds, and
            // VARCHAR(19) cuts it to whole seconds before it goes into the address.
            DataTable dt = ObjELVAROSqlServerDAL.GetDataTable("SELECT GSM_Incomming_ID,SMS_API,Sender_Mobile_No,CONVERT(VARCHAR(19),Receive_Time,121)Receive_Time,SMS_Content,SIM_DESC,GSM_Incomming.SIM_No FROM GSM_Incomming JOIN GSM_SIM_MASTER ON GSM_SIM_MASTER.SIM_No=GSM_Incomming.SIM_No  AND GSM_SIM_MASTER.GATEWAY_ID=GSM_Incomming.Gateway_Id AND SMS_API !='' AND GSMAPIStatus IS NULL");
           if (dt.Rows.Count > 0)
            {
                // The bar starts at 1 with a maximum of the row count plus one, so with 3 rows it
                // runs from 1 to 4 and is full after the last row.
                progressBar1.Increment(1);
                progressBar1.Maximum = dt.Rows.Count + 1;
                for (int i = 0; dt.Rows.Count > i; i++)
                {
                    if (Internet.CheckConnection.IsConnectedToInternet() == false)
                    {
                        traceMessage("No internet connection availabe !!");
                        // A row skipped while offline never reaches the finally block: its status
                        // stays null so a later run sends it, and the bar is not advanced for it.
                        continue;
                    }
                    string ResponseStatus = string.Empty;
                    try
                    {
                        // Each ##PhoneNo##, ##Msg##, ##PortNo##, ##Time## and ##SID## placeholder
                        // is replaced by the row's value escaped with Uri.EscapeDataString, so a
                        // message reading hi there goes in as hi%20there.
                        string request = dt.Rows[i]["SMS_API"].ToString().Replace("##PhoneNo##", Uri.EscapeDataString(dt.Rows[i]["Sender_Mobile_No"].ToString())).Replace("##Msg##", Uri.EscapeDataString(dt.Rows[i]["SMS_Content"].ToString())).Replace("##PortNo##", Uri.EscapeDataString(dt.Rows[i]["SIM_No"].ToString())).Replace("##Time##", Uri.EscapeDataString(dt.Rows[i]["Receive_Time"].ToString())).Replace("##SID##", Uri.EscapeDataString(dt.Rows[i]["GSM_Incomming_ID"].ToString()));
                        HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(request);
                        // The response and reader are closed, so the connection is free for the next row.
                        using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                        using (StreamReader strmReader = new StreamReader(webResponse.GetResponseStream()))
                            ResponseStatus = strmReader.ReadToEnd();
                    }
                    catch (Exception ex)
                    {
                        ResponseStatus = ex.Message;
                    }
                    finally {
                        // Runs whether the request worked or not, so a failed row stores the
                        // exception message and is not sent again; single quotes are doubled to
                        // keep the text inside the SQL literal.
                        ObjELVAROSqlServerDAL.RunSqlCommand("Update GSM_Incomming SET GSMAPIStatus='" + ResponseStatus.Trim().Replace("'", "''") + "' WHERE GSM_Incomming_ID=" + dt.Rows[i]["GSM_Incomming_ID"].ToString());
                        traceMessage(ResponseStatus);
                        Thread.Sleep(100);
                        updateProgressBar(1);
                    
                    }

                }
                Thread.Sleep(100);
                Program.IsCallingAPION = false;
                this.Close();
            }
            else
            {
                traceMessage("No records found !!");
                Thread.Sleep(100);
                Program.IsCallingAPION = false;
                this.Close();
            }
        }

        /// <summary>
        /// Invoke marshals the call to the label's thread when needed; called from the timer tick,
        /// it already runs there and sets the text directly.
        /// </summary>
        private void traceMessage(string strMessage)
        {
            if (lblMsg.InvokeRequired)
                lblMsg.Invoke(new traceMessagedelegate(this.traceMessage), new object[] {  strMessage});
            else
                lblMsg.Text = "STATUS : " + strMessage; 
        }

        private void updateProgressBar(int value)
        {
            if (progressBar1.InvokeRequired)
                progressBar1.Invoke(new updateProgressBardelegate(this.updateProgressBar), new object[] { value });
            else
                progressBar1.Value = progressBar1.Value + value;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Call_API();
        }

    }
}
