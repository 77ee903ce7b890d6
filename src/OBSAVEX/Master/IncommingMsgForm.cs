/*
 * Shows received SMS messages from the shared Program.dtIncomming table in a read-only grid. A
 * one-second timer copies the table under a lock and rebinds the grid only when the rows differ
 * from those shown. A double-click on a row shows its time, phone number and text in a message
 * box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace OBSAVEX.Master
{
    public class IncommingMsgForm : Form
    {
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn SIM_No;
        private DataGridViewTextBoxColumn Sender_Mobile_No;
        private DataGridViewTextBoxColumn Receive_Time;
        private DataGridViewTextBoxColumn SMS_Content;
        private DataGridViewTextBoxColumn SMS_ID;
        private DataGridViewTextBoxColumn GateWay;
        private Timer timer1;
        private IContainer components = null;

        public IncommingMsgForm()
        {
            InitializeComponent();
        }

        private void IncommingMsgForm_Load(object sender, EventArgs e)
        {
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.LightBlue;
            // One tick runs at once so the grid is filled on opening rather than after the first
            // 1000 ms interval.
            timer1_Tick(sender, e);
            timer1.Enabled = true;
        }

        // The reader thread adds the messages, so the grid shows a copy taken here on the form's
        // own thread, renewed when the messages change, rather than being bound to the table.
        private void timer1_Tick(object sender, EventArgs e)
        {
            DataTable copy;
            try
            {
                // The lock keeps any code that locks the same table from changing it during Copy.
                lock (Program.dtIncomming)
                    copy = Program.dtIncomming.Copy();
            }
            catch (Exception)
            {
                return; // changed while copied: the next tick takes it
            }
            DataTable shown = dataGridView1.DataSource as DataTable;
            // Comparing row texts avoids rebinding every second when nothing changed; a different
            // row count also makes SequenceEqual false.
            if (shown == null || !RowTexts(copy).SequenceEqual(RowTexts(shown)))
                dataGridView1.DataSource = copy;
        }

        private static IEnumerable<string> RowTexts(DataTable dt)
        {
            // Each row becomes one string of its values joined by newlines, in table column order.
            return dt.AsEnumerable().Select(r => string.Join("\n", r.ItemArray));
        }

        // CellDoubleClick, as Mono's grid never raises CellContentDoubleClick.
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header double-click, which has no row to show.
            if (e.RowIndex < 0)
                return;

            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            // 2 = Receive_Time, 1 = Sender_Mobile_No, 3 = SMS_Content, following the AddRange order.
            MessageBox.Show("SMS Time:" + row.Cells[2].Value + Environment.NewLine
                + "Phone No:" + row.Cells[1].Value + Environment.NewLine
                + "Message :" + row.Cells[3].Value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoGenerateColumns is false, so only the six columns below appear, each filled from the
        /// table column named by its DataPropertyName; SMS_ID is bound but hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.dataGridView1 = new DataGridView();
            this.SIM_No = new DataGridViewTextBoxColumn();
            this.Sender_Mobile_No = new DataGridViewTextBoxColumn();
            this.Receive_Time = new DataGridViewTextBoxColumn();
            this.SMS_Content = new DataGridViewTextBoxColumn();
            this.SMS_ID = new DataGridViewTextBoxColumn();
            this.GateWay = new DataGridViewTextBoxColumn();
            this.timer1 = new Timer(this.components);
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.SIM_No,
            this.Sender_Mobile_No,
            this.Receive_Time,
            this.SMS_Content,
            this.SMS_ID,
            this.GateWay});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.GridColor = Color.White;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(764, 273);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // SIM_No
            // 
            this.SIM_No.DataPropertyName = "SIM_No";
            this.SIM_No.HeaderText = "SIM No";
            this.SIM_No.Name = "SIM_No";
            this.SIM_No.ReadOnly = true;
            this.SIM_No.Width = 60;
            // 
            // Sender_Mobile_No
            // 
            this.Sender_Mobile_No.DataPropertyName = "Sender_Mobile_No";
            this.Sender_Mobile_No.HeaderText = "Mobile No";
            this.Sender_Mobile_No.Name = "Sender_Mobile_No";
            this.Sender_Mobile_No.ReadOnly = true;
            // 
            // Receive_Time
            // 
            this.Receive_Time.DataPropertyName = "Receive_Time";
            this.Receive_Time.HeaderText = "Time";
            this.Receive_Time.Name = "Receive_Time";
            this.Receive_Time.ReadOnly = true;
            this.Receive_Time.Width = 120;
            // 
            // SMS_Content
            // 
            this.SMS_Content.DataPropertyName = "SMS_Content";
            this.SMS_Content.HeaderText = "SMS";
            this.SMS_Content.Name = "SMS_Content";
            this.SMS_Content.ReadOnly = true;
            this.SMS_Content.Width = 400;
            // 
            // SMS_ID
            // 
            this.SMS_ID.DataPropertyName = "SMS_ID";
            this.SMS_ID.HeaderText = "SMS_ID";
            this.SMS_ID.Name = "SMS_ID";
            this.SMS_ID.ReadOnly = true;
            this.SMS_ID.Visible = false;
            // 
            // GateWay
            // 
            this.GateWay.DataPropertyName = "GateWay";
            this.GateWay.HeaderText = "GateWay";
            this.GateWay.Name = "GateWay";
            this.GateWay.ReadOnly = true;
            this.GateWay.Width = 80;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // IncommingMsgForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(764, 273);
            this.Controls.Add(this.dataGridView1);
            this.Name = "IncommingMsgForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Incomming Msg";
            this.Load += new EventHandler(this.IncommingMsgForm_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
