using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Data.SqlClient;
using System.Media;

namespace ZallaRio   /* Namespace Name Space*/
{
    // *********************** ELVAROTextBox *******************
    internal class ELVAROTextBox : TextBox
    {
        /// <summary>
        /// Only "-&gt;-" is acted on in OnValidating; any other value leaves the text unformatted.
        /// </summary>
        public string zPrimaryIFormatText { get; set; }     // Example:  -> -

        public string zDataValueMember { get; set; }        // Source field Name as same as SQL Column Name
        public string zDataValueMemberType { get; set; }    // SQL Column Type N-Number C-Carcter D-Date 

        /// <summary>
        /// Value used when building SQL: N and C return the trimmed text, anything else is treated
        /// as a dd/MM/yyyy date and returned as MM/dd/yyyy.
        /// </summary>
        public string SQLText
        {

            get
            {
                switch (zDataValueMemberType)
                {
                    case "N":
                    case "C":
                        return base.Text.Trim();
                    default:
                        // Blank date text gives "", which the DAL turns into NULL for type D.
                        if (base.Text.Trim() == "") return "";

                        // A non-blank but invalid date gives "01/01/1901" rather than an error.
                        if (!ELVAROHelper.IsDate(base.Text.Trim())) return "01/01/1901";
                        else return ELVAROHelper.ConvertMdy(base.Text.Trim());
                }
            }
           
        }

        /*......p r o t e c t e d ..........*/
        protected override void OnValidating(CancelEventArgs e)
        {

            // Zero-padding runs before the type check, so "->-" turns text that StringToInt
            // rejects into all zeros of the padded length, e.g. "12" with MaxLength 6 becomes
            // "000012".
            switch (zPrimaryIFormatText)
            {
                case "->-":
                    this.Text = ELVAROHelper.CharSlNo(ELVAROHelper.StringToInt(this.Text), (this.MaxLength>0)?this.MaxLength:6);
                break;
            }

            switch (zDataValueMemberType)
            {
                case "N":
                    // For N, blank becomes "0" so the field never goes to SQL empty.
                    if (Text.Trim() == "") Text = "0";

                    if (ELVAROHelper.IsDecimal(Text) == false && Text.Trim() != "")
                    {
                        MessageBox.Show("This must be a Number." + Text, "syatem Alice", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Cancelling keeps focus in the box until the text parses as a decimal.
                        e.Cancel = true;
                    }
                    break;
                case "D":
                    // Blank date text is allowed; only non-blank text must be a valid dd/MM/yyyy
                    // date.
                    if (Text.Trim() != "") 
                        if (ELVAROHelper.IsDate(Text) == false)
                        {
                            MessageBox.Show("Plase Enter a valide date.", "System Alice", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                        }
                break;
            }
            base.OnValidating(e);

        }
    }

    // *********************** ElvaroComboBox *******************
    public class ELVAROComboBox : ComboBox
    {
        public string zDataValueMember { get; set; }        // Source field Name as same as SQL Column Name
        public string zDataValueMemberType { get; set; }    // SQL Column Type N-Number C-Carcter D-Date 
        public string zValueMember { get; set; }
    }

    internal class ELVARODateTimePicker : DateTimePicker
    {
        public string zDataValueMember { get; set; }        // Source field Name as same as SQL Column Name
        public string zDataValueMemberType { get; set; }    // SQL Column Type N-Number C-Carcter D-Date 

        /// <summary>
        /// Returns the picker text as MM/dd/yyyy when checked, "" when unchecked; the setter takes
        /// M/d/yyyy and shows dd/MM/yyyy.
        /// </summary>
        public string MDYText
        {
            get
            {
                if (base.Checked)
                {
                    return new ELVAROHelper().DateToMDY(base.Text);
                }
                else
                    return "";

            }
            set
            {
                DateTime DefaultDate;

                DefaultDate = new System.DateTime(1900, 01, 01);

                // Null or empty unchecks the picker and lowers MinDate to 1900-01-01.
                if (value == "" || value == null)
                {
                    base.Checked = false;
                    MinDate = DefaultDate;
                    base.Text = "";
                }
                else
                {
                    try
                    {
                        IFormatProvider format = new CultureInfo("en-cn", true);
                        DateTime dt = DateTime.ParseExact(value, "M/d/yyyy", format);
                        base.Text = dt.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

                        // MinDate is lowered before Value is assigned, because a Value below
                        // MinDate throws.
                        MinDate = new System.DateTime(1900, 01, 01);  //  <<--This is needed b'cos the dp.Value ogjectb limit the Text feild.
                        base.Value = dt;                  //  <<--This is needed b'cos the dp.Value ogjectb limit the Text feild.
                        base.Checked = true;
                        MinDate = DefaultDate;

                    }
                    catch (Exception eDateTimeConvert)
                    {
                        // A parse failure is only shown to the user; the picker keeps its previous
                        // value.
                        MessageBox.Show(eDateTimeConvert.Message, "Engin Error!", MessageBoxButtons.YesNo);
                    }
                }
            }
        }

        public DateTime DateTimeValue
        {
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }
    }

    internal  class ELVAROCheckBox : CheckBox
    {
        public string zDataValueMember { get; set; }        // Source field Name as same as SQL Column Name
        public string zDataValueMemberType { get; set; }    // SQL Column Type N-Number C-Carcter D-Date 

        /// <summary>
        /// "1"/"0" form of Checked; the DAL itself writes "True"/"False" instead.
        /// </summary>
        public string IntBool
        {
            get
            {
                return (Checked) ? "1" : "0";
            }
        }

        public bool BoolVal
        {
            get
            {
                return Checked;
            }
        }
    }

    internal class ELVAROLabel : Label
    {
        public string zDataValueMember { get; set; }        // Source field Name as same as SQL Column Name
        public string zDataValueMemberType { get; set; }    // SQL Column Type N-Number C-Carcter D-Date 

        public string SQLText
        {
            get
            {
                return base.Text.Trim();
            }
        }
    }
}
