/*
 * Records employee arrivals and departures against a configured start time. On first load, the
 * page reads the start time from TBL_TIMEOFDAY and shows it after today's date, then clears the
 * other boxes. On a button click, an empty check-out box means a new check-in. The arrival is
 * compared with the start time, late minutes are computed through total, and a row is inserted
 * into TBL_CHECK_IN. A filled check-out box instead writes CHECK_OUT onto the row whose EMP_ID and
 * CHECK_IN match the ID and arrival boxes, so the arrival text must equal what was stored at
 * check-in.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Globalization;

namespace EmployeeCheckIn
{
    public class Check_timeEmp : System.Web.UI.Page
    {
        protected TextBox TextBox_ID;
        protected TextBox TextBox_startJob;
        protected TextBox TextBox_Go;
        protected TextBox TextBox_checkout;
        protected Button Button_click;
        protected Button bt_mainmenu_Check;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so a postback does not overwrite what the user typed
            // before clicking.
            if (!IsPostBack)
            {

                DateTime Date = DateTime.Now;               
                System.Data.DataTable dt = GetData();
                // Takes the first row only; if TBL_TIMEOFDAY has no rows, Rows[0] throws. The
                // start box ends up as the date plus this time, which the click handler later
                // parses back with Convert.ToDateTime.
                string starttime = dt.Rows[0]["TIME_OF_START"].ToString();
                TextBox_startJob.Text = Date.ToString(" dd MMMM yyyy ", new System.Globalization.CultureInfo("en-US")) + (starttime);
                TextBox_ID.Text = "";
                TextBox_Go.Text = "";
                TextBox_checkout.Text = "";
            }
        }
        /// <summary>
        /// Turns an hours:minutes:seconds string, as produced by TimeSpan.ToString, into whole
        /// minutes. For "01:15:30" the result is 1*60 + 15 + 30/60 = 75, since integer division
        /// drops the seconds. Expects at least three colon-separated parts.
        /// </summary>
        public string total(string s)
        {
            int h, m, ss;
            var tokens = s.Split(':');
            h = Convert.ToInt32(tokens[0]);
            m = Convert.ToInt32(tokens[1]);
            ss = Convert.ToInt32(tokens[2]);
            return ((h * 60) + m + (ss / 60)).ToString();
        }
        protected void Button_click_Click(object sender, EventArgs e)
        {
            EmpEntity Entity = new EmpEntity();

            // An empty check-out box selects the check-in path; any text there selects the
            // check-out update.
            if (TextBox_checkout.Text == "")
            {
                //เวลาที่กำหนด
                string startJob = (Convert.ToDateTime(TextBox_startJob.Text).ToString(" HH:mm ", new System.Globalization.CultureInfo("en-US")));
                var Targettime = startJob.Split(':');
                int h1;
                int m1;
                h1 = Convert.ToInt32(Targettime[0]);
                m1 = Convert.ToInt32(Targettime[1]);
                //เวลาที่เช็คอิน
                string go = (Convert.ToDateTime(TextBox_Go.Text).ToString(" HH:mm ", new System.Globalization.CultureInfo("en-US")));
                var Checktime = go.Split(':');
                int h2;
                int m2;
                h2 = Convert.ToInt32(Checktime[0]);
                m2 = Convert.ToInt32(Checktime[1]);

                // Hours are compared first, and minutes only when the hours tie; arriving before
                // or exactly at the start minute records zero lateness. Seconds are ignored here,
                // so an arrival at 08:30:50 against a start of 08:30 counts as on time.
                if (h2 < h1)
                {
                    Entity.ID = Convert.ToInt32(TextBox_ID.Text);
                    Entity.CheckIN = TextBox_Go.Text;
                    Entity.Late_time = 0;
                }
                if (h2 > h1)
                {
                    // Late minutes come from the full date-time difference, not from the hour and
                    // minute fields. A start of 08:30 and an arrival of 09:10:00 give "00:40:00",
                    // which total turns into 40.
                    string timeAmount = (Convert.ToDateTime(TextBox_Go.Text) - Convert.ToDateTime(TextBox_startJob.Text)).ToString();
                    Entity.ID = Convert.ToInt32(TextBox_ID.Text);
                    Entity.CheckIN = TextBox_Go.Text;
                    Entity.Late_time = Convert.ToInt32(total(timeAmount));
                }
                if (h2 == h1)
                {
                    if (m2 < m1)
                    {
                        Entity.ID = Convert.ToInt32(TextBox_ID.Text);
                        Entity.CheckIN = TextBox_Go.Text;
                        Entity.Late_time = 0;
                    }
                    if (m2 > m1)
                    {
                        // Uses the same difference as the later-hour case; a start of 08:30 and an
                        // arrival of 08:45:00 give 15 minutes.
                        string timeAmount = (Convert.ToDateTime(TextBox_Go.Text) - Convert.ToDateTime(TextBox_startJob.Text)).ToString();
                        Entity.ID = Convert.ToInt32(TextBox_ID.Text);
                        Entity.CheckIN = TextBox_Go.Text;
                        Entity.Late_time = Convert.ToInt32(total(timeAmount));
                    }
                    if (m2 == m1)
                    {
                        Entity.ID = Convert.ToInt32(TextBox_ID.Text);
                        Entity.CheckIN = TextBox_Go.Text;
                        Entity.Late_time = 0;
                    }
                }
                // Each check-in click inserts a new row; nothing here looks for an existing one.
                InsertRecord(Entity);
            }
            else
            {
                // CheckIN must match the stored CHECK_IN value for UpdateRecord to find the row;
                // Late_time is not recalculated on check-out.
                Entity.ID = Convert.ToInt32(TextBox_ID.Text);
                Entity.CheckIN = TextBox_Go.Text;
                Entity.CheckOut = TextBox_checkout.Text;
                UpdateRecord(Entity, Entity.ID, Entity.CheckIN);
            }
        }

        /// <summary>
        /// Writes one TBL_CHECK_IN row with no check-out. The connection is closed and disposed on
        /// success and on error, and any database exception is rethrown to the click handler.
        /// </summary>
        private void InsertRecord(EmpEntity Entity)
        {
            string mySql = @"insert into TBL_CHECK_IN (EMP_ID,[CHECK_IN],LATE_TIME)
                          
                           values (@EMP_ID,@CHECK_IN,@LATE_TIME)";

            SqlCommand command = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            command.Connection = myConnection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = mySql;
            command.Parameters.AddWithValue("@EMP_ID", Entity.ID);
            command.Parameters.AddWithValue("@CHECK_IN", Entity.CheckIN);
            command.Parameters.AddWithValue("@LATE_TIME", Entity.Late_time);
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
        /// Returns every row of TBL_TIMEOFDAY. Fill opens and closes the connection itself, so no
        /// explicit Open is needed.
        /// </summary>
        private System.Data.DataTable GetData()
        {
            string sql = @"SELECT TIME_OF_START from TBL_TIMEOFDAY ";

            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            SqlDataAdapter da = new SqlDataAdapter(sql, myConnection);
            System.Data.DataSet ds = new System.Data.DataSet();
            da.Fill(ds);
           

            return ds.Tables[0];
        }
        /// <summary>
        /// Sets CHECK_OUT on rows matching employee number i and check-in text s, taking only
        /// CheckOut from the entity. If no row matches, nothing changes and no error is raised.
        /// </summary>
        private void UpdateRecord(EmpEntity Insertentity,int i , string s)
        {
            string mysql = @"UPDATE TBL_CHECK_IN SET 
                             CHECK_OUT= @Check_out 
                             where EMP_ID=(@EMP_ID) and CHECK_IN=(@CHECK_IN)";

            SqlCommand command = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            command.Connection = myConnection;
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = mysql;
            command.Parameters.AddWithValue("@EMP_ID", i);
            command.Parameters.AddWithValue("@CHECK_IN", s);
            command.Parameters.AddWithValue("@Check_out", Insertentity.CheckOut);     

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
