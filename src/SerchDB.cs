/*
 * Reads and writes an employee check-in database through ADO.NET. Each method builds a fresh
 * connection from the connection string named in web.config, and none of them shares state, so
 * they can be called in any order. Queries use a SqlDataAdapter, whose Fill opens and closes the
 * connection, and return the first result table. The summary queries group check-ins per employee
 * and add up punctual days, late days, total lateness and a late charge from a caller-supplied
 * threshold and rate. The write methods insert or close check-in rows and empty the import table,
 * opening and closing the connection themselves.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Data;
using System.Web;

namespace EmployeeCheckIn
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls; every call creates and drops
    /// its own connection, adapter and DataSet.
    /// </summary>
    public class SerchDB
    {
        /// <summary>
        /// Returns the check-ins inside a date range whose employee first name or code starts with
        /// name, earliest first. The dates travel as NVarChar text, and SQL Server converts them
        /// for the BETWEEN, so they must be in a format the server parses. With name "abc", the
        /// pattern is "abc%", a prefix match on either column.
        /// </summary>
        public DataTable Gviewdb(string indate , string lastdate , string name)
        { 

            // Style 108 gives hh:mi:ss, and varchar(5) keeps only hours and minutes, so 08:47:12
            // shows as 08:47; a null CHECK_OUT gives a null timeonlyout. The inner join leaves out
            // check-ins whose EMP_ID has no EMPLOYEE row. BETWEEN includes both ends, so if the
            // last date has no time part, check-ins later on that day fall outside the range.
            string strSQL = @"SELECT EMPLOYEE.[EMP_ID]
                                            ,[EMP_CODE]
                                            ,[EMP_FIRSTNAME]
                                            ,[EMP_LASTNAME]
                                            ,[LATE_TIME]
                                            ,CHECK_IN
	                                        ,convert(varchar(5),[CHECK_IN],108) as timeonlyin
	                                        ,convert(varchar(5),[CHECK_OUT],108) as timeonlyout
                                            FROM EMPLOYEE inner join TBL_CHECK_IN
                                            on	EMPLOYEE.EMP_ID = TBL_CHECK_IN.EMP_ID
                                            where [CHECK_IN] BETWEEN @indate and @lastdate AND ( EMPLOYEE.[EMP_FIRSTNAME] LIKE (@name + '%') OR EMPLOYEE.EMP_CODE LIKE (@name + '%')) ORDER BY CHECK_IN asc ";

            // If no connection string has this name, the indexer returns null and reading
            // ConnectionString throws before any query runs.
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);
            // A null argument is sent as an empty string rather than DBNull.
            da.SelectCommand.Parameters.Add("@indate", SqlDbType.NVarChar).Value = indate ?? "";
            da.SelectCommand.Parameters.Add("@lastdate", SqlDbType.NVarChar).Value = lastdate ?? "";
            da.SelectCommand.Parameters.Add("@name", SqlDbType.NVarChar).Value = name ?? "";

            DataSet ds = new DataSet();

            // Fill opens the closed connection, reads every row into a new table and closes the
            // connection again, even when the query fails.
            da.Fill(ds);

            // The SELECT yields one result set, so Tables[0] always exists; with no matching rows
            // it is an empty table that still has its columns.
            return ds.Tables[0];
          }

        
        /// <summary>
        /// Same date-range filter as Gviewdb without the name test. CHECK_OUT is returned as
        /// mm/dd/yyyy text from style 101 under its own name, so callers get a string column there,
        /// not a date.
        /// </summary>
        public DataTable DateOnly(string indate, string lastdate)
        {
            string strSQL= @"SELECT EMPLOYEE.[EMP_ID]
                                            ,[EMP_CODE]
                                            ,[EMP_FIRSTNAME]
                                            ,[EMP_LASTNAME]
                                            ,[LATE_TIME]
                                            ,CHECK_IN
	                                        ,convert(varchar(5),[CHECK_IN],108) as 'timeonlyin'
	                                        ,convert(varchar(15),[CHECK_OUT],101) as[CHECK_OUT]
	                                        ,convert(varchar(5),[CHECK_OUT],108) as 'timeonlyout'
                                            FROM EMPLOYEE inner join TBL_CHECK_IN
                                            on	EMPLOYEE.EMP_ID = TBL_CHECK_IN.EMP_ID
                                            where [CHECK_IN] BETWEEN @indate and @lastdate ORDER BY CHECK_IN ";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);
            da.SelectCommand.Parameters.Add("@indate", SqlDbType.NVarChar).Value = indate ?? "";
            da.SelectCommand.Parameters.Add("@lastdate", SqlDbType.NVarChar).Value = lastdate ?? "";

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// Takes real DateTime bounds and writes them into the query text, instead of passing them
        /// as parameters, so no text conversion of parameters is involved.
        /// </summary>
        public DataTable DateOnly(DateTime indate, DateTime betweendate)
        {

            // The en-US culture fixes the digits and the Gregorian calendar, so the text reads the
            // same whatever culture the request thread has; 9:05 pm becomes "…21:05:00" because of
            // HH.
            string dtTime1 = indate.ToString("yyyy-MM-dd HH:mm:ss", new System.Globalization.CultureInfo("en-US"));
            string dtTime2 = betweendate.ToString("yyyy-MM-dd HH:mm:ss", new System.Globalization.CultureInfo("en-US"));
            // The two formatted strings are placed inside quotes as literals that SQL Server
            // parses into the BETWEEN bounds.
            string strSQL = @"SELECT EMPLOYEE.[EMP_ID]
                                            ,[EMP_CODE]
                                            ,[EMP_FIRSTNAME]
                                            ,[EMP_LASTNAME]
                                            ,[LATE_TIME]
                                            ,CHECK_IN
	                                        ,convert(varchar(5),[CHECK_IN],108) as 'timeonlyin'
	                                        ,convert(varchar(15),[CHECK_OUT],101) as[CHECK_OUT]
	                                        ,convert(varchar(5),[CHECK_OUT],108) as 'timeonlyout'
                                            FROM EMPLOYEE inner join TBL_CHECK_IN
                                            on	EMPLOYEE.EMP_ID = TBL_CHECK_IN.EMP_ID
                                            where CHECK_IN BETWEEN '" + dtTime1 + @"' and '" + dtTime2 + @"' ORDER BY CHECK_IN ";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// Name-prefix filter of Gviewdb over all dates. The WHERE holds only the two ORed LIKE
        /// tests, so no parentheses are needed before ORDER BY.
        /// </summary>
        public DataTable NotDay(string name)
        {

            string strSQL = @"SELECT EMPLOYEE.[EMP_ID]
                                            ,[EMP_CODE]
                                            ,[EMP_FIRSTNAME]
                                            ,[EMP_LASTNAME]
                                            ,[LATE_TIME]
                                            ,CHECK_IN
	                                        ,convert(varchar(5),[CHECK_IN],108) as 'timeonlyin'
	                                        ,convert(varchar(15),[CHECK_OUT],101) as[CHECK_OUT]
	                                        ,convert(varchar(5),[CHECK_OUT],108) as 'timeonlyout'
                                            FROM EMPLOYEE inner join TBL_CHECK_IN
                                            on	EMPLOYEE.EMP_ID = TBL_CHECK_IN.EMP_ID
                                            where EMPLOYEE.[EMP_FIRSTNAME] LIKE (@name + '%') OR EMPLOYEE.EMP_CODE LIKE (@name + '%') ORDER BY CHECK_IN asc ";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);
            da.SelectCommand.Parameters.Add("@name", SqlDbType.NVarChar).Value = name ?? "";

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// Every check-in that has a matching employee, in check-in order, with the same columns as
        /// DateOnly.
        /// </summary>
        public DataTable SearchALL()
        {

            string strSQL = @"SELECT EMPLOYEE.[EMP_ID]
                                            ,[EMP_CODE]
                                            ,[EMP_FIRSTNAME]
                                            ,[EMP_LASTNAME]
                                            ,[LATE_TIME]
                                            ,CHECK_IN
	                                        ,convert(varchar(5),[CHECK_IN],108) as 'timeonlyin'
	                                        ,convert(varchar(15),[CHECK_OUT],101) as[CHECK_OUT]
	                                        ,convert(varchar(5),[CHECK_OUT],108) as 'timeonlyout'
                                            FROM EMPLOYEE inner join TBL_CHECK_IN
                                            on	EMPLOYEE.EMP_ID = TBL_CHECK_IN.EMP_ID
                                            ORDER BY [CHECK_IN]";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// Returns every row of TBL_TIMEOFDAY with no ORDER BY, so if the table holds several rows
        /// their order is left to the server.
        /// </summary>
        public DataTable timeofdate()
        {

            string strSQL = @"select [TIME_OF_START],[LATE_MONEY],[TIME_OF_LATE],[DAY_OF_EDIT] from TBL_TIMEOFDAY ";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// Same table as timeofdate, reduced to the edit day and start time.
        /// </summary>
        public DataTable timestart()
        {

            string strSQL = @"SELECT DAY_OF_EDIT,TIME_OF_START from TBL_TIMEOFDAY ";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// One row per employee with check-ins in the range. MinDay and MaxDay are the first and
        /// last check-in dates: DATEADD by zero years leaves the value as it is, and the trip
        /// through style-101 text drops the time. Sum_Punctua counts rows with LATE_TIME 0,
        /// Sum_LateDay rows with 1 or more, Sum_Day rows with 0 or more, so a null LATE_TIME is
        /// counted in none of them. MoneyTotal charges only the part above the threshold: with
        /// LateTime "5", LateMoney 10 and rows late 0, 3 and 12, it is (12-5)*10 = 70.
        /// </summary>
        public DataTable GviewSum(string indate, string lastdate, string name , int LateMoney ,string LateTime)
        {

            // HAVING with "in (@name)" over a single parameter works as an exact equality, so a
            // name matches whole codes or first names only. A comma-separated list is compared as
            // one value, not as several.
            string strSQL = @"SELECT TBL_CHECK_IN.[EMP_ID],[EMP_CODE],[EMP_FIRSTNAME],[EMP_LASTNAME],Convert(datetime,CONVERT(varchar(10),MIN(DATEADD(Year,0,CHECK_IN)),101)) as MinDay,CONVERT(DATETIME,CONVERT(varchar(10),MAX(DATEADD(Year,0,CHECK_IN)),101)) as MaxDay 
                    ,SUM(CASE WHEN LATE_TIME = '0'THEN 1 ELSE 0 END) as Sum_Punctua,SUM(CASE WHEN LATE_TIME >= '1' THEN 1 ELSE 0 END) As Sum_LateDay
                    ,SUM(CASE WHEN LATE_TIME >= '0' THEN 1 ELSE 0 END) As Sum_Day,SUM(LATE_TIME)AS SUM_LATETIME,SUM(CASE WHEn LATE_TIME > @LateTime THEN (LATE_TIME - @LateTime)*@LateMoney ELSE 0 END ) As MoneyTotal 
                    FROM TBL_CHECK_IN INNER JOIN EMPLOYEE on	EMPLOYEE.EMP_ID = TBL_CHECK_IN.EMP_ID 
                    WHERE [CHECK_IN] BETWEEN @indate and @lastdate
                    GROUP BY TBL_CHECK_IN.[EMP_ID],[EMP_CODE],[EMP_FIRSTNAME],[EMP_LASTNAME] HAVING EMPLOYEE.EMP_CODE in (@name) OR EMPLOYEE.EMP_FIRSTNAME in (@name)";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

             

            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);
            // LateTime is sent as text and converted by SQL Server for the comparison and
            // subtraction with LATE_TIME, so it has to hold a number.
            da.SelectCommand.Parameters.Add("@LateTime", SqlDbType.NVarChar).Value = LateTime ?? "";
            da.SelectCommand.Parameters.Add("@LateMoney", SqlDbType.Int).Value = LateMoney;
            da.SelectCommand.Parameters.Add("@indate", SqlDbType.NVarChar).Value = indate ?? "";
            da.SelectCommand.Parameters.Add("@lastdate", SqlDbType.NVarChar).Value = lastdate ?? "";
            da.SelectCommand.Parameters.Add("@name", SqlDbType.NVarChar).Value = name ?? "";

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// GviewSum without the date range: the totals cover every check-in of the matched
        /// employees, and MinDay and MaxDay span their whole history.
        /// </summary>
        public DataTable GviewSumNotDay(string name, int LateMoney, string LateTime)
        {

            string strSQL = @"SELECT TBL_CHECK_IN.[EMP_ID],[EMP_CODE],[EMP_FIRSTNAME],[EMP_LASTNAME],Convert(datetime,CONVERT(varchar(10),MIN(DATEADD(Year,0,CHECK_IN)),101)) as MinDay,CONVERT(DATETIME,CONVERT(varchar(10),MAX(DATEADD(Year,0,CHECK_IN)),101)) as MaxDay 
                    ,SUM(CASE WHEN LATE_TIME = '0'THEN 1 ELSE 0 END) as Sum_Punctua,SUM(CASE WHEN LATE_TIME >= '1' THEN 1 ELSE 0 END) As Sum_LateDay
                    ,SUM(CASE WHEN LATE_TIME >= '0' THEN 1 ELSE 0 END) As Sum_Day,SUM(LATE_TIME)AS SUM_LATETIME,SUM(CASE WHEn LATE_TIME > @LateTime THEN (LATE_TIME - @LateTime)*@LateMoney ELSE 0 END ) As MoneyTotal 
                    FROM TBL_CHECK_IN INNER JOIN EMPLOYEE on	EMPLOYEE.EMP_ID = TBL_CHECK_IN.EMP_ID 
                     GROUP BY TBL_CHECK_IN.[EMP_ID],[EMP_CODE],[EMP_FIRSTNAME],[EMP_LASTNAME] HAVING EMPLOYEE.EMP_CODE in (@name) OR EMPLOYEE.EMP_FIRSTNAME in (@name)";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);



            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);
            da.SelectCommand.Parameters.Add("@LateTime", SqlDbType.NVarChar).Value = LateTime ?? "";
            da.SelectCommand.Parameters.Add("@LateMoney", SqlDbType.Int).Value = LateMoney;
            da.SelectCommand.Parameters.Add("@name", SqlDbType.NVarChar).Value = name ?? "";

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// GviewSum without the name test: every employee with a check-in in the range gets a row,
        /// ordered by EMP_ID.
        /// </summary>
        public DataTable GviewSumDateOnly(string indate, string lastdate, int LateMoney ,string LateTime)
        {

            string strSQL = @"SELECT TBL_CHECK_IN.[EMP_ID],[EMP_CODE],[EMP_FIRSTNAME],[EMP_LASTNAME],Convert(datetime,CONVERT(varchar(10),MIN(DATEADD(Year,0,CHECK_IN)),101)) as MinDay,CONVERT(DATETIME,CONVERT(varchar(10),MAX(DATEADD(Year,0,CHECK_IN)),101)) as MaxDay 
                    ,SUM(CASE WHEN LATE_TIME = '0'THEN 1 ELSE 0 END) as Sum_Punctua,SUM(CASE WHEN LATE_TIME >= '1' THEN 1 ELSE 0 END) As Sum_LateDay
                    ,SUM(CASE WHEN LATE_TIME >= '0' THEN 1 ELSE 0 END) As Sum_Day,SUM(LATE_TIME)AS SUM_LATETIME,SUM(CASE WHEn LATE_TIME > @LateTime THEN (LATE_TIME - @LateTime)*@LateMoney ELSE 0 END ) As MoneyTotal 
                    FROM TBL_CHECK_IN INNER JOIN EMPLOYEE on	EMPLOYEE.EMP_ID = TBL_CHECK_IN.EMP_ID 
                    WHERE [CHECK_IN] BETWEEN @indate and @lastdate
                    GROUP BY TBL_CHECK_IN.[EMP_ID],[EMP_CODE],[EMP_FIRSTNAME],[EMP_LASTNAME] Order By EMP_ID";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);



            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);
            da.SelectCommand.Parameters.Add("@LateTime", SqlDbType.NVarChar).Value = LateTime ?? "";
            da.SelectCommand.Parameters.Add("@LateMoney", SqlDbType.Int).Value = LateMoney;
            da.SelectCommand.Parameters.Add("@indate", SqlDbType.NVarChar).Value = indate ?? "";
            da.SelectCommand.Parameters.Add("@lastdate", SqlDbType.NVarChar).Value = lastdate ?? "";

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// Totals over all check-ins of all employees. EMP_LASTNAME comes after MaxDay here, so the
        /// column order differs from the other summaries, which matters only to code that reads
        /// columns by position.
        /// </summary>
        public DataTable GviewSumAllData(int LateMoney ,string LateTime)
        {

            string strSQL = @"SELECT TBL_CHECK_IN.[EMP_ID],[EMP_CODE],[EMP_FIRSTNAME],Convert(datetime,CONVERT(varchar(10),MIN(DATEADD(Year,0,CHECK_IN)),101)) as MinDay,CONVERT(DATETIME,CONVERT(varchar(10),MAX(DATEADD(Year,0,CHECK_IN)),101)) as MaxDay,[EMP_LASTNAME]
                    ,SUM(CASE WHEN LATE_TIME = '0'THEN 1 ELSE 0 END) as Sum_Punctua,SUM(CASE WHEN LATE_TIME >= '1' THEN 1 ELSE 0 END) As Sum_LateDay
                    ,SUM(CASE WHEN LATE_TIME >= '0' THEN 1 ELSE 0 END) As Sum_Day,SUM(LATE_TIME)AS SUM_LATETIME,SUM(CASE WHEn LATE_TIME > @LateTime THEN (LATE_TIME - @LateTime)*@LateMoney ELSE 0 END ) As MoneyTotal 
                    FROM TBL_CHECK_IN INNER JOIN EMPLOYEE on	EMPLOYEE.EMP_ID = TBL_CHECK_IN.EMP_ID 
  
                    GROUP BY TBL_CHECK_IN.[EMP_ID],[EMP_CODE],[EMP_FIRSTNAME],[EMP_LASTNAME] Order By EMP_ID";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);



            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);
            da.SelectCommand.Parameters.Add("@LateTime", SqlDbType.NVarChar).Value = LateTime ?? "";
            da.SelectCommand.Parameters.Add("@LateMoney", SqlDbType.Int).Value = LateMoney;

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        public DataTable login(byte[] user, byte[] pass)
        {
            // USER_PASSWORD holds the MD5 hex of the password, so the hash in pass is compared as
            // that hex; the user name is hashed row by row and compared with user.
            string strSQL = @"select [ADMIN_ID],[USER_NAME],[ADMIN_NAME] as name from TBL_LOG_IN where USER_PASSWORD = @user_password";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);
            // BitConverter writes bytes as "0A-FF"; removing the dashes and lowering the case
            // gives "0aff", the form compared with USER_PASSWORD.
            da.SelectCommand.Parameters.Add("@user_password", SqlDbType.NVarChar).Value = BitConverter.ToString(pass).Replace("-", "").ToLower();

            DataSet ds = new DataSet();

            da.Fill(ds);

            CutString cs = new CutString();
            // Select() returns an array of the rows, so deleting rows inside the loop does not
            // change the collection being iterated.
            foreach (DataRow row in ds.Tables[0].Select())
            {
                // SequenceEqual compares the bytes one by one and needs equal lengths, so any row
                // whose user name hashes differently is marked for deletion.
                if (!cs.Encrypt(row["USER_NAME"].ToString()).SequenceEqual(user))
                {
                    row.Delete();
                }
            }
            // Deleted rows stay in Rows until AcceptChanges, and reading their fields throws, so
            // this removes them; an empty table means no row matched both values.
            ds.Tables[0].AcceptChanges();
            return ds.Tables[0];
        }

        public void updatefilter(string card, string mode, int empId, DateTime now, DateTime yesterday, string minute, string timeOfWork)
        {
            // Mode "0" checks in with the minutes past today's start of work; mode "" checks out
            // the employee's open row from the last day. Times are kept to the whole minute, as the grid finds rows by them.
            string sqlStr = @"update TBL_CHECK_IN set CHECK_OUT = @now
                              where EMP_ID = @EMP_ID and CHECK_OUT is null and CHECK_IN BETWEEN @yesterday and @now";

            // Drops seconds and fractions, so 08:47:39.5 is stored as 08:47:00; the same rounded
            // value is used for the insert and as the update's upper bound.
            now = now.Date.AddHours(now.Hour).AddMinutes(now.Minute);
            SqlCommand comm = new SqlCommand();
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            // Any mode other than "0" runs the update. It closes every row of this employee that
            // has no CHECK_OUT and a CHECK_IN between yesterday and now; if there is none, nothing
            // changes and no error is raised.
            if (mode == "0")
            {
                sqlStr = @"insert into TBL_CHECK_IN ([EMP_ID],[CHECK_IN],[LATE_TIME]) values (@EMP_ID,@now,@LATE_TIME)";
                // The start of work is built from today's date as dd/MM/yyyy text plus timeOfWork,
                // and ReLateTime's result against the rounded now is stored as LATE_TIME.
                DateTime start = new CutString().dtm(now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), timeOfWork);
                comm.Parameters.AddWithValue("@LATE_TIME", new EditTimeUpdate().ReLateTime(now, start));
            }
            comm.Connection = conn;
            comm.CommandType = CommandType.Text;
            comm.CommandText = sqlStr;
            // Both modes bind all three values; the insert text does not use @yesterday, and SQL
            // Server ignores a parameter the statement does not name.
            comm.Parameters.AddWithValue("@EMP_ID", empId);
            comm.Parameters.AddWithValue("@now", now);
            comm.Parameters.AddWithValue("@yesterday", yesterday);

            // The finally closes the connection whether or not ExecuteNonQuery throws, and any
            // exception still reaches the caller.
            try
            {
                comm.Connection.Open();
                comm.ExecuteNonQuery();
            }
            finally
            {
                comm.Connection.Close();
            }
        }

        /// <summary>
        /// TOP 1 with a descending order returns the latest check-in only. An employee with no
        /// check-in rows gets an empty table, and a null first or last name makes the joined name
        /// null.
        /// </summary>
        public DataTable nmtable(int empId)
        {
            // The employee's name with the times of the latest check-in row.
            string strSQL = @"SELECT TOP 1 EMPLOYEE.[EMP_FIRSTNAME] + ' ' + EMPLOYEE.[EMP_LASTNAME] as name
                                            ,CHECK_IN as check_in
                                            ,CHECK_OUT as check_out
                                            FROM EMPLOYEE inner join TBL_CHECK_IN
                                            on	EMPLOYEE.EMP_ID = TBL_CHECK_IN.EMP_ID
                                            where EMPLOYEE.EMP_ID = @EMP_ID ORDER BY CHECK_IN desc";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);
            da.SelectCommand.Parameters.Add("@EMP_ID", SqlDbType.Int).Value = empId;

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// Joins the imported rows to employees by matching EMP_CODE with IDIP, so it returns
        /// internal EMP_IDs. Import rows with no matching code are left out, and times are cut to
        /// hh:mi text as in Gviewdb.
        /// </summary>
        public DataTable Fromimport()
        {
            string strSQL = @"select	EMP_ID
		                                ,DateTime_IP 
		                                ,convert(varchar(5),CHECK_IN_IP,108)  as CHECKIN
		                                ,convert(varchar(5),CHECK_OUT_TP,108) as CHECKOUT
	                                    FROM  EMPLOYEE inner join TBL_IM_PORT
			                            on EMP_CODE = IDIP";


            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            SqlDataAdapter da = new SqlDataAdapter(strSQL, conn);

            DataSet ds = new DataSet();

            da.Fill(ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// Deletes the import rows that lack the code or the date; without those values the rows
        /// cannot be tied to an employee or a day.
        /// </summary>
        public void ClearNull()
        {
          
            string sqlStr = "delete TBL_IM_PORT where IDIP  is null or DateTime_IP is null" ;

            SqlCommand comm = new SqlCommand();
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            comm.Connection = conn;
            comm.CommandType = CommandType.Text;
            comm.CommandText = sqlStr;

            // A database error closes the connection and goes on to the caller.
            try
            {
                comm.Connection.Open();
                comm.ExecuteNonQuery();
            }
            catch (Exception)
            {
                comm.Connection.Close();
                comm.Connection.Dispose();
                throw;
            }
            // On success the connection is closed and disposed here, since the catch block only
            // runs on failure.
            comm.Connection.Close();
            comm.Connection.Dispose();
        }

        /// <summary>
        /// Deletes every row of TBL_IM_PORT, leaving the table empty.
        /// </summary>
        public void ClearImport()
        {
           

            string sqlStr = "delete TBL_IM_PORT";

            SqlCommand comm = new SqlCommand();
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            comm.Connection = conn;
            comm.CommandType = CommandType.Text;
            comm.CommandText = sqlStr;

            // As in ClearNull, a failure goes on to the caller.
            try
            {
                comm.Connection.Open();
                comm.ExecuteNonQuery();
            }
            catch (Exception)
            {
                comm.Connection.Close();
                comm.Connection.Dispose();
                throw;
            }
            comm.Connection.Close();
            comm.Connection.Dispose();

           
        }
    }
}
