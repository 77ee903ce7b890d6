/*
 * A record-maintenance form for the GSM_SIM_MASTER table: each record ties a SIM No to a gateway,
 * with a serial number, a description, an auto-reply text and an API string. Toolbar clicks, and a
 * few key presses, are turned into command names and passed to ButtonCommand. ButtonCommand first
 * hands each name to the inherited dataCommand, then adds the form's own focus moves, delete
 * checks, save validation and INSERT/UPDATE statements. A separate search bar replaces the toolbar
 * and builds an SQL fragment in SQLCondition; the Find buttons then page through the matching rows
 * by position. The isFormKeyPressed flag is set by the key and closing handlers and read by
 * SIM_No_Leave, so a cancel or close does not trigger SIM No validation.
 */
using System;
using System.Data;
using System.Windows.Forms;
using OBSAVEX;

public class GSM_SIM_MASTER : ELVARODataFormTemplate
{
    #region Controls

    private System.Windows.Forms.Panel pnlSearch;
    private System.Windows.Forms.Button btnFindPrvus;
    private System.Windows.Forms.Button btnFindLast;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnFindNext;
    private ELVAROTextBox Search_For;
    private ELVAROComboBox Search_Condition;
    private ELVAROComboBox Search_In;
    private System.Windows.Forms.Button btnFindCancel;
    private System.Windows.Forms.Button btnFind;
    private System.Windows.Forms.Button btnNew;
    private System.Windows.Forms.Button btnFirst;
    private System.Windows.Forms.Button btnNext;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnEdit;
    private System.Windows.Forms.Button btnPrevious;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnLast;
    private System.Windows.Forms.Button btnSearch;
    private System.Windows.Forms.Panel panel1;
    private ELVAROTextBox SIM_No;
    private ELVAROLabelType2 ELVAROLabelType23;
    /// <summary>
    /// Hidden label that DisplayData fills with zPrimaryKeyValue and ClearData empties, so the
    /// current record's key stays on the form.
    /// </summary>
    private ELVAROLabelType2 UniqueId;
    private System.Windows.Forms.Panel pnlCmdButtons;
    /// <summary>
    /// Search_For, Search_ForCombo and Search_For_DTP sit on the same spot in the search bar, and
    /// DisplayControlType shows only one of them at a time.
    /// </summary>
    private ELVAROComboBox Search_ForCombo;
    private ELVARODateTimePicker Search_For_DTP;
    private ELVAROLabelType2 elvaroLabelType22;
    private ELVAROLabelType2 elvaroLabelType25;
    private ELVAROTextBox Serial_No;
    /// <summary>
    /// Bound at load to the gateways in GSM_GATEWAY_MASTER; its SelectedValue is put straight into
    /// the save and duplicate-check SQL as GATEWAY_ID.
    /// </summary>
    private ELVAROComboBox GATEWAY_ID;
    private ToolTip toolTip1;
    private ELVAROTextBox SIM_DESC;
    private ELVAROLabelType2 SIMDESC;
    private ELVAROLabelType2 elvaroLabelType21;
    private ELVAROTextBox Auto_Reply_SMS;
    private ELVAROTextBox SMS_API;
    private ELVAROLabelType2 elvaroLabelType24;

