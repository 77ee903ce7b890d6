namespace OBSAVEX.Master
{
    partial class Reports
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reports));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SMS_Content = new OBSAVEX.ELVAROTextBox();
            this.elvaroLabelType27 = new OBSAVEX.ELVAROLabelType2();
            this.btnToExcel = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.MOBILE_NO = new OBSAVEX.ELVAROTextBox();
            this.elvaroLabelType26 = new OBSAVEX.ELVAROLabelType2();
            this.elvaroLabelType24 = new OBSAVEX.ELVAROLabelType2();
            this.Serial_NO_TO = new OBSAVEX.ELVAROTextBox();
            this.elvaroLabelType23 = new OBSAVEX.ELVAROLabelType2();
            this.Serial_NO_FROM = new OBSAVEX.ELVAROTextBox();
            this.elvaroLabelType22 = new OBSAVEX.ELVAROLabelType2();
            this.elvaroLabelType21 = new OBSAVEX.ELVAROLabelType2();
            this.Date_To = new OBSAVEX.ELVARODateTimePicker();
            this.Date_From = new OBSAVEX.ELVARODateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbOutgoing = new System.Windows.Forms.RadioButton();
            this.rbIncomming = new System.Windows.Forms.RadioButton();
            this.GATEWAY_ID = new OBSAVEX.ELVAROComboBox();
            this.elvaroLabelType25 = new OBSAVEX.ELVAROLabelType2();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Serial_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phone_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightBlue;
            this.groupBox1.Controls.Add(this.SMS_Content);
            this.groupBox1.Controls.Add(this.elvaroLabelType27);
            this.groupBox1.Controls.Add(this.btnToExcel);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.MOBILE_NO);
            this.groupBox1.Controls.Add(this.elvaroLabelType26);
            this.groupBox1.Controls.Add(this.elvaroLabelType24);
            this.groupBox1.Controls.Add(this.Serial_NO_TO);
            this.groupBox1.Controls.Add(this.elvaroLabelType23);
            this.groupBox1.Controls.Add(this.Serial_NO_FROM);
            this.groupBox1.Controls.Add(this.elvaroLabelType22);
            this.groupBox1.Controls.Add(this.elvaroLabelType21);
            this.groupBox1.Controls.Add(this.Date_To);
            this.groupBox1.Controls.Add(this.Date_From);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.GATEWAY_ID);
            this.groupBox1.Controls.Add(this.elvaroLabelType25);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(700, 523);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search Fields";
            // 
            // SMS_Content
            // 
            this.SMS_Content.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SMS_Content.Location = new System.Drawing.Point(109, 82);
            this.SMS_Content.Name = "SMS_Content";
            this.SMS_Content.Size = new System.Drawing.Size(271, 20);
            this.SMS_Content.TabIndex = 75;
            this.SMS_Content.zAllowDecimal = false;
            this.SMS_Content.zAllowNegitive = false;
            this.SMS_Content.zAllowSpace = false;
            this.SMS_Content.zAllUpper = false;
            this.SMS_Content.zDataValueMember = null;
            this.SMS_Content.zDataValueMemberType = null;
            this.SMS_Content.zDecimalLength = 0;
            this.SMS_Content.zIsNumeric = false;
            // 
            // elvaroLabelType27
            // 
            this.elvaroLabelType27.AutoSize = true;
            this.elvaroLabelType27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elvaroLabelType27.ForeColor = System.Drawing.Color.Black;
            this.elvaroLabelType27.Location = new System.Drawing.Point(9, 84);
            this.elvaroLabelType27.Name = "elvaroLabelType27";
            this.elvaroLabelType27.Size = new System.Drawing.Size(93, 13);
            this.elvaroLabelType27.TabIndex = 74;
            this.elvaroLabelType27.Text = "SMS Content Like";
            this.elvaroLabelType27.zDataValueMember = "";
            this.elvaroLabelType27.zDataValueMemberType = "C";
            // 
            // btnToExcel
            // 
            this.btnToExcel.BackColor = System.Drawing.SystemColors.Desktop;
            this.btnToExcel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnToExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnToExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnToExcel.ForeColor = System.Drawing.Color.White;
            this.btnToExcel.Location = new System.Drawing.Point(622, 93);
            this.btnToExcel.Name = "btnToExcel";
            this.btnToExcel.Size = new System.Drawing.Size(65, 24);
            this.btnToExcel.TabIndex = 73;
            this.btnToExcel.Text = "&To Excel";
            this.btnToExcel.UseVisualStyleBackColor = false;
            this.btnToExcel.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Desktop;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Location = new System.Drawing.Point(552, 93);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(65, 24);
            this.btnSearch.TabIndex = 72;
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // MOBILE_NO
            // 
            this.MOBILE_NO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MOBILE_NO.Location = new System.Drawing.Point(453, 53);
            this.MOBILE_NO.Name = "MOBILE_NO";
            this.MOBILE_NO.Size = new System.Drawing.Size(121, 20);
            this.MOBILE_NO.TabIndex = 71;
            this.MOBILE_NO.zAllowDecimal = false;
            this.MOBILE_NO.zAllowNegitive = false;
            this.MOBILE_NO.zAllowSpace = false;
            this.MOBILE_NO.zAllUpper = false;
            this.MOBILE_NO.zDataValueMember = null;
            this.MOBILE_NO.zDataValueMemberType = null;
            this.MOBILE_NO.zDecimalLength = 0;
            this.MOBILE_NO.zIsNumeric = false;
            // 
            // elvaroLabelType26
            // 
            this.elvaroLabelType26.AutoSize = true;
            this.elvaroLabelType26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elvaroLabelType26.ForeColor = System.Drawing.Color.Black;
            this.elvaroLabelType26.Location = new System.Drawing.Point(392, 57);
            this.elvaroLabelType26.Name = "elvaroLabelType26";
            this.elvaroLabelType26.Size = new System.Drawing.Size(55, 13);
            this.elvaroLabelType26.TabIndex = 70;
            this.elvaroLabelType26.Text = "Mobile No";
            this.elvaroLabelType26.zDataValueMember = "";
            this.elvaroLabelType26.zDataValueMemberType = "C";
            // 
            // elvaroLabelType24
            // 
            this.elvaroLabelType24.AutoSize = true;
            this.elvaroLabelType24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elvaroLabelType24.ForeColor = System.Drawing.Color.Black;
            this.elvaroLabelType24.Location = new System.Drawing.Point(219, 57);
            this.elvaroLabelType24.Name = "elvaroLabelType24";
            this.elvaroLabelType24.Size = new System.Drawing.Size(66, 13);
            this.elvaroLabelType24.TabIndex = 69;
            this.elvaroLabelType24.Text = "Serial No To";
            this.elvaroLabelType24.zDataValueMember = "";
            this.elvaroLabelType24.zDataValueMemberType = "C";
            // 
            // Serial_NO_TO
            // 
            this.Serial_NO_TO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Serial_NO_TO.Location = new System.Drawing.Point(290, 53);
            this.Serial_NO_TO.Name = "Serial_NO_TO";
            this.Serial_NO_TO.Size = new System.Drawing.Size(52, 20);
            this.Serial_NO_TO.TabIndex = 68;
            this.Serial_NO_TO.zAllowDecimal = false;
            this.Serial_NO_TO.zAllowNegitive = false;
            this.Serial_NO_TO.zAllowSpace = false;
            this.Serial_NO_TO.zAllUpper = false;
            this.Serial_NO_TO.zDataValueMember = null;
            this.Serial_NO_TO.zDataValueMemberType = null;
            this.Serial_NO_TO.zDecimalLength = 0;
            this.Serial_NO_TO.zIsNumeric = false;
            // 
            // elvaroLabelType23
            // 
            this.elvaroLabelType23.AutoSize = true;
            this.elvaroLabelType23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elvaroLabelType23.ForeColor = System.Drawing.Color.Black;
            this.elvaroLabelType23.Location = new System.Drawing.Point(9, 57);
            this.elvaroLabelType23.Name = "elvaroLabelType23";
            this.elvaroLabelType23.Size = new System.Drawing.Size(76, 13);
            this.elvaroLabelType23.TabIndex = 67;
            this.elvaroLabelType23.Text = "Serial No From";
            this.elvaroLabelType23.zDataValueMember = "";
            this.elvaroLabelType23.zDataValueMemberType = "C";
            // 
            // Serial_NO_FROM
            // 
            this.Serial_NO_FROM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Serial_NO_FROM.Location = new System.Drawing.Point(109, 53);
            this.Serial_NO_FROM.Name = "Serial_NO_FROM";
            this.Serial_NO_FROM.Size = new System.Drawing.Size(52, 20);
            this.Serial_NO_FROM.TabIndex = 66;
            this.Serial_NO_FROM.zAllowDecimal = true;
            this.Serial_NO_FROM.zAllowNegitive = false;
            this.Serial_NO_FROM.zAllowSpace = false;
            this.Serial_NO_FROM.zAllUpper = false;
            this.Serial_NO_FROM.zDataValueMember = null;
            this.Serial_NO_FROM.zDataValueMemberType = null;
            this.Serial_NO_FROM.zDecimalLength = 0;
            this.Serial_NO_FROM.zIsNumeric = true;
            // 
            // elvaroLabelType22
            // 
            this.elvaroLabelType22.AutoSize = true;
            this.elvaroLabelType22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elvaroLabelType22.ForeColor = System.Drawing.Color.Black;
            this.elvaroLabelType22.Location = new System.Drawing.Point(219, 24);
            this.elvaroLabelType22.Name = "elvaroLabelType22";
            this.elvaroLabelType22.Size = new System.Drawing.Size(46, 13);
            this.elvaroLabelType22.TabIndex = 65;
            this.elvaroLabelType22.Text = "Date To";
            this.elvaroLabelType22.zDataValueMember = "";
            this.elvaroLabelType22.zDataValueMemberType = "C";
            // 
            // elvaroLabelType21
            // 
            this.elvaroLabelType21.AutoSize = true;
            this.elvaroLabelType21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elvaroLabelType21.ForeColor = System.Drawing.Color.Black;
            this.elvaroLabelType21.Location = new System.Drawing.Point(9, 24);
            this.elvaroLabelType21.Name = "elvaroLabelType21";
            this.elvaroLabelType21.Size = new System.Drawing.Size(56, 13);
            this.elvaroLabelType21.TabIndex = 64;
            this.elvaroLabelType21.Text = "Date From";
            this.elvaroLabelType21.zDataValueMember = "";
            this.elvaroLabelType21.zDataValueMemberType = "C";
            // 
            // Date_To
            // 
            this.Date_To.Location = new System.Drawing.Point(290, 21);
            this.Date_To.MDYText = "";
            this.Date_To.Name = "Date_To";
            this.Date_To.Size = new System.Drawing.Size(90, 18);
            this.Date_To.TabIndex = 63;
            this.Date_To.zDataValueMember = null;
            this.Date_To.zDataValueMemberType = null;
            this.Date_To.zValue = "";
            // 
            // Date_From
            // 
            this.Date_From.Location = new System.Drawing.Point(109, 21);
            this.Date_From.MDYText = "";
            this.Date_From.Name = "Date_From";
            this.Date_From.Size = new System.Drawing.Size(90, 18);
            this.Date_From.TabIndex = 62;
            this.Date_From.zDataValueMember = null;
            this.Date_From.zDataValueMemberType = null;
            this.Date_From.zValue = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbOutgoing);
            this.groupBox2.Controls.Add(this.rbIncomming);
            this.groupBox2.Location = new System.Drawing.Point(597, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(90, 69);
            this.groupBox2.TabIndex = 61;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Report From";
            // 
            // rbOutgoing
            // 
            this.rbOutgoing.AutoSize = true;
            this.rbOutgoing.Location = new System.Drawing.Point(9, 39);
            this.rbOutgoing.Name = "rbOutgoing";
            this.rbOutgoing.Size = new System.Drawing.Size(68, 17);
            this.rbOutgoing.TabIndex = 1;
            this.rbOutgoing.Text = "Outgoing";
            this.rbOutgoing.UseVisualStyleBackColor = true;
            // 
            // rbIncomming
            // 
            this.rbIncomming.AutoSize = true;
            this.rbIncomming.Checked = true;
            this.rbIncomming.Location = new System.Drawing.Point(9, 16);
            this.rbIncomming.Name = "rbIncomming";
            this.rbIncomming.Size = new System.Drawing.Size(76, 17);
            this.rbIncomming.TabIndex = 0;
            this.rbIncomming.TabStop = true;
            this.rbIncomming.Text = "Incomming";
            this.rbIncomming.UseVisualStyleBackColor = true;
            // 
            // GATEWAY_ID
            // 
            this.GATEWAY_ID.FormattingEnabled = true;
            this.GATEWAY_ID.Location = new System.Drawing.Point(453, 20);
            this.GATEWAY_ID.Name = "GATEWAY_ID";
            this.GATEWAY_ID.Size = new System.Drawing.Size(121, 21);
            this.GATEWAY_ID.TabIndex = 59;
            this.GATEWAY_ID.zDataSource = null;
            this.GATEWAY_ID.zDataValueMember = "GATEWAY_ID";
            this.GATEWAY_ID.zDataValueMemberType = null;
            this.GATEWAY_ID.zDisplayMember = "GATEWAY_NAMe";
            this.GATEWAY_ID.zParentControlName = null;
            this.GATEWAY_ID.zValueMember = null;
            // 
            // elvaroLabelType25
            // 
            this.elvaroLabelType25.AutoSize = true;
            this.elvaroLabelType25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elvaroLabelType25.ForeColor = System.Drawing.Color.Black;
            this.elvaroLabelType25.Location = new System.Drawing.Point(392, 24);
            this.elvaroLabelType25.Name = "elvaroLabelType25";
            this.elvaroLabelType25.Size = new System.Drawing.Size(49, 13);
            this.elvaroLabelType25.TabIndex = 60;
            this.elvaroLabelType25.Text = "Gateway";
            this.elvaroLabelType25.zDataValueMember = "";
            this.elvaroLabelType25.zDataValueMemberType = "C";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dataGridView1);
            this.groupBox3.Location = new System.Drawing.Point(4, 132);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(696, 391);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Search Result";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Serial_No,
            this.Time,
            this.Phone_No,
            this.Message});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 16);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(690, 372);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentDoubleClick);
            // 
            // Serial_No
            // 
            this.Serial_No.DataPropertyName = "Serial_No";
            this.Serial_No.HeaderText = "Serial No";
            this.Serial_No.Name = "Serial_No";
            this.Serial_No.ReadOnly = true;
            this.Serial_No.Width = 40;
            // 
            // Time
            // 
            this.Time.DataPropertyName = "Date_Time";
            this.Time.HeaderText = "Time";
            this.Time.Name = "Time";
            this.Time.ReadOnly = true;
            // 
            // Phone_No
            // 
            this.Phone_No.DataPropertyName = "Mobile_NO";
            this.Phone_No.HeaderText = "Phone No";
            this.Phone_No.Name = "Phone_No";
            this.Phone_No.ReadOnly = true;
            // 
            // Message
            // 
            this.Message.DataPropertyName = "SMS_Content";
            this.Message.HeaderText = "Message";
            this.Message.Name = "Message";
            this.Message.ReadOnly = true;
            this.Message.Width = 500;
            // 
            // Reports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(700, 523);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Reports";
            this.Text = "Reports";
            this.Load += new System.EventHandler(this.Reports_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private ELVAROTextBox MOBILE_NO;
        private ELVAROLabelType2 elvaroLabelType26;
        private ELVAROLabelType2 elvaroLabelType24;
        private ELVAROTextBox Serial_NO_TO;
        private ELVAROLabelType2 elvaroLabelType23;
        private ELVAROTextBox Serial_NO_FROM;
        private ELVAROLabelType2 elvaroLabelType22;
        private ELVAROLabelType2 elvaroLabelType21;
        private ELVARODateTimePicker Date_To;
        private ELVARODateTimePicker Date_From;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbOutgoing;
        private System.Windows.Forms.RadioButton rbIncomming;
        private ELVAROComboBox GATEWAY_ID;
        private ELVAROLabelType2 elvaroLabelType25;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnToExcel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private ELVAROTextBox SMS_Content;
        private ELVAROLabelType2 elvaroLabelType27;
        private System.Windows.Forms.DataGridViewTextBoxColumn Serial_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phone_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Message;


    }
}
