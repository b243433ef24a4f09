/*
 * Creates a new administrator row in TBL_LOG_IN from a form. On the first request the page reads
 * the highest ADMIN_ID, adds one and keeps it in a hidden field, so the id is settled before
 * anything is typed. On submit every field is checked in turn, each failing check showing its own
 * label; only when none failed is a Log_inEntity filled, the password hashed and the row inserted,
 * after which a script alert moves the browser to ListAdmin.aspx. Requests lacking User or Pass in
 * session go to Default.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web.Configuration;


namespace EmployeeCheckIn
{
    public partial class CreateAdmin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // The id and the cleared boxes are set only on the first GET; on postbacks the hidden
            // field keeps the value it was given then, so saving uses that id rather than a fresh
            // one.
            if (IsPostBack == false)
            {

                int id = GetID();


                hdf_AdminID.Value = id.ToString();
                TXTempty();

            }
        }

        private void TXTempty()
        {
            txtPassWord.Text = "";

            txtConfirmPass.Text = "";
            txtLastname.Text = "";
            txtFirstName.Text = "";
            txtPhone.Text = "";
        }

        /// <summary>
        /// Returns one more than the largest ADMIN_ID; ISNULL turns an empty table's NULL maximum
        /// into 0, so the first admin gets 1, and a maximum of 41 yields 42. The connection is
        /// closed and disposed on both the success and error paths, and errors are rethrown.
        /// </summary>
        private int GetID()
        {
            int adminId;
            string sql = @"SELECT ISNULL (MAX(ADMIN_ID),0)
                                from TBL_LOG_IN";
            SqlCommand myCommand = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            myCommand.Connection = myConnection;
            myCommand.CommandType = CommandType.Text;
            myCommand.CommandText = sql;
            try
            {
                //Open connection.
                myCommand.Connection.Open();
                adminId = (int)myCommand.ExecuteScalar() + 1;

            }
            catch (Exception)
            {
                myCommand.Connection.Close();
                myCommand.Connection.Dispose();
                throw;
            }
            myCommand.Connection.Close();
            myCommand.Connection.Dispose();

            return adminId;


        }

        /// <summary>
        /// Inserts one row from the entity through named parameters, which SqlClient binds by name
        /// so their order does not matter; ADMIN_DATE_EDIT is stamped on the server with GETDATE()
        /// rather than supplied.
        /// </summary>
        public void AddAdmin(Log_inEntity enLog)//ประกาศ ตัวแปร enLog เป็นประเภท Log_inEntity(Account)
        {
            string sql = @"insert into TBL_LOG_IN 
                           ([ADMIN_ID]
                          ,[USER_NAME]
                          ,[USER_PASSWORD]
                          ,[ADMIN_NAME]
                          ,[ADMIN_LASTNAME]
                          ,[ADMIN_PHONE]
                          ,[ADMIN_TITLE]                          
                          ,[ADMIN_STATUS_ID]
                          ,[ADMIN_DATE_EDIT])                           
                           values (@admin_id,@user_name,@user_password,@admin_name,@admin_lastname,@admin_phone,@admin_title,@admin_status_id,GETDATE())";
            SqlCommand myCommand = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            myCommand.Connection = myConnection;
            myCommand.CommandType = CommandType.Text;
            myCommand.CommandText = sql;
            myCommand.Parameters.AddWithValue("@admin_id", enLog.adminID);
            myCommand.Parameters.AddWithValue("@user_password", enLog.password);
            myCommand.Parameters.AddWithValue("@user_name", enLog.username);
            myCommand.Parameters.AddWithValue("@admin_name", enLog.adminNAME);
            myCommand.Parameters.AddWithValue("@admin_title", enLog.adminTITLE);
            myCommand.Parameters.AddWithValue("@admin_lastname", enLog.adminLASTNAME);
            myCommand.Parameters.AddWithValue("@admin_phone", enLog.adminPHONE);
            myCommand.Parameters.AddWithValue("@admin_status_id", enLog.adminSTATUS_ID);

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

        /// <summary>
        /// Looks up rows with exactly this user name through a parameter, sending null as an empty
        /// string; Fill opens and closes the connection, and the caller only tests whether any row
        /// came back.
        /// </summary>
        public DataTable GetUserNameInDb(string U)
        {
            //นำ U ไปเก้ รหัสใน database
            string sql = "select * from TBL_LOG_IN Where user_name = @user_name; ";
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter(sql, conn);
            da.SelectCommand.Parameters.AddWithValue("@user_name", U ?? string.Empty);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds.Tables[0];

        }

        /// <summary>
        /// Hides all seven warning labels so only the checks failing on this submit show a message.
        /// </summary>
        private void lbEmpty()
        {
            lbConfirmPass.Visible = false;
            lbConPhone.Visible = false;

            lbWarnAddmin.Visible = false;
            lbWarnName.Visible = false;
            lbWarnlsn.Visible = false;

            lbWarnNumPass.Visible = false;
            lbWarnUser.Visible = false;



        }

        protected void btCreatAddminOK_Click(object sender, EventArgs e)
        {
            lbEmpty();//Label Warning ทั้งหมด

            // Without User and Pass in session nothing is validated or saved; the request goes to
            // Default.aspx.
            if (Session["User"] == null || Session["Pass"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {
                Log_inEntity en = new Log_inEntity(); //ที่อยู่เก็บค่าทั้งหมด
                bool ifnotsave = false;//ยังไม่บันทึก

                // Lower-casing here and again when saving means a typed "Admin1" is both checked
                // and stored as "admin1".
                String U = txtUserName.Text.ToLower();//สร้างตัวแปรใหม่ U ให้เท่ากับค่าใน TextBox U จับ Admin

                DataTable a = GetUserNameInDb(U);// เก็บตัวแปร ไว้ อ่านค่า ให้ระบบออกค่า  ถ้า มีอยู่จริงใน Admin จะไป อ่าน ค่าใน Database

                // Each check only sets its label and the ifnotsave flag instead of returning, so
                // one submit can report every problem at once.
                if (txtUserName.Text == "")
                {
                    lbWarnAddmin.Visible = true;//user
                    lbConfirmPass.Visible = false;
                    lbWarnNumPass.Visible = false;
                    ifnotsave = true;
                    //กำหนดบอกเพื่อบอกว่า ถ้า ifnotsave =true ข้อมูลจะไม่บันทึก
                }
                if (a != null && a.Rows.Count > 0)
                {
                    lbWarnUser.Visible = true;//userซ้ำ
                    ifnotsave = true;

                }


                // Besides showing the mismatch label, this hides the empty-user label set above,
                // so with an empty user name and different passwords only the mismatch message is
                // visible.
                if (txtPassWord.Text != txtConfirmPass.Text)
                {
                    lbConfirmPass.Visible = true;
                    lbWarnAddmin.Visible = false;
                    lbWarnNumPass.Visible = false;
                    ifnotsave = true;
                }
                if (txtFirstName.Text == "")
                {
                    lbWarnName.Visible = true;//ชื่อ
                    ifnotsave = true;
                }
                if (txtLastname.Text == "")
                {
                    lbWarnlsn.Visible = true;
                    ifnotsave = true;
                }

                // The phone must be non-empty and pass checknumber, so dashes or inner spaces are
                // rejected.
                if (txtPhone.Text == "" || checknumber(txtPhone.Text) == false)
                {

                    lbConPhone.Visible = true;
                    ifnotsave = true;
                }
                // Password length is judged only when a user name exists and both boxes match, so
                // a mismatch never also reports a short password; matching 7-character passwords
                // show lbWarnNumPass, 8 characters pass.
                if (txtUserName.Text != "" && txtPassWord.Text == txtConfirmPass.Text)
                {

                    if (txtFirstName.Text == "")
                    {
                        ifnotsave = true;
                        
                        lbWarnName.Visible = true;

                    }

                    if (txtPassWord.Text.Length < 8)
                    {
                        lbWarnNumPass.Visible = true;
                        ifnotsave = true;
                    }

                }

                if (ifnotsave == true)
                {
                    return;
                }
                if (ifnotsave == true)
                {

                }
                else
                {

                    // The id comes from the hidden field set on the first load, not from a new
                    // GetID call.
                    en.adminID = Convert.ToInt32(hdf_AdminID.Value);
                    en.username = txtUserName.Text.ToLower();

                    en.adminLASTNAME = txtLastname.Text;
                    en.adminPHONE = txtPhone.Text;
                    en.adminNAME = txtFirstName.Text;
                    en.adminSTATUS_ID = Convert.ToInt32(ddlAdminStatus.SelectedValue);

                    en.adminTITLE = Convert.ToInt32(rblTitleAdmin.SelectedValue);
                    // The password column receives whatever EncyptMd5.getMd5Hash returns for the
                    // typed text, not the text itself.
                    en.password = EncyptMd5.getMd5Hash(txtPassWord.Text);

                    AddAdmin(en);


                    lbConfirmPass.Visible = false;//คอมเฟิม

                    lbWarnAddmin.Visible = false;//user
                    lbWarnNumPass.Visible = false;


                    // The alert script is written into the response, and its window.location moves
                    // the browser to ListAdmin.aspx once the alert is closed.
                    Response.Write("<script>alert('สร้างผู้ดูแลเรียบร้อยแล้ว!'); window.location='ListAdmin.aspx';</script>");
                }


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

        /// <summary>
        /// Redirecting to the page itself starts a fresh GET, so Page_Load computes the id again
        /// and runs TXTempty.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            Response.Redirect("CreateAdmin.aspx");
        }
    }
}
