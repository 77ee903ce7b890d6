/*
 * Static and instance helpers for the Windows Forms screens. They cover day/month/year date text,
 * numbers spelled as English words, zero-padded serials, string-to-number parsing, WMI hardware
 * identifiers, an MD5 fingerprint, a reversible character shuffle, random passwords, mail sending,
 * and grid or table export to CSV and Excel. The word-spelling methods chain: DateToStringDate
 * calls NumberToString, NumberToMonth and NumberToYear, which build on GetTens and GetNumber.
 * IsDate and IsMobileNo rely on StringToInt and StringToDecimal, GetHash on convertString, and
 * GetPassword on RandomString and RandomNumber. The only shared state is one cryptographic
 * generator and the static last-exception slot.
 */
using System;
using System.Data;
using System.IO;
using System.Management;
using System.Media;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

public class ELVAROHelper
{
    /// <summary>
    /// Static slot for the most recent error; nothing in this class writes it, so callers set and
    /// read it through LastException.
    /// </summary>
    private static Exception _LastException;
    /// <summary>
    /// One cryptographic generator shared by every RandomNumber call, and through it by
    /// RandomString and GetPassword.
    /// </summary>
    private static readonly RandomNumberGenerator _secureRandom = new RNGCryptoServiceProvider();

    public ELVAROHelper()
    {
    }

    public static Exception LastException
    {
        get { return _LastException; }
        set
        {
            // Assigning the instance already stored does nothing; any other value, including null,
            // replaces it.
            if (!ReferenceEquals(value, _LastException))
                _LastException = value;
        }
    }

    /// <summary>
    /// Left-pads the decimal text of value with zeros to at least length characters: CharSlNo(42,
    /// 6) gives "000042", and text already that long or longer is returned unchanged.
    /// </summary>
    public static string CharSlNo(int value, int length)
    {
        string result = value.ToString();
        for (int i = result.Length; i < length; i++)
        {
            result = "0" + result;
        }
        return result;
    }

    /// <summary>
    /// Swaps the first two slash-separated parts, so "25/12/2020" becomes "12/25/2020"; an empty
    /// string is returned as is, text with fewer than two slashes throws IndexOutOfRangeException,
    /// and parts past the third are dropped.
    /// </summary>
    public static string ConvertMdy(string dmy)
    {
        if (dmy == "")
            return dmy;

        string[] parts = dmy.Split('/');
        return parts[1] + "/" + parts[0] + "/" + parts[2];
    }

    /// <summary>
    /// Turns a byte array into short hex text. It adds each pair of bytes and keeps the low four
    /// bits as one digit from 0-9 or A-F; for example 0xFF and 0x03 sum to 258, whose low nibble is
    /// 2. A dash follows every second digit except the last, so the 16 bytes of an MD5 hash become
    /// eight digits shaped like "AB-CD-EF-12". The array length must be even, or bt[i + 1] runs
    /// past its end.
    /// </summary>
    private static string convertString(byte[] bt)
    {
        string result = string.Empty;
        for (int i = 0; i < bt.Length; i += 2)
        {
            int nibble = (bt[i] + bt[i + 1]) & 15;

            if (nibble > 9)
                result += ((char)(nibble - 10 + 'A')).ToString();
            else
                result += nibble.ToString();

            if (i + 2 != bt.Length && (i + 2) % 4 == 0)
                result += "-";
        }
        return result;
    }

    /// <summary>
    /// Same swap as ConvertMdy, but the blank test replaces slashes with spaces first, so masked
    /// empty input such as "  /  /    " returns an empty string instead of being swapped.
    /// </summary>
    public string DateToMDY(string dt)
    {
        string[] parts = dt.Split('/');
        if (dt.Replace('/', ' ').Trim() == "")
            return "";
        return parts[1] + "/" + parts[0] + "/" + parts[2];
    }

