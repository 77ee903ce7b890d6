/*
 * Lets the user filter stored incoming or outgoing SMS records, shows the matches in the grid, and
 * can export them to an Excel file. On load, the gateway combo is filled from active gateways with
 * a placeholder row at the top, and the from-date is set to today. Both the Search and To Excel
 * buttons call btnSearch_Click. That handler rebuilds a SQL condition suffix from the filled
 * fields, queries the table picked by the radio buttons, and binds the result to the grid. It
 * exports only when the sender is the Excel button. Double-clicking a row shows that row's time,
 * phone and message.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace OBSAVEX.Master
{
    public partial class Reports : Form
    {
        /// <summary>
        /// Holds the " AND ..." clauses for the current search. It is a field, so btnSearch_Click
        /// clears it first; otherwise clauses from earlier clicks would pile up.
        /// </summary>
        string strCondition = "";
        ELVAROSqlServerDAL ObjELVAROSqlServerDAL = new ELVAROSqlServerDAL();
        public Reports()
        {
            InitializeComponent();
        }

        private void Reports_Load(object sender, EventArgs e)
        {
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.LightBlue;
            BindComboBox(ref GATEWAY_ID, "Gateway_Name", "GATEWAY_ID", "SELECT Gateway_Name ,GATEWAY_ID FROM GSM_GATEWAY_MASTER WHERE Active_Gateway=1", true);
            // Filling the from-date lets the required-date check pass on the first search.
            Date_From.MDYText = System.DateTime.Now.ToString("MM/dd/yyyy");
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {

                strCondition = "";

                if (Date_From.MDYText == "")
                {
                    MessageBox.Show("Date Required!", "ELVARO SMS BLASTER", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Date_From.Focus();
                    return;
                }
                // Both buttons share this handler, so the sender's name is checked further down to
                // decide whether to export.
                Button btnClicked = (Button)sender;

                // Index 0 is the "--Select--" row added by BindComboBox with value "0", so
                // choosing it means no gateway filter.
                if (GATEWAY_ID.SelectedIndex > 0)
                    strCondition += " AND GSM_GATEWAY_MASTER.Gateway_Id=" + GATEWAY_ID.SelectedValue;
                if (SMS_Content.Text != "")
                {
                    strCondition += " AND SMS_CONTENT LIKE'%" + SMS_Content.Text.Trim().Replace("'", "") + "%'";
                }
                // Both bounds give an inclusive range; one bound gives a one-sided limit. For
                // example, 3 and 7 become SIM_NO >=3 AND SIM_NO<=7.
                if (Serial_NO_FROM.Text != "" && Serial_NO_TO.Text != "")
                {
                    strCondition += " AND GSM.SIM_NO >=" + ELVAROHelper.StringToInt(Serial_NO_FROM.Text) + " AND GSM.SIM_NO<=" + ELVAROHelper.StringToInt(Serial_NO_TO.Text);
                }
                else if (Serial_NO_FROM.Text != "")
                {
                    strCondition += " AND GSM.SIM_NO >=" + ELVAROHelper.StringToInt(Serial_NO_FROM.Text);
                }
                else if (Serial_NO_TO.Text != "")
                {
                    strCondition += " AND GSM.SIM_NO <=" + ELVAROHelper.StringToInt(Serial_NO_TO.Text);
                }
              
                // Single quotes are doubled so the value stays inside its SQL string literal.
                string strDateFrom = Date_From.MDYText.Replace("'", "''");
                // The to-date takes in its whole day: times before the next day's midnight.
                string strDateTo = Date_To.MDYText == "" ? "" : Convert.ToDateTime(Date_To.MDYText, CultureInfo.InvariantCulture).AddDays(1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

                if (rbIncomming.Checked)
                {
                    if (Date_From.MDYText != "" && Date_To.MDYText != "")
                    {
                        // The range is half-open, from the from-date up to but not including the
                        // day after the to-date.
                        strCondition += " AND Receive_Time >='" + strDateFrom + "' AND Receive_Time<'" + strDateTo + "'";
                    }
                    else if (Date_From.MDYText != "")
                    {
                        strCondition += " AND Receive_Time >='" + strDateFrom + "'";
                    }
                    else if (Date_To.MDYText != "")
                    {
                        strCondition += " AND Receive_Time <'" + strDateTo + "'";
                    }
                    if (MOBILE_NO.Text != "")
                        strCondition += " AND Sender_Mobile_No LIKE'%" + MOBILE_NO.Text.Replace("'", "''") + "%'";
                    // "WHERE 1=1" lets every clause in strCondition begin with " AND". The aliases
                    // match the grid columns' DataPropertyName values. ROW_NUMBER follows the same
                    // order as the final ORDER BY, so serial numbers run 1..n down the grid. CR
                    // and LF are stripped so each message fits on one line.
                    dataGridView1.DataSource = ObjELVAROSqlServerDAL.GetDataTable(@"
                
                    SELECT ROW_Number() OVER (ORDER BY Receive_Time) Serial_No,Convert(VARCHAR,Receive_Time,103)+' '+Convert(VARCHAR,Receive_Time,108) Date_Time,Sender_Mobile_No Mobile_No,
                 
                    REPLACE(REPLACE(SMS_CONTENT, CHAR(13), ''), CHAR(10), '') SMS_CONTENT
                 FROM GSM_INCOMMING GSM
				JOIN GSM_GATEWAY_MASTER ON GSM.Gateway_Id=GSM_GATEWAY_MASTER.Gateway_Id  WHERE 1=1 " + strCondition + " ORDER BY Receive_Time");
                }
                if (rbOutgoing.Checked)
                {
                    if (Date_From.MDYText != "" && Date_To.MDYText != "")
                    {
                        strCondition += " AND Send_Time >='" + strDateFrom + "' AND Send_Time<'" + strDateTo + "'";
                    }
                    else if (Date_From.MDYText != "")
                    {
                        strCondition += " AND Send_Time >='" + strDateFrom + "'";
                    }
                    else if (Date_To.MDYText != "")
                    {
                        strCondition += " AND Send_Time <'" + strDateTo + "'";
                    }
                    if (MOBILE_NO.Text != "")
                        strCondition += " AND MOBILE_NO LIKE'%" + MOBILE_NO.Text.Replace("'", "''") + "%'";
                    // The LEFT JOINs keep outgoing rows that have no matching SIM or gateway,
                    // unless a gateway filter is set, which excludes rows with a null Gateway_Id.
                    dataGridView1.DataSource = ObjELVAROSqlServerDAL.GetDataTable(@"
                
                    SELECT ROW_Number() OVER (ORDER BY Send_Time) Serial_No,Convert(VARCHAR,Send_Time,103)+' '+Convert(VARCHAR,Send_Time,108) Date_Time,Mobile_No, REPLACE(REPLACE(SMS_CONTENT, CHAR(13), ''), CHAR(10), '') SMS_CONTENT 
                 FROM GSM_outgoing GSM 
				LEFT JOIN GSM_SIM_MASTER ON GSM.SIM_No= GSM_SIM_MASTER.Serial_No
				LEFT JOIN GSM_GATEWAY_MASTER ON GSM_SIM_MASTER.Gateway_Id=GSM_GATEWAY_MASTER.Gateway_Id  WHERE 1=1 " + strCondition + " ORDER BY Send_Time");

                }
                // The query has already run with the current filters, so the export matches what
                // the grid shows. AllowUserToAddRows is false, so Rows.Count counts only data
                // rows.
                if (btnClicked.Name == btnToExcel.Name)
                {
                    if (dataGridView1.Rows.Count > 0)
                    {
                        saveFileDialog1.OverwritePrompt = true;
                        if (saveFileDialog1.ShowDialog() != DialogResult.Cancel)
                        {
                            // ".xlsx" is appended unless the name already ends with it, ignoring
                            // case: "report" becomes "report.xlsx", while "R.XLSX" stays as it is.
                            ELVAROHelper.GridViewToExcel(dataGridView1, saveFileDialog1.FileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".xlsx");
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // If the query throws, DataSource is not reassigned, so the grid keeps the
                // previous results.
                MessageBox.Show(ex.Message, "ELVARO SMS Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region BindComboBox
        /// <summary>
        /// Runs the query and inserts a "--Select--" row at index 0 with value "0". AcceptChanges
        /// marks the table as unchanged before binding. The display and value member names must be
        /// columns returned by the query, or the row assignments throw.
        /// </summary>
        public void BindComboBox(ref ELVAROComboBox ELVAROComboBoxTemp, string sDisplayMember,
            string sValueMember, string sSQLQuery, bool IsCustom)
        {
            DataTable dt = ObjELVAROSqlServerDAL.GetDataTable(sSQLQuery);
            DataRow drNew = dt.NewRow();
            drNew[sDisplayMember] = "--Select--";
            drNew[sValueMember] = "0";
            dt.Rows.InsertAt(drNew, 0);
            dt.AcceptChanges();
            ELVAROComboBoxTemp.DisplayMember = sDisplayMember;
            ELVAROComboBoxTemp.ValueMember = sValueMember;
            ELVAROComboBoxTemp.DataSource = dt;
        }
        #endregion

        private void dataGridView1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the header was double-clicked, so there is no data row to
            // show.
            if (e.RowIndex < 0)
                return;
            // Cells 1, 2 and 3 are the Time, Phone No and Message columns, in the order they were
            // added to the grid.
            MessageBox.Show("SMS Time:" + dataGridView1.Rows[e.RowIndex].Cells[1].Value + Environment.NewLine + "Phone No:" + dataGridView1.Rows[e.RowIndex].Cells[2].Value + Environment.NewLine + "Message :" + dataGridView1.Rows[e.RowIndex].Cells[3].Value);
        }
    }
}
