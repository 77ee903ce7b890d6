/*
 * Date entry control that lays a masked day/month/year text box over a date picker, leaving the
 * picker's drop-down button uncovered at the right. The text box holds the value. Validating
 * rebuilds typed text as a real dd/MM/yyyy date, and closing the calendar copies the picked date
 * into the box and into _value. zValue reads and writes that text as day/month/year, and MDYText
 * reads and writes it as month/day/year.
 */
using System;
using System.Windows.Forms;

namespace OBSAVEX
{
public class ELVARODateTimePicker : UserControl
{
    private System.Windows.Forms.DateTimePicker dtpDate;
    private System.Windows.Forms.MaskedTextBox txtDtpValue;
    private System.ComponentModel.IContainer components = null;

    public ELVARODateTimePicker()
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
    
    
    
    /// <summary>
    /// Swaps the first two parts of the box text, so 25/12/2024 reads as 12/25/2024; a box holding
    /// only separators and unfilled positions reads as an empty string.
    /// </summary>
    public string MDYText {
        get {
            string[] splTemp=txtDtpValue.Text.Split('/');
            string tempSTr = txtDtpValue.Text.Replace('/',' ');
            tempSTr = tempSTr.Replace('_', ' ');
            if (string.IsNullOrEmpty(tempSTr.Trim()))
            {
                return string.Empty;
            }
            else
            {
                return splTemp[1] + "/" + splTemp[0] + "/" + splTemp[2];
            }
        }
        // Needs at least three slash-separated parts, or the box is left as it was. A single-digit
        // month or day gets a leading zero, and anything after a space in the year part is
        // dropped, so 3/7/2024 10:00 becomes 07/03/2024.
        set
        {
            string[] splMDY=value.Split('/');
            if (splMDY.Length > 2)
            {
                string[] splTemp = splMDY[2].Split(' ');
                if (splMDY[0].Length == 1) splMDY[0] = "0" + splMDY[0];
                if (splMDY[1].Length == 1) splMDY[1] = "0" + splMDY[1];
                txtDtpValue.Text = splMDY[1] + "/" + splMDY[0] + "/" + splTemp[0];
            }
        }
    }

 
    
    
    public string zValue {
        get { 
            string tempSTr = txtDtpValue.Text.Replace('/',' ');
            tempSTr = tempSTr.Replace('_', ' ');
            if (tempSTr.Trim() == "") return ""; else return txtDtpValue.Text;
        }
        set { 
            txtDtpValue.Text = value;
            // Empty input resets the picker to the current time while the box stays blank; any
            // other text must match dd/MM/yyyy exactly, or ParseExact throws a FormatException.
            if (value == "") dtpDate.Value = DateTime.Now;
            // The value is day/month/year, as the box shows it, whatever the culture.
            else dtpDate.Value = DateTime.ParseExact(value, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture); 
        }
    }
    
    
    
    /// <summary>
    /// Leaves a wholly blank box alone and fills a blank year with the current year. Day, month and
    /// year must then form a real date, so 31/02 fails; on failure, Cancel keeps focus in the box.
    /// </summary>
    private void txtDtpValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        string[] partsD = txtDtpValue.Text.Split('/');
        string tempSTr = txtDtpValue.Text.Replace('/', ' ');
        tempSTr = tempSTr.Replace('_', ' ');
        if (tempSTr.Trim() == "") return;
        tempSTr = partsD[2].Replace('_', ' ');
        if (tempSTr.Trim()=="") partsD[2] = DateTime.Today.Year.ToString();
        DateTime date;
        try
        {
            date = new DateTime(Convert.ToInt32(partsD[2]), Convert.ToInt32(partsD[1]), Convert.ToInt32(partsD[0]));
            txtDtpValue.Text = date.ToString("dd/MM/yyyy");
        }
        catch
        {
            MessageBox.Show("Pleae provide a valid date value", "ELVARO Softwares", MessageBoxButtons.OK, MessageBoxIcon.Error);
            e.Cancel = true;
        }
    }
    
    private void txtDtpValue_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar == Convert.ToChar(Keys.Enter)) SendKeys.Send("{TAB}");
    }

    public string _dbFieldName;
    public string _dbFieldType;
   
    private void dtpDate_CloseUp(object sender, EventArgs e)
    {
        txtDtpValue.Text = dtpDate.Value.ToString("dd/MM/yyyy");
        _value = txtDtpValue.Text;
    }
    public string _value;


    private void InitializeComponent()
    {
        this.dtpDate = new System.Windows.Forms.DateTimePicker();
        this.txtDtpValue = new System.Windows.Forms.MaskedTextBox();
        this.SuspendLayout();
        // 
        // dtpDate
        // 
        this.dtpDate.CustomFormat = "dd/MM/yyyy";
        this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        this.dtpDate.Location = new System.Drawing.Point(0, 0);
        this.dtpDate.Name = "dtpDate";
        this.dtpDate.Size = new System.Drawing.Size(90, 20);
        this.dtpDate.TabIndex = 0;
        this.dtpDate.TabStop = false;
        this.dtpDate.CloseUp += new System.EventHandler(this.dtpDate_CloseUp);
        // 
        // txtDtpValue
        // 
        this.txtDtpValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtDtpValue.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
        this.txtDtpValue.Location = new System.Drawing.Point(1, 0);
        this.txtDtpValue.Mask = "00/00/0000";
        this.txtDtpValue.Name = "txtDtpValue";
        this.txtDtpValue.Size = new System.Drawing.Size(70, 20);
        this.txtDtpValue.TabIndex = 1;
        this.txtDtpValue.ValidatingType = typeof(System.DateTime);
        this.txtDtpValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDtpValue_KeyPress);
        this.txtDtpValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtDtpValue_Validating);
        // 
        // ELVARODateTimePicker
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.txtDtpValue);
        this.Controls.Add(this.dtpDate);
        this.Name = "ELVARODateTimePicker";
        this.Size = new System.Drawing.Size(90, 18);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #region Data value member
    private string _DataValueMember;
    private string _DataValueMemberType;
    public string zDataValueMember
    {
        get
        {
            return _DataValueMember;
        }
        set
        {
            _DataValueMember = value;
        }
    }
    public string zDataValueMemberType
    {
        get
        {
            return _DataValueMemberType;
        }
        set
        {
            _DataValueMemberType = value;
        }
    }
    #endregion

}
}