    /// <summary>
    /// Identical to DateToMDY: swapping the first two parts converts either way, d/M/y to M/d/y and
    /// back.
    /// </summary>
    public static string DateToDMY(string dt)
    {
        string[] parts = dt.Split('/');
        string blank = dt.Replace('/', ' ');
        if (blank.Trim() == "")
            return "";
        return parts[1] + "/" + parts[0] + "/" + parts[2];
    }

    public static string DateToStringDate(string date)
    {
        // Expects "d/M/yyyy", any time part after a space is dropped; eight characters or fewer
        // gives " ".
        if (date.Length <= 8)
            return " ";

        date = date.Split(' ')[0];
        string[] parts = date.Split('/');
        if (parts.Length != 3)
            return " ";

        // Day, month and year are spelled separately: "25/12/2020 10:00" becomes "Twenty Five
        // December Two Thousand Twenty ", with a trailing space from the empty units word;
        // non-numeric parts make Convert.ToInt32 throw.
        return NumberToString(Convert.ToInt32(parts[0])) + " "
            + NumberToMonth(Convert.ToInt32(parts[1])) + " "
            + NumberToYear(Convert.ToInt32(parts[2]));
    }

    /// <summary>
    /// Reverses the text and maps each character c to 155 - c; doing both twice restores the input,
    /// so the same method encrypts and, with decrypt true, decrypts. Example: "AB" reverses to
    /// "BA", 'B' (66) maps to 'Y' (89) and 'A' (65) to 'Z' (90), giving "YZ"; decrypting "YZ"
    /// reverses to "ZY" and maps back to "AB".
    /// </summary>
    public string EncryptString(string strString, bool decrypt)
    {
        if (strString.Length == 0)
            return strString;

        // Decryption strips the filler character from each end first; a one-character input gives
        // Substring a length of -1 and throws.
        if (decrypt)
            strString = strString.Substring(1, strString.Length - 2);

        string reversed = ReverseString(strString);
        string result = "";
        foreach (char c in reversed)
        {
            result += ((char)(155 - c)).ToString();
        }

        if (decrypt)
            return result;

        // The filler's character code is the last two digits of a random number, so 0 to 99, and
        // the same character is written at both ends.
        Random rnd = new Random();
        string prefix = rnd.Next().ToString();
        string suffix = rnd.Next().ToString();
        prefix = prefix.Substring(prefix.Length - 2);
        suffix = suffix.Substring(suffix.Length - 2);

        char padding = (char)Convert.ToInt32(prefix);
        padding = (char)Convert.ToInt32(suffix);

        return padding.ToString() + result + padding.ToString();
    }

    /// <summary>
    /// Model, name and serial number of the baseboard are joined with no separator; each value that
    /// cannot be read contributes an empty string.
    /// </summary>
    public static string getBaseboardId()
    {
        return identifier("Win32_BaseBoard", "Model") + identifier("Win32_BaseBoard", "Name") + identifier("Win32_BaseBoard", "SerialNumber");
    }

    /// <summary>
    /// BIOS serial number followed directly by its version text.
    /// </summary>
    public static string getBIOSId()
    {
        return identifier("Win32_BIOS", "SerialNumber") + identifier("Win32_BIOS", "Version");
    }

    /// <summary>
    /// Value from the first processor instance that reports it, or an empty string if none does.
    /// </summary>
    public static string getCPUId()
    {
        return identifier("Win32_Processor", "UniqueId");
    }

    public static string getHDDSlId()
    {
        return identifier("Win32_DiskDrive", "Signature");
    }

    public static string getProcessorId()
    {
        return identifier("Win32_Processor", "ProcessorId");
    }

    /// <summary>
    /// Queries every instance of the WMI class and returns the property of the first instance whose
    /// value can be read and converted. A null property throws inside the try, and the loop moves
    /// on to the next instance; an empty string comes back when no instance yields a value.
    /// </summary>
    private static string identifier(string wmiClass, string wmiProperty)
    {
        string result = "";
        ManagementObjectCollection instances = new ManagementClass(wmiClass).GetInstances();
        foreach (ManagementObject instance in instances)
        {
            if (result == "")
            {
                try
                {
                    return instance[wmiProperty].ToString();
                }
                catch
                {
                }
            }
        }
        return result;
    }

