/*
 * Gives data-entry forms access to zTableName one record at a time. CountRecords sets
 * MaximumPosition, and ReadRecord fetches into dtMain the single row whose row_number under
 * zOrderBy equals currentPosition. DisplayData then copies that row's columns into the controls
 * found by BoundControls. dataCommand turns button names into add, edit or navigation state, and
 * every navigation goes through ShowRecord, which recounts, clamps and re-reads. zPrimaryKeyValue
 * and rowId are taken from the row just read and are what DeleteRecord, isRecordUpdated and
 * isRecordExist work on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using OBSAVEX;

/// <summary>
/// Base of the data-entry forms: reads the record at currentPosition of zTableName, shows it in the
/// bound controls (those with a zDataValueMember) and keeps the add, edit and navigation state.
/// Saving and deleting are left to the form.
/// </summary>
public class ELVARODataFormTemplate : ZallaRio.ELVARODataFormDialog
{
    /// <summary>
    /// Column whose value in the read row becomes zPrimaryKeyValue; DeleteRecord converts that
    /// value to int, so deleting needs an integer key.
    /// </summary>
    public string zPrimaryKeyName { get; set; }
    public string zPrimaryKeyType { get; set; }
    /// <summary>
    /// Goes inside the ORDER BY of row_number, so it decides which record each position names; an
    /// order with ties lets SQL Server number tied rows differently between reads.
    /// </summary>
    public string zOrderBy { get; set; }
    /// <summary>
    /// Checked by dataCommand before New and Edit; when false an error is shown and the add or edit
    /// state is left unchanged.
    /// </summary>
    public bool zRightsAdd { get; set; }
    public bool zRightsEdit { get; set; }
    public bool zRightsDelete { get; set; }

    /// <summary>
    /// Holds at most the one row read by ReadRecord and is replaced on every read; empty means no
    /// row matched at currentPosition.
    /// </summary>
    protected DataTable dtMain = new DataTable();
    protected DataTable dtTemp = new DataTable();
    protected DataTable dtSearch = new DataTable();

    /// <summary>
    /// After dataCommand or ShowRecord, isAdding and isEditing are never both true; ShowRecord
    /// clears both.
    /// </summary>
    protected bool isAdding, isEditing, isSearching, isFormKeyPressed, isAltKeyPressed;
    /// <summary>
    /// currentPosition is 1-based, a row_number value; MaximumPosition is the match count from the
    /// last CountRecords.
    /// </summary>
    protected int currentPosition, MaximumPosition;
    protected string zPrimaryKeyValue = "";
    /// <summary>
    /// The row's time_stamp as an int, taken when the row is read; isRecordUpdated compares it with
    /// the stored one to see if the row changed since.
    /// </summary>
    protected int rowId;
    /// <summary>
    /// Filter appended after WHERE 1 = 1, so it must be empty or begin with AND; Cancel and
    /// navigation reuse it.
    /// </summary>
    protected string SqlString = "";
    protected ELVAROSqlServerDAL ELVAROSqlServerDALObj = new ELVAROSqlServerDAL();

    /// <summary>
    /// Names not listed, such as Save and Delete, match no case and change nothing, so forms handle
    /// those themselves.
    /// </summary>
    public void dataCommand(string commandName)
    {
        switch (commandName)
        {
            case "New":
                if (!zRightsAdd)
                {
                    DisplayError("Add Permission Denied!!");
                    return;
                }
                ClearData();
                isAdding = true;
                isEditing = false;
                ToggleEnable(true);
                break;
            case "Edit":
                if (!zRightsEdit)
                {
                    DisplayError("Edit Permission Denied!!");
                    return;
                }
                // Editing needs a shown record; with none the command is dropped without a
                // message.
                if (dtMain.Rows.Count == 0)
                    return;
                isEditing = true;
                isAdding = false;
                ToggleEnable(true);
                break;
            case "Cancel":
                // Cancel discards what was typed by re-reading the record at the current position,
                // which also ends adding or editing.
                ShowRecord(currentPosition);
                break;
            case "First":
                ShowRecord(1);
                break;
            case "Previous":
                ShowRecord(currentPosition - 1);
                break;
            case "Next":
                ShowRecord(currentPosition + 1);
                break;
            case "Last":
                // int.MaxValue is clamped down to MaximumPosition in ShowRecord, reaching the last
                // record without knowing the count first.
                ShowRecord(int.MaxValue);
                break;
        }
    }

    // Ends adding and editing and shows the record at the position, kept within 1..MaximumPosition.
    private void ShowRecord(int position)
    {
        isAdding = isEditing = false;
        ToggleEnable(false);
        // Recounted on every move, so rows added or removed by others since the last read shift
        // the bounds.
        MaximumPosition = CountRecords(SqlString);
        // Clamp example: with 5 matches, 0 becomes 1 and 6 becomes 5; with 0 matches Min gives 0
        // and Max lifts it to 1, ReadRecord finds no row and the controls are cleared.
        currentPosition = Math.Max(1, Math.Min(position, MaximumPosition));
        ReadRecord(SqlString);
        if (dtMain.Rows.Count > 0)
            DisplayData();
        else
            ClearData();
    }

    /// <summary>
    /// Uses currentPosition as it stands, without clamping and without updating the controls;
    /// DisplayData must be called to show the result.
    /// </summary>
    public void GetData(string condition)
    {
        MaximumPosition = CountRecords(condition);
        ReadRecord(condition);
    }

    /// <summary>
    /// Counts under the same filter ReadRecord numbers, so 1..MaximumPosition is the range of
    /// Row_No values.
    /// </summary>
    private int CountRecords(string condition)
    {
        return ELVAROSqlServerDALObj.GetInteger("SELECT COUNT(*) FROM " + zTableName + " WHERE 1 = 1 " + condition);
    }

    // Reads the record at currentPosition among those matching the condition into dtMain.
    private void ReadRecord(string condition)
    {
        // The inner query numbers every filtered row from 1 by zOrderBy, and the outer query keeps
        // the one at currentPosition; the table needs a time_stamp column convertible to Int for
        // Row_Id.
        dtMain = ELVAROSqlServerDALObj.GetDataTable("SELECT * FROM (SELECT row_number() OVER (ORDER BY " + zOrderBy + ") as Row_No, " + zTableName + ".*, Convert(Int, time_stamp) Row_Id FROM " + zTableName + " WHERE 1 = 1 " + condition + ") as " + zTableName + " WHERE Row_No = " + currentPosition);
        if (dtMain.Rows.Count > 0)
        {
            // The filter is kept only after a hit, so a condition that matches nothing leaves
            // navigation on the previous one.
            SqlString = condition;
            zPrimaryKeyValue = dtMain.Rows[0][zPrimaryKeyName].ToString();
            rowId = Convert.ToInt32(dtMain.Rows[0]["Row_Id"]);
        }
    }

    // The controls bound to a column, inside panels too.
    private static List<Control> BoundControls(Control parent)
    {
        List<Control> list = new List<Control>();
        foreach (Control c in parent.Controls)
        {
            // A bound control is taken whole and not searched into; an unbound
            // ELVARODateTimePicker is not descended into either, so its child controls never count
            // as bound.
            if (!string.IsNullOrEmpty(MemberOf(c)))
                list.Add(c);
            else if (c.HasChildren && !(c is ELVARODateTimePicker))
                list.AddRange(BoundControls(c));
        }
        return list;
    }

    // The column a control is bound to; null for controls that can't be bound.
    private static string MemberOf(Control c)
    {
        if (c is ELVAROTextBox) return ((ELVAROTextBox)c).zDataValueMember;
        if (c is ELVAROComboBox) return ((ELVAROComboBox)c).zDataValueMember;
        if (c is ELVARODateTimePicker) return ((ELVARODateTimePicker)c).zDataValueMember;
        if (c is ELVAROCheckBox) return ((ELVAROCheckBox)c).zDataValueMember;
        return null;
    }

    public virtual void DisplayData()
    {
        if (dtMain.Rows.Count == 0)
            return;
        foreach (Control c in BoundControls(this))
        {
            // Bound controls whose column isn't in dtMain are skipped and keep whatever they
            // showed before.
            if (!dtMain.Columns.Contains(MemberOf(c)))
                continue;
            object value = dtMain.Rows[0][MemberOf(c)];
            // DBNull becomes empty text; for a check box that means unchecked without passing
            // DBNull to Convert.ToBoolean.
            string text = value == DBNull.Value ? "" : value.ToString();
            if (c is ELVAROTextBox)
                c.Text = text;
            else if (c is ELVAROComboBox)
                SelectValue((ELVAROComboBox)c, text);
            else if (c is ELVARODateTimePicker)
            {
                // A date is written through MDYText as month/day/year; any non-date value, DBNull
                // included, clears the picker.
                if (value is DateTime)
                    ((ELVARODateTimePicker)c).MDYText = ((DateTime)value).ToString("MM/dd/yyyy");
                else
                    ((ELVARODateTimePicker)c).zValue = "";
            }
            else
                ((ELVAROCheckBox)c).Checked = text != "" && Convert.ToBoolean(value);
        }
    }

    // Selects the item whose value member reads as the text; the first item when none does.
    private static void SelectValue(ELVAROComboBox combo, string text)
    {
        // Values are compared as text, so a value 5 matches "5"; items that are not DataRowView
        // never match.
        for (int i = 0; i < combo.Items.Count; i++)
        {
            DataRowView item = combo.Items[i] as DataRowView;
            if (item != null && item[combo.ValueMember].ToString() == text)
            {
                combo.SelectedIndex = i;
                return;
            }
        }
        // After BindComboBox item 0 is the --Select-- row, so a null or unmatched value shows as
        // no choice.
        combo.SelectedIndex = combo.Items.Count > 0 ? 0 : -1;
    }

    public virtual void ClearData()
    {
        foreach (Control c in BoundControls(this))
        {
            if (c is ELVAROTextBox)
                c.Text = "";
            else if (c is ELVAROComboBox)
                ((ELVAROComboBox)c).SelectedIndex = ((ELVAROComboBox)c).Items.Count > 0 ? 0 : -1;
            else if (c is ELVARODateTimePicker)
                ((ELVARODateTimePicker)c).zValue = "";
            else
                ((ELVAROCheckBox)c).Checked = false;
        }
    }

    /// <summary>
    /// Forms may override it to toggle their buttons too; the base enables or disables every bound
    /// control on the form.
    /// </summary>
    public virtual void ToggleEnable(bool flag)
    {
        ToggleEnableFormControls(flag, this);
    }

    public void ToggleEnableFormControls(bool flag, Control panel)
    {
        foreach (Control c in BoundControls(panel))
            c.Enabled = flag;
    }

    // Deletes the shown record.
    protected void DeleteRecord()
    {
        using (SqlConnection conn = new SqlConnection(Program.ConnectionString))
        {
            // Uses Program.ConnectionString directly rather than the DAL object.
            SqlCommand cmd = new SqlCommand("DELETE FROM " + zTableName + " WHERE " + zPrimaryKeyName + "=@Id", conn);
            // zPrimaryKeyValue must parse as an int; otherwise Convert throws FormatException
            // before the connection opens and nothing is deleted.
            cmd.Parameters.AddWithValue("@Id", Convert.ToInt32(zPrimaryKeyValue));
            conn.Open();
            cmd.ExecuteNonQuery();
        }
    }

    // False, and told, when the shown record was changed or deleted since it was read.
    public bool isRecordUpdated()
    {
        // Count is 0 when the key no longer exists or its time_stamp no longer equals rowId;
        // either way the user is told and false returned.
        if (ELVAROSqlServerDALObj.GetInteger("SELECT COUNT(*) FROM " + zTableName + " WHERE " + zPrimaryKeyName + " = '" + zPrimaryKeyValue.Replace("'", "''") + "' AND Convert(Int, time_stamp) = " + rowId) > 0)
            return true;
        DisplayError("It seems record has been deleted or edited by some other users!");
        return false;
    }

    // True, and told, when another record of the table matches the condition.
    public bool isRecordExist(string condition)
    {
        string sql = "SELECT COUNT(*) FROM " + zTableName + " WHERE " + condition;
        // While editing, the shown record is left out so saving it with its own values isn't a
        // duplicate; while adding every row counts.
        if (isEditing)
            sql += " AND " + zPrimaryKeyName + " <> '" + zPrimaryKeyValue.Replace("'", "''") + "'";
        if (ELVAROSqlServerDALObj.GetInteger(sql) == 0)
            return false;
        DisplayError("Record already exists.");
        return true;
    }

    public void DisplayError(string text)
    {
        MessageBox.Show(text, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public void DisplayMessage(string text)
    {
        MessageBox.Show(text, Program.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    // Search In lists the bound fields, spaces for underscores, with the kind of control of each.
    public void FillSearchCombobox(Form form, ref ELVAROComboBox combo)
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("Field");
        dt.Columns.Add("ControlType");
        foreach (Control c in BoundControls(form))
        {
            // Example: Mobile_1, a numeric text box bound to Mobile_1, adds the row ("Mobile 1",
            // "TextboxNumeric").
            string type = c is ELVAROTextBox ? (((ELVAROTextBox)c).zIsNumeric ? "TextboxNumeric" : "Textbox")
                : c is ELVAROComboBox ? "Combobox"
                : c is ELVARODateTimePicker ? "Datetime" : "Checkbox";
            dt.Rows.Add(MemberOf(c).Replace("_", " "), type);
        }
        combo.DataSource = dt;
        combo.DisplayMember = "Field";
        combo.ValueMember = "ControlType";
    }

    // Fills the combo from the query with a "--Select--" first row; the value column comes first.
    public void BindComboBox(ref ELVAROComboBox combo, string sDisplayMember, string sValueMember, string sSQLQuery, bool IsCustom)
    {
        DataTable dt = ELVAROSqlServerDALObj.GetDataTable(sSQLQuery);
        // Puts the value column first; if the query lacks sValueMember, Columns[...] is null and
        // this line throws.
        dt.Columns[sValueMember].SetOrdinal(0);
        DataRow dr = dt.NewRow();
        dr[sDisplayMember] = "--Select--";
        // "0" has to convert to the value column's type, which holds for numeric ids.
        dr[sValueMember] = "0";
        dt.Rows.InsertAt(dr, 0);
        // Marks the inserted placeholder as unchanged so the table holds no pending changes.
        dt.AcceptChanges();
        combo.DataSource = dt;
        combo.DisplayMember = sDisplayMember;
        combo.ValueMember = sValueMember;
    }

    public void BindComboBox(ref ELVAROComboBox combo, string sDisplayMember, string sValueMember, string sTableName)
    {
        // The fourth argument is a table name; rows come sorted by the display member.
        BindComboBox(ref combo, sDisplayMember, sValueMember, "SELECT " + sValueMember + ", " + sDisplayMember + " FROM " + sTableName + " ORDER BY " + sDisplayMember, true);
    }
}
