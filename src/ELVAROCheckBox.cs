/*
 * Check box that starts with black text in 8-point Verdana and exposes its checked state as
 * zValue. It also holds two caller-set strings, a data member name and its type. Pressing Enter
 * sends a Tab keystroke, so focus moves on to the next control.
 */
using System;
using System.Windows.Forms;
class ELVAROCheckBox : CheckBox
{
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

    /// <summary>
    /// Reads and writes Checked directly, so setting it raises CheckedChanged whenever the state
    /// actually changes.
    /// </summary>
    public bool zValue
    {
        get { return this.Checked; }
        set { this.Checked = value; }
    }

    public ELVAROCheckBox()
    {
        this.ForeColor = System.Drawing.Color.Black;
        this.Font = new System.Drawing.Font("Verdana", 8);
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ELVAROCheckBox_KeyPress);
        this.EnabledChanged += new System.EventHandler(ELVAROCheckBox_EnabledChanged);
        this.ResumeLayout(false);
    }
    void ELVAROCheckBox_EnabledChanged(object sender, EventArgs e)
    {
        this.ForeColor = System.Drawing.Color.Black;
    }
    /// <summary>
    /// The base call runs first so KeyPress handlers still see the key; Keys.Enter converts to
    /// character 13, the carriage return an Enter press produces.
    /// </summary>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);
        if (e.KeyChar == Convert.ToChar(Keys.Enter)) SendKeys.Send("{TAB}");
    }
    private void ELVAROCheckBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar == Convert.ToChar(Keys.Enter)) SendKeys.Send("{TAB}");
    }
}