    private static string identifier(string wmiClass, string wmiProperty, string wmiMustBeTrue)
    {
        string result = "";
        ManagementObjectCollection instances = new ManagementClass(wmiClass).GetInstances();
        foreach (ManagementObject instance in instances)
        {
            if (instance[wmiMustBeTrue].ToString() == "True" && result == "")
            {
                try
                {
                    return instance[wmiProperty].ToString();
                }
                catch
                {
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Word for the tens digit 2 to 9; any other value, including 0, 1 and the -1 that NumberToYear
    /// uses for no tens, gives an empty string.
    /// </summary>
    public static string GetTens(int no)
    {
        switch (no)
        {
            case 2: return "Twenty";
            case 3: return "Thirty";
            case 4: return "Fourty";
            case 5: return "Fifty";
            case 6: return "Sixty";
            case 7: return "Seventy";
            case 8: return "Eighty";
            case 9: return "Ninty";
            default: return "";
        }
    }

    /// <summary>
    /// Words for 1 to 19, the range that has no tens-and-units form; 0 and anything outside give an
    /// empty string, which is how a round number such as 30 ends with no units word.
    /// </summary>
    public static string GetNumber(int no)
    {
        switch (no)
        {
            case 1: return "One";
            case 2: return "Two";
            case 3: return "Three";
            case 4: return "Four";
            case 5: return "Five";
            case 6: return "Six";
            case 7: return "Seven";
            case 8: return "Eight";
            case 9: return "Nine";
            case 10: return "Ten";
            case 11: return "Eleven";
            case 12: return "Twelve";
            case 13: return "Thrteen";
            case 14: return "Fourteen";
            case 15: return "Fifteen";
            case 16: return "Sixteen";
            case 17: return "Seventeen";
            case 18: return "Eighteen";
            case 19: return "Ninteen";
            default: return "";
        }
    }

    /// <summary>
    /// Month name for 1 to 12, empty for anything else.
    /// </summary>
    public static string NumberToMonth(int no)
    {
        switch (no)
        {
            case 1: return "January";
            case 2: return "Febuary";
            case 3: return "March";
            case 4: return "April";
            case 5: return "May";
            case 6: return "June";
            case 7: return "July";
            case 8: return "August";
            case 9: return "September";
            case 10: return "October";
            case 11: return "November";
            case 12: return "December";
            default: return "";
        }
    }

    /// <summary>
    /// Numbers over 19 split into tens and units: 25 gives "Twenty Five" and 30 gives "Thirty "
    /// with a trailing space. From 100 up the tens index exceeds 9, so only a space and the units
    /// word remain; 0 and negatives give empty text.
    /// </summary>
    public static string NumberToString(int number)
    {
        if (number > 19)
        {
            int tens = number / 10;
            int units = number % 10;
            return GetTens(tens) + " " + GetNumber(units);
        }
        return GetNumber(number);
    }

    /// <summary>
    /// Splits the year into a century and a two-digit remainder spelled like NumberToString.
    /// Century 19 gets the nineteen prefix and every other century is spelled as two thousand. For
    /// 2005 the remainder 5 is not over 19, so tens stays -1 and the text is "Two Thousand  Five"
    /// with two spaces.
    /// </summary>
    public static string NumberToYear(int no)
    {
        int units;
        int tens = -1;
        int century = no / 100;
        no %= 100;

        if (no > 19)
        {
            tens = no / 10;
            units = no % 10;
        }
        else
        {
            units = no;
        }

        if (century == 19)
            return "Ninteen " + GetTens(tens) + " " + GetNumber(units);
        return "Two Thousand " + GetTens(tens) + " " + GetNumber(units);
    }

    /// <summary>
    /// MD5 of the ASCII bytes of s, reduced by convertString to eight hex digits in dash-separated
    /// pairs; characters outside ASCII are encoded as '?' first, so texts differing only in such
    /// characters hash alike.
    /// </summary>
    public static string GetHash(string s)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] bytes = new ASCIIEncoding().GetBytes(s);
        return convertString(md5.ComputeHash(bytes));
    }

    /// <summary>
    /// Ten characters: four lowercase letters, four digits from RandomNumber(1000, 9999) and two
    /// uppercase letters, for example "kqzd4821XM".
    /// </summary>
    public string GetPassword()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(RandomString(4, true));
        builder.Append(RandomNumber(1000, 9999));
        builder.Append(RandomString(2, false));
        return builder.ToString();
    }

    /// <summary>
    /// Returns min when the range is empty; otherwise four random bytes are read as an unsigned
    /// number taken modulo max - min, so results run from min to max - 1, for example
    /// RandomNumber(0, 26) gives 0 to 25.
    /// </summary>
    public int RandomNumber(int min, int max)
    {
        if (max <= min)
            return min;

        byte[] buffer = new byte[4];
        _secureRandom.GetBytes(buffer);
        return min + (int)(BitConverter.ToUInt32(buffer, 0) % (uint)(max - min));
    }

    private string RandomString(int size, bool lowerCase)
    {
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < size; i++)
        {
            // Codes 65 to 90, so 'A' to 'Z' before any lowercasing.
            char ch = Convert.ToChar(RandomNumber(0, 26) + 65);
            builder.Append(ch);
        }

        if (lowerCase)
            return builder.ToString().ToLower();
        return builder.ToString();
    }

