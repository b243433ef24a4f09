/*
 * Shows and edits the work start time, the allowed late minutes and the late fine per minute.
 * After the login check, the first non-postback load copies the first row of SerchDB.timeofdate
 * into the text boxes and the last-edit date label. Saving runs only when the validators pass: it
 * writes the values with the current time through InSertData.updateTimeOfDate and then reloads
 * them.
 */
using System;
using System.Data;
using System.Globalization;

namespace EmployeeCheckIn
{
    public partial class TimeOfDay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["User"] == null || Session["Pass"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else if (!IsPostBack)
            {
                ShowTimeOfDay();
            }
        }

        // แสดงเวลาเริ่มงาน นาทีที่สายได้ และค่าปรับต่อนาที
        private void ShowTimeOfDay()
        {
            SerchDB sdb = new SerchDB();
            DataTable dt = sdb.timeofdate();
            // The settings table must hold at least one row; only the first row is read.
            txtStart.Text = dt.Rows[0]["TIME_OF_START"].ToString();
            txtLate.Text = dt.Rows[0]["TIME_OF_LATE"].ToString();
            txtMoney.Text = dt.Rows[0]["LATE_MONEY"].ToString();
            lbDayEdit.Text = Convert.ToDateTime(dt.Rows[0]["DAY_OF_EDIT"]).ToString("dd/MM/yyyy");
        }

        protected void btSave_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                InSertData iD = new InSertData();
                // The timestamp is formatted with en-US so that a Thai server culture cannot
                // produce a Buddhist-era year or other digits.
                iD.updateTimeOfDate(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", new CultureInfo("en-US")), txtStart.Text, txtLate.Text, Convert.ToInt32(txtMoney.Text));
                // Reloading makes the edit-date label show the moment just saved.
                ShowTimeOfDay();
                lbResult.Text = "บันทึกข้อมูลเรียบร้อยแล้ว";
            }
        }
    }
}
