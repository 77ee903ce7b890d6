/*
 * A WinForms text box that filters each typed character according to its flag properties, which
 * are read fresh on every key press. In numeric mode only digits, one culture-specific decimal
 * separator (with a limited number of fraction digits), a single leading negative sign, backspace,
 * Ctrl/Alt combinations and, optionally, space get through. Other keys are swallowed with a beep.
 * In text mode, typed characters can be forced to upper case. Enter moves focus to the next
 * control in a single-line box, and SQLText returns the text with single quotes doubled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace OBSAVEX
{
public class ELVAROTextBox : TextBox
{
    private bool _zIsNumeric = false;
    private bool _zAllowDecimal = false;//decimal boolean
    private int _zDecimalLength = 0;//decimal length
    private bool _zAllowNegitive = false;//negitive boolean
    private bool _zAllowSpace = false;//space boolean
    private bool _zAllUpper = false;//all upper boolean
    private string _zDataValueMemberType;//other DataType. Used in Combobox datavalue
    private string _zDataValueMember;//Value Member.Used in Combobox datavalue

    #region TextBox PROPERTIES

    [Category("QuasaTia")]
    public bool zIsNumeric
    {
        get { return this._zIsNumeric; }
        set { this._zIsNumeric = value; }
    }

    [Category("QuasaTia")]
    public bool zAllowDecimal
    {
        get { return this._zAllowDecimal; }
        set { this._zAllowDecimal = value; }
    }

    [Category("QuasaTia")]
    public int zDecimalLength
    {
        get { return this._zDecimalLength; }
        set { this._zDecimalLength = value; }
    }

    [Category("QuasaTia")]
    public bool zAllowNegitive
    {
        get { return this._zAllowNegitive; }
        set { this._zAllowNegitive = value; }
    }


    [Category("QuasaTia")]
    public bool zAllowSpace
    {
        get { return this._zAllowSpace; }
        set { this._zAllowSpace = value; }
    }

    [Category("QuasaTia")]
    public bool zAllUpper
    {
        get { return this._zAllUpper; }
        set { this._zAllUpper = value; }
    }

    //Others Datatypes

    [Category("QuasaTia")]
    public string zDataValueMemberType
    {
        get { return this._zDataValueMemberType; }
        set { this._zDataValueMemberType = value; }
    }

    [Category("QuasaTia")]
    public string zDataValueMember
    {
        get { return _zDataValueMember; }
        set { this._zDataValueMember = value; }
    }

    #endregion DECLARATION OF PROPERTIES

    public ELVAROTextBox()
    {

        this.EnabledChanged += new EventHandler(ELVAROTextBox_EnabledChanged);
        this.BorderStyle = BorderStyle.FixedSingle;
        if (zIsNumeric)
            TextAlign = HorizontalAlignment.Right;

    }

    /// <summary>
    /// Sql Injection Prevention
    /// </summary>
    /// <returns>Returns String by ' to '' </returns>
    [Category("QuasaTia")]
    public String SQLText
    {
        // Quotes are doubled before trimming, so "O'Neil " comes back as "O''Neil".
        get { return Text.Replace("'", "''").Trim(); }
    }

    #region Form Related Changes


    void ELVAROTextBox_EnabledChanged(object sender, EventArgs e)	//Disable the controls
    {
         {

             // Both branches set white, so the background stays white whether the box is enabled
             // or disabled.
             if (Enabled)

                 this.BackColor = Color.White;
             else
                 this.BackColor = Color.White;
        }

    }
    #endregion Form Related Changes

    #region KeyPressEvent for TextBoxes

    //KeyPress Event for ELVAROTextBox

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        // The base call raises KeyPress first, so outside handlers see the raw character before it
        // is upper-cased or rejected below.
        base.OnKeyPress(e);

        //if KeyPress = enter, then just tab to next control
        if (e.KeyChar == '\r')
            if (!this.Multiline) SendKeys.Send("{TAB}");

        if (!zIsNumeric)
        {
            //Code to make All the Shortcuts KEYs as Upper
            if (zAllUpper)
                e.KeyChar = Char.ToUpper(e.KeyChar);
        }
        else //if IsNumeric
        {
            //get number format info
            NumberFormatInfo ni = CultureInfo.CurrentCulture.NumberFormat;
            string decimalSeparator = ni.NumberDecimalSeparator;//DECIMAL
            string negativeSign = ni.NegativeSign;//NEGETIVE
            string keyInput = e.KeyChar.ToString(); //Get Key

            int sCursorPosition = this.SelectionStart;

            //Condiction to allow Numeric
            if (Char.IsDigit(e.KeyChar))
            {
                // Separator-related checks run only when decimals are allowed.
                if (zAllowDecimal && this.Text.Contains(decimalSeparator))//Allow Decimals
                {
                    // This rejects a digit typed after the separator once the fraction is full.
                    // For example, with zDecimalLength 2, text "12.34" and the caret at 3, the
                    // fraction "34" has length 2 and 3 > 2, so the digit is refused; with the
                    // caret at 1 it is still accepted.
                    if (this.Text.Substring(this.Text.IndexOf(decimalSeparator) + decimalSeparator.Length).Length == zDecimalLength && sCursorPosition > this.Text.IndexOf(decimalSeparator))
                    {
                        e.Handled = true; Console.Beep();
                    }
                }
                else if (zAllowDecimal)
                {
                    // With no separator yet, the integer part stops growing at MaxLength - 3
                    // characters; with MaxLength 10, a digit is refused once the text holds 7.
                    if (this.Text.Length >= MaxLength - 3)
                    {
                        e.Handled = true; Console.Beep();
                    }
                }
            }
            else if (zAllowDecimal && keyInput.Equals(decimalSeparator))
            {
                if (this.Text.Contains(decimalSeparator))
                {
                    e.Handled = true; Console.Beep();
                }
            }
            else if (zAllowNegitive && keyInput.Equals(negativeSign))
            {
                // The sign is accepted only at the start of the text and only if the text has none
                // yet.
                if (this.Text.Contains(negativeSign) || sCursorPosition > 0)
                {
                    e.Handled = true; Console.Beep();
                }
            }

            else if (e.KeyChar == (char)Keys.Back)//Allow Back
            {
                // Returning without setting Handled lets the key reach the box unchanged.
                return;
            }


            else if ((ModifierKeys & (Keys.Control | Keys.Alt)) != 0)//Allow CTRL & ALT
            {
                // Ctrl and Alt chords arrive here as control characters, so passing them keeps
                // shortcuts such as copy and paste working.
                return;
            }


            else if (zAllowSpace && e.KeyChar == ' ') ////Allow Space
            {
                return;
            }
            else //Dump the rest
            {
                // Everything else lands here, including the separator or sign when their flags are
                // off.
                e.Handled = true;
                Console.Beep();
            }
        }
    }


    #endregion KeyPressEvent for TextBoxes

    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // ELVAROTextBox
        // 
        this.ResumeLayout(false);

    }
}
}