    private System.ComponentModel.IContainer components = null;

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Frees the designer's component container, which holds the tooltip, before the base form
    /// disposes the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out every control, sets the z properties and wires the event handlers. Each
    /// zDataValueMember names the column a field maps to. The form-level zTableName,
    /// zPrimaryKeyName, zPrimaryKeyType and zOrderBy tell the inherited data logic which table, key
    /// and sort order to use. Search_Condition's item list is also the only set of operators that
    /// the Find handler accepts.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GSM_SIM_MASTER));
        this.panel1 = new System.Windows.Forms.Panel();
        this.SMS_API = new ELVAROTextBox();
        this.elvaroLabelType24 = new ELVAROLabelType2();
        this.elvaroLabelType21 = new ELVAROLabelType2();
        this.Auto_Reply_SMS = new ELVAROTextBox();
        this.SIM_DESC = new ELVAROTextBox();
        this.SIMDESC = new ELVAROLabelType2();
        this.GATEWAY_ID = new ELVAROComboBox();
        this.elvaroLabelType25 = new ELVAROLabelType2();
        this.Serial_No = new ELVAROTextBox();
        this.elvaroLabelType22 = new ELVAROLabelType2();
        this.SIM_No = new ELVAROTextBox();
        this.ELVAROLabelType23 = new ELVAROLabelType2();
        this.UniqueId = new ELVAROLabelType2();
        this.pnlSearch = new System.Windows.Forms.Panel();
        this.btnFindPrvus = new System.Windows.Forms.Button();
        this.btnFindLast = new System.Windows.Forms.Button();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.btnFindNext = new System.Windows.Forms.Button();
        this.Search_Condition = new ELVAROComboBox();
        this.Search_In = new ELVAROComboBox();
        this.btnFindCancel = new System.Windows.Forms.Button();
        this.btnFind = new System.Windows.Forms.Button();
        this.Search_ForCombo = new ELVAROComboBox();
        this.Search_For_DTP = new ELVARODateTimePicker();
        this.Search_For = new ELVAROTextBox();
        this.pnlCmdButtons = new System.Windows.Forms.Panel();
        this.btnSearch = new System.Windows.Forms.Button();
        this.btnLast = new System.Windows.Forms.Button();
        this.btnSave = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnPrevious = new System.Windows.Forms.Button();
        this.btnEdit = new System.Windows.Forms.Button();
        this.btnDelete = new System.Windows.Forms.Button();
        this.btnNext = new System.Windows.Forms.Button();
        this.btnFirst = new System.Windows.Forms.Button();
        this.btnNew = new System.Windows.Forms.Button();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.dtMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtTemp)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtSearch)).BeginInit();
        this.panel1.SuspendLayout();
        this.pnlSearch.SuspendLayout();
        this.pnlCmdButtons.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel1.Controls.Add(this.SMS_API);
        this.panel1.Controls.Add(this.elvaroLabelType24);
        this.panel1.Controls.Add(this.elvaroLabelType21);
        this.panel1.Controls.Add(this.Auto_Reply_SMS);
        this.panel1.Controls.Add(this.SIM_DESC);
        this.panel1.Controls.Add(this.SIMDESC);
        this.panel1.Controls.Add(this.GATEWAY_ID);
        this.panel1.Controls.Add(this.elvaroLabelType25);
        this.panel1.Controls.Add(this.Serial_No);
        this.panel1.Controls.Add(this.elvaroLabelType22);
        this.panel1.Controls.Add(this.SIM_No);
        this.panel1.Controls.Add(this.ELVAROLabelType23);
        this.panel1.Controls.Add(this.UniqueId);
        this.panel1.Location = new System.Drawing.Point(2, 43);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(432, 185);
        this.panel1.TabIndex = 0;
        // 
        // SMS_API
        // 
        this.SMS_API.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.SMS_API.Location = new System.Drawing.Point(62, 146);
        this.SMS_API.MaxLength = 0;
        this.SMS_API.Name = "SMS_API";
        this.SMS_API.Size = new System.Drawing.Size(365, 20);
        this.SMS_API.TabIndex = 5;
        this.toolTip1.SetToolTip(this.SMS_API, "Use URl?PhoneNo=##PhoneNo##&Msg=##Msg##&PortNo=#PortNo#&Time=##Time##SID=##SID##");
        this.SMS_API.zAllowDecimal = false;
        this.SMS_API.zAllowNegitive = false;
        this.SMS_API.zAllowSpace = false;
        this.SMS_API.zAllUpper = false;
        this.SMS_API.zDataValueMember = "SMS_API";
        this.SMS_API.zDataValueMemberType = "C";
        this.SMS_API.zDecimalLength = 2;
        this.SMS_API.zIsNumeric = false;
        // 
        // elvaroLabelType24
        // 
        this.elvaroLabelType24.AutoSize = true;
        this.elvaroLabelType24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.elvaroLabelType24.ForeColor = System.Drawing.Color.Black;
        this.elvaroLabelType24.Location = new System.Drawing.Point(6, 148);
        this.elvaroLabelType24.Name = "elvaroLabelType24";
        this.elvaroLabelType24.Size = new System.Drawing.Size(24, 13);
        this.elvaroLabelType24.TabIndex = 63;
        this.elvaroLabelType24.Text = "API";
        this.elvaroLabelType24.zDataValueMember = "";
        this.elvaroLabelType24.zDataValueMemberType = "C";
        // 
        // elvaroLabelType21
        // 
        this.elvaroLabelType21.AutoSize = true;
        this.elvaroLabelType21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.elvaroLabelType21.ForeColor = System.Drawing.Color.Black;
        this.elvaroLabelType21.Location = new System.Drawing.Point(126, 28);
        this.elvaroLabelType21.Name = "elvaroLabelType21";
        this.elvaroLabelType21.Size = new System.Drawing.Size(85, 13);
        this.elvaroLabelType21.TabIndex = 62;
        this.elvaroLabelType21.Text = "Auto Reply SMS";
        this.elvaroLabelType21.zDataValueMember = "";
        this.elvaroLabelType21.zDataValueMemberType = "C";
        // 
        // Auto_Reply_SMS
        // 
        this.Auto_Reply_SMS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Auto_Reply_SMS.Location = new System.Drawing.Point(212, 28);
        this.Auto_Reply_SMS.MaxLength = 300;
        this.Auto_Reply_SMS.Multiline = true;
        this.Auto_Reply_SMS.Name = "Auto_Reply_SMS";
        this.Auto_Reply_SMS.Size = new System.Drawing.Size(215, 102);
        this.Auto_Reply_SMS.TabIndex = 6;
        this.Auto_Reply_SMS.zAllowDecimal = false;
        this.Auto_Reply_SMS.zAllowNegitive = false;
        this.Auto_Reply_SMS.zAllowSpace = false;
        this.Auto_Reply_SMS.zAllUpper = false;
        this.Auto_Reply_SMS.zDataValueMember = "Auto_Reply_SMS";
        this.Auto_Reply_SMS.zDataValueMemberType = "C";
        this.Auto_Reply_SMS.zDecimalLength = 2;
        this.Auto_Reply_SMS.zIsNumeric = false;
        // 
        // SIM_DESC
        // 
        this.SIM_DESC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.SIM_DESC.Location = new System.Drawing.Point(62, 58);
        this.SIM_DESC.MaxLength = 2;
        this.SIM_DESC.Name = "SIM_DESC";
        this.SIM_DESC.Size = new System.Drawing.Size(121, 20);
        this.SIM_DESC.TabIndex = 2;
        this.toolTip1.SetToolTip(this.SIM_DESC, "Order of SIM No in all Gateways");
        this.SIM_DESC.zAllowDecimal = false;
        this.SIM_DESC.zAllowNegitive = false;
        this.SIM_DESC.zAllowSpace = false;
        this.SIM_DESC.zAllUpper = false;
        this.SIM_DESC.zDataValueMember = "SIM_DESC";
        this.SIM_DESC.zDataValueMemberType = "C";
        this.SIM_DESC.zDecimalLength = 2;
        this.SIM_DESC.zIsNumeric = true;
        // 
        // SIMDESC
        // 
        this.SIMDESC.AutoSize = true;
        this.SIMDESC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.SIMDESC.ForeColor = System.Drawing.Color.Black;
        this.SIMDESC.Location = new System.Drawing.Point(7, 59);
        this.SIMDESC.Name = "SIMDESC";
        this.SIMDESC.Size = new System.Drawing.Size(54, 13);
        this.SIMDESC.TabIndex = 60;
        this.SIMDESC.Text = "SIM Desc";
        this.SIMDESC.zDataValueMember = "";
        this.SIMDESC.zDataValueMemberType = "C";
        // 
        // GATEWAY_ID
        // 
        this.GATEWAY_ID.FormattingEnabled = true;
        this.GATEWAY_ID.Location = new System.Drawing.Point(62, 87);
        this.GATEWAY_ID.Name = "GATEWAY_ID";
        this.GATEWAY_ID.Size = new System.Drawing.Size(121, 21);
        this.GATEWAY_ID.TabIndex = 3;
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
        this.elvaroLabelType25.Location = new System.Drawing.Point(7, 85);
        this.elvaroLabelType25.Name = "elvaroLabelType25";
        this.elvaroLabelType25.Size = new System.Drawing.Size(49, 13);
        this.elvaroLabelType25.TabIndex = 58;
        this.elvaroLabelType25.Text = "Gateway";
        this.elvaroLabelType25.zDataValueMember = "";
        this.elvaroLabelType25.zDataValueMemberType = "C";
        // 
        // Serial_No
        // 
        this.Serial_No.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Serial_No.Location = new System.Drawing.Point(62, 117);
        this.Serial_No.MaxLength = 2;
        this.Serial_No.Name = "Serial_No";
        this.Serial_No.Size = new System.Drawing.Size(49, 20);
        this.Serial_No.TabIndex = 4;
        this.toolTip1.SetToolTip(this.Serial_No, "Order of SIM No in all Gateways");
        this.Serial_No.zAllowDecimal = false;
        this.Serial_No.zAllowNegitive = false;
        this.Serial_No.zAllowSpace = false;
        this.Serial_No.zAllUpper = false;
        this.Serial_No.zDataValueMember = "Serial_No";
        this.Serial_No.zDataValueMemberType = "C";
        this.Serial_No.zDecimalLength = 2;
        this.Serial_No.zIsNumeric = true;
        // 
        // elvaroLabelType22
        // 
        this.elvaroLabelType22.AutoSize = true;
        this.elvaroLabelType22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.elvaroLabelType22.ForeColor = System.Drawing.Color.Black;
        this.elvaroLabelType22.Location = new System.Drawing.Point(7, 112);
        this.elvaroLabelType22.Name = "elvaroLabelType22";
        this.elvaroLabelType22.Size = new System.Drawing.Size(50, 13);
        this.elvaroLabelType22.TabIndex = 49;
        this.elvaroLabelType22.Text = "Serial No";
        this.elvaroLabelType22.zDataValueMember = "";
        this.elvaroLabelType22.zDataValueMemberType = "C";
        // 
        // SIM_No
        // 
        this.SIM_No.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.SIM_No.Location = new System.Drawing.Point(62, 28);
        this.SIM_No.MaxLength = 2;
        this.SIM_No.Name = "SIM_No";
        this.SIM_No.Size = new System.Drawing.Size(49, 20);
        this.SIM_No.TabIndex = 1;
        this.toolTip1.SetToolTip(this.SIM_No, "Gateway Port No.");
        this.SIM_No.zAllowDecimal = false;
        this.SIM_No.zAllowNegitive = false;
        this.SIM_No.zAllowSpace = false;
        this.SIM_No.zAllUpper = false;
        this.SIM_No.zDataValueMember = "SIM_No";
        this.SIM_No.zDataValueMemberType = "C";
        this.SIM_No.zDecimalLength = 2;
        this.SIM_No.zIsNumeric = true;
        this.SIM_No.Leave += new System.EventHandler(this.SIM_No_Leave);
        // 
        // ELVAROLabelType23
        // 
        this.ELVAROLabelType23.AutoSize = true;
        this.ELVAROLabelType23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ELVAROLabelType23.ForeColor = System.Drawing.Color.Black;
        this.ELVAROLabelType23.Location = new System.Drawing.Point(7, 33);
        this.ELVAROLabelType23.Name = "ELVAROLabelType23";
        this.ELVAROLabelType23.Size = new System.Drawing.Size(43, 13);
        this.ELVAROLabelType23.TabIndex = 45;
        this.ELVAROLabelType23.Text = "SIM No";
        this.ELVAROLabelType23.zDataValueMember = "";
        this.ELVAROLabelType23.zDataValueMemberType = "C";
        // 
        // UniqueId
        // 
        this.UniqueId.AutoSize = true;
        this.UniqueId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.UniqueId.ForeColor = System.Drawing.Color.Black;
        this.UniqueId.Location = new System.Drawing.Point(7, 12);
        this.UniqueId.Name = "UniqueId";
        this.UniqueId.Size = new System.Drawing.Size(41, 13);
        this.UniqueId.TabIndex = 43;
        this.UniqueId.Text = "User Id";
        this.UniqueId.Visible = false;
        this.UniqueId.zDataValueMember = "";
        this.UniqueId.zDataValueMemberType = "";
        // 
        // pnlSearch
        // 
        this.pnlSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSearch.BackgroundImage")));
        this.pnlSearch.Controls.Add(this.btnFindPrvus);
        this.pnlSearch.Controls.Add(this.btnFindLast);
        this.pnlSearch.Controls.Add(this.label3);
        this.pnlSearch.Controls.Add(this.label4);
        this.pnlSearch.Controls.Add(this.btnFindNext);
        this.pnlSearch.Controls.Add(this.Search_Condition);
        this.pnlSearch.Controls.Add(this.Search_In);
        this.pnlSearch.Controls.Add(this.btnFindCancel);
        this.pnlSearch.Controls.Add(this.btnFind);
        this.pnlSearch.Controls.Add(this.Search_ForCombo);
        this.pnlSearch.Controls.Add(this.Search_For_DTP);
        this.pnlSearch.Controls.Add(this.Search_For);
        this.pnlSearch.Location = new System.Drawing.Point(1, 241);
        this.pnlSearch.Name = "pnlSearch";
        this.pnlSearch.Size = new System.Drawing.Size(438, 41);
        this.pnlSearch.TabIndex = 1;
        this.pnlSearch.Visible = false;
        // 
        // btnFindPrvus
        // 
        this.btnFindPrvus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFindPrvus.BackgroundImage")));
        this.btnFindPrvus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFindPrvus.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFindPrvus.Image = ((System.Drawing.Image)(resources.GetObject("btnFindPrvus.Image")));
        this.btnFindPrvus.Location = new System.Drawing.Point(302, 0);
        this.btnFindPrvus.Name = "btnFindPrvus";
        this.btnFindPrvus.Size = new System.Drawing.Size(44, 39);
        this.btnFindPrvus.TabIndex = 5;
        this.btnFindPrvus.Text = "&Prvus";
        this.btnFindPrvus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFindPrvus.UseVisualStyleBackColor = true;
        this.btnFindPrvus.Click += new System.EventHandler(this.btnFind_Click);
        // 
        // btnFindLast
        // 
        this.btnFindLast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFindLast.BackgroundImage")));
        this.btnFindLast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFindLast.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFindLast.Image = ((System.Drawing.Image)(resources.GetObject("btnFindLast.Image")));
        this.btnFindLast.Location = new System.Drawing.Point(346, 0);
        this.btnFindLast.Name = "btnFindLast";
        this.btnFindLast.Size = new System.Drawing.Size(44, 39);
        this.btnFindLast.TabIndex = 6;
        this.btnFindLast.Text = "&Last";
        this.btnFindLast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFindLast.UseVisualStyleBackColor = true;
        this.btnFindLast.Click += new System.EventHandler(this.btnFind_Click);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.BackColor = System.Drawing.Color.Transparent;
        this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label3.Location = new System.Drawing.Point(139, 1);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(59, 13);
        this.label3.TabIndex = 53;
        this.label3.Text = "Search For";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.BackColor = System.Drawing.Color.Transparent;
        this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label4.Location = new System.Drawing.Point(30, 1);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(53, 13);
        this.label4.TabIndex = 52;
        this.label4.Text = "Search In";
        // 
        // btnFindNext
        // 
        this.btnFindNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFindNext.BackgroundImage")));
        this.btnFindNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFindNext.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFindNext.Image = ((System.Drawing.Image)(resources.GetObject("btnFindNext.Image")));
        this.btnFindNext.Location = new System.Drawing.Point(258, 0);
        this.btnFindNext.Name = "btnFindNext";
        this.btnFindNext.Size = new System.Drawing.Size(44, 39);
        this.btnFindNext.TabIndex = 4;
        this.btnFindNext.Text = "&Next";
        this.btnFindNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFindNext.UseVisualStyleBackColor = true;
        this.btnFindNext.Click += new System.EventHandler(this.btnFind_Click);
        // 
        // Search_Condition
        // 
        this.Search_Condition.FormattingEnabled = true;
        this.Search_Condition.Items.AddRange(new object[] {
        "=",
        "!=",
        ">=",
        "<=",
        "LIKE"});
        this.Search_Condition.Location = new System.Drawing.Point(89, 16);
        this.Search_Condition.Name = "Search_Condition";
        this.Search_Condition.Size = new System.Drawing.Size(41, 21);
        this.Search_Condition.TabIndex = 1;
        this.Search_Condition.Text = "=";
        this.Search_Condition.zDataSource = "";
        this.Search_Condition.zDataValueMember = "";
        this.Search_Condition.zDataValueMemberType = "C";
        this.Search_Condition.zDisplayMember = "";
        this.Search_Condition.zParentControlName = null;
        this.Search_Condition.zValueMember = "";
        // 
        // Search_In
        // 
        this.Search_In.FormattingEnabled = true;
        this.Search_In.Location = new System.Drawing.Point(4, 16);
        this.Search_In.Name = "Search_In";
        this.Search_In.Size = new System.Drawing.Size(86, 21);
        this.Search_In.TabIndex = 0;
        this.Search_In.zDataSource = "";
        this.Search_In.zDataValueMember = "";
        this.Search_In.zDataValueMemberType = "C";
        this.Search_In.zDisplayMember = "";
        this.Search_In.zParentControlName = null;
        this.Search_In.zValueMember = "";
        this.Search_In.SelectedIndexChanged += new System.EventHandler(this.Search_In_SelectedIndexChanged);
        // 
        // btnFindCancel
        // 
        this.btnFindCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFindCancel.BackgroundImage")));
        this.btnFindCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFindCancel.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFindCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnFindCancel.Image")));
        this.btnFindCancel.Location = new System.Drawing.Point(389, 0);
        this.btnFindCancel.Name = "btnFindCancel";
        this.btnFindCancel.Size = new System.Drawing.Size(44, 39);
        this.btnFindCancel.TabIndex = 7;
        this.btnFindCancel.Text = "&Cancel";
        this.btnFindCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFindCancel.UseVisualStyleBackColor = true;
        this.btnFindCancel.Click += new System.EventHandler(this.btnFind_Click);
        // 
        // btnFind
        // 
        this.btnFind.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFind.BackgroundImage")));
        this.btnFind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFind.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFind.Image = ((System.Drawing.Image)(resources.GetObject("btnFind.Image")));
        this.btnFind.Location = new System.Drawing.Point(214, 0);
        this.btnFind.Name = "btnFind";
        this.btnFind.Size = new System.Drawing.Size(44, 39);
        this.btnFind.TabIndex = 3;
        this.btnFind.Text = "&Find";
        this.btnFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFind.UseVisualStyleBackColor = true;
        this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
        // 
        // Search_ForCombo
        // 
        this.Search_ForCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.Search_ForCombo.FormattingEnabled = true;
        this.Search_ForCombo.Location = new System.Drawing.Point(130, 16);
        this.Search_ForCombo.Name = "Search_ForCombo";
        this.Search_ForCombo.Size = new System.Drawing.Size(81, 21);
        this.Search_ForCombo.TabIndex = 2;
        this.Search_ForCombo.Visible = false;
        this.Search_ForCombo.zDataSource = "";
        this.Search_ForCombo.zDataValueMember = "";
        this.Search_ForCombo.zDataValueMemberType = "C";
        this.Search_ForCombo.zDisplayMember = "";
        this.Search_ForCombo.zParentControlName = null;
        this.Search_ForCombo.zValueMember = "";
        // 
        // Search_For_DTP
        // 
        this.Search_For_DTP.Location = new System.Drawing.Point(136, 17);
        this.Search_For_DTP.MDYText = "";
        this.Search_For_DTP.Name = "Search_For_DTP";
        this.Search_For_DTP.Size = new System.Drawing.Size(72, 18);
        this.Search_For_DTP.TabIndex = 54;
        this.Search_For_DTP.Visible = false;
        this.Search_For_DTP.zDataValueMember = null;
        this.Search_For_DTP.zDataValueMemberType = null;
        this.Search_For_DTP.zValue = "";
        // 
        // Search_For
        // 
        this.Search_For.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Search_For.Location = new System.Drawing.Point(95, 17);
        this.Search_For.Name = "Search_For";
        this.Search_For.Size = new System.Drawing.Size(89, 20);
        this.Search_For.TabIndex = 2;
        this.Search_For.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.Search_For.zAllowDecimal = false;
        this.Search_For.zAllowNegitive = false;
        this.Search_For.zAllowSpace = true;
        this.Search_For.zAllUpper = true;
        this.Search_For.zDataValueMember = "";
        this.Search_For.zDataValueMemberType = "D";
        this.Search_For.zDecimalLength = 0;
        this.Search_For.zIsNumeric = false;
        // 
        // pnlCmdButtons
        // 
        this.pnlCmdButtons.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlCmdButtons.BackgroundImage")));
        this.pnlCmdButtons.Controls.Add(this.btnSearch);
        this.pnlCmdButtons.Controls.Add(this.btnLast);
        this.pnlCmdButtons.Controls.Add(this.btnSave);
        this.pnlCmdButtons.Controls.Add(this.btnCancel);
        this.pnlCmdButtons.Controls.Add(this.btnPrevious);
        this.pnlCmdButtons.Controls.Add(this.btnEdit);
        this.pnlCmdButtons.Controls.Add(this.btnDelete);
        this.pnlCmdButtons.Controls.Add(this.btnNext);
        this.pnlCmdButtons.Controls.Add(this.btnFirst);
        this.pnlCmdButtons.Controls.Add(this.btnNew);
        this.pnlCmdButtons.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlCmdButtons.Location = new System.Drawing.Point(0, 0);
        this.pnlCmdButtons.Name = "pnlCmdButtons";
        this.pnlCmdButtons.Size = new System.Drawing.Size(434, 40);
        this.pnlCmdButtons.TabIndex = 0;
        // 
        // btnSearch
        // 
        this.btnSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSearch.BackgroundImage")));
        this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnSearch.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
        this.btnSearch.Location = new System.Drawing.Point(354, 1);
        this.btnSearch.Name = "btnSearch";
        this.btnSearch.Size = new System.Drawing.Size(44, 39);
        this.btnSearch.TabIndex = 46;
        this.btnSearch.Text = "Searc&h";
        this.btnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnSearch.UseVisualStyleBackColor = true;
        this.btnSearch.Click += new System.EventHandler(this.btnCommand_Click);
        // 
        // btnLast
        // 
        this.btnLast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLast.BackgroundImage")));
        this.btnLast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnLast.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
        this.btnLast.Location = new System.Drawing.Point(316, 1);
        this.btnLast.Name = "btnLast";
        this.btnLast.Size = new System.Drawing.Size(38, 39);
        this.btnLast.TabIndex = 8;
        this.btnLast.Text = "Las&t";
        this.btnLast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnLast.UseVisualStyleBackColor = true;
        this.btnLast.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnLast.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnLast.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnSave
        // 
        this.btnSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BackgroundImage")));
        this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnSave.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
        this.btnSave.Location = new System.Drawing.Point(77, 1);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(38, 39);
        this.btnSave.TabIndex = 2;
        this.btnSave.Text = "&Save";
        this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnSave.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnSave.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnCancel
        // 
        this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
        this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnCancel.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
        this.btnCancel.Location = new System.Drawing.Point(115, 1);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(44, 39);
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "&Cancel";
        this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnCancel.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnCancel.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnPrevious
        // 
        this.btnPrevious.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrevious.BackgroundImage")));
        this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnPrevious.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
        this.btnPrevious.Location = new System.Drawing.Point(277, 1);
        this.btnPrevious.Name = "btnPrevious";
        this.btnPrevious.Size = new System.Drawing.Size(39, 39);
        this.btnPrevious.TabIndex = 7;
        this.btnPrevious.Text = "Pre&us";
        this.btnPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnPrevious.UseVisualStyleBackColor = true;
        this.btnPrevious.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnPrevious.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnPrevious.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnEdit
        // 
        this.btnEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEdit.BackgroundImage")));
        this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnEdit.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
        this.btnEdit.Location = new System.Drawing.Point(39, 1);
        this.btnEdit.Name = "btnEdit";
        this.btnEdit.Size = new System.Drawing.Size(38, 39);
        this.btnEdit.TabIndex = 1;
        this.btnEdit.Text = "&Edit";
        this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnEdit.UseVisualStyleBackColor = true;
        this.btnEdit.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnEdit.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnEdit.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnDelete
        // 
        this.btnDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDelete.BackgroundImage")));
        this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnDelete.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
        this.btnDelete.Location = new System.Drawing.Point(159, 1);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Size = new System.Drawing.Size(42, 39);
        this.btnDelete.TabIndex = 4;
        this.btnDelete.Text = "&Delete";
        this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnDelete.UseVisualStyleBackColor = true;
        this.btnDelete.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnDelete.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnDelete.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnNext
        // 
        this.btnNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNext.BackgroundImage")));
        this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnNext.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
        this.btnNext.Location = new System.Drawing.Point(239, 1);
        this.btnNext.Name = "btnNext";
        this.btnNext.Size = new System.Drawing.Size(38, 39);
        this.btnNext.TabIndex = 6;
        this.btnNext.Text = "&Next";
        this.btnNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnNext.UseVisualStyleBackColor = true;
        this.btnNext.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnNext.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnNext.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnFirst
        // 
        this.btnFirst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFirst.BackgroundImage")));
        this.btnFirst.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnFirst.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
        this.btnFirst.Location = new System.Drawing.Point(201, 1);
        this.btnFirst.Name = "btnFirst";
        this.btnFirst.Size = new System.Drawing.Size(38, 39);
        this.btnFirst.TabIndex = 5;
        this.btnFirst.Text = "&First";
        this.btnFirst.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnFirst.UseVisualStyleBackColor = true;
        this.btnFirst.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnFirst.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnFirst.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // btnNew
        // 
        this.btnNew.BackColor = System.Drawing.Color.Transparent;
        this.btnNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNew.BackgroundImage")));
        this.btnNew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
        this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        this.btnNew.Font = new System.Drawing.Font("Arial", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnNew.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
        this.btnNew.Location = new System.Drawing.Point(1, 1);
        this.btnNew.Name = "btnNew";
        this.btnNew.Size = new System.Drawing.Size(38, 39);
        this.btnNew.TabIndex = 0;
        this.btnNew.Text = "&Add";
        this.btnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnNew.UseVisualStyleBackColor = false;
        this.btnNew.Click += new System.EventHandler(this.btnCommand_Click);
        this.btnNew.Enter += new System.EventHandler(this.btnNext_Enter);
        this.btnNew.Leave += new System.EventHandler(this.btnNext_Leave);
        // 
        // GSM_SIM_MASTER
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.LightBlue;
        this.ClientSize = new System.Drawing.Size(434, 230);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.pnlSearch);
        this.Controls.Add(this.pnlCmdButtons);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "GSM_SIM_MASTER";
        this.ShowIcon = false;
        this.Text = "SIM MASTER";
        this.zOrderBy = "SIM_No";
        this.zPrimaryKeyName = "SIM_ID";
        this.zPrimaryKeyType = "D";
        this.zRightsAdd = true;
        this.zRightsDelete = true;
        this.zRightsEdit = true;
        this.zTableName = "GSM_SIM_MASTER";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GSM_SIM_MASTER_FormClosing);
        this.Load += new System.EventHandler(this.GSM_SIM_MASTER_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GSM_SIM_MASTER_KeyDown);
        this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GSM_SIM_MASTER_KeyPress);
        ((System.ComponentModel.ISupportInitialize)(this.dtMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtTemp)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtSearch)).EndInit();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.pnlSearch.ResumeLayout(false);
        this.pnlSearch.PerformLayout();
        this.pnlCmdButtons.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// The WHERE fragment made by the last Find. Every clause starts with " AND " so it can follow
    /// "WHERE 1 = 1". FindNext, FindPrvus and FindLast reuse it, so they page within the last
    /// search's results.
    /// </summary>
    string SQLCondition = "";

    public GSM_SIM_MASTER()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Loads the connection string first; if SettingsDAL returns a message, the load stops before
    /// the search list and gateway list are filled and before New mode is entered.
    /// </summary>
    private void GSM_SIM_MASTER_Load(object sender, System.EventArgs e)
	{
		try
		{
            string RetString="";

            Program.ConnectionString = SettingsDAL.ConnectionString(out RetString);

            if (!string.IsNullOrEmpty(RetString))
            {
                MessageBox.Show(RetString, "ELVARO", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Fills Search_In from this form's controls. DisplayControlType later reads each
            // entry's SelectedValue as a control type, such as Textbox or Combobox.
            FillSearchCombobox(this, ref Search_In);
            BindComboBox(ref GATEWAY_ID, "Gateway_Name", "GATEWAY_ID", "SELECT Gateway_Name ,GATEWAY_ID FROM GSM_GATEWAY_MASTER", true);

            // Opens the form ready to add a record.
            ButtonCommand("New");
		}
		catch (Exception ex)
		{
			MessageBox.Show("Error : " + ex.Message);
		}
	}




    /// <summary>
    /// Runs after the base has loaded the fields for the current row, so zPrimaryKeyValue already
    /// holds that row's key.
    /// </summary>
    public override void DisplayData()
    {
        base.DisplayData();
        UniqueId.Text = zPrimaryKeyValue;
    }

    public override void ClearData()
    {
        UniqueId.Text = "";

        base.ClearData();
    }

	/// <summary>
	/// Gets the command from the button's name without its three-letter prefix: btnNew gives "New"
	/// and btnPrevious gives "Previous". A renamed button therefore reaches the default branch of
	/// ButtonCommand.
	/// </summary>
	private void btnCommand_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.Button btn = (System.Windows.Forms.Button) sender;
		ButtonCommand(btn.Name.Substring(3));

	}

    #region "Save Record Check"

    /// <summary>
    /// Returns false at the first failed check, after showing a message and focusing the field at
    /// fault. Only a true result lets ButtonCommand go on to INSERT or UPDATE.
    /// </summary>
    private bool SaveCheck()
    {

        // An edit with no changed fields is refused without a message.
        if (isEditing && !isRecordUpdated())
            return false;

        if (string.IsNullOrEmpty(SIM_No.Text.Trim()))
        {
            DisplayError("SIM No can not be left blank.");
            SIM_No.Focus();
            return false;
        }


        // Index 0 is treated as no gateway chosen.
        if (GATEWAY_ID.SelectedIndex == 0)
        {
            DisplayError("Gateway can not be left blank.");
            GATEWAY_ID.Focus();
            return false;
        }
       
        if (string.IsNullOrEmpty(Serial_No.Text.Trim()))
        {
            DisplayError("Serila No can not be left blank.");
            Serial_No.Focus();
            return false;
        }

        // Limits the serial number when adding; a port count of 0 is treated as 1. Example: with 4
        // registered ports, Serial No 5 gives 5 > 4 and is rejected; with 0 ports, Serial No 2
        // gives 2 > 1 and is rejected.
        if (isAdding && ELVAROHelper.StringToInt(Serial_No.Text) > (Program.No_of_Register_port == 0 ? 1 : Program.No_of_Register_port))
        {
            DisplayError("You can't add SIM more than Register Port No.");
            Serial_No.Focus();
            return false;
        }


        if (isRecordExist("Serial_No = " + Serial_No.SQLText))
        {
            DisplayError("Dupicate Serial No.");
            Serial_No.Focus();
            return false;
        }

        // Compares the gateway's Total_SIM with the number of SIM rows already linked to it.
        // Example: Total_SIM 4 and 4 existing rows gives 4 <= 4, so a fifth SIM is refused.
        if (isAdding && ELVAROSqlServerDALObj.GetInteger("SELECT Total_SIM FROM GSM_GATEWAY_MASTER WHERE GATEWAY_ID=" + GATEWAY_ID.SelectedValue) <= ELVAROSqlServerDALObj.GetInteger("SELECT COUNT(GATEWAY_ID) FROM GSM_SIM_MASTER WHERE GATEWAY_ID=" + GATEWAY_ID.SelectedValue))
        {
            DisplayError("You can't add more SIM against this Gateway because its cross the limit of Gateway No. of Ports!");
            return false;
        }


        // Refuses a SIM No that already exists on the same gateway; the same SIM No on another
        // gateway passes.
        if (isRecordExist("SIM_No = '" + SIM_No.SQLText + "' AND Gateway_ID =" + GATEWAY_ID.SelectedValue))
            return false;


        return true;
    }

    #endregion

	/// <summary>
	/// dataCommand always runs first, for every name, so the base has already changed mode or moved
	/// the record before the cases below add focus moves and SQL. Any exception shows its message
	/// and leaves the form as it is.
	/// </summary>
	public void ButtonCommand(string commandName)
	{
		try
		{
			dataCommand(commandName);

			switch (commandName)
			{
				case "New":
					SIM_No.Focus();
					break;

				case "Edit":
                    SIM_No.Focus();
					break;

				case "Delete":
					// The row count is checked again after the confirmation dialog, because the
					// dialog gives time for the table to change.
					if (dtMain.Rows.Count > 0)
                    {
                        if (!zRightsDelete)
                        {
                            DisplayError("Delete Permission Denied!!");
                            return;
                        }


                        if (MessageBox.Show("Are you sure you want to delete this record?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)== DialogResult.Yes)
                        {
                            if (dtMain.Rows.Count > 0)
                            {

                                // Compares the stored time_stamp, converted to int, with rowId. A
                                // count of 0 means the row changed or disappeared since it was
                                // loaded, and the delete is skipped.
                                if (ELVAROSqlServerDALObj.GetInteger("SELECT Count(" + zPrimaryKeyName + ") FROM " + zTableName + " WHERE Convert(Int, time_stamp) = " + rowId) == 0)
                                {
                                    MessageBox.Show("It seems record has been deleted or edited by some other users!");
                                    return;
                                }

                                ELVAROSqlServerDALObj.RunSqlCommand("DELETE " + zTableName + " WHERE " + zPrimaryKeyName + " = '" + dtMain.Rows[0][zPrimaryKeyName].ToString() + "'");
                                ELVAROSqlServerDALObj.InsertUserLog("SIM NO" + SIM_No.SQLText + " Deleted");
                            }
                        }
					}

					// After a delete, or when there was nothing to delete, moves to the next
					// record so the display no longer shows the deleted row.
					ButtonCommand("Next");
					break;

				case "Save":
					if (SaveCheck() == false)
						return;

					if (isAdding)
					{

						// Runs the INSERT and SELECT SCOPE_IDENTITY() as one batch, so
						// zPrimaryKeyValue gets the new row's identity key. Single quotes in the
						// text fields are doubled before they are put into the SQL.
						zPrimaryKeyValue = ELVAROSqlServerDALObj.GetString("INSERT INTO GSM_SIM_MASTER (SIM_No,GATEWAY_ID,Serial_No,SIM_DESC,Auto_Reply_SMS,SMS_API) VALUES ('" + SIM_No.Text.Trim().Replace("'", "''") + "','" + GATEWAY_ID.SelectedValue + "','" + Serial_No.Text.Trim().Replace("'", "''") + "','" + SIM_DESC.Text.Trim().Replace("'", "''") + "','" + Auto_Reply_SMS.Text.Trim().Replace("'", "''") + "','" + SMS_API.Text.Trim().Replace("'", "''") + "');SELECT SCOPE_IDENTITY()");
                        ELVAROSqlServerDALObj.InsertUserLog("SIM No " + SIM_No.SQLText + " Added");
					}
					else if (isEditing)
					{
						// Updates the row whose SIM_Id equals zPrimaryKeyValue, writing every
						// field back at once.
						ELVAROSqlServerDALObj.RunSqlCommand("UPDATE GSM_SIM_MASTER SET SIM_No='" + SIM_No.Text.Trim().Replace("'", "''") + "',GATEWAY_ID='" + GATEWAY_ID.SelectedValue + "',Serial_No='" + Serial_No.Text.Trim().Replace("'", "''") + "',SIM_DESC='" + SIM_DESC.Text.Trim().Replace("'", "''") + "',Auto_Reply_SMS='"+ Auto_Reply_SMS.Text.Trim().Replace("'", "''") 
                            +"',SMS_API='"+ SMS_API.Text.Trim().Replace("'", "''") +"' WHERE SIM_Id=" + zPrimaryKeyValue);
                        ELVAROSqlServerDALObj.InsertUserLog("SIM No " + SIM_No.SQLText + " Updated");

					}
					DisplayMessage("Record saved successfully.");
					// After adding, a new blank record opens for quick entry; after editing,
					// Cancel returns the form to browse mode.
					if (isAdding)
						ButtonCommand("New");
					else if (isEditing)
						ButtonCommand("Cancel");

					break;

				case "Cancel":
					btnNew.Focus();
					break;

				case "First":

					break;

				case "Next":
					// At the last record, focus moves to Previous, because Next can go no further.
					if (currentPosition == MaximumPosition)
						btnPrevious.Focus();
					break;

				case "Previous":
					if (currentPosition == 1)
						btnNext.Focus();
					break;

				case "Last":

					break;

				case "Print":

					break;

				case "Search":
					// Any add or edit in progress is cancelled before the search bar replaces the
					// toolbar. The isSearching flag then sends Escape to the search-close branch
					// of the key handler.
					dataCommand("Cancel");
					pnlCmdButtons.Visible = false;
					pnlSearch.Visible = true;
                    pnlSearch.Width = this.Width;
                    pnlSearch.Location = new System.Drawing.Point(0, 0);
					// Sets the search input control to match the entry already selected in
					// Search_In.
					DisplayControlType(Search_In.SelectedValue.ToString());
					Search_In.Focus();
					isAdding = isEditing = false;
					isSearching = true;
					break;

				case "List":

					break;

				default:
					MessageBox.Show("Command not Implemented yet.Contact Programmer");
					break;
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message);
		}
	}

	/// <summary>
	/// A true flag means add/edit mode: Save and Cancel are on, and New, Edit, Delete and
	/// navigation are off. A false flag reverses this. The data fields in panel1 follow the flag.
	/// </summary>
	public override void ToggleEnable(bool flag)
	{
		btnSave.Enabled = flag;
		btnCancel.Enabled = flag;

		btnNew.Enabled = !flag;
		btnEdit.Enabled = !flag;
		
		btnDelete.Enabled = !flag;

		btnFirst.Enabled = !flag;
		btnLast.Enabled = !flag;
		btnNext.Enabled = !flag;
		btnPrevious.Enabled = !flag;

		ToggleEnableFormControls(flag, panel1);
	}

	/// <summary>
	/// Escape cancels an add or edit once the user confirms, closes the search bar while searching,
	/// and otherwise closes the form.
	/// </summary>
	private void GSM_SIM_MASTER_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
	{
		if (e.KeyChar == (char)(System.Windows.Forms.Keys.Escape))
		{
			if (isAdding || isEditing)
			{
				DialogResult retValue = MessageBox.Show("Are you sure want to cancel?", Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (retValue.ToString() == "Yes")
                {
                    // Set before Cancel so that SIM_No_Leave, triggered as focus moves away, skips
                    // its validation.
                    isFormKeyPressed = true;
                    ButtonCommand("Cancel");
                }
                else
                {
                    return;
                }
			}
			else if (isSearching)
			{
				isFormKeyPressed = true;
				pnlSearch.Visible = false;
				pnlCmdButtons.Visible = true;
				btnEdit.Focus();
				isSearching = false;
			}
			else
				Close();
		}
	}

	private void Dial_Mode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
	{
	}

	/// <summary>
	/// Wired to the Enter event of every toolbar button except Search, it shows a border on the
	/// focused button; btnNext_Leave removes the border again.
	/// </summary>
	private void btnNext_Enter(object sender, System.EventArgs e)
	{
		System.Windows.Forms.Button ctrl = (System.Windows.Forms.Button) sender;
		ctrl.FlatAppearance.BorderSize = 1;

	}

	private void btnNext_Leave(object sender, System.EventArgs e)
	{
		System.Windows.Forms.Button ctrl = (System.Windows.Forms.Button) sender;
		ctrl.FlatAppearance.BorderSize = 0;

	}

	private void Search_In_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		DisplayControlType(Search_In.SelectedValue.ToString());
	}

    /// <summary>
    /// Shows one of the three Search_For inputs, plus the operator list where it applies, to suit
    /// the control type. Each case empties or rebinds that input so no value from the last search
    /// stays.
    /// </summary>
    public void DisplayControlType(string sControlType)
    {
        switch (sControlType)
        {
            case "TextboxNumeric":
                Search_Condition.Visible = true;
                Search_For.Visible = true;
                Search_For_DTP.Visible = false;
                Search_ForCombo.Visible = false;
                // A numeric search accepts decimals and negatives and is right-aligned; the
                // Textbox case clears these settings again.
                Search_For.zAllowNegitive = Search_For.zAllowDecimal= Search_For.zIsNumeric= true;
                Search_For.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                Search_For.Text = "";
                break;
            case "Textbox":
                Search_Condition.Visible = true;
                Search_For.Visible = true;
                Search_For_DTP.Visible = false;
                Search_ForCombo.Visible = false;
                Search_For.zAllowNegitive = Search_For.zAllowDecimal = Search_For.zIsNumeric = false;
                Search_For.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
                Search_For.Text = "";
                break;
            case "Combobox":
                Search_Condition.Visible = false;
                Search_For.Visible = false;
                Search_For_DTP.Visible = false;
                Search_ForCombo.Visible = true;
                ELVAROComboBox ctrl;

                // Finds the data combo box whose column matches the chosen search field; pnlSearch
                // is skipped so its own combos are never matched. Example: "Gateway Id" becomes
                // "gateway_id", which matches GATEWAY_ID's zDataValueMember.
                foreach (Control ctrl1 in this.Controls)
                {
                    if (ctrl1 is Panel)
                    {
                        if (ctrl1.Name != "pnlSearch")
                        {
                            foreach (Control ctrl2 in ctrl1.Controls)
                            {
                                if (ctrl2 is ELVAROComboBox)
                                {
                                    ctrl = (ELVAROComboBox)ctrl2;
                                    if (ctrl.zDataValueMember.ToLower() == Search_In.Text.Replace(" ", "_").ToLower())
                                    {
                                        // Binds from a query only if the combo has all three
                                        // settings. Otherwise, as with GATEWAY_ID, the first two
                                        // columns of its loaded rows are copied: the first as
                                        // value and the second as display text.
                                        if (!string.IsNullOrEmpty(ctrl.zDataSource) && !string.IsNullOrEmpty(ctrl.zValueMember) && !string.IsNullOrEmpty(ctrl.zDisplayMember))
                                            BindComboBox(ref Search_ForCombo, ctrl.zDisplayMember, ctrl.zValueMember, ctrl.zDataSource);
                                        else
                                        {
                                            DataTable dSource = new DataTable();
                                            dSource.Columns.Add("First");
                                            dSource.Columns.Add("Second");

                                            foreach (DataRowView item in ctrl.Items)
                                            {
                                                DataRow row = dSource.NewRow();
                                                row[0] = item.Row[0];
                                                row[1] = item.Row[1];
                                                dSource.Rows.Add(row);
                                                dSource.AcceptChanges();
                                            }

                                            Search_ForCombo.DataSource = dSource;
                                            Search_ForCombo.ValueMember = "First";
                                            Search_ForCombo.DisplayMember = "Second";
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

                break;

            case "Datetime":

                Search_Condition.Visible = false;
                Search_For.Visible = false;
                Search_For_DTP.Visible = true;
                Search_ForCombo.Visible = false;
                break;

            case "Checkbox":

                Search_Condition.Visible = false;
                Search_For.Visible = false;
                Search_For_DTP.Visible = false;
                Search_ForCombo.Visible = true;
                // Four fixed choices for a yes/no field; the Find handler turns them into IS NULL,
                // IS NOT NULL, = 'True' and = 'False'.
                DataTable dt = new DataTable();
                dt.Columns.Add("First");
                dt.Columns.Add("Second");

                DataRow dr = dt.NewRow();
                dr[0] = "NULL";
                dr[1] = "NULL";
                dt.Rows.Add(dr);
                dt.AcceptChanges();

                dr = dt.NewRow();
                dr[0] = "NOT NULL";
                dr[1] = "NOT NULL";
                dt.Rows.Add(dr);
                dt.AcceptChanges();

                dr = dt.NewRow();
                dr[0] = "Yes";
                dr[1] = "Yes";
                dt.Rows.Add(dr);
                dt.AcceptChanges();

                dr = dt.NewRow();
                dr[0] = "No";
                dr[1] = "No";
                dt.Rows.Add(dr);
                dt.AcceptChanges();

                Search_ForCombo.DataSource = dt;
                Search_ForCombo.ValueMember = "First";
                Search_ForCombo.DisplayMember = "Second";
                break;
        }
    }


	/// <summary>
	/// Handles all six search-bar buttons. The name without "btn" gives the command, so
	/// btnFindPrvus gives "FindPrvus".
	/// </summary>
	private void btnFind_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.Button btn = (System.Windows.Forms.Button) sender;
		string btnCommand = btn.Name.Substring(3);

		switch (btnCommand)
		{
			case "Find":
				// Built again from scratch on each Find. Only one branch adds a clause, in the
				// order date, combo value, combo item, checkbox, then free text. When nothing
				// applies, the fragment stays empty.
				SQLCondition = "";
				if (Search_In.SelectedValue.ToString() == "Datetime" && Search_For_DTP.Visible == true)
				{
					SQLCondition = SQLCondition + " AND Convert(VARCHAR," + zTableName + "." + SearchColumnName() + ",103) = '" + Search_For_DTP.Text + "'";
				}
				else if (Search_In.SelectedValue.ToString() == "Combobox" && Search_ForCombo.Visible == true && Search_ForCombo.Text != "--Select--" && Search_ForCombo.Text != "" && Search_ForCombo.SelectedValue != null)
				{
					SQLCondition = SQLCondition + " AND " + zTableName + "." + SearchColumnName() + " = '" + Search_ForCombo.SelectedValue.ToString().Replace("'", "''") + "'";

				}
				else if (Search_In.SelectedValue.ToString() == "Combobox" && Search_ForCombo.Visible == true && Search_ForCombo.Text != "--Select--" && Search_ForCombo.Text != "")
				{
					SQLCondition = SQLCondition + " AND " + zTableName + "." + SearchColumnName() + " = '" + Search_ForCombo.SelectedItem.ToString().Replace("'", "''") + "'";

				}
				else if (Search_In.SelectedValue.ToString() == "Checkbox" && Search_ForCombo.Visible == true)
				{
					if (Search_ForCombo.Text == "NULL")
					{
						SQLCondition = SQLCondition + " AND " + zTableName + "." + SearchColumnName() + " IS NULL ";
					}
					if (Search_ForCombo.Text == "NOT NULL")
					{
						SQLCondition = SQLCondition + " AND " + zTableName + "." + SearchColumnName() + " IS NOT NULL ";
					}
					if (Search_ForCombo.Text == "Yes")
					{
						SQLCondition = SQLCondition + " AND " + zTableName + "." + SearchColumnName() + " = 'True' ";
					}
					if (Search_ForCombo.Text == "No")
					{
						SQLCondition = SQLCondition + " AND " + zTableName + "." + SearchColumnName() + " = 'False'";
					}
				}
				else if (!string.IsNullOrEmpty(Search_For.Text))
				{
					string searchOperator = Search_Condition.Text.Trim();
					// Only an operator from the list is allowed into the SQL.
					if (!Search_Condition.Items.Contains(searchOperator))
					{
						DisplayError("Invalid search condition.");
						Search_Condition.Focus();
						return;
					}
					// Example: field "SIM No", operator "=" and text 12 give " AND
					// GSM_SIM_MASTER.SIM_No='12'"; with LIKE the clause becomes LIKE '%12%'.
					// Single quotes are removed from the search text.
					SQLCondition = SQLCondition + " AND " + zTableName + "." + SearchColumnName();
					if (searchOperator == "LIKE")
						SQLCondition = SQLCondition + " LIKE '%" + Search_For.Text.Replace("'", "").Trim() + "%'";
					else
						SQLCondition = SQLCondition + searchOperator + "'" + Search_For.Text.Replace("'", "").Trim() + "'";
				}

				// Each Find starts again at the first matching row.
				currentPosition = 1;
				GetData(SQLCondition);
				if (dtMain.Rows.Count > 0)
					DisplayData();
				else
					MessageBox.Show("0 record(s) founds!!");
				break;

			case "FindNext":
				// Steps forward and reloads; if no row is at the new position, the step is undone
				// so the position stays on the last match.
				currentPosition = currentPosition + 1;
				if (!string.IsNullOrEmpty(SQLCondition))
				{
					GetData(SQLCondition);
					if (dtMain.Rows.Count > 0)
						DisplayData();
					else
						currentPosition = currentPosition - 1;
				}
				// Counts the matching rows by taking the highest row_number in zOrderBy order, so
				// MaximumPosition is the number of matches. A NULL result means nothing matched,
				// and the handler stops with a maximum of 0.
				dtTemp = ELVAROSqlServerDALObj.GetDataTable("SELECT Max(row_no) FROM (SELECT row_number() OVER (ORDER BY " + zOrderBy + ") as Row_No FROM " + zTableName + " WHERE 1 = 1 " + SQLCondition + ") as " + zTableName);
				if (dtTemp.Rows[0][0].ToString() == DBNull.Value.ToString())
				{
					MaximumPosition = 0;
					return;
				}
				MaximumPosition = Convert.ToInt32(dtTemp.Rows[0][0].ToString());

				if (currentPosition == MaximumPosition)
					btnFindPrvus.Focus();

				break;

			case "FindPrvus":
				// Never goes below 1; at the first match the focus moves to FindNext, and an empty
				// reload undoes the step.
				if (currentPosition > 1)
					currentPosition = currentPosition - 1;
				else if (currentPosition == 1)
					btnFindNext.Focus();

				if (!string.IsNullOrEmpty(SQLCondition))
				{
					GetData(SQLCondition);
					if (dtMain.Rows.Count > 0)
						DisplayData();
					else
						currentPosition = currentPosition + 1;
				}
				break;

			case "FindLast":
                dtTemp = ELVAROSqlServerDALObj.GetDataTable("SELECT Max(row_no) FROM (SELECT row_number() OVER (ORDER BY " + zOrderBy + ") as Row_No FROM " + zTableName + " WHERE 1 = 1 " + SQLCondition + ") as " + zTableName);
				if (dtTemp.Rows[0][0].ToString() == DBNull.Value.ToString())
				{
					MaximumPosition = 0;
					return;
				}
				// Jumps to the last matching position before reloading the record.
				currentPosition = Convert.ToInt32(dtTemp.Rows[0][0].ToString());
				GetData(SqlString);
				DisplayData();
				break;

			// Closes the search bar and restores the toolbar, the same as Escape while searching.
			case "FindCancel":
				pnlSearch.Visible = false;
				pnlCmdButtons.Visible = true;
				btnEdit.Focus();
				isSearching = false;
				break;

			default:

				break;
		}
	}

	/// <summary>
	/// Turns the display text of the chosen search entry into a column name by replacing spaces, so
	/// "Serial No" becomes Serial_No.
	/// </summary>
	private string SearchColumnName()
	{
		return Search_In.GetItemText(Search_In.SelectedItem).Replace(" ", "_");
	}

	private void elvaroComboBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
	{
	}

	/// <summary>
	/// Alt sets both flags, and C pressed while the Alt flag is still set cancels the current edit.
	/// Any other key clears the flags, so only a C right after Alt counts.
	/// </summary>
	private void GSM_SIM_MASTER_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
        if (e.Alt)
        {
            isAltKeyPressed = true;
			isFormKeyPressed = true;
        }
        else if ((isAltKeyPressed && e.KeyCode == Keys.C))
        {
            isFormKeyPressed = true;
            isAltKeyPressed = false;
            ButtonCommand("Cancel");
        }
        else
        {
            if (isAltKeyPressed)
                isFormKeyPressed  = isAltKeyPressed = false;
        }
	}

    /// <summary>
    /// Checks SIM No when focus leaves it, except when the user is pressing Cancel or the leave
    /// comes from a key command or a form close.
    /// </summary>
    private void SIM_No_Leave(object sender, EventArgs e)
    {
        // Focus already on Cancel means the user is leaving to cancel: confirm and cancel instead
        // of validating.
        if (btnCancel.ContainsFocus)
        {
            if (isAdding || isEditing)
            {
                DialogResult retValue = MessageBox.Show("Are you sure want to cancel?", Program.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (retValue.ToString() == "Yes")
                {
                    isFormKeyPressed = false;
                    ButtonCommand("Cancel");
                    return;
                }
                else
                {
                    return;
                }
            }
        }
        // Mono raises Leave before a clicked button takes the focus: a press on Cancel is left to Cancel.
        // It also raises Leave while the form is activated as an MDI child, with SIM No still the active control.
        else if (!isFormKeyPressed && ActiveControl != SIM_No && !(MouseButtons == MouseButtons.Left && btnCancel.ClientRectangle.Contains(btnCancel.PointToClient(MousePosition))))
        {

            // A SIM No that already exists on the selected gateway keeps the focus in the field.
            // When adding, an empty SIM No skips this lookup and is caught by the blank check
            // below.
            if ((isAdding && !string.IsNullOrEmpty(SIM_No.SQLText) || isEditing) && isRecordExist("SIM_NO= '" + SIM_No.SQLText + "' AND GAteway_Id=" + GATEWAY_ID.SelectedValue))
            {
                SIM_No.Focus();
            }
            else if (string.IsNullOrEmpty(SIM_No.Text.Trim())) 
            {
                DisplayError("SIM No can not be left blank.");
                SIM_No.Focus();
            }
        }
        
        // Always cleared at the end, so a flag set by a key press or by closing affects only one
        // leave.
        isFormKeyPressed = false;
    }

    /// <summary>
    /// Sets the flag that SIM_No_Leave checks, so that closing the form does not start SIM No
    /// validation.
    /// </summary>
    private void GSM_SIM_MASTER_FormClosing(object sender, FormClosingEventArgs e)
    {
        isFormKeyPressed = true;
    }

    private void elvaroTextBox1_TextChanged(object sender, EventArgs e)
    {

    }


}
