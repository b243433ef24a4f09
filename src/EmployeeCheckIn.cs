/*
 * Helpers for an employee attendance system: lateness in minutes, field extraction from
 * semicolon-separated records, building a DateTime from day/month/year and hour/minute/second
 * text, an MD5 hash of a string, and a login lookup against a SQL table. The classes share no
 * state and every method works only on its arguments. Both ReLateTime overloads decide from hours
 * and minutes whether an arrival is late, then pass the text of the time difference to total to
 * turn it into whole minutes.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
namespace EmployeeCheckIn
{
    // คำนวณ เวลาสาย
    public class EditTimeUpdate
    {
        /// <summary>
        /// Expects text of the form hours:minutes:seconds, such as a TimeSpan printed by ToString,
        /// and returns the total as whole minutes in string form.
        /// </summary>
        public string total(string s)
        {
            int h, m, se;
            //'รับค่าเอามาเก็บไว้
            String[] aSplit = s.Split(':');
            h = Convert.ToInt32(aSplit[0]);
            m = Convert.ToInt32(aSplit[1]);
            se = Convert.ToInt32(aSplit[2]);
            // Seconds are integer-divided by 60, so any partial minute is dropped: "01:05:59"
            // gives 60 + 5 + 0 = 65.
            return ((h * 60) + m + (se / 60)).ToString();

        }

        /// <summary>
        /// Returns 0 when the arrival is at or before the start time's hour and minute, otherwise
        /// the minutes between the two full DateTime values.
        /// </summary>
        public int ReLateTime(string AfterTime, string StartTime)
        {
            int RelateTime = 0;
            // The " HH:mm " pattern adds spaces around the text, and Convert.ToInt32 accepts
            // surrounding whitespace, so the split pieces still parse.
            string Start = Convert.ToDateTime(StartTime).ToString(" HH:mm ");
            // ดึงเอาเฉพาะนาทีเท่านั้้น
            //หารข้อความด้วย : แล้วเก็บไว้ใน Array
            String[] Start_Body = Start.Split(':');
            int Start_H = Convert.ToInt32(Start_Body[0]);//  ชั่วโมง เช่น 10
            int Start_M = Convert.ToInt32(Start_Body[1]);//  นาที เช่น 30

            string After = Convert.ToDateTime(AfterTime).ToString(" HH:mm ");
            String[] After_Body = After.Split(':');
            int After_H = Convert.ToInt32(After_Body[0]);//  ชั่วโมง
            int After_M = Convert.ToInt32(After_Body[1]);//  นาที

            if (After_H < Start_H)
            {
                RelateTime = 0;
            }

            if (After_H > Start_H)
            {

                // Example: start 08:30, arrival 09:15 gives a difference of "00:45:00", which
                // total turns into 45.
                string Temp = (Convert.ToDateTime(AfterTime) - Convert.ToDateTime(StartTime)).ToString();
                RelateTime = Convert.ToInt32(total(Temp));


            }
            //เท่ากัน มาเช้า แต่นาทีไม่ตรง
            if (After_H == Start_H)
            {


                // Within the same hour only a later minute counts as late: start 08:30 and arrival
                // 08:40:30 give "00:10:30", so 10 minutes, while 08:30:50 gives 0.
                if (After_M > Start_M)
                {

                    string Temp = (Convert.ToDateTime(AfterTime) - Convert.ToDateTime(StartTime)).ToString();
                    RelateTime = Convert.ToInt32(total(Temp));


                }
                else
                {
                    RelateTime = 0;
                }
            }

            return RelateTime;
        }
        /// <summary>
        /// Same rules as the string overload, applied to DateTime values.
        /// </summary>
        public int ReLateTime(DateTime DAfterTime, DateTime DStartTime)
        {
            // Both values are turned into text with the current culture's format and parsed back,
            // so the parsing below expects that same culture.
            string StartTime = DStartTime.ToString();
            string AfterTime = DAfterTime.ToString();

            int RelateTime = 0;
            string Start = Convert.ToDateTime(StartTime).ToString(" HH:mm ");
            // ดึงเอาเฉพาะนาทีเท่านั้้น
            //หารข้อความด้วย : แล้วเก็บไว้ใน Array
            String[] Start_Body = Start.Split(':');
            int Start_H = Convert.ToInt32(Start_Body[0]);//  ชั่วโมง เช่น 10
            int Start_M = Convert.ToInt32(Start_Body[1]);//  นาที เช่น 30

            string After = Convert.ToDateTime(AfterTime).ToString(" HH:mm ");
            String[] After_Body = After.Split(':');
            int After_H = Convert.ToInt32(After_Body[0]);//  ชั่วโมง
            int After_M = Convert.ToInt32(After_Body[1]);//  นาที

            if (After_H < Start_H)
            {
                RelateTime = 0;
            }

            if (After_H > Start_H)
            {

                string Temp = (Convert.ToDateTime(AfterTime) - Convert.ToDateTime(StartTime)).ToString();
                RelateTime = Convert.ToInt32(total(Temp));


            }
            //เท่ากัน มาเช้า แต่นาทีไม่ตรง
            if (After_H == Start_H)
            {
                if (After_M > Start_M)
                {

                    string Temp = (Convert.ToDateTime(AfterTime) - Convert.ToDateTime(StartTime)).ToString();
                    RelateTime = Convert.ToInt32(total(Temp));


                }
                else
                {
                    RelateTime = 0;
                }
            }

            return RelateTime;
        }

    }
    public class CutString
    {

        /// <summary>
        /// Records are semicolon-separated, with fields in this order: 0 employee id, 1 first name,
        /// 2 last name, 3 date, 4 check-in, 5 check-out, 6 employee code.
        /// </summary>
        public string cutEMP(string s)
        {


            String[] aSplit = s.Split(';');
            return aSplit[0];



        }
        public string cutFirsName(string s)
        {
            String[] aSplit = s.Split(';');
            return aSplit[1];

        }
        public string cutLastName(string s)
        {
            String[] aSplit = s.Split(';');
            return aSplit[2];

        }
        public string cutDate(string s)
        {

            String[] aSplit = s.Split(';');
            return aSplit[3];
        }
        public string cutCheckIn(string s)
        {

            String[] aSplit = s.Split(';');
            return aSplit[4];
        }
        public string cutCheckOut(string s)
        {

            String[] aSplit = s.Split(';');
            return aSplit[5];
        }
        public string cutEMPCODE(string s)
        {

            String[] aSplit = s.Split(';');
            return aSplit[6];
        }
        public string cutrfid(string s)
        {
            // The rfid value is the first field with surrounding whitespace removed.
            return cutEMP(s).Trim();
        }
        public byte[] Encrypt(string s)
        {
            // Returns the 16-byte MD5 digest of the string, encoded with the platform's default
            // encoding.
            return System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.Default.GetBytes(s));
        }
        /// <summary>
        /// Each part has its own fallback, so bad input still produces a date: "15/xx" with time ""
        /// gives 15 January 2013 at 00:00:00.
        /// </summary>
        public DateTime dtm(string indate, string intime)
        {
            String[] dmy, hms;

            int yyyy, mm, dd, hh, mn, ss;
            //dd/mm/yyyy hh:mm:ss
            dmy = indate.Split('/');
            hms = intime.Split(':');
            //ตรวจสอบค่าที่ นำมาสร้าง Date
            try { dd = Convert.ToInt32(dmy[0]); }
            catch (Exception) { dd = 01; }

            try { mm = Convert.ToInt32(dmy[1]); }
            catch (Exception) { mm = 01; }

            try
            {
                // Years above 2300 are treated as Buddhist Era and converted: 2556 - 543 = 2013.
                if (Convert.ToInt32(dmy[2]) > 2300) yyyy = (Convert.ToInt32(dmy[2]) - 543);
                else yyyy = Convert.ToInt32(dmy[2]);
            }
            catch (Exception) { yyyy = 2013; }


            try { hh = Convert.ToInt32(hms[0]); }
            catch (Exception) { hh = 00; }
            try { mn = Convert.ToInt32(hms[1]); }
            catch (Exception) { mn = 00; }
            try { ss = Convert.ToInt32(hms[2]); }
            catch { ss = 00; }




            // new DateTime:( Year , Mouth , Date , Hours , Min, Sec )
            return new DateTime(yyyy, mm, dd, hh, mn, ss);
        }

    }
    //จัดการลอคอิน
    public class Log_in
    {
        /// <summary>
        /// Returns every TBL_LOG_IN row matching both the user name and the password, and an empty
        /// table when nothing matches.
        /// </summary>
        public DataTable GetData(string U, String p)
        {

            string sql = "select * from TBL_LOG_IN Where user_name = @user_name and USER_PASSWORD = @user_password; ";
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
            // Null arguments become empty strings, so the parameters always carry a value.
            adapter.SelectCommand.Parameters.AddWithValue("@user_name", U ?? string.Empty);
            adapter.SelectCommand.Parameters.AddWithValue("@user_password", p ?? string.Empty);
            DataSet ds = new DataSet();
            // Fill opens the closed connection for the query and closes it again afterwards.
            adapter.Fill(ds);
            return ds.Tables[0];
        }
    }
}
