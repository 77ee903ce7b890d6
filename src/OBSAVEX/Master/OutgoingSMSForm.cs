/*
 * Read-only window over the outgoing SMS records in the shared Program.dtOutgoing table; on load
 * the grid is bound to that table, and double-clicking a row shows its time, phone number and text
 * in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OBSAVEX.Master
{
    public class OutgoingSMSForm : Form
    {
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn GSM_Outgoing_Id;
        private DataGridViewTextBoxColumn Mobile_No;
        private DataGridViewTextBoxColumn SIM_No;
        private DataGridViewTextBoxColumn Send_Time;
        private DataGridViewTextBoxColumn SMS_Content;
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn GateWay;
        private IContainer components = null;

        public OutgoingSMSForm()
        {
            InitializeComponent();
        }

        private void OutgoingSMSForm_Load(object sender, EventArgs e)
        {
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.LightBlue;
            // Columns map to table fields by DataPropertyName, so the table needs columns with the
            // names set in InitializeComponent.
            dataGridView1.DataSource = Program.dtOutgoing;
        }

        private void dataGridView1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header row report index -1 and are ignored.
            if (e.RowIndex < 0)
                return;

            // Cells 3, 1 and 4 are Send_Time, Mobile_No and SMS_Content in AddRange order;
            // reordering the columns changes what is shown.
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            MessageBox.Show("SMS Time:" + row.Cells[3].Value + Environment.NewLine
                + "Phone No:" + row.Cells[1].Value + Environment.NewLine
                + "Message :" + row.Cells[4].Value);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OutgoingSMSForm));
            this.dataGridView1 = new DataGridView();
            this.GSM_Outgoing_Id = new DataGridViewTextBoxColumn();
            this.Mobile_No = new DataGridViewTextBoxColumn();
            this.SIM_No = new DataGridViewTextBoxColumn();
            this.Send_Time = new DataGridViewTextBoxColumn();
            this.SMS_Content = new DataGridViewTextBoxColumn();
            this.Status = new DataGridViewTextBoxColumn();
            this.GateWay = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.GSM_Outgoing_Id,
            this.Mobile_No,
            this.SIM_No,
            this.Send_Time,
            this.SMS_Content,
            this.Status,
            this.GateWay});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.GridColor = Color.White;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(764, 273);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentDoubleClick);
            // 
            // GSM_Outgoing_Id
            // 
            this.GSM_Outgoing_Id.DataPropertyName = "GSM_Outgoing_Id";
            this.GSM_Outgoing_Id.HeaderText = "GSM_Outgoing_Id";
            this.GSM_Outgoing_Id.Name = "GSM_Outgoing_Id";
            this.GSM_Outgoing_Id.ReadOnly = true;
            this.GSM_Outgoing_Id.Visible = false;
            this.GSM_Outgoing_Id.Width = 10;
            // 
            // Mobile_No
            // 
            this.Mobile_No.DataPropertyName = "Mobile_No";
            this.Mobile_No.HeaderText = "Mobile No";
            this.Mobile_No.Name = "Mobile_No";
            this.Mobile_No.ReadOnly = true;
            // 
            // SIM_No
            // 
            this.SIM_No.DataPropertyName = "SIM_No";
            this.SIM_No.HeaderText = "SIM No";
            this.SIM_No.Name = "SIM_No";
            this.SIM_No.ReadOnly = true;
            this.SIM_No.Width = 60;
            // 
            // Send_Time
            // 
            this.Send_Time.DataPropertyName = "Send_Time";
            this.Send_Time.HeaderText = "Time";
            this.Send_Time.Name = "Send_Time";
            this.Send_Time.ReadOnly = true;
            this.Send_Time.Width = 60;
            // 
            // SMS_Content
            // 
            this.SMS_Content.DataPropertyName = "SMS_Content";
            this.SMS_Content.HeaderText = "SMS";
            this.SMS_Content.Name = "SMS_Content";
            this.SMS_Content.ReadOnly = true;
            this.SMS_Content.Width = 400;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "SMS Deliverd";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 60;
            // 
            // GateWay
            // 
            this.GateWay.DataPropertyName = "GateWay";
            this.GateWay.HeaderText = "GateWay";
            this.GateWay.Name = "GateWay";
            this.GateWay.ReadOnly = true;
            this.GateWay.Width = 80;
            // 
            // OutgoingSMSForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(764, 273);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OutgoingSMSForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Outgoing Msg";
            this.Load += new EventHandler(this.OutgoingSMSForm_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
