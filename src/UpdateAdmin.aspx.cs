/*
 * Edits an existing administrator row selected through Session["AdminEdit_id"]. On the first load
 * the form is filled from that row; on postbacks Page_Load reloads the row's id into i and its
 * stored user name into NowUserDB before any button handler runs. Submit validates every field,
 * lets a user name stand if only this row holds it, writes the changes with the session user as
 * updateBy and moves to ListAdmin.aspx. Responses are marked uncacheable, and requests without
 * User and Pass in session go to Default.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web.Configuration;

namespace EmployeeCheckIn
{
    public partial class UpdateAdmin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Together these keep browsers and proxies from reusing a stored copy, so returning to
            // the page refetches current data.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            Session["updateadmin"] = null;

            if (Session["User"] == null || Session["Pass"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {
                if (IsPostBack == false)
                {
                    // With no admin chosen the page goes back to the list; Response.Redirect ends
                    // the request, so the conversion below is not reached.
                    if (Session["AdminEdit_id"] == null)
                    {
                        Response.Redirect("ListAdmin.aspx");
                    }
                    Session["updateadmin"] = null;
                    // The id is parsed from the session value's string form, so a non-numeric
                    // value throws here.
                    i = Convert.ToInt32(Session["AdminEdit_id"].ToString());
                    dataGridDetail(i);

                    // On the first load NowUserDB comes from the logged-in admin's own row; the
                    // submit handler never sees this value, since the postback branch loads it
                    // again from the edited row.
                    int id = Convert.ToInt32(Session["admin_id"]);
                    Selectdata ad = new Selectdata();
                    DataTable dt = ad.SelectAdminData(id);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        NowUserDB = dt.Rows[0]["user_name"].ToString();
                    }

                }
                // i and NowUserDB are ordinary fields, lost at the end of every request, so each
                // postback reloads them here.
                if (IsPostBack == true)
                {
                    Session["updateadmin"] = null;
                    i = Convert.ToInt32(Session["AdminEdit_id"].ToString());

                    Selectdata ad = new Selectdata();
                    DataTable dt = ad.SelectAdminData(i);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        NowUserDB = dt.Rows[0]["user_name"].ToString();
                    }
                }
            }
        }
        /// <summary>
        /// ADMIN_ID of the row being edited, as read from Session["AdminEdit_id"].
        /// </summary>
        int i;
        /// <summary>
        /// On postbacks, the edited row's stored user name, used to accept a submitted name that is
        /// unchanged.
        /// </summary>
        string NowUserDB;

        /// <summary>
        /// Copies the row into the form. The registration date is formatted with the th-TH culture,
        /// whose default calendar is the Thai Buddhist one, so a Gregorian year 2023 shows as 2566.
        /// Setting SelectedValue to a code missing from a list throws.
        /// </summary>
        private void dataGridDetail(int i)
        {
            DataTable dt = GetData(i);

            if (dt != null && dt.Rows.Count > 0)
            {

                txtUserName.Text = dt.Rows[0]["user_name"].ToString().ToLower();
                rblTitleAdmin.SelectedValue = dt.Rows[0]["admin_title"].ToString();
                txtName.Text = dt.Rows[0]["admin_name"].ToString();
                txtLastname.Text = dt.Rows[0]["admin_lastname"].ToString();
                txtPhone.Text = dt.Rows[0]["admin_phone"].ToString();


                string dateshow = Convert.ToDateTime(dt.Rows[0]["admin_date_regis"].ToString()).ToString("dd/MM/yyyy",
                new System.Globalization.CultureInfo("th-TH"));


                txtDateRegis.Text = dateshow;

                ddlAdminStatus.SelectedValue = dt.Rows[0]["admin_status_id"].ToString();
            }

        }

        /// <summary>
        /// Reads only the columns the form shows for the row with this admin_id; an unknown id
        /// gives an empty table and dataGridDetail then leaves the form as it is.
        /// </summary>
        private DataTable GetData(int i)
        {
            string sql = @"select user_name
                                     ,admin_title
                                     
                                     ,admin_name
                                     ,admin_lastname 
                                     ,admin_phone
                                     ,admin_date_regis
                                     ,admin_status_id                                  
                                                                         
                                     from tbl_log_in 
                                      WHERE admin_id = " + i;
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);


            SqlDataAdapter da = new SqlDataAdapter(sql, conn);
            DataSet ds = new DataSet();

            da.Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// Overwrites the editable columns of the row with ADMIN_ID id, stamps ADMIN_DATE_EDIT on
        /// the server and records updateBy in update_By; the password column is not touched. The
        /// connection is closed and disposed on both paths, and errors are rethrown.
        /// </summary>
        public void UpdateName(Log_inEntity enLog, int id)
        {
            string sql = @"UPDATE TBL_LOG_IN
                               SET USER_NAME   = @user_name
                                ,ADMIN_NAME     = @admin_name
                                ,ADMIN_LASTNAME = @admin_lastname
                                ,ADMIN_phone    = @admin_phone
                                ,ADMIN_DATE_EDIT = GETDATE()
                                ,ADMIN_STATUS_ID = @admin_status_id
                                ,ADMIN_TITLE = @admin_title
                                ,update_By = @update_by
                               WHERE ADMIN_ID = " + id;
            SqlCommand myCommand = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            myCommand.Connection = myConnection;
            myCommand.CommandType = CommandType.Text;
            myCommand.CommandText = sql;
            myCommand.Parameters.AddWithValue("@user_name", enLog.username);
            myCommand.Parameters.AddWithValue("@admin_name", enLog.adminNAME);
            myCommand.Parameters.AddWithValue("@admin_lastname", enLog.adminLASTNAME);
            myCommand.Parameters.AddWithValue("@admin_phone", enLog.adminPHONE);
            myCommand.Parameters.AddWithValue("@update_by", enLog.updateBy);
            myCommand.Parameters.AddWithValue("@admin_status_id", enLog.adminSTATUS_ID);

            myCommand.Parameters.AddWithValue("@admin_title", enLog.adminTITLE);

            try
            {
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();

            }
            catch (Exception)
            {
                myCommand.Connection.Close();
                myCommand.Connection.Dispose();
                throw;
            }
            myCommand.Connection.Close();
            myCommand.Connection.Dispose();
        }

        /// <summary>
        /// Hides all five warning labels so a submit shows only the problems it finds.
        /// </summary>
        private void lbEmpty()
        {
            lbWarnNAme.Visible = false;
            lbWarnPhone.Visible = false;
            lbWarnUser.Visible = false;
            lbWarnlsn.Visible = false;
            lbWarnHaveUser.Visible = false;
        }

        /// <summary>
        /// Returns rows whose user_name equals the given text, sent as a parameter with null as
        /// empty; the submit handler only checks whether any came back.
        /// </summary>
        public DataTable GetUserNameInDb(string U)
        {
            //นำ U ไปเก้ รหัสใน database
            String sql = "select * from TBL_LOG_IN Where user_name = @user_name; ";

            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter(sql, conn);
            da.SelectCommand.Parameters.AddWithValue("@user_name", U ?? string.Empty);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds.Tables[0];

        }

        public bool checknumber(String s)
        {
            bool result = false;
            try
            {
                Convert.ToDouble(s);
                result = true;
            }
            catch (Exception)
            {
                result = false;

            }
            return result;
        }

        protected void btSumit_Click(object sender, EventArgs e)
        {
            if (Session["User"] == null || Session["Pass"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {

                lbEmpty();

                bool jumpnext;
                jumpnext = true;



                Log_inEntity en = new Log_inEntity();
                // The name is looked up as typed; whether differently cased names match depends on
                // the column's collation.
                String U = txtUserName.Text;

                DataTable a = GetUserNameInDb(U);
                // Each check sets its label and clears jumpnext instead of returning, so all
                // problems are reported together.
                if (txtUserName.Text == "")

                {

                    lbWarnUser.Visible = true;
                    jumpnext = false;
                }
                if (a != null && a.Rows.Count > 0)
                {
                    // A taken name passes only if it equals, ignoring case, the edited row's
                    // current name: editing admin1 and submitting Admin1 passes, while another
                    // admin's name shows lbWarnHaveUser.
                    if (String.Equals(U, NowUserDB, StringComparison.OrdinalIgnoreCase))
                    {
                        jumpnext = true;
                    }

                    else
                    {
                        lbWarnHaveUser.Visible = true;
                        jumpnext = false;
                    }
                }


                if (txtName.Text == "")
                {

                    lbWarnNAme.Visible = true;
                    jumpnext = false;
                }
                if (txtLastname.Text == "")
                {

                    lbWarnlsn.Visible = true;
                    jumpnext = false;
                }

                if (txtPhone.Text == "" || checknumber(txtPhone.Text) == false)
                {

                    lbWarnPhone.Visible = true;
                    jumpnext = false;
                }



                // Any failed check returns here with its labels left visible and nothing written.
                if (jumpnext == true)
                {

                }
                else
                {
                    return;
                }

                if (jumpnext)
                {
                    // The name is saved lower-cased, whatever case it was checked in.
                    en.username = txtUserName.Text.ToLower();
                    en.adminNAME = txtName.Text;
                    en.adminLASTNAME = txtLastname.Text;
                    en.adminPHONE = txtPhone.Text;
                    en.updateBy = Session["User"].ToString();
                    en.adminSTATUS_ID = Convert.ToInt32(ddlAdminStatus.SelectedValue);
                    en.adminTITLE = Convert.ToInt32(rblTitleAdmin.SelectedValue);


                    UpdateName(en, i);

                    // The alert script is written first; Server.Transfer below then runs
                    // ListAdmin.aspx within this same request.
                    Response.Write("<script>alert('แก้ไขข้อมูลเรียบร้อยแล้ว!'); window.location='ListAdmin.aspx';</script>");
                }
                Server.Transfer("ListAdmin.aspx");
            }
        }

        /// <summary>
        /// Reloads the form from the stored row, discarding unsaved edits.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            Session["updateadmin"] = null;
            if (Session["User"] == null || Session["Pass"] == null)
            {
            }
            else
            {
                Session["updateadmin"] = null;
                i = Convert.ToInt32(Session["AdminEdit_id"].ToString());
                dataGridDetail(i);
                Session["updateadmin"] = null;
                i = Convert.ToInt32(Session["AdminEdit_id"].ToString());
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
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
        private StringBuilder sb = new StringBuilder();
    }
}
