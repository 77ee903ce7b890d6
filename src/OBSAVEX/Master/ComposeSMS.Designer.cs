namespace OBSAVEX.Master
{
    partial class ComposeSMS
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComposeSMS));
            this.Mobiles_Nos = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.sMessages = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.MessageCharacter = new System.Windows.Forms.Label();
            this.NoOfMsgs = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSendToOutbox = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ddlSIM_No = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.AlternateNo = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Shedule_Time = new System.Windows.Forms.DateTimePicker();
            this.GetMobileNo = new ELVAROComboBox();
            this.Group_ID = new ELVAROComboBox();
            this.SuspendLayout();
            // 
            // Mobiles_Nos
            // 
            this.Mobiles_Nos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Mobiles_Nos.Location = new System.Drawing.Point(81, 12);
            this.Mobiles_Nos.Name = "Mobiles_Nos";
            this.Mobiles_Nos.Size = new System.Drawing.Size(292, 20);
            this.Mobiles_Nos.TabIndex = 0;
            this.toolTip1.SetToolTip(this.Mobiles_Nos, "Mobile no seperate by \";\"");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Mobile Nos.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Group";
            // 
            // sMessages
            // 
            this.sMessages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sMessages.Location = new System.Drawing.Point(81, 148);
            this.sMessages.Multiline = true;
            this.sMessages.Name = "sMessages";
            this.sMessages.Size = new System.Drawing.Size(292, 169);
            this.sMessages.TabIndex = 6;
            this.sMessages.TextChanged += new System.EventHandler(this.sMessages_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 150);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 51;
            this.label3.Text = "Message";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(77, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 52;
            this.label4.Text = "Characters :";
            // 
            // MessageCharacter
            // 
            this.MessageCharacter.AutoSize = true;
            this.MessageCharacter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MessageCharacter.Location = new System.Drawing.Point(146, 132);
            this.MessageCharacter.Name = "MessageCharacter";
            this.MessageCharacter.Size = new System.Drawing.Size(41, 13);
            this.MessageCharacter.TabIndex = 53;
            this.MessageCharacter.Text = "0 Used";
            // 
            // NoOfMsgs
            // 
            this.NoOfMsgs.AutoSize = true;
            this.NoOfMsgs.Location = new System.Drawing.Point(206, 132);
            this.NoOfMsgs.Name = "NoOfMsgs";
            this.NoOfMsgs.Size = new System.Drawing.Size(45, 13);
            this.NoOfMsgs.TabIndex = 54;
            this.NoOfMsgs.Text = "(0 SMS)";
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Image = global::OBSAVEX.Properties.Resources.window_close;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(299, 324);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(74, 29);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "C&lose";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Image = global::OBSAVEX.Properties.Resources.clear;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(188, 324);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(74, 29);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "&Clear";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSendToOutbox
            // 
            this.btnSendToOutbox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendToOutbox.Image = global::OBSAVEX.Properties.Resources.send_email1;
            this.btnSendToOutbox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSendToOutbox.Location = new System.Drawing.Point(81, 324);
            this.btnSendToOutbox.Name = "btnSendToOutbox";
            this.btnSendToOutbox.Size = new System.Drawing.Size(72, 29);
            this.btnSendToOutbox.TabIndex = 7;
            this.btnSendToOutbox.Text = "&Send";
            this.btnSendToOutbox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSendToOutbox.UseVisualStyleBackColor = true;
            this.btnSendToOutbox.Click += new System.EventHandler(this.btnSendToOutbox_Click);
            // 
            // ddlSIM_No
            // 
            this.ddlSIM_No.FormattingEnabled = true;
            this.ddlSIM_No.Location = new System.Drawing.Point(326, 37);
            this.ddlSIM_No.Name = "ddlSIM_No";
            this.ddlSIM_No.Size = new System.Drawing.Size(47, 21);
            this.ddlSIM_No.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(274, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 59;
            this.label5.Text = "SIM No.";
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = global::OBSAVEX.Properties.Resources.user_group;
            this.button1.Location = new System.Drawing.Point(379, 7);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(33, 35);
            this.button1.TabIndex = 1;
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // AlternateNo
            // 
            this.AlternateNo.AutoSize = true;
            this.AlternateNo.Location = new System.Drawing.Point(81, 64);
            this.AlternateNo.Name = "AlternateNo";
            this.AlternateNo.Size = new System.Drawing.Size(144, 17);
            this.AlternateNo.TabIndex = 4;
            this.AlternateNo.Text = "Send Alternate No. also !";
            this.AlternateNo.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 13);
            this.label6.TabIndex = 64;
            this.label6.Text = "Shedule Time";
            // 
            // Shedule_Time
            // 
            this.Shedule_Time.CalendarTrailingForeColor = System.Drawing.SystemColors.ControlText;
            this.Shedule_Time.CustomFormat = "dd/MM/yyyy HH:mm";
            this.Shedule_Time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Shedule_Time.Location = new System.Drawing.Point(84, 89);
            this.Shedule_Time.Name = "Shedule_Time";
            this.Shedule_Time.Size = new System.Drawing.Size(118, 20);
            this.Shedule_Time.TabIndex = 5;
            this.toolTip1.SetToolTip(this.Shedule_Time, "Shedule Time");
            // 
            // GetMobileNo
            // 
            this.GetMobileNo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.GetMobileNo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.GetMobileNo.FormattingEnabled = true;
            this.GetMobileNo.Location = new System.Drawing.Point(81, 33);
            this.GetMobileNo.Name = "GetMobileNo";
            this.GetMobileNo.Size = new System.Drawing.Size(292, 21);
            this.GetMobileNo.TabIndex = 62;
            this.GetMobileNo.Visible = false;
            this.GetMobileNo.zDataSource = "GSM_USER_Group_Master";
            this.GetMobileNo.zDataValueMember = "Group_ID";
            this.GetMobileNo.zDataValueMemberType = "N";
            this.GetMobileNo.zDisplayMember = "Group_Name";
            this.GetMobileNo.zParentControlName = null;
            this.GetMobileNo.zValueMember = "Group_Id";
            this.GetMobileNo.SelectedIndexChanged += new System.EventHandler(this.GetMobileNo_SelectedIndexChanged);
            // 
            // Group_ID
            // 
            this.Group_ID.FormattingEnabled = true;
            this.Group_ID.ItemHeight = 13;
            this.Group_ID.Location = new System.Drawing.Point(81, 37);
            this.Group_ID.Name = "Group_ID";
            this.Group_ID.Size = new System.Drawing.Size(170, 21);
            this.Group_ID.TabIndex = 2;
            this.Group_ID.zDataSource = "GSM_USER_Group_Master";
            this.Group_ID.zDataValueMember = "Group_ID";
            this.Group_ID.zDataValueMemberType = "N";
            this.Group_ID.zDisplayMember = "Group_Name";
            this.Group_ID.zParentControlName = null;
            this.Group_ID.zValueMember = "Group_Id";
            // 
            // ComposeSMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightBlue;
            this.ClientSize = new System.Drawing.Size(415, 378);
            this.Controls.Add(this.Shedule_Time);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.AlternateNo);
            this.Controls.Add(this.GetMobileNo);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ddlSIM_No);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnSendToOutbox);
            this.Controls.Add(this.NoOfMsgs);
            this.Controls.Add(this.MessageCharacter);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.sMessages);
            this.Controls.Add(this.Group_ID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Mobiles_Nos);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ComposeSMS";
            this.Text = "Compose SMS";
            this.Load += new System.EventHandler(this.ComposeSMS_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox Mobiles_Nos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ELVAROComboBox Group_ID;
        private System.Windows.Forms.TextBox sMessages;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label MessageCharacter;
        private System.Windows.Forms.Label NoOfMsgs;
        private System.Windows.Forms.Button btnSendToOutbox;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox ddlSIM_No;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button1;
        private ELVAROComboBox GetMobileNo;
        private System.Windows.Forms.CheckBox AlternateNo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker Shedule_Time;
    }
}
