/*
 * Holds the database writes for employees and attendance, each opening its own connection from the
 * same configured connection string and running one parameterized statement. Employee records go
 * into EMPLOYEE, the start and late settings in TBL_TIMEOFDAY are overwritten, and attendance rows
 * in TBL_CHECK_IN are inserted, edited or deleted. Edits and deletes find attendance rows by
 * employee number plus the minute of the original check-in, so callers pass the old check-in time
 * alongside the new values. Every method closes and disposes its connection on both success and
 * failure and rethrows database errors to the caller.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Globalization;
using System.Data;
using System.Web.Security;
using System.Security.Cryptography;

namespace EmployeeCheckIn
{
    public class InSertData
    {
        /// <summary>
        /// Converts null to DBNull.Value, because ADO.NET treats a parameter whose value is null as
        /// not supplied and the command fails; with DBNull the column receives SQL NULL. Non-null
        /// values, including boxed value types, pass through unchanged.
        /// </summary>
        public static object GetDataValue(object value)
        {
            if (value == null)
            {
                return System.DBNull.Value;
            }
            else return value;
        }

        /// <summary>
        /// Inserts one EMPLOYEE row from fifteen entity fields, and any null field is stored as
        /// NULL through GetDataValue. The names differ between entity and table: ID fills EMP_ID,
        /// EmpId fills EMP_CODE, City fills EMP_PROVINCE_ID and PostID fills EMP_POST_CODE.
        /// </summary>
        public void Insertss(EmpEntity emp)
        {
            string mySql = @"insert into EMPLOYEE 
                           ([EMP_ID]
                          ,[EMP_CODE]
                          ,[EMP_TITLE]
                          ,[EMP_FIRSTNAME]
                          ,[EMP_LASTNAME]
                          ,[EMP_POSITION_ID]
                          ,[EMP_START_DATE]
                          ,[EMP_BIRTH_DATE]
                          ,[EMP_ID_CARD]
                          ,[EMP_ADDRESS]
                          ,[EMP_PROVINCE_ID]
                          ,[EMP_POST_CODE]
                          ,[EMP_PHONE]
                          ,[EMP_STATUS_ID]
                          ,[EMP_PIC])
                           values (@emp_id,@emp_code,@emp_title,@emp_firstname,@emp_lastname,@emp_position_id
                                   ,@emp_start_date,@emp_birth_date,@emp_id_card,@emp_address,@emp_province_id,@emp_post_code,@emp_phone,@emp_status_id,@emp_pic)";

            SqlCommand command = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            command.Connection = myConnection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = mySql;
            command.Parameters.AddWithValue("@emp_id", GetDataValue(emp.ID));
            command.Parameters.AddWithValue("@emp_code", GetDataValue(emp.EmpId));
            command.Parameters.AddWithValue("@emp_title", GetDataValue(emp.Prefix));
            command.Parameters.AddWithValue("@emp_firstname", GetDataValue(emp.FirstName));
            command.Parameters.AddWithValue("@emp_lastname", GetDataValue(emp.LastName));
            command.Parameters.AddWithValue("@emp_position_id", GetDataValue(emp.Position));
            command.Parameters.AddWithValue("@emp_start_date", GetDataValue(emp.DateStart));
            command.Parameters.AddWithValue("@emp_birth_date", GetDataValue(emp.DateBirth));
            command.Parameters.AddWithValue("@emp_id_card", GetDataValue(emp.CardID));
            command.Parameters.AddWithValue("@emp_address", GetDataValue(emp.Address));
            command.Parameters.AddWithValue("@emp_province_id", GetDataValue(emp.City));
            command.Parameters.AddWithValue("@emp_post_code", GetDataValue(emp.PostID));
            command.Parameters.AddWithValue("@emp_phone", GetDataValue(emp.Phone));
            command.Parameters.AddWithValue("@emp_status_id", GetDataValue(emp.status));
            command.Parameters.AddWithValue("@emp_pic", GetDataValue(emp.EmpPic));
           

            // Close and Dispose run in both branches, so the connection is released whether or not
            // the insert succeeds; a bare throw keeps the original stack trace.
            try
            {
                command.Connection.Open();
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                command.Connection.Close();
                command.Connection.Dispose();
                throw;
            }
            command.Connection.Close();
            command.Connection.Dispose();
        }
        /// <summary>
        /// Overwrites TIME_OF_START, TIME_OF_LATE, DAY_OF_EDIT and, from s, LATE_MONEY. The
        /// statement has no WHERE clause, so every row of TBL_TIMEOFDAY receives these values,
        /// while the check-in page reads only the first row.
        /// </summary>
        public void updateTimeOfDate(string indate, string intime, string inlate, int s)
        {
            string mysql = @"update  TBL_TIMEOFDAY set [TIME_OF_START]=@intime
                                                        ,[TIME_OF_LATE]=@inlate
                                                        ,[LATE_MONEY]=@latemn
							                            ,[DAY_OF_EDIT]=@indate";

            SqlCommand command = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            command.Connection = myConnection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = mysql;
            command.Parameters.AddWithValue("@intime", intime);
            command.Parameters.AddWithValue("@inlate", inlate);
            command.Parameters.AddWithValue("@latemn", s);
            command.Parameters.AddWithValue("@indate", indate);
            try
            {
                command.Connection.Open();
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                command.Connection.Close();
                command.Connection.Dispose();
                throw;
            }
            command.Connection.Close();
            command.Connection.Dispose();
        }
        /// <summary>
        /// Adds a complete attendance row with both check-in and check-out, unlike the check-in
        /// page, which inserts without CHECK_OUT. The DateTime values are passed as typed
        /// parameters rather than as text.
        /// </summary>
        public void InsertTime(int ID, DateTime CHECKIN,DateTime CHECKOUT,int LateTime)
        {
            string mysql = @"insert into TBL_CHECK_IN ([EMP_ID]
						        ,[CHECK_IN]
						        ,[CHECK_OUT]
						        ,[LATE_TIME])
	                            values ( @EMPID
                                        ,@EMPIN
                                        ,@EMPOUT
                                        ,@LATETIME)";

            
            SqlCommand command = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            command.Connection = myConnection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = mysql;
            command.Parameters.AddWithValue("@EMPID",ID);
            command.Parameters.AddWithValue("@EMPIN",CHECKIN);
            command.Parameters.AddWithValue("@EMPOUT", CHECKOUT);
            command.Parameters.AddWithValue("@LATETIME", LateTime);
            try
            {
                command.Connection.Open();
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                command.Connection.Close();
                command.Connection.Dispose();
                throw;
            }
            command.Connection.Close();
            command.Connection.Dispose();
        }
        /// <summary>
        /// Rewrites one attendance record. BeforTime identifies it, and AfterTime, CheckOutEd and
        /// LateTimes become its new CHECK_IN, CHECK_OUT and LATE_TIME.
        /// </summary>
        public void UpdateTime(int ID, DateTime AfterTime, DateTime CheckOutEd,int LateTimes,DateTime BeforTime)
        {

            // New values are sent as yyyy-MM-dd HH:mm:ss text formatted with en-US culture, so the
            // calendar and digits do not depend on the server's culture.
            string checkin = AfterTime.ToString("yyyy-MM-dd HH:mm:ss", new System.Globalization.CultureInfo("en-US"));
            string checkout = CheckOutEd.ToString("yyyy-MM-dd HH:mm:ss", new System.Globalization.CultureInfo("en-US"));
            // Only the minutes are kept from the old check-in, and the WHERE clause matches any
            // CHECK_IN within that minute.
            string linecheckin = BeforTime.ToString("yyyy-MM-dd HH:mm", new System.Globalization.CultureInfo("en-US"));

            string mySql = @"UPDATE TBL_CHECK_IN SET  CHECK_IN=@CHECK_IN
                                                        ,CHECK_OUT= @Check_out
                                                        ,LATE_TIME=@EDLATE_TIME
                                    where EMP_ID in (@EMP_ID) and CHECK_IN BETWEEN @LINE_CHECK_IN and @LINE_CHECK_IN_END";

            SqlCommand command = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            command.Connection = myConnection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = mySql;
            command.Parameters.AddWithValue("@CHECK_IN",checkin);
            command.Parameters.AddWithValue("@Check_out", checkout);  
            command.Parameters.AddWithValue("@EDLATE_TIME", LateTimes);
            command.Parameters.AddWithValue("@EMP_ID", ID);
            command.Parameters.AddWithValue("@LINE_CHECK_IN", linecheckin);
            // Closes the window at the end of the minute. For a BeforTime of 08:05:42, the range
            // runs from 08:05 to 08:05:59.997 of that day, so a stored 08:05:42.500 still matches.
            // Several rows for the same employee within that minute would all be updated.
            command.Parameters.AddWithValue("@LINE_CHECK_IN_END", linecheckin + ":59.997");
            try
            {
                command.Connection.Open();
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                command.Connection.Close();
                command.Connection.Dispose();
                throw;
            }
            command.Connection.Close();
            command.Connection.Dispose();
        }
        /// <summary>
        /// Removes the attendance rows of employee ID whose CHECK_IN lies in the same minute as
        /// Check_IN, using the same minute window as UpdateTime. Seconds in Check_IN are ignored,
        /// and when nothing matches, nothing is deleted.
        /// </summary>
        public void DelCheckIn(int ID,DateTime Check_IN)
        {
            string In = Check_IN.ToString("yyyy-MM-dd HH:mm", new System.Globalization.CultureInfo("en-US"));

            string mySql = @"delete TBL_CHECK_IN 
                               where check_in BETWEEN @CHECK_IN and @CHECK_IN_END and EMP_ID = (@EMP_ID)";

            SqlCommand command = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            command.Connection = myConnection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = mySql;
            command.Parameters.AddWithValue("@CHECK_IN", In);
            command.Parameters.AddWithValue("@CHECK_IN_END", In + ":59.997");
            command.Parameters.AddWithValue("@EMP_ID", ID);
            try
            {
                command.Connection.Open();
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                command.Connection.Close();
                command.Connection.Dispose();
                throw;
            }
            command.Connection.Close();
            command.Connection.Dispose();
        }
    }
}
