/*
 * Shows a read-only grid of SIM rows copied from Program.dtSIMStatus, filled on load and then
 * refreshed every 2000 ms by timer1. AutoGenerateColumns is off and each column is bound by
 * DataPropertyName, so the shared table must have columns named Serial_No, SIM_DESC, SIM_NO,
 * Status, GateWay and Signal; any other column in it is not shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OBSAVEX.Master
{
    public class SIM_Status : Form
    {
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Serial_No;
        private DataGridViewTextBoxColumn SIM_DESC;
        private DataGridViewTextBoxColumn SIM_NO;
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn GateWay;
        private DataGridViewImageColumn Signal;
        private Timer timer1;
        private IContainer components = null;

        public SIM_Status()
        {
            InitializeComponent();
        }

        private void SIM_Status_Load(object sender, EventArgs e)
        {
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.LightBlue;
            // Filling the grid once before the timer starts keeps it from staying empty for the
            // first two-second interval.
            timer1_Tick(sender, e);
            timer1.Enabled = true;
        }

        // The reader thread changes the shared table, so the grid shows a copy taken here on the
        // form's own thread rather than being bound to the table.
        private void timer1_Tick(object sender, EventArgs e)
        {
            lock (Program.dtSIMStatus)
                dataGridView1.DataSource = Program.dtSIMStatus.Copy();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.dataGridView1 = new DataGridView();
            this.Serial_No = new DataGridViewTextBoxColumn();
            this.SIM_DESC = new DataGridViewTextBoxColumn();
            this.SIM_NO = new DataGridViewTextBoxColumn();
            this.Status = new DataGridViewTextBoxColumn();
            this.GateWay = new DataGridViewTextBoxColumn();
            this.Signal = new DataGridViewImageColumn();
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
            this.Serial_No,
            this.SIM_DESC,
            this.SIM_NO,
            this.Status,
            this.GateWay,
            this.Signal});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.GridColor = Color.White;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(584, 273);
            this.dataGridView1.TabIndex = 0;
            // 
            // Serial_No
            // 
            this.Serial_No.DataPropertyName = "Serial_No";
            this.Serial_No.HeaderText = "Serial No";
            this.Serial_No.Name = "Serial_No";
            this.Serial_No.ReadOnly = true;
            this.Serial_No.Width = 60;
            // 
            // SIM_DESC
            // 
            this.SIM_DESC.DataPropertyName = "SIM_DESC";
            this.SIM_DESC.HeaderText = "SIM";
            this.SIM_DESC.Name = "SIM_DESC";
            this.SIM_DESC.ReadOnly = true;
            this.SIM_DESC.Width = 140;
            // 
            // SIM_NO
            // 
            this.SIM_NO.DataPropertyName = "SIM_NO";
            this.SIM_NO.HeaderText = "Port";
            this.SIM_NO.Name = "SIM_NO";
            this.SIM_NO.ReadOnly = true;
            this.SIM_NO.Width = 50;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 120;
            // 
            // GateWay
            // 
            this.GateWay.DataPropertyName = "GateWay";
            this.GateWay.HeaderText = "GateWay";
            this.GateWay.Name = "GateWay";
            this.GateWay.ReadOnly = true;
            this.GateWay.Width = 100;
            // 
            // Signal
            // 
            this.Signal.DataPropertyName = "Signal";
            this.Signal.DefaultCellStyle.NullValue = null;
            this.Signal.HeaderText = "Signal";
            this.Signal.Name = "Signal";
            this.Signal.ReadOnly = true;
            this.Signal.Width = 60;
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // SIM_Status
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 273);
            this.Controls.Add(this.dataGridView1);
            this.Name = "SIM_Status";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SIM Status";
            this.Load += new EventHandler(this.SIM_Status_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