    public static string ReverseString(string strString)
    {
        int length = strString.Length;
        char[] chars = new char[length];
        for (int i = 0; i < length; i++)
        {
            chars[i] = strString[length - 1 - i];
        }
        return new string(chars);
    }

    /// <summary>
    /// Accepts text of at least ten characters whose first ten split on '/' into a real day, month
    /// and year. "25/12/2020" and "25/12/2020 10:30" pass, "1/1/2020" fails on length, and
    /// "31/02/2020" fails when the DateTime constructor throws. Non-digit parts become 0 through
    /// StringToInt and also fail.
    /// </summary>
    public static bool IsDate(string sDate)
    {
        bool result = false;
        if (sDate.Trim() != "" && sDate.Length >= 10)
        {
            string[] parts = sDate.Substring(0, 10).Split('/');
            if (parts.GetLength(0) != 3)
                return result;

            try
            {
                new DateTime(StringToInt(parts[2]), StringToInt(parts[1]), StringToInt(parts[0]));
                result = true;
            }
            catch
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// Parses with the current culture's number rules, so the accepted decimal separator depends on
    /// the machine settings.
    /// </summary>
    public static bool IsDecimal(string Value)
    {
        decimal parsed;
        return decimal.TryParse(Value, out parsed);
    }

    /// <summary>
    /// Compares form names without regard to case and focuses the first match; with no match
    /// nothing is focused and false is returned.
    /// </summary>
    public static bool isFormAlreadyOpen(string sFormName, Form frmMDIForm)
    {
        foreach (Form child in frmMDIForm.MdiChildren)
        {
            if (child.Name.ToLower() == sFormName.ToLower())
            {
                child.Focus();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A scan counts as finished when the scanner sends Enter; this overload tests the
    /// carriage-return character and the next one tests the Return key code.
    /// </summary>
    public static bool isGetBarCode(char pressedKey)
    {
        return pressedKey == '\r';
    }

    public static bool isGetBarCode(Keys pressedKey)
    {
        return pressedKey == Keys.Return;
    }

    /// <summary>
    /// Trims the value, converts it through StringToDecimal, and requires the decimal's text to
    /// have ten characters starting with 9, 8 or 7. Any non-digit makes the value 0, whose text "0"
    /// fails on length; leading zeros vanish in the conversion, so "09876543210" passes as
    /// "9876543210".
    /// </summary>
    public static bool IsMobileNo(string Value)
    {
        string number = StringToDecimal(Value.Trim()).ToString();
        if (string.IsNullOrEmpty(number))
            return false;
        if (number.Length != 10)
            return false;

        string first = number.Substring(0, 1);
        return first == "9" || first == "8" || first == "7";
    }

    /// <summary>
    /// SoundPlayer.Play loads and plays the file on another thread, so the call returns before the
    /// sound ends.
    /// </summary>
    public static void PlaySound(string dotWavFilePath)
    {
        new SoundPlayer(dotWavFilePath).Play();
    }

    /// <summary>
    /// Any failure, from a bad address to the send itself, is returned as the exception message
    /// instead of thrown, and success returns a fixed confirmation text, so callers must compare
    /// the returned string.
    /// </summary>
    public string SendMail(string To, string From, string Subject, string Body)
    {
        try
        {
            MailMessage mail = new MailMessage();
            mail.To.Add(To);
            mail.From = new MailAddress(From);
            mail.Subject = Subject;
            mail.Body = Body;
            // The server comes from the configuration's system.net/mailSettings.
            SmtpClient smtp = new SmtpClient();
            smtp.Send(mail);
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
        return "Mail Sent Sussecfully!!";
    }

    /// <summary>
    /// Returns 0 for an empty string or one holding any character other than digits, '.' and '-',
    /// including whitespace, as the value is not trimmed. Text that passes this check but is not a
    /// number, such as "-" or "1.2.3", reaches Convert.ToDecimal and throws FormatException.
    /// </summary>
    public static decimal StringToDecimal(string Value)
    {
        if (Value == "")
            return 0m;

        foreach (char c in Value)
        {
            if ((c < '0' || c > '9') && c != '.' && c != '-')
                return 0m;
        }
        return Convert.ToDecimal(Value);
    }

    /// <summary>
    /// Same filter as StringToDecimal but after trimming; Convert.ToInt32 accepts no decimal point,
    /// so "1.5" passes the filter and throws FormatException, and values beyond int range throw
    /// OverflowException.
    /// </summary>
    public static int StringToInt(string Value)
    {
        Value = Value.Trim();
        if (Value == "")
            return 0;

        foreach (char c in Value)
        {
            if ((c < '0' || c > '9') && c != '.' && c != '-')
                return 0;
        }
        return Convert.ToInt32(Value);
    }

    /// <summary>
    /// The third argument is a length, and the result is clipped at the string's end:
    /// SubString("abcdef", 2, 10) gives "cdef", and a start of 6 or more gives an empty string.
    /// </summary>
    public static string SubString(string str, int nStartPos, int nEndPos)
    {
        if (nStartPos > str.Length - 1)
            return "";
        if (nStartPos + nEndPos > str.Length)
            return str.Substring(nStartPos);
        return str.Substring(nStartPos, nEndPos);
    }

    /// <summary>
    /// Clone copies only columns and constraints; rows chosen by the Select filter expression are
    /// then copied in with ImportRow, so the result is a separate table and edits to it leave the
    /// source untouched.
    /// </summary>
    public static DataTable FilterRecords(DataTable dtRecords, string filterCondition)
    {
        DataTable filtered = dtRecords.Clone();
        foreach (DataRow row in dtRecords.Select(filterCondition))
        {
            filtered.ImportRow(row);
        }
        return filtered;
    }

    /// <summary>
    /// Same as the overload above, with the selected rows ordered by the sort expression, such as
    /// "Name DESC".
    /// </summary>
    public static DataTable FilterRecords(DataTable dtRecords, string filterCondition, string sortExpression)
    {
        DataTable filtered = dtRecords.Clone();
        foreach (DataRow row in dtRecords.Select(filterCondition, sortExpression))
        {
            filtered.ImportRow(row);
        }
        return filtered;
    }

    /// <summary>
    /// Writes header texts and then cell values of visible columns only, each followed by ", ", so
    /// every line ends with a separator and a null cell becomes empty text; Encoding.Default uses
    /// the machine's ANSI code page and an existing file is overwritten.
    /// </summary>
    public static void DataGridViewExportToCSV(DataGridView dGV, string filename)
    {
        using (StreamWriter writer = new StreamWriter(filename, false, Encoding.Default))
        {
            string header = "";
            for (int col = 0; col < dGV.Columns.Count; col++)
            {
                if (dGV.Columns[col].Visible)
                    header = header + dGV.Columns[col].HeaderText + ", ";
            }
            writer.WriteLine(header);

            // Stops one short of RowCount, leaving out the last grid row, which is the empty
            // new-row line when the grid lets users add rows.
            for (int row = 0; row < dGV.RowCount - 1; row++)
            {
                string line = "";
                for (int col = 0; col < dGV.Rows[row].Cells.Count; col++)
                {
                    if (dGV.Columns[col].Visible)
                        line = line + dGV.Rows[row].Cells[col].Value + ", ";
                }
                writer.WriteLine(line);
            }
        }
    }

    /// <summary>
    /// Exports every column and row of the table, with ", " after each value as in
    /// DataGridViewExportToCSV.
    /// </summary>
    public static void DataTableExportToCSV(DataTable dt, string fileName)
    {
        using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.Default))
        {
            string header = "";
            for (int col = 0; col < dt.Columns.Count; col++)
            {
                // Names containing "Column", such as the generated "Column1", are written as blank
                // headers, keeping one slot per column so headers stay aligned with values.
                if (!dt.Columns[col].ColumnName.Contains("Column"))
                    header = header + dt.Columns[col].ColumnName + ", ";
                else
                    header = header + string.Empty + ", ";
            }
            writer.WriteLine(header);

            for (int row = 0; row < dt.Rows.Count; row++)
            {
                string line = "";
                for (int col = 0; col < dt.Columns.Count; col++)
                {
                    line = line + dt.Rows[row][col].ToString() + ", ";
                }
                writer.WriteLine(line);
            }
        }
    }

    /// <summary>
    /// Starts a hidden Excel instance and writes all column headers, hidden ones included, to row 1
    /// and cell texts from row 2 on, then saves the new workbook as fileName. Excel cells are
    /// 1-based, hence row + 2 and col + 1 for the 0-based grid indices.
    /// </summary>
    public static void GridViewToExcel(DataGridView dataGridView1, string fileName)
    {
        Excel._Application excelApp = new Excel.Application();
        Excel._Workbook workbook = null;
        Excel._Worksheet worksheet = null;
        try
        {
            workbook = excelApp.Workbooks.Add(Type.Missing);
            excelApp.Visible = false;

            // The sheet found by name is replaced right away by the active sheet, which is the one
            // renamed and filled.
            worksheet = workbook.Sheets["Sheet1"];
            worksheet = workbook.ActiveSheet;
            worksheet.Name = "Report";

            for (int col = 1; col < dataGridView1.Columns.Count + 1; col++)
            {
                worksheet.Cells[1, col] = dataGridView1.Columns[col - 1].HeaderText;
            }

            for (int row = 0; row < dataGridView1.Rows.Count - (dataGridView1.AllowUserToAddRows ? 1 : 0); row++)
            {
                for (int col = 0; col < dataGridView1.Columns.Count; col++)
                {
                    // A null cell value is written as empty text; the new-row line, when the grid has one, is skipped.
                    worksheet.Cells[row + 2, col + 1] = Convert.ToString(dataGridView1.Rows[row].Cells[col].Value);
                }
            }

            // Saved with exclusive access; an error from Excel still reaches the caller, after the
            // finally block has cleaned up.
            workbook.SaveAs(fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
        }
        finally
        {
            // Excel quits and its objects are released however the export ends, so no Excel process
            // remains.
            excelApp.Quit();
            foreach (object comObject in new object[] { worksheet, workbook, excelApp })
                if (comObject != null && System.Runtime.InteropServices.Marshal.IsComObject(comObject))
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(comObject);
        }
    }
}
