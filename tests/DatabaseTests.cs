/*
 * Tests the program's data layer against the SQLite database that SqlConnection opens. They cover
 * the connection string built from registry settings, a new database created from the schema, the
 * keys of new rows, date filtering, and the IF EXISTS update-or-insert. Each test first calls
 * TestDb.Fresh, and one of them uses the folder it returns as the Server expected in the
 * connection string.
 */
using System.Data;
using Microsoft.Win32;
using Xunit;

namespace OBSAVEX.Tests
{
    public class DatabaseTests
    {
        readonly ELVAROSqlServerDAL db = new ELVAROSqlServerDAL();

        [Fact]
        public void ConnectionStringNamesABlankSetting()
        {
            TestDb.Fresh();
            // CreateSubKey opens the key when it already exists. DeleteValue throws when the value
            // is absent, so this test relies on User_Id being there after TestDb.Fresh.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ELVAROCcs\DatabaseConfig"))
                key.DeleteValue("User_Id");
            string error;
            Assert.Equal("", SettingsDAL.ConnectionString(out error));
            Assert.Equal("Invalid setting!!User id is blank.", error);
        }

        [Fact]
        public void ConnectionStringOpensANewDatabaseMadeFromTheSchema()
        {
            string folder = TestDb.Fresh();
            string error;
            Assert.Equal("Server=" + folder + ";Database=OBSAVEX;User Id=sa;Password =sa", SettingsDAL.ConnectionString(out error));
            Assert.Equal("", error);
            // A count of 1 shows that creating the new file ran the schema, including its admin
            // user row.
            Assert.Equal(1, db.GetInteger("SELECT COUNT(*) FROM User_Master WHERE User_Name='admin' AND Password='admin'"));
        }

        [Fact]
        public void SimMasterInsertReturnsItsNewKey()
        {
            TestDb.Fresh();
            // SCOPE_IDENTITY() becomes last_insert_rowid() and the key column becomes
            // AUTOINCREMENT, so each call returns the key of the row it just added: 1 first, then
            // 2.
            string insert = "INSERT INTO GSM_SIM_MASTER (SIM_No,GATEWAY_ID,Serial_No,SIM_DESC,Auto_Reply_SMS,SMS_API) VALUES ('{0}','1','{0}','SIM {0}','','');SELECT SCOPE_IDENTITY()";
            Assert.Equal("1", db.GetString(string.Format(insert, 5)));
            Assert.Equal("2", db.GetString(string.Format(insert, 6)));
            Assert.Equal(6, db.GetInteger("SELECT SIM_No FROM GSM_SIM_MASTER WHERE SIM_ID=2"));
        }

        [Fact]
        public void IncomingRowsBetweenTwoDates()
        {
            TestDb.Fresh();
            db.RunSqlCommand("INSERT INTO GSM_GATEWAY_MASTER (GATEWAY_NAME,GATEWAY_IP,GATEWAY_PORT,GSM_User_Id,GSM_PASS,NO_Of_Retry,GENERATE_LOG,TOTAL_SIM,Active_Gateway) VALUES ('GW1','127.0.0.1',5038,'admin','admin',1,0,2,1)");
            foreach (string row in new[] { "'2026-12-09 23:59:00','before'", "'2026-12-10 08:05:00','first'", "'2026-12-11 17:30:00','second'", "'2026-12-12 00:01:00','after'" })
                db.RunSqlCommand("INSERT INTO GSM_Incomming (SIM_No,Sender_Mobile_No,Receive_Time,SMS_Content,Gateway_ID) VALUES (1,'9800000001'," + row + ",1)");

            // The literal '12/10/2026' is read month first as '2026-12-10 00:00:00'. That drops
            // 'before' and also 'after', which at 00:01 on the 12th is past the upper bound.
            // Styles 103 and 108 produce the two halves of '10/12/2026 08:05:00', joined by ||.
            DataTable dt = db.GetDataTable("SELECT ROW_Number() OVER (ORDER BY Receive_Time) Serial_No,Convert(VARCHAR,Receive_Time,103)+' '+Convert(VARCHAR,Receive_Time,108) Date_Time,SMS_CONTENT FROM GSM_INCOMMING GSM JOIN GSM_GATEWAY_MASTER ON GSM.Gateway_Id=GSM_GATEWAY_MASTER.Gateway_Id WHERE 1=1 AND Receive_Time >='12/10/2026' AND Receive_Time<='12/12/2026' ORDER BY Receive_Time");

            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("10/12/2026 08:05:00", dt.Rows[0]["Date_Time"]);
            Assert.Equal("second", dt.Rows[1]["SMS_CONTENT"]);
        }

        [Fact]
        public void MultiPartSmsInsertsItsFirstPartAndAppendsTheNext()
        {
            TestDb.Fresh();
            string now = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            foreach (string part in new[] { "Hello", "there" })
                db.RunSqlCommand("IF EXISTS (SELECT SMS_ID FROM GSM_Incomming WHERE SMS_ID='7' AND CONVERT(DATE,Receive_Time)=CONVERT(DATE,GETDATE())) UPDATE GSM_Incomming SET SMS_CONTENT=SMS_CONTENT+' " + part + "' WHERE SMS_ID='7' AND CONVERT(DATE,Receive_Time)=CONVERT(DATE,GETDATE()) ELSE INSERT INTO GSM_Incomming(SIM_No,Sender_Mobile_No,Receive_Time,Index_No,Total_Index,SMS_Content,SMS_ID,Gateway_ID) VALUES('1','9800000001','" + now + "','1','2','" + part + "','7','1')");

            Assert.Equal(1, db.GetInteger("SELECT COUNT(*) FROM GSM_Incomming"));
            Assert.Equal("Hello there", db.GetString("SELECT SMS_Content FROM GSM_Incomming"));
        }
    }
}
