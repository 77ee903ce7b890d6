/*
 * Reads database settings stored in transformed form under the current user's
 * SOFTWARE\ELVAROCcs\DatabaseConfig registry key, turns them back into plain text with
 * EncryptString, and writes user log rows to SQL Server. Each reader opens the key with
 * CreateSubKey, which creates it when absent. A first run therefore finds empty values and reports
 * them through sError or false rather than failing. InsertUserLog builds its connection from
 * ConnectionString on every call.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Data.SqlClient;

namespace OBSAVEX
{
    class SettingsDAL
    {

        #region Settings
        /// <summary>
        /// Public function to get the CONNECTION STRING Details from Registry
        /// </summary>
        /// <returns>String value contains Connection string </returns>
        ///
        public static string ConnectionString(out string sError)
        {
            // Checks server, user id, password and database name in that order, and returns an
            // empty string with the first blank one named in sError; all four are decoded before
            // being joined into the connection string.
            sError = string.Empty;
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ELVAROCcs\DatabaseConfig");
            string sServer = (string)rKey.GetValue("Database_Server");
            if (string.IsNullOrEmpty(sServer))
            {
                sError = "Invalid setting!!Database server name is blank.";
                rKey.Close();
                return string.Empty;
            }
            else
            {
                sServer = EncryptString(sServer);
            }
            string sUserId = (string)rKey.GetValue("User_Id");
            if (string.IsNullOrEmpty(sUserId))
            {
                sError = "Invalid setting!!User id is blank.";
                rKey.Close();
                return string.Empty;
            }
            else
            {
                sUserId = EncryptString(sUserId);
            }
            string sPassword = (string)rKey.GetValue("Password");
            if (string.IsNullOrEmpty(sPassword))
            {
                sError = "Invalid setting!!Password is blank.";
                rKey.Close();
                return string.Empty;
            }
            else
            {
                sPassword = EncryptString(sPassword);
            }
            string sDB = (string)rKey.GetValue("Database_Name");
            if (string.IsNullOrEmpty(sDB))
            {
                sError = "Invalid setting!!Database name is blank.";
                rKey.Close();
                return string.Empty;
            }
            else
            {
                sDB = EncryptString(sDB);
            }
            rKey.Close();
            return "Server=" + sServer + ";Database=" + sDB + ";User Id=" + sUserId + ";Password =" + sPassword;
        }

        /// <summary>
        /// Public function to get the TABLE NAME Details from Registry
        /// </summary>
        /// <returns>String value contains Table name </returns>
        ///
        public static string TableName(out string sError)
        {
            // Same pattern for the single Table_Name value: blank gives an empty string and a
            // message in sError, otherwise the decoded name.
            sError = string.Empty;
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ELVAROCcs\DatabaseConfig");
            string sTable_Name = (string)rKey.GetValue("Table_Name");
            if (string.IsNullOrEmpty(sTable_Name))
            {
                sError = "Invalid setting!!Table name is blank.";
                rKey.Close();
                return string.Empty;
            }
            else
            {
                sTable_Name = EncryptString(sTable_Name);
            }
           rKey.Close();
            return sTable_Name;
        }

        /// <summary>
        /// Public function to get the DATA DATE WISE Details from Registry
        /// </summary>
        /// <returns>True when data is date wise </returns>
        ///
        public static bool DataDatewise()
        {
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ELVAROCcs\DatabaseConfig");
            
            if (string.IsNullOrEmpty((string)rKey.GetValue("Data_Datewise"))==false)
            {
                // Only a decoded value of exactly Yes, in that case, gives true; a missing, blank
                // or other value gives false.
                if (EncryptString((string)rKey.GetValue("Data_Datewise")) == "Yes")
                {
                    rKey.Close();
                    return true;
                }
            }
            rKey.Close();
            return false;
           
        }

        #endregion

        /// <summary>
        /// Reverses the string, then maps each character c to 155 minus c. Both steps undo
        /// themselves, so the same call both encodes and decodes: ab becomes 9: and 9: becomes ab
        /// again.
        /// </summary>
        public static string EncryptString(string strString)
        {
            int StrLen = strString.Length;
            char[] chars = new char[StrLen];
            for ( int i=0;i<StrLen;i++)
            {
                chars[i] = strString[StrLen-1 - i];
            }
               strString = new string(chars);
            String str = "";
            foreach (char c in strString)
            {
                str += ((char)(155 - c)).ToString();
            }
           
            return str;
        }

        /// <summary>
        /// Inserts one User_Log row stamped with the server's GETDATE() and Program.iUserId,
        /// storing a null text as empty. Failures are not thrown; the exception message replaces
        /// sError. A blank setting therefore surfaces as the SqlConnection error for an empty
        /// connection string, not the registry message.
        /// </summary>
        public static void InsertUserLog(string sUserLog, out string sError)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(ConnectionString(out sError)))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand("INSERT INTO User_Log(Log_Date,User_Id,Log_Desc) Values(GETDATE(),@UserId,@LogDesc)", con);
                    cmd.Parameters.AddWithValue("@UserId", Program.iUserId);
                    cmd.Parameters.AddWithValue("@LogDesc", sUserLog ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                sError = ex.Message;
            }
        }

    }
}
