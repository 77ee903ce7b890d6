using OBSAVEX.Properties;

namespace OBSAVEX
{
    partial class MDIForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIForm));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSendReceive = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInbox = new System.Windows.Forms.ToolStripButton();
            this.toolStripOutbox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGroups = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCompose = new System.Windows.Forms.ToolStripButton();
            this.SIM_Status_Btn = new System.Windows.Forms.ToolStripButton();
            this.btnReports = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ServerStartTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.SoftwareRegisterUpto = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changePasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gatewayMasterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sIMMasterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.incommingMsgsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outgoingMsgsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.composeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addressBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sIMStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ArrangeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.Cascade = new System.Windows.Forms.ToolStripMenuItem();
            this.TileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.TileVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.LightCyan;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(64, 64);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSendReceive,
            this.toolStripButtonInbox,
            this.toolStripOutbox,
            this.toolStripButtonGroups,
            this.toolStripButton1,
            this.toolStripButtonCompose,
            this.SIM_Status_Btn,
            this.btnReports});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(925, 84);
            this.toolStrip.Stretch = true;
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "ToolStrip";
            // 
            // toolStripSendReceive
            // 
            this.toolStripSendReceive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripSendReceive.ForeColor = System.Drawing.Color.DodgerBlue;
            this.toolStripSendReceive.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSendReceive.Image")));
            this.toolStripSendReceive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSendReceive.Name = "toolStripSendReceive";
            this.toolStripSendReceive.Size = new System.Drawing.Size(70, 81);
            this.toolStripSendReceive.Text = "&Start Server";
            this.toolStripSendReceive.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripSendReceive.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripSendReceive.ToolTipText = "&Start Server";
            this.toolStripSendReceive.Click += new System.EventHandler(this.toolStripSendReceive_Click);
            // 
            // toolStripButtonInbox
            // 
            this.toolStripButtonInbox.ForeColor = System.Drawing.Color.DodgerBlue;
            this.toolStripButtonInbox.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInbox.Image")));
            this.toolStripButtonInbox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInbox.Name = "toolStripButtonInbox";
            this.toolStripButtonInbox.Size = new System.Drawing.Size(68, 81);
            this.toolStripButtonInbox.Text = "&Inbox";
            this.toolStripButtonInbox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonInbox.ToolTipText = "&Inbox";
            this.toolStripButtonInbox.Click += new System.EventHandler(this.toolStripButtonInbox_Click);
            // 
            // toolStripOutbox
            // 
            this.toolStripOutbox.ForeColor = System.Drawing.Color.DodgerBlue;
            this.toolStripOutbox.Image = ((System.Drawing.Image)(resources.GetObject("toolStripOutbox.Image")));
            this.toolStripOutbox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripOutbox.Name = "toolStripOutbox";
            this.toolStripOutbox.Size = new System.Drawing.Size(68, 81);
            this.toolStripOutbox.Text = "&Outbox";
            this.toolStripOutbox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripOutbox.ToolTipText = "Outbox";
            this.toolStripOutbox.Click += new System.EventHandler(this.toolStripOutbox_Click);
            // 
            // toolStripButtonGroups
            // 
            this.toolStripButtonGroups.ForeColor = System.Drawing.Color.DodgerBlue;
            this.toolStripButtonGroups.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGroups.Image")));
            this.toolStripButtonGroups.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGroups.Name = "toolStripButtonGroups";
            this.toolStripButtonGroups.Size = new System.Drawing.Size(68, 81);
            this.toolStripButtonGroups.Text = "&Groups";
            this.toolStripButtonGroups.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonGroups.ToolTipText = "Groups";
            this.toolStripButtonGroups.Click += new System.EventHandler(this.toolStripButtonGroups_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.ForeColor = System.Drawing.Color.DodgerBlue;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(76, 81);
            this.toolStripButton1.Text = "&Address Book";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButtonCompose
            // 
            this.toolStripButtonCompose.ForeColor = System.Drawing.Color.DodgerBlue;
            this.toolStripButtonCompose.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCompose.Image")));
            this.toolStripButtonCompose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCompose.Name = "toolStripButtonCompose";
            this.toolStripButtonCompose.Size = new System.Drawing.Size(78, 81);
            this.toolStripButtonCompose.Text = "&Compose SMS";
            this.toolStripButtonCompose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonCompose.ToolTipText = "New SMS";
            this.toolStripButtonCompose.Click += new System.EventHandler(this.toolStripButtonCompose_Click);
            // 
            // SIM_Status_Btn
            // 
            this.SIM_Status_Btn.ForeColor = System.Drawing.Color.DodgerBlue;
            this.SIM_Status_Btn.Image = global::OBSAVEX.Properties.Resources.sim_card1;
            this.SIM_Status_Btn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SIM_Status_Btn.Name = "SIM_Status_Btn";
            this.SIM_Status_Btn.Size = new System.Drawing.Size(68, 81);
            this.SIM_Status_Btn.Text = "SIM Stat&us";
            this.SIM_Status_Btn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SIM_Status_Btn.ToolTipText = "SIM Status";
            this.SIM_Status_Btn.Click += new System.EventHandler(this.SIM_Status_Btn_Click);
            // 
            // btnReports
            // 
            this.btnReports.ForeColor = System.Drawing.Color.DodgerBlue;
            this.btnReports.Image = ((System.Drawing.Image)(resources.GetObject("btnReports.Image")));
            this.btnReports.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReports.Name = "btnReports";
            this.btnReports.Size = new System.Drawing.Size(68, 81);
            this.btnReports.Text = "Re&ports";
            this.btnReports.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReports.Click += new System.EventHandler(this.btnReports_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.LightBlue;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.ServerStartTime,
            this.toolStripStatusLabel2,
            this.SoftwareRegisterUpto});
            this.statusStrip.Location = new System.Drawing.Point(0, 431);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(925, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "StatusStrip";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(98, 17);
            this.toolStripStatusLabel1.Text = "Server Start Time :";
            // 
            // ServerStartTime
            // 
            this.ServerStartTime.Name = "ServerStartTime";
            this.ServerStartTime.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(105, 17);
            this.toolStripStatusLabel2.Text = "S/W Register UpTo :";
            // 
            // SoftwareRegisterUpto
            // 
            this.SoftwareRegisterUpto.Name = "SoftwareRegisterUpto";
            this.SoftwareRegisterUpto.Size = new System.Drawing.Size(10, 17);
            this.SoftwareRegisterUpto.Text = " ";
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.LightBlue;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.reportToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(925, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "MenuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.changePasswordToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.settings2;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.settingsToolStripMenuItem.Text = "Database &Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // changePasswordToolStripMenuItem
            // 
            this.changePasswordToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.key;
            this.changePasswordToolStripMenuItem.Name = "changePasswordToolStripMenuItem";
            this.changePasswordToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.changePasswordToolStripMenuItem.Text = "&Change Password";
            this.changePasswordToolStripMenuItem.Click += new System.EventHandler(this.changePasswordToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.exit;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gatewayMasterToolStripMenuItem,
            this.sIMMasterToolStripMenuItem,
            this.groupsToolStripMenuItem,
            this.toolStripSeparator1,
            this.incommingMsgsToolStripMenuItem,
            this.outgoingMsgsToolStripMenuItem,
            this.composeToolStripMenuItem,
            this.toolStripSeparator2,
            this.addressBookToolStripMenuItem,
            this.sIMStatusToolStripMenuItem,
            this.statusToolStripMenuItem,
            this.cascadeToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // gatewayMasterToolStripMenuItem
            // 
            this.gatewayMasterToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.system_upgrade;
            this.gatewayMasterToolStripMenuItem.Name = "gatewayMasterToolStripMenuItem";
            this.gatewayMasterToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.gatewayMasterToolStripMenuItem.Text = "Gate&way Master";
            this.gatewayMasterToolStripMenuItem.Click += new System.EventHandler(this.gatewayMasterToolStripMenuItem_Click);
            // 
            // sIMMasterToolStripMenuItem
            // 
            this.sIMMasterToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.sim_card;
            this.sIMMasterToolStripMenuItem.Name = "sIMMasterToolStripMenuItem";
            this.sIMMasterToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.sIMMasterToolStripMenuItem.Text = "&SIM Master";
            this.sIMMasterToolStripMenuItem.Click += new System.EventHandler(this.sIMMasterToolStripMenuItem_Click);
            // 
            // groupsToolStripMenuItem
            // 
            this.groupsToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.groups_folder;
            this.groupsToolStripMenuItem.Name = "groupsToolStripMenuItem";
            this.groupsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.groupsToolStripMenuItem.Text = "&Groups";
            this.groupsToolStripMenuItem.Click += new System.EventHandler(this.groupsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // incommingMsgsToolStripMenuItem
            // 
            this.incommingMsgsToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.inbox;
            this.incommingMsgsToolStripMenuItem.Name = "incommingMsgsToolStripMenuItem";
            this.incommingMsgsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.incommingMsgsToolStripMenuItem.Text = "&Inbox";
            this.incommingMsgsToolStripMenuItem.Click += new System.EventHandler(this.incommingMsgsToolStripMenuItem_Click);
            // 
            // outgoingMsgsToolStripMenuItem
            // 
            this.outgoingMsgsToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.outbox;
            this.outgoingMsgsToolStripMenuItem.Name = "outgoingMsgsToolStripMenuItem";
            this.outgoingMsgsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.outgoingMsgsToolStripMenuItem.Text = "&Outbox";
            this.outgoingMsgsToolStripMenuItem.Click += new System.EventHandler(this.outgoingMsgsToolStripMenuItem_Click);
            // 
            // composeToolStripMenuItem
            // 
            this.composeToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.email_compose;
            this.composeToolStripMenuItem.Name = "composeToolStripMenuItem";
            this.composeToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.composeToolStripMenuItem.Text = "&Compose";
            this.composeToolStripMenuItem.Click += new System.EventHandler(this.composeToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(150, 6);
            // 
            // addressBookToolStripMenuItem
            // 
            this.addressBookToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.address_book;
            this.addressBookToolStripMenuItem.Name = "addressBookToolStripMenuItem";
            this.addressBookToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.addressBookToolStripMenuItem.Text = "&Address Book";
            this.addressBookToolStripMenuItem.Click += new System.EventHandler(this.addressBookToolStripMenuItem_Click);
            // 
            // sIMStatusToolStripMenuItem
            // 
            this.sIMStatusToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.gnome_status;
            this.sIMStatusToolStripMenuItem.Name = "sIMStatusToolStripMenuItem";
            this.sIMStatusToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.sIMStatusToolStripMenuItem.Text = "SI&M Status";
            this.sIMStatusToolStripMenuItem.Click += new System.EventHandler(this.sIMStatusToolStripMenuItem_Click);
            // 
            // statusToolStripMenuItem
            // 
            this.statusToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.status;
            this.statusToolStripMenuItem.Name = "statusToolStripMenuItem";
            this.statusToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.statusToolStripMenuItem.Text = "S&tatus";
            this.statusToolStripMenuItem.Click += new System.EventHandler(this.statusToolStripMenuItem_Click);
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ArrangeIcons,
            this.Cascade,
            this.TileHorizontal,
            this.TileVertical});
            this.cascadeToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.application_cascade;
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.cascadeToolStripMenuItem.Text = "Win&dow Layout";
            // 
            // ArrangeIcons
            // 
            this.ArrangeIcons.Name = "ArrangeIcons";
            this.ArrangeIcons.Size = new System.Drawing.Size(142, 22);
            this.ArrangeIcons.Text = "&Arrange Icons";
            this.ArrangeIcons.Click += new System.EventHandler(this.ArrangeIcons_Click);
            // 
            // Cascade
            // 
            this.Cascade.Name = "Cascade";
            this.Cascade.Size = new System.Drawing.Size(142, 22);
            this.Cascade.Text = "&Cascade";
            this.Cascade.Click += new System.EventHandler(this.ArrangeIcons_Click);
            // 
            // TileHorizontal
            // 
            this.TileHorizontal.Name = "TileHorizontal";
            this.TileHorizontal.Size = new System.Drawing.Size(142, 22);
            this.TileHorizontal.Text = "&Tile Horizontal";
            this.TileHorizontal.Click += new System.EventHandler(this.ArrangeIcons_Click);
            // 
            // TileVertical
            // 
            this.TileVertical.Name = "TileVertical";
            this.TileVertical.Size = new System.Drawing.Size(142, 22);
            this.TileVertical.Text = "Tile &Vertical";
            this.TileVertical.Click += new System.EventHandler(this.ArrangeIcons_Click);
            // 
            // reportToolStripMenuItem
            // 
            this.reportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportsToolStripMenuItem});
            this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
            this.reportToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.reportToolStripMenuItem.Text = "&Report";
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.Image = global::OBSAVEX.Properties.Resources.report_1_;
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.reportsToolStripMenuItem.Text = "&Reports";
            this.reportsToolStripMenuItem.Click += new System.EventHandler(this.reportsToolStripMenuItem_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "ELVARO SMS Server";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 10000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // MDIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::OBSAVEX.Properties.Resources.bg_blur;
            this.ClientSize = new System.Drawing.Size(925, 453);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MDIForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ElvaroSMS Blaster";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MDIForm_FormClosing);
            this.Load += new System.EventHandler(this.MDIForm_Load);
            this.Resize += new System.EventHandler(this.MDIForm_Resize);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripSendReceive;
        private System.Windows.Forms.ToolStripMenuItem changePasswordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem incommingMsgsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outgoingMsgsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem composeToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonInbox;
        private System.Windows.Forms.ToolStripButton toolStripOutbox;
        private System.Windows.Forms.ToolStripButton toolStripButtonCompose;
        private System.Windows.Forms.ToolStripMenuItem groupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addressBookToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonGroups;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem gatewayMasterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sIMMasterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sIMStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton SIM_Status_Btn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel ServerStartTime;
        private System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ArrangeIcons;
        private System.Windows.Forms.ToolStripMenuItem Cascade;
        private System.Windows.Forms.ToolStripMenuItem TileHorizontal;
        private System.Windows.Forms.ToolStripMenuItem TileVertical;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel SoftwareRegisterUpto;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripButton btnReports;
        private System.Windows.Forms.ToolStripMenuItem reportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
    }
}
