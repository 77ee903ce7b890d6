/*
 * Queues SMS messages by inserting rows into GSM_outgoing rather than sending them directly. Rows
 * come from numbers typed or picked into Mobiles_Nos, from the contacts of one address-book group,
 * or from both in one click. ComposeSMS_Load fills three lists: the hidden GetMobileNo picker with
 * "Name:Number" entries, the group list through BindComboBox, and the SIM list with an "Auto" row
 * first. Send reads all of these, so it depends on Load having bound them first. When the SIM is
 * "Auto", successive messages rotate over the active SIM serial numbers; otherwise every row gets
 * the chosen serial.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using OBSAVEX;

namespace OBSAVEX.Master
{
    public partial class ComposeSMS : Form
    {
        /// <summary>
        /// The one data-access object shared by Load, BindComboBox and Send for every query and
        /// insert.
        /// </summary>
        ELVAROSqlServerDAL ObjELVAROSqlServerDAL = new ELVAROSqlServerDAL();
        AutoCompleteStringCollection col1 = new AutoCompleteStringCollection();

        public ComposeSMS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every edit of the message box, so both counters stay current while typing.
        /// </summary>
        private void sMessages_TextChanged(object sender, EventArgs e)
        {
            MessageCharacter.Text = sMessages.Text.Length + " Used";
            // Integer ceiling of length / 160: 0 chars gives 0, 160 gives (160+159)/160 = 1, and
            // 161 gives 320/160 = 2 SMS.
            NoOfMsgs.Text = "(" + ((sMessages.Text.Length + 159) / 160) + " SMS)";
        }
               
        private void btnSendToOutbox_Click(object sender, EventArgs e)
        {
            int Send_Count = 0;
            string Query = "";

            // Index 0 of Group_ID is the "--Select--" row added by BindComboBox, so 0 means no
            // group was chosen.
            if (Mobiles_Nos.Text == "" && Group_ID.SelectedIndex == 0)
            {
                MessageBox.Show("Add mobile No or group.", "ELVARO SMS Blaster", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Mobiles_Nos.Focus();
            }
            else if (sMessages.Text == "")
            {
                MessageBox.Show("Write some message.", "ELVARO SMS Blaster", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                sMessages.Focus();
            }
            else
            {
                // i is the SIM serial written into the current insert. j is a 1-based pointer into
                // the active-SIM table, used for rotation when the SIM is "Auto".
                int i = 0;
                int j = 1;
                
                if (Mobiles_Nos.Text != "")
                {
                    i = 0;
                    j = 1;

                    // Several numbers are separated by ';'. A picked contact arrives as
                    // "Name:Number;", appended by GetMobileNo_SelectedIndexChanged.
                    if (Mobiles_Nos.Text.Contains(";"))
                    {
                        string[] arr_Mobiles_No = Mobiles_Nos.Text.Split(';');
                        for (int k = 0; arr_Mobiles_No.Length > k; k++)
                        {
                            // An empty entry, as between two semicolons or after the last one, is skipped.
                            if (arr_Mobiles_No[k] == "")
                                continue;
                            // Index 0 is the "Auto" row inserted in Load, so only a real SIM
                            // selection fixes the serial.
                            if (ddlSIM_No.SelectedIndex > 0)
                            {
                                i = Convert.ToInt32(ddlSIM_No.SelectedValue);
                            }
                            else
                            {
                                // The active SIM list is read again for each entry, but j carries
                                // over between entries. With serials 1, 2 and 3, four numbers get
                                // SIMs 1, 2, 3 and then 1 again. An empty table gives SIM 0.
                                DataTable dtTemp = ObjELVAROSqlServerDAL.GetDataTable(@"SELECT CONVERT(VARCHAR(3),SERIAL_NO) SERIAL_NO,SERIAL_NO SERIAL_NO1 FROM GSM_SIM_MASTER GSM JOIN GSM_GATEWAY_MASTER GGM ON GSM.Gateway_Id=GGM.GATEWAY_ID WHERE Active_Gateway=1 AND GSM.SERIAL_NO <=" + ((Program.No_of_Register_port == 0) ? 1 : (Program.No_of_Register_port)) + "  ORDER BY Serial_No");
                                i = dtTemp.Rows.Count == 0 ? 0 : Convert.ToInt32(dtTemp.Rows[j - 1]["SERIAL_NO"].ToString());
                                if (j == dtTemp.Rows.Count)
                                    j = 1;
                                else
                                    j++;
                            }

                            // A "Name:Number" entry keeps only the text after the first colon as
                            // the number.
                            if (arr_Mobiles_No[k].Contains(":"))
                            {
                                if (ELVAROHelper.IsMobileNo(arr_Mobiles_No[k].Split(':')[1]))
                                {
                                    // Inserts are only appended to one batch string here. Nothing
                                    // is written until the whole list has been checked.
                                    Query = Query + " INSERT INTO GSM_outgoing (Mobile_No,SIM_No,Send_Time,SMS_Content,Status,No_of_Retry,Queue_Status) VALUES ('" + arr_Mobiles_No[k].Split(':')[1].Replace("'", "''") + "'," + i + ",'" + ELVAROHelper.ConvertMdy(this.Shedule_Time.Text) + "','" + sMessages.Text.Trim().Replace("'", "''") + "',0,0,0);";
                                    Send_Count++;
                                }
                                else
                                {
                                    MessageBox.Show("This is not a Mobile No.(" + arr_Mobiles_No[k] + ")", "ELVARO SMS Blaster", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    Mobiles_Nos.Select();
                                    // IndexOf finds the first occurrence of the bad entry, so that
                                    // text is highlighted for correction.
                                    Mobiles_Nos.Select(Mobiles_Nos.Text.IndexOf(arr_Mobiles_No[k]), arr_Mobiles_No[k].Length);
                                    // Returning here discards the whole batch, so one bad entry
                                    // stops every typed number from being queued.
                                    return;
                                }
                            }
                            else
                            {
                                if (ELVAROHelper.IsMobileNo(arr_Mobiles_No[k]))
                                {
                                    Query = Query + " INSERT INTO GSM_outgoing (Mobile_No,SIM_No,Send_Time,SMS_Content,Status,No_of_Retry,Queue_Status) VALUES ('" + arr_Mobiles_No[k].Replace("'", "''") + "'," + i + ",'" + ELVAROHelper.ConvertMdy(this.Shedule_Time.Text) + "','" + sMessages.Text.Trim().Replace("'", "''") + "',0,0,0);";
                                    Send_Count++;
                                }
                                else
                                {
                                    MessageBox.Show("This is not a Mobile No.(" + arr_Mobiles_No[k] + ")", "ELVARO SMS Blaster", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    Mobiles_Nos.Select();
                                    Mobiles_Nos.Select(Mobiles_Nos.Text.IndexOf(arr_Mobiles_No[k]), arr_Mobiles_No[k].Length);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A single number with "Auto" selected leaves i at 0; only the
                        // multi-number path rotates SIMs.
                        if (ddlSIM_No.SelectedIndex > 0)
                            i = Convert.ToInt32(ddlSIM_No.SelectedValue);
                        if (ELVAROHelper.IsMobileNo(Mobiles_Nos.Text.Trim()))
                        {
                            Query = Query + " INSERT INTO GSM_outgoing (Mobile_No,SIM_No,Send_Time,SMS_Content,Status,No_of_Retry,Queue_Status) VALUES ('" + Mobiles_Nos.Text.Trim().Replace("'", "''") + "'," + i + ",'" + ELVAROHelper.ConvertMdy(this.Shedule_Time.Text) + "','" + sMessages.Text.Trim().Replace("'", "''") + "',0,0,0);";
                            Send_Count++;
                        }
                        else
                        {
                            MessageBox.Show("This is not a Mobile No.(" + Mobiles_Nos.Text.Trim() + ")", "ELVARO SMS Blaster", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Mobiles_Nos.Select();
                            Mobiles_Nos.Select(0, Mobiles_Nos.Text.Trim().Length);
                            return;
                        }
                    }

                    // Every typed number has passed validation by now, so the batch runs in one
                    // command.
                    if (Query != "")
                    {
                        ObjELVAROSqlServerDAL.RunSqlCommand(Query);
                    }
                }

                // The group is handled after the typed numbers, so one click can queue both.
                if (Group_ID.SelectedIndex > 0)
                {
                    // The group's contacts are counted first so that an empty group gets its own
                    // message.
                    if (ObjELVAROSqlServerDAL.GetInteger("SELECT COUNT(*) FROM GSM_Address_Book WHERE Group_id=" + ELVAROHelper.StringToInt(Convert.ToString(this.Group_ID.SelectedValue))) > 0)
                    {

                        Query = "";
                        if (ddlSIM_No.SelectedIndex > 0)
                        {
                            // With a fixed SIM, one INSERT ... SELECT copies every non-empty
                            // Mobile_1 of the group with the same SIM, time and text.
                            Query = "INSERT INTO GSM_outgoing (Mobile_No,SIM_No,Send_Time,SMS_Content,Status,No_of_Retry,Queue_Status)" +
                                "SELECT Mobile_1," + ddlSIM_No.SelectedValue + ",'" + ELVAROHelper.ConvertMdy(this.Shedule_Time.Text) + "','" + sMessages.Text.Trim().Replace("'", "''") + "',0,0,0" +
                                " FROM GSM_Address_Book " +
                                " WHERE Group_id=" + this.Group_ID.SelectedValue + " AND Mobile_1 IS NOT NULL AND Mobile_1!=''";

                            // UNION drops identical rows. Since every other column is the same, a
                            // number that is both one contact's Mobile_1 and another's Mobile_2 is
                            // queued once.
                            if (AlternateNo.Checked)
                            {
                                Query = Query +
                                    " UNION " +
                                    " SELECT Mobile_2," + ddlSIM_No.SelectedValue + ",'" + ELVAROHelper.ConvertMdy(this.Shedule_Time.Text) + "','" + sMessages.Text.Trim().Replace("'", "''") + "',0,0,0" +
                                    " FROM GSM_Address_Book " +
                                    " WHERE Group_id=" + this.Group_ID.SelectedValue + " AND Mobile_2 IS NOT NULL AND Mobile_2!=''";
                            }
                            // The count adds whatever RunSqlCommand returns for the combined
                            // insert.
                            Send_Count = Send_Count + ObjELVAROSqlServerDAL.RunSqlCommand(Query);
                        }

                        else
                        {
                            // Automatic SIM choice needs each number one by one, so the numbers
                            // are read first and inserted row by row.
                            DataTable dts = ObjELVAROSqlServerDAL.GetDataTable(@"SELECT CONVERT(VARCHAR(3),SERIAL_NO) SERIAL_NO,SERIAL_NO SERIAL_NO1 FROM GSM_SIM_MASTER GSM JOIN GSM_GATEWAY_MASTER GGM ON GSM.Gateway_Id=GGM.GATEWAY_ID WHERE Active_Gateway=1 AND GSM.SERIAL_NO <=" + ((Program.No_of_Register_port == 0) ? 1 : (Program.No_of_Register_port)) + "  ORDER BY Serial_No");

                            Query = "SELECT Mobile_1 FROM GSM_Address_Book  WHERE Group_id=" + this.Group_ID.SelectedValue + " AND Mobile_1 IS NOT NULL AND Mobile_1!=''";

                            if (AlternateNo.Checked)
                            {
                                // Mobile_2 is aliased to Mobile_1 so the loop reads one column;
                                // UNION also merges duplicate numbers here.
                                Query = Query + " UNION  SELECT Mobile_2 Mobile_1 FROM GSM_Address_Book  WHERE Group_id=" + this.Group_ID.SelectedValue + " AND Mobile_2 IS NOT NULL AND Mobile_2!=''";
                            }

                            DataTable dt = ObjELVAROSqlServerDAL.GetDataTable(Query);
                            if (dt.Rows.Count > 0)
                            {
                                // The rotation starts again at the first active SIM, whatever
                                // position the typed-number loop reached.
                                j = 1;
                                for (int k = 0; dt.Rows.Count > k; k++)
                                {

                                    // SIM 0 is used when no active SIM row exists. Otherwise row
                                    // j-1 is used, which steps 1, 2, …, n, 1 on each pass.
                                    Query = "INSERT INTO GSM_outgoing (Mobile_No,SIM_No,Send_Time,SMS_Content,Status,No_of_Retry,Queue_Status) values('" + dt.Rows[k]["Mobile_1"].ToString().Replace("'", "''") + "'," + (dts.Rows.Count == 0 ? "0" : dts.Rows[j - 1]["SERIAL_NO"].ToString()) + ",'" + ELVAROHelper.ConvertMdy(this.Shedule_Time.Text) + "','" + sMessages.Text.Trim().Replace("'", "''") + "',0,0,0)";
                                    Send_Count = Send_Count + ObjELVAROSqlServerDAL.RunSqlCommand(Query);

                                    if (j == dts.Rows.Count)
                                        j = 1;
                                    else
                                        j++;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any typed numbers were already inserted at the batch step above.
                        // Returning here skips the final count message.
                        MessageBox.Show("There is no Mobile No. against this Group.", "ElvaroSMS Blaster", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                // The total counts typed numbers one each, plus the counts returned by the group
                // inserts.
                MessageBox.Show(Send_Count + " Messeges Sent.", "ElvaroSMS Blaster", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            Mobiles_Nos.Text = sMessages.Text = "";
            // -1 leaves both lists with no selection, not on their "Auto" or "--Select--" rows.
            ddlSIM_No.SelectedIndex = Group_ID.SelectedIndex = -1;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnContacts_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any exception while binding the three lists ends in the same prompt, and lists after the
        /// failing step stay unbound.
        /// </summary>
        private void ComposeSMS_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable Dt;
                // Each contact gives "Name:Mobile_1", plus "Name:Mobile_2" when that is filled;
                // UNION removes repeats.
                Dt = ObjELVAROSqlServerDAL.GetDataTable("SELECT Contact_Name+':'+Mobile_1 Mobile_No FROM GSM_Address_Book UNION SELECT Contact_Name+':'+Mobile_2 Mobile_No FROM GSM_Address_Book where Mobile_2 !='' AND Mobile_2 IS NOT NULL");
                DataRow dr;
                if (Dt.Rows.Count > 0)
                {
                    // A blank first row lets the picker's handler treat index 0 as "nothing
                    // picked".
                    dr = Dt.NewRow();
                    dr["Mobile_No"] = "";
                    Dt.Rows.InsertAt(dr, 0);
                    Dt.AcceptChanges();

                    GetMobileNo.DataSource = Dt;
                    GetMobileNo.DisplayMember = "Mobile_No";
                    GetMobileNo.ValueMember = "Mobile_No";
                }

                // The column and table names come from the z properties set on Group_ID at design
                // time.
                BindComboBox(ref Group_ID, Group_ID.zDisplayMember, Group_ID.zValueMember, Group_ID.zDataSource);

                DataTable Dts;
                // Only SIMs on an active gateway with serial up to the registered port count are
                // listed. A count of 0 is treated as 1, so with 4 ports, serials 1 to 4 qualify.
                Dts = ObjELVAROSqlServerDAL.GetDataTable(@"SELECT CONVERT(VARCHAR(3),SERIAL_NO) SERIAL_NO,SERIAL_NO SERIAL_NO1 FROM GSM_SIM_MASTER GSM JOIN GSM_GATEWAY_MASTER GGM ON GSM.Gateway_Id=GGM.GATEWAY_ID WHERE Active_Gateway=1 AND GSM.SERIAL_NO <=" + ((Program.No_of_Register_port == 0) ? 1 : (Program.No_of_Register_port)) + " ORDER BY Serial_No");

                if (Dts.Rows.Count > 0)
                {
                    dr = Dts.NewRow();
                    // The "Auto" row shows that text but carries value 0; Send checks its index,
                    // not this value.
                    dr["SERIAL_NO"] = "Auto";
                    dr["SERIAL_NO1"] = "0";
                    Dts.Rows.InsertAt(dr, 0);
                    Dts.AcceptChanges();

                    ddlSIM_No.DataSource = Dts;
                    ddlSIM_No.DisplayMember = "SERIAL_NO";
                    ddlSIM_No.ValueMember = "SERIAL_NO1";
                    ddlSIM_No.SelectedIndex = 0;
                }
                
            }
            catch
            {
                MessageBox.Show("Go to setting and add No of SIM.", "ELVARO SMS Blaster", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds the SELECT from the given names, then puts a "--Select--" row with value "0"
        /// first. Callers can then test SelectedIndex &gt; 0 for a real choice.
        /// </summary>
        public void BindComboBox(ref ELVAROComboBox ELVAROComboBoxTemp, string sDisplayMember, string sValueMember, string sDataSource)
        {
            DataTable dt = ObjELVAROSqlServerDAL.GetDataTable("SELECT " + sDisplayMember + " , " + sValueMember + " FROM " + sDataSource + " ORDER BY " + sDisplayMember);
            DataRow dr = dt.NewRow();
            dr[sDisplayMember] = "--Select--";
            dr[sValueMember] = "0";
            dt.Rows.InsertAt(dr, 0);
            dt.AcceptChanges();

            ELVAROComboBoxTemp.DataSource = dt;
            ELVAROComboBoxTemp.DisplayMember = sDisplayMember;
            ELVAROComboBoxTemp.ValueMember = sValueMember;
        }

        /// <summary>
        /// The picker icon toggles the hidden list over the group row. It resets the list to its
        /// blank first row before giving it focus.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            GetMobileNo.Visible = !GetMobileNo.Visible;
            // The list is empty, and unbound, when the address book is.
            if (GetMobileNo.Items.Count > 0)
                GetMobileNo.SelectedIndex = 0;
            GetMobileNo.Focus();
        }
        
        private void MobileNoList_SelectedIndexChanged(object sender, EventArgs e)
        {
         
        }

        private void GetMobileNo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Picking a real entry appends "Name:Number;" to Mobiles_Nos, the form that Send splits on
        /// ';' and ':'. Setting index 0 below raises this event once more; with index 0 the handler
        /// only hides the list, and setting 0 again raises nothing further.
        /// </summary>
        private void GetMobileNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GetMobileNo.SelectedIndex > 0)
            {
                Mobiles_Nos.Text = Mobiles_Nos.Text + GetMobileNo.SelectedValue.ToString() + ";";
            }
            GetMobileNo.Visible = false;
            GetMobileNo.SelectedIndex = 0;
        }
        
    }
}
