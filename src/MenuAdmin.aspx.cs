/*
 * Shows the logged-in administrator's own name, title and status. After the session check the page
 * reads the tbl_log_in row for Session["admin_id"], copies that id into Session["index_id"] and
 * turns the stored title and status codes into display text. Its two buttons move to the edit and
 * list pages with Server.Transfer, and each handler, like Page_Load, sends requests lacking User
 * or Pass in session to Default.aspx.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Text;

namespace EmployeeCheckIn
{
    public partial class MenuAdmin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["User"] == null || Session["Pass"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {
                // A JavaCeateAdmin flag left in session is cleared whenever a logged-in user loads
                // this page.
                if (Session["JavaCeateAdmin"] != null)//ไว้เช็คเพื่อส่งการคลิกปุ้มสร้างผู้ใช้เพื่อยืนยันการสร้างผู้ใช้   
                {
                    Session["JavaCeateAdmin"] = null;
                }
            }
 
            if (Session["User"] == null || Session["Pass"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {
                txtShow();
                Label1.Text = Session["User"].ToString();//เรียกข้อมูล Session"User" มาแสดง


 
                // A missing admin_id converts to 0 instead of throwing.
                int id = Convert.ToInt32(Session["admin_id"]);

                Session["index_id"] = id;





                DataTable dt = SelectAdminDataa(id);//ประกาศตัวแปรใหม่ ให้เป็น ตารางTableแบบไม่มีกำหนด ที่ SELECT ข้อมูล


                if (dt != null && dt.Rows.Count > 0)//เชคว่าว่างมั้ย
                {


                    String title = dt.Rows[0]["admin_title"].ToString();
                    lbName.Text = dt.Rows[0]["admin_name"].ToString();
                    lbLastname.Text = dt.Rows[0]["admin_lastname"].ToString();
                    String status = dt.Rows[0]["admin_status_id"].ToString();

                    // Title codes 1, 2 and 3 each map to a Thai honorific; any other code leaves
                    // lbTitle's text unchanged.
                    if (title == "1")//ถ้า=1
                    {
                        lbTitle.Text = "นาย";
                    }
                    if (title == "2")//ถ้า=2
                    {
                        lbTitle.Text = "นาง";
                    }
                    if (title == "3")//ถ้า=3
                    {
                        lbTitle.Text = "นางสาว";
                    }

                  
                    // Status 1 shows as Super Admin and 2 as Admin; other codes leave lbStatus
                    // unchanged.
                    if (status == "1")
                    {
                        lbStatus.Text = "Super Admin";
                    }
                    if (status == "2")
                    {
                        lbStatus.Text = "Admin";
                    }
                }
            }
        }

        /// <summary>
        /// Returns the rows whose admin_id equals i, with the integer placed directly into the
        /// query text; Fill opens and closes the connection.
        /// </summary>
        public DataTable SelectAdminDataa(int i)
        {
            string sql = "select * from tbl_log_in where admin_id=" + i + "  ";
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter(sql, conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds.Tables[0];
        }




        private void txtShow()
        {

            lbTitle.Visible = true;

            lbStatus.Visible = true;
            lbName.Visible = true;
            lbLastname.Visible = true;

        }
        /// <summary>
        /// Splits a day/month/year string on '/' and treats years above 2300 as Buddhist Era, so a
        /// year part of 2566 becomes 2023 while 2023 stays. Any failure, such as fewer than three
        /// parts, text in a part or an impossible day, returns year 1111, month 1, day 1 instead of
        /// throwing.
        /// </summary>
        public DateTime ConvestToDate(string s)
        {
            int day = 1;
            int month = 1;
            int year = 1111;


            try
            {
                string[] dateArr = s.Split('/');

                day = Convert.ToInt32(dateArr[0]);
                month = Convert.ToInt32(dateArr[1]);
                year = Convert.ToInt32(dateArr[2]);
                //แปลง พ.ศ. ให้เป็น ค.ศ.
                if (year > 2300)
                {
                    year = year - 543;
                }
                DateTime dt = new DateTime(year, month, day);
                return dt;
            }
            catch (Exception)
            {

                DateTime dt = new DateTime(1111, 1, 1);
                return dt;

            }


        }

        protected void btEdit_Click(object sender, EventArgs e)
        {
            if (Session["User"] == null || Session["Pass"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {
                Server.Transfer("EditAdmin.aspx");
            }
        }

        protected void lkbListAdmin_Click(object sender, EventArgs e)
        {
            if (Session["User"] == null || Session["Pass"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {
                Server.Transfer("ListAdmin.aspx");
            }
        }
    }
}
