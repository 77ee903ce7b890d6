/*
 * Runs caller-built SQL text against the database named by OBSAVEX.Program.ConnectionString, and
 * filters or sorts DataTables in memory. Each database method opens its own connection in a using
 * block, so the connection closes after the call and nothing is shared between calls. The scalar
 * helpers read only the first column of the first row.
 */
using System;
using System.Data;
using System.Data.SqlClient;

public class ELVAROSqlServerDAL
{
    internal DataTable GetDataTable(string SQLQuery)
    {
        DataTable dt = new DataTable();
        using (SqlConnection conn = new SqlConnection(OBSAVEX.Program.ConnectionString))
        {
            SqlDataAdapter da = new SqlDataAdapter(SQLQuery, conn);
            conn.Open();
            // Fill leaves the opened connection open, and the using block closes it, even when
            // Fill throws.
            da.Fill(dt);
        }
        return dt;
    }

    internal int RunSqlCommand(string SQLQuery)
    {
        int iResult = -1;
        using (SqlConnection conn = new SqlConnection(OBSAVEX.Program.ConnectionString))
        {
            SqlCommand cmd = new SqlCommand(SQLQuery, conn);
            conn.Open();
            // Gives the affected row count for INSERT, UPDATE and DELETE, and -1 for other
            // statements, such as SELECT.
            iResult = cmd.ExecuteNonQuery();
        }
        return iResult;
    }

    internal bool GetBoolean(string SQLQuery)
    {
        bool iResult;
        using (SqlConnection conn = new SqlConnection(OBSAVEX.Program.ConnectionString))
        {
            SqlCommand cmd = new SqlCommand(SQLQuery, conn);
            conn.Open();
            // ExecuteScalar gives null when no row comes back, which converts to false, but a
            // DBNull column value throws InvalidCastException.
            iResult = Convert.ToBoolean(cmd.ExecuteScalar());
        }
        return iResult;
    }

    internal int GetInteger(string SQLQuery)
    {
        int iResult;
        using (SqlConnection conn = new SqlConnection(OBSAVEX.Program.ConnectionString))
        {
            SqlCommand cmd = new SqlCommand(SQLQuery, conn);
            conn.Open();
            // No row gives 0, a DBNull value throws, and a value outside the Int32 range throws
            // OverflowException.
            iResult = Convert.ToInt32(cmd.ExecuteScalar());            
        }
        return iResult;
    }

    internal decimal GetDecimal(string SQLQuery)
    {
        decimal iResult;
        using (SqlConnection conn = new SqlConnection(OBSAVEX.Program.ConnectionString))
        {
            SqlCommand cmd = new SqlCommand(SQLQuery, conn);
            conn.Open();
            // As in GetInteger, no row gives 0 and DBNull throws.
            iResult = Convert.ToDecimal(cmd.ExecuteScalar());
        }
        return iResult;
    }

    internal string GetString(string SQLQuery)
    {
        string sResult;
        using (SqlConnection conn = new SqlConnection(OBSAVEX.Program.ConnectionString))
        {
            SqlCommand cmd = new SqlCommand(SQLQuery, conn);
            conn.Open();
            // Both no row and a DBNull value come back as an empty string, never null.
            sResult = Convert.ToString(cmd.ExecuteScalar());
        }
        return sResult;
    }

    internal void InsertUserLog(string sUserLog)
    {
        using (SqlConnection conn = new SqlConnection(OBSAVEX.Program.ConnectionString))
        {
            // GETDATE stamps the row with the database server's clock, not the client's.
            SqlCommand cmd = new SqlCommand("INSERT INTO User_Log(Log_Date,User_Id,Log_Desc) Values(GETDATE(),@UserId,@LogDesc)", conn);
            cmd.Parameters.AddWithValue("@UserId", OBSAVEX.Program.iUserId);
            // A null description is stored as an empty string rather than passed as a null
            // parameter value.
            cmd.Parameters.AddWithValue("@LogDesc", sUserLog ?? string.Empty);
            conn.Open();
            cmd.ExecuteNonQuery();
        }
    }

    internal DataTable SortDataTable(DataTable dtPara, string sortExpression)
    {
        DataView dTempView = new DataView(dtPara);
        dTempView.Sort = sortExpression;
        // ToTable copies the rows in view order into a new table, so dtPara keeps its order; for
        // example, "Name ASC, Age DESC".
        return dTempView.ToTable();
    }

    internal int insertPhoto(string sqlQuery, string parameterName, byte[] photo)
    {
        int i = -1;
        using (SqlConnection conn = new SqlConnection(OBSAVEX.Program.ConnectionString))
        {
            conn.Open();           
            SqlCommand cmd = new SqlCommand(sqlQuery, conn);
            // parameterName must match the placeholder in sqlQuery, such as "@Photo", and the byte
            // array is sent as binary.
            cmd.Parameters.AddWithValue(parameterName, photo);
            i = cmd.ExecuteNonQuery();           
        }
        return i;
    }

    /// <summary>
    /// This function takes a DataTable and a filter and returns only those records that match the filter
    /// </summary>
    /// <param name="dtRecords">DataTable for filtering</param>
    /// <param name="filterCondition">Filter</param>
    /// <returns></returns>
    public DataTable FilterRecords(DataTable dtRecords, string filterCondition)
    {
        DataRow[] rows = dtRecords.Select(filterCondition);
        // Clone copies only the schema, and ImportRow then copies each matching row's values and
        // row state, so the result is separate from dtRecords.
        DataTable dtSearchedRecords = dtRecords.Clone();

        foreach (DataRow dr in rows)
        {
            dtSearchedRecords.ImportRow(dr);
        }

        return dtSearchedRecords;
    }
    /// <summary>
    /// This function take a DataTable,filter and a sortexpression and returns only those 
    /// records that match the filter. Also, it sorts the records based on the sortexpression
    /// </summary>
    /// <param name="dtRecords">DataTable for filtering</param>
    /// <param name="filterCondition">Filter</param>
    /// <param name="sortExpression">Sorting part</param>
    /// <returns></returns>
    public DataTable FilterRecords(DataTable dtRecords, string filterCondition, string sortExpression)
    {
        // Select returns the rows already in sortExpression order, and the import loop keeps that
        // order.
        DataRow[] rows = dtRecords.Select(filterCondition, sortExpression);
        DataTable dtSearchedRecords = dtRecords.Clone();

        foreach (DataRow dr in rows)
        {
            dtSearchedRecords.ImportRow(dr);
        }

        return dtSearchedRecords;
    }
}
