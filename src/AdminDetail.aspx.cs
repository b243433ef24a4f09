/*
 * Shows the details of one admin account. When both session credentials are present, it loads the
 * row for the id in Session["Detailadmin_id"] through Selectdata.SelectAdminData and copies the
 * row's fields into labels; otherwise it redirects to Default.aspx. Title codes 1–3 become Thai
 * name prefixes, and status codes 1 and 2 become Super Admin and Admin.
 */
using System;
using System.Data;

namespace EmployeeCheckIn
{
    public partial class AdminDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null) //ถ้าไม่ได้ล๊อคอิน ให้กลับไปที่หน้า password 
            {
                // Convert.ToInt32 turns a missing session value into 0, so the lookup then runs
                // with id 0.
                int i = Convert.ToInt32(Session["Detailadmin_id"]); //id ที่ส่งมาจาก ListAdmin
                Selectdata sl = new Selectdata();
                DataTable dt = sl.SelectAdminData(i);
                if (dt != null && dt.Rows.Count > 0)
                {
                    lbUserName.Text = dt.Rows[0]["user_name"].ToString();
                    string title = dt.Rows[0]["admin_title"].ToString();
                    lbName.Text = dt.Rows[0]["admin_name"].ToString();
                    lbLastname.Text = dt.Rows[0]["admin_lastname"].ToString();
                    lbPhone.Text = dt.Rows[0]["admin_phone"].ToString();
                    string Status = dt.Rows[0]["admin_status_id"].ToString();
                    // A title outside 1–3 or a status outside 1–2 leaves that label unchanged, as
                    // does an empty result.
                    if (title == "1") { lbTitle.Text = "นาย"; }
                    if (title == "2") { lbTitle.Text = "นาง"; }
                    if (title == "3") { lbTitle.Text = "นางสาว"; }
                    if (Status == "1") { lbStatus.Text = "Super Admin"; }
                    if (Status == "2") { lbStatus.Text = "Admin"; }
                }
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }
    }
}
