/*
 * Shows the logged-in admin's profile read-only and links to the edit page and the admin list.
 * Page_Load runs on every request and reads the row for Session["admin_id"] through
 * SelectAdminDataa. It fills the labels and turns the stored title and status codes into display
 * text. When the session values are absent, the visitor is sent to Default.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Data;

namespace EmployeeCheckIn
{
    public partial class IndexAdmin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null) //ถ้าไม่ได้ล๊อคอิน ให้กลับไปที่หน้า password 
            {

                txtShow();

                // An absent admin_id converts to 0; with no row, the labels keep their markup
                // text.
                int i = Convert.ToInt32(Session["admin_id"]); //id ที่ส่งมาจากต้นทาง
                DataTable dt = SelectAdminDataa(i);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        lbUserName.Text = dt.Rows[0]["user_name"].ToString();
                        string title = dt.Rows[0]["admin_title"].ToString();
                        lbName.Text = dt.Rows[0]["admin_name"].ToString();
                        lbLastname.Text = dt.Rows[0]["admin_lastname"].ToString();
                        lbPhone.Text = dt.Rows[0]["admin_phone"].ToString();
                        string Status = dt.Rows[0]["admin_status_id"].ToString();
                        // Title codes 1 to 3 map to Thai honorifics and status 1 or 2 to a role
                        // name; any other code leaves that label unchanged.
                        if (title == "1") { lbTitle.Text = "นาย"; }
                        if (title == "2") { lbTitle.Text = "นาง"; }
                        if (title == "3") { lbTitle.Text = "นางสาว"; }
                        if (Status == "1") { lbStatus.Text = "Super Admin"; }
                        if (Status == "2") { lbStatus.Text = "Admin"; }
                    }
                }
               
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }

        /// <summary>
        /// Returns all columns of the tbl_log_in rows whose admin_id equals i; the integer is
        /// written straight into the SQL text.
        /// </summary>
        public DataTable SelectAdminDataa(int i)
        {
            string select = "select * from tbl_log_in where admin_id=" + i + "  ";
            SqlConnection con = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter da1 = new SqlDataAdapter(select, con);
            DataSet ds = new DataSet();
            da1.Fill(ds);
            return ds.Tables[0]; // ส่ง ds ไปแบบ table [0]
        }

        private void txtShow()
        {
            lbUserName.Visible = true;
            lbTitle.Visible = true;
            lbStatus.Visible = true;
            lbName.Visible = true;
            lbLastname.Visible = true;
            lbPhone.Visible = true;
        }

        /// <summary>
        /// Parses a day/month/year string and turns a Buddhist Era year above 2300 into a Gregorian
        /// year by subtracting 543. For example, "15/04/2566" gives 15 April 2023, and "15/04/2023"
        /// is kept as is. Fewer than three parts, non-numbers or an impossible date such as
        /// "31/02/2023" return 1 January 1111 instead of throwing.
        /// </summary>
        public DateTime ConvestToDate(string s)
        {

            int day = 1;
            int month = 1;
            int year = 1111;
            string[] d;
            DateTime dt;
            try
            {
                d = s.Split('/'); //ตัด dd MM yyyy ด้วย / รับ 3 ค่า 0,1,2
                day = Convert.ToInt32(d[0]);
                month = Convert.ToInt32(d[1]);
                year = Convert.ToInt32(d[2]);
                if (year > 2300)
                {
                    year = year - 543;// แปลงปีไทย ให้เป็นปีสากล 
                }

                dt = new DateTime(year, month, day);
            }
            catch (Exception)
            {
                dt = new DateTime(1111, 1, 1);
            }

            return dt;
        }
        

        protected void btEdit_Click(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                // Server.Transfer keeps the IndexAdmin.aspx address in the browser while
                // EditAdmin.aspx renders.
                Server.Transfer("EditAdmin.aspx");
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }

        protected void lkbListAdmin_Click(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                Server.Transfer("ListAdmin.aspx");
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }
    }


}
