/*
 * Moves values between a data-entry form and SQL text. GetSQLQuery reads each data-aware control's
 * column name, type letter and current value, then builds an UPDATE keyed on the form's primary
 * key or an INSERT. DisplayData fills the same controls from the first row of a table, or blanks
 * them. Only frmPara.Controls is searched, so controls inside panels or group boxes are not
 * visited.
 */
using System;

using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace ZallaRio
{ 
    internal class ELVAROWindowsDAL
    {
        // Common Method that can be used by any class
        public static string GetSQLQuery(Boolean isEditMode, ELVARODataFormTemplate frmPara, string keyField)
        {
            String sqlQuery = String.Empty;

            string zDataValueMember = string.Empty;          // Source field Name as same as SQL Column Name
            string zDataValueMemberType = string.Empty;      // SQL Column Type N-Number C-Carcter D-Date 
            string value = string.Empty;
            string fieldName = string.Empty;
            string valuleName = string.Empty;
            string filedanValue = string.Empty;
            string fieldValue = string.Empty;


            // Each bound control yields a column name, a type letter (N number, C character, D
            // date) and a value.
            foreach (Control c in frmPara.Controls)
            {
                if (c is ELVAROTextBox || c is ELVAROComboBox || c is ELVARODateTimePicker || c is ELVAROLabel || c is ELVAROCheckBox)
                {

                    if (c is ELVAROTextBox)
                    {
                        ELVAROTextBox cc = (ELVAROTextBox)c;

                        zDataValueMember = cc.zDataValueMember;
                        zDataValueMemberType = cc.zDataValueMemberType;
                        // For a date-typed text box SQLText gives "" when blank, "01/01/1901" when
                        // not a valid date, and otherwise the text with day and month swapped to
                        // M/d/yyyy.
                        value = cc.SQLText;
                    }
                    else if (c is ELVAROLabel)
                    {
                        ELVAROLabel cc = (ELVAROLabel)c;

                        zDataValueMember = cc.zDataValueMember;
                        zDataValueMemberType = cc.zDataValueMemberType;
                        value = cc.SQLText;
                    }
                    else if (c is ELVAROComboBox)
                    {
                        ELVAROComboBox cc = (ELVAROComboBox)c;

                        zDataValueMember = cc.zDataValueMember;
                        zDataValueMemberType = cc.zDataValueMemberType;

                        // Falls back to the text only when no value member is set and nothing is
                        // selected; with a value member and nothing selected the value is blank.
                        if (string.IsNullOrEmpty(cc.zValueMember) && cc.SelectedValue == null)
                            value = cc.Text.Trim();
                        else
                            value = Convert.ToString(cc.SelectedValue).Trim();
                    }
                    else if (c is ELVARODateTimePicker)
                    {
                        ELVARODateTimePicker cc = (ELVARODateTimePicker)c;
                        zDataValueMember = cc.zDataValueMember;
                        zDataValueMemberType = cc.zDataValueMemberType;

                        // MDYText is "" when the picker is unchecked, which becomes NULL below.
                        value = cc.MDYText;
                    }

                    else if (c is ELVAROCheckBox)
                    {
                        ELVAROCheckBox cc = (ELVAROCheckBox)c;
                        zDataValueMember = cc.zDataValueMember;
                        zDataValueMemberType = cc.zDataValueMemberType;

                        
                        // Written as the text True or False, quoted like other values when the
                        // type letter is N or C.
                        if (cc.Checked == true)
                            value = "True";
                        else
                            value = "False";
                    }
                    

                    // Doubling single quotes keeps a value such as O'Neil inside its SQL string
                    // literal.
                    value = value.Replace("'", "''");

                    // Controls with no column name or no type letter contribute nothing.
                    if (!(String.IsNullOrEmpty(zDataValueMember) || String.IsNullOrEmpty(zDataValueMemberType)))
                    {
                        // N and C values are always quoted, D values are quoted when present and
                        // NULL when empty, and any other type letter writes NULL.
                        fieldValue = (zDataValueMemberType == "N" || zDataValueMemberType == "C") ? "'" + value + "'" :
                                        ((zDataValueMemberType == "D") && !String.IsNullOrEmpty(value)) ? "'" + value + "'" : "NULL";

                        // Edit mode collects [col] = value pairs; insert mode builds the column
                        // list and value list in step, so position n of each belongs to the same
                        // control.
                        if (isEditMode)
                        {
                            fieldName += (String.IsNullOrEmpty(fieldName)) ? "[" + zDataValueMember + "] = " + fieldValue :
                                                                                ",[" + zDataValueMember + "] = " + fieldValue;
                        }
                        else
                        {
                            valuleName += (String.IsNullOrEmpty(valuleName)) ? "[" + zDataValueMember + "]" :
                                                                              ",[" + zDataValueMember + "]";
                            filedanValue += (String.IsNullOrEmpty(filedanValue)) ? fieldValue : "," + fieldValue;
                        }
                    }
                }
            }

            // Example: a C text box for Name holding O'Neil and an empty D picker for Dob give
            // INSERT INTO T ([Name],[Dob]) Values('O''Neil',NULL), or with key 7 and primary key
            // Id, UPDATE T SET [Name] = 'O''Neil',[Dob] = NULL WHERE Id = '7'.
            if (isEditMode)
                sqlQuery = "UPDATE " + frmPara.zTableName + " SET " + fieldName + " WHERE " + frmPara.zPrimaryKeyName + " = '" + (keyField ?? "").Replace("'", "''") + "'";
            else
                sqlQuery = "INSERT INTO " + frmPara.zTableName + " (" + valuleName + ") Values(" + filedanValue + ")";

            return sqlQuery;
        }

        //Method with table Parameter for Display Data
        public static void DisplayData(Boolean isClearMode, ELVARODataFormTemplate frmPara, DataTable dtPara)
        {
            // Outside clear mode every bound control reads dtPara.Rows[0] by its column name, so
            // the table needs at least one row and a column for each control, or the indexer
            // throws.
            foreach (Control c in frmPara.Controls)
            {
                if (c is ELVAROTextBox || c is ELVAROComboBox || c is ELVARODateTimePicker || c is ELVAROLabel || c is ELVAROCheckBox)
                {
                    if (c is ELVAROTextBox)
                    {
                        ELVAROTextBox cc = (ELVAROTextBox)c;
                        // Perform Action
                        if (isClearMode)
                            cc.Text = "";
                        else
                            cc.Text = dtPara.Rows[0][cc.zDataValueMember].ToString();
                    }
                    else if (c is ELVAROLabel)
                    {
                        ELVAROLabel sl = (ELVAROLabel)c;
                        // A caption label with no column keeps its text, as GetSQLQuery skips it.
                        if (String.IsNullOrEmpty(sl.zDataValueMember))
                            continue;
                        if (isClearMode)
                            sl.Text = "";
                        else
                            sl.Text = dtPara.Rows[0][sl.zDataValueMember].ToString();
                    }
                    else if (c is ELVAROComboBox)
                    {
                        // Clear mode or a blank value selects the first item, which throws when
                        // the list is empty; otherwise the column text is matched against the
                        // combo's values.
                        ELVAROComboBox cc = (ELVAROComboBox)c;
                        // Perform Action
                        if (isClearMode || (String.IsNullOrEmpty(dtPara.Rows[0][cc.zDataValueMember].ToString())))
                            cc.SelectedIndex = 0;
                        else
                            cc.SelectedValue = dtPara.Rows[0][cc.zDataValueMember].ToString();

                    }
                    else if (c is ELVARODateTimePicker)
                    {
                        ELVARODateTimePicker cc = (ELVARODateTimePicker)c;

                        // Blank values uncheck the picker through MDYText; other values must be in
                        // M/d/yyyy form, as MDYText parses them exactly that way.
                        if (isClearMode || (String.IsNullOrEmpty(dtPara.Rows[0][cc.zDataValueMember].ToString())))
                            cc.MDYText = null;      // blank
                        else
                            cc.MDYText = dtPara.Rows[0][cc.zDataValueMember].ToString();

                    }
                    else if (c is ELVAROCheckBox)
                    {
                        ELVAROCheckBox cc = (ELVAROCheckBox)c;


                        // The column text goes to Convert.ToBoolean, which accepts only True or
                        // False in any letter case; a bit column read as a bool gives that text.
                        if (isClearMode || (String.IsNullOrEmpty(dtPara.Rows[0][cc.zDataValueMember].ToString())))
                            cc.Checked = false;
                        else
                            cc.Checked = Convert.ToBoolean(dtPara.Rows[0][cc.zDataValueMember].ToString());

                    }
                };

            }
        }
    }
}
