/*
 * Lets a logged-in admin edit their own profile and password. Page_Load sends the visitor to
 * Default.aspx when the User or Pass session value is absent. On a postback, Page_Load also
 * reloads the stored user name into NowUserDB before any click handler runs, so btChangeName_Click
 * can tell the admin's own name from one held by someone else. The profile path checks the boxes,
 * tests name uniqueness through GetUserNameInDb and writes through UpdateName, keyed by
 * Session["admin_id"]. The password path matches the MD5 hash of the old password through Log_in,
 * checks length and confirmation, then writes the new hash through UpdatePass, keyed by user name.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Text;

namespace EmployeeCheckIn
{
    public partial class EditAdmin : System.Web.UI.Page
    {
        private StringBuilder sb = new StringBuilder();
        private string PassDB;
        /// <summary>
        /// Holds the user name of the row matched by the old-password check; UpdatePass uses it,
        /// not the session value, to pick the row to change.
        /// </summary>
        private string UserDB;
        /// <summary>
        /// The stored user name as of the start of this request; Page_Load fills it on every load,
        /// so it still holds the pre-update name when btChangeName_Click compares against it.
        /// </summary>
        private string NowUserDB;
        /// <summary>
        /// A new page instance serves each request, so this starts at 0 whenever Page_Load checks
        /// it; only Button2_Click sets it to 1, and that handler runs after Page_Load.
        /// </summary>
        private int cleared = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null) //ถ้าไม่ได้ล๊อคอิน ให้กลับไปที่หน้า password 
            {
                // Copies the posted password text into the rendered value attribute so the box
                // still shows what was typed after the postback; Button2_Click later overwrites
                // these attributes with empty strings.
                if (IsPostBack && txtOldPass.Text != String.Empty && cleared == 0)
                {
                    txtOldPass.Attributes["value"] = txtOldPass.Text; //แทนค่า txt ช่อง password  ใน value
                }
                if (IsPostBack && txtNewpass.Text != String.Empty && cleared == 0)
                {
                    txtNewpass.Attributes["value"] = txtNewpass.Text;
                }
                if (IsPostBack && txtComfirmPass.Text != String.Empty && cleared == 0)
                {
                    txtComfirmPass.Attributes["value"] = txtComfirmPass.Text;
                }
                // On a postback the boxes keep their posted values, so only the user name is
                // reloaded, into NowUserDB, for the duplicate-name check.
                if (IsPostBack)
                {
                    // An absent admin_id converts to 0; when no row comes back, NowUserDB stays
                    // null.
                    int i = Convert.ToInt32(Session["admin_id"]); //id ที่ส่งมาจากต้นทาง
                    Selectdata sl = new Selectdata();
                    DataTable dt = sl.SelectAdminData(i);
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            NowUserDB = dt.Rows[0]["user_name"].ToString(); // user_name ที่อยู่ในระบบ
                        }
                    }
                }
                // Only the first load fills the edit boxes from the stored row, so a postback does
                // not overwrite what the admin typed.
                if (!IsPostBack)
                {
                    int i = Convert.ToInt32(Session["admin_id"]);
                    Selectdata sl = new Selectdata();
                    DataTable dt = sl.SelectAdminData(i);
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            txtUserName.Text = dt.Rows[0]["user_name"].ToString();
                            NowUserDB = dt.Rows[0]["user_name"].ToString();// user_name ที่อยู่ในระบบ
                            txtAdminName.Text = dt.Rows[0]["admin_name"].ToString();
                            txtAdminLastName.Text = dt.Rows[0]["admin_lastname"].ToString();
                            txtPhone.Text = dt.Rows[0]["admin_phone"].ToString();
                        }

                    }
                }
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }
        /// <summary>
        /// Hides all eight warning labels so each click shows only the warnings it finds itself.
        /// </summary>
        private void lbEmpty()
        {
            lbWarnAdminName.Visible = false;
            lbWarnNum.Visible = false;
            lbWarnPhone.Visible = false;
            lbWrnNewpass.Visible = false;
            lbWrnOldpass.Visible = false;
            Label1.Visible = false;
            lbWarnlsn.Visible = false;
            lbWarnHaveUser.Visible = false;
        }
      
        /// <summary>
        /// Writes the given hash as the password of the row whose USER_NAME matches old_user; a
        /// null old_user is sent as an empty string. The connection is closed and disposed on both
        /// the success and the failure path, and the exception is rethrown to the caller.
        /// </summary>
        public void UpdatePass(Log_inEntity enLog, string old_user) //update password
        {
            string queryUpdate = @"UPDATE TBL_LOG_IN
                               SET USER_PASSWORD =@user_password
                               WHERE USER_NAME = @old_user";
            SqlCommand cmdsql = new SqlCommand();
            SqlConnection con = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            cmdsql.Connection = con;
            cmdsql.CommandType = CommandType.Text;
            cmdsql.CommandText = queryUpdate;
            cmdsql.Parameters.AddWithValue("@user_password", enLog.password);
            cmdsql.Parameters.AddWithValue("@old_user", old_user ?? "");

            try
            {
                cmdsql.Connection.Open();
                cmdsql.ExecuteNonQuery();

            }
            catch (Exception)
            {
                cmdsql.Connection.Close();
                cmdsql.Connection.Dispose();
                throw;
            }
            cmdsql.Connection.Close();
            cmdsql.Connection.Dispose();

        }

        /// <summary>
        /// Checks the old, new and confirm boxes and writes only when all pass. The checks run in
        /// order, and later ones hide labels set by earlier ones: new "abc" with confirm "abd"
        /// first shows lbWrnNewpass, then the length check hides it and shows lbWarnNum, so only
        /// the length warning remains.
        /// </summary>
        protected void btsumitChange_Click(object sender, EventArgs e)
        {

            lbEmpty();

            if (Session["User"] != null && Session["Pass"] != null)
            {
                Log_in log = new Log_in();
                Log_inEntity enLog = new Log_inEntity();
                string User = Session["User"].ToString(); //user login
                // The typed old password is hashed before the lookup, so it is matched against the
                // stored hash, not as plain text.
                string Pass = EncyptMd5.getMd5Hash(txtOldPass.Text); // เข้ารหัส ที่พิมพ์เข้ามา
                //ถ้ายังไม่ผ่าน if ใด ให้ไป confirm false
                bool checkOldpass = false; // check ถ้าใส่ผิด ข้างล่างคือการเช็ค เงื่อนไขการใส่

                // A returned row means the session user and the old-password hash matched.
                DataTable dt2 = log.GetData(User, Pass); //ดึง user ที่ล๊อคอิน เช็คกับ user, password ที่พิมพ์มา             
                if (dt2 != null && dt2.Rows.Count > 0)
                {                  
                    UserDB = dt2.Rows[0]["user_name"].ToString();
                    PassDB = dt2.Rows[0]["user_password"].ToString();
                    if (txtNewpass.Text != txtComfirmPass.Text) // newpass คือ เปลี่ยนรหัสแล้ว comfirm เดิม ไม่เท่ากัน
                    {
                        lbWrnNewpass.Visible = true;
                        lbWrnOldpass.Visible = false;
                        lbWarnNum.Visible = false;
                        checkOldpass = true;
                    }
                    // Counts the characters of the plain new password before hashing; 8 is the
                    // smallest length accepted.
                    if (txtNewpass.Text.Length < 8) // นับความยาว รหัสใหม่
                    {
                        lbWarnNum.Visible = true;
                        lbWrnNewpass.Visible = false;
                        lbWrnOldpass.Visible = false;
                        checkOldpass = true;
                    }
                    // Both conditions are tested again together; this is the only branch that
                    // writes, and it leaves checkOldpass false.
                    if (txtNewpass.Text == txtComfirmPass.Text && txtNewpass.Text.Length >= 8) // ถ้าnewpass ตรง confirm  ให้อัพเดทรหัส
                    {
                        enLog.password = EncyptMd5.getMd5Hash(txtNewpass.Text);
                        // Keyed on UserDB from the matched row.
                        UpdatePass(enLog, UserDB); // update รหัสผ่าน
                        lbWrnOldpass.Visible = false;
                        lbWrnNewpass.Visible = false;
                        lbWarnNum.Visible = false;
                        checkOldpass = false;
                    }
                }
                // With no matching row the old password is wrong, so nothing is written and only
                // the old-password warning shows.
                if (dt2 == null || dt2.Rows.Count <= 0) // ถ้้าcode ไม่เท่ากับ แจ้งเงื่อนไข รหัสเดิม
                {
                    
                    lbWrnOldpass.Visible = true;
                    lbWrnNewpass.Visible = false;
                    checkOldpass = true;
                }

                if (checkOldpass == true)
                {
                    return;
                }

                if (checkOldpass == false)
                {
                    // The script shows the alert, then sends the browser back to EditAdmin.aspx,
                    // so the page loads fresh with empty password boxes.
                    Response.Write("<script>alert('แก้ไขรหัสผ่านเรียบร้อยแล้ว!'); window.location='EditAdmin.aspx';</script>"); // เมื่อเคลียค่าให้ ให้แจ้งเตือม และรีเฟช หน้า
                }
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }

        /// <summary>
        /// Empties the rendered value attributes of the three password boxes so they come back
        /// blank, undoing the copies Page_Load made earlier in the same request. Setting cleared to
        /// 1 first makes each cleared == 1 test true.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                cleared = 1;
                if (IsPostBack && txtOldPass.Text != String.Empty && cleared == 1)
                {
                    txtOldPass.Attributes["value"] = "";
                }
                if (IsPostBack && txtNewpass.Text != String.Empty && cleared == 1)
                {
                    txtNewpass.Attributes["value"] = "";
                }
                if (IsPostBack && txtComfirmPass.Text != String.Empty && cleared == 1)
                {
                    txtComfirmPass.Attributes["value"] = "";
                }
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }

        /// <summary>
        /// Sets the user name, first and last name, phone, update_By and the edit time (GETDATE on
        /// the database server) of the row whose ADMIN_ID equals id. The integer id is written into
        /// the SQL text, and the other values are sent as parameters. The connection is handled as
        /// in UpdatePass.
        /// </summary>
        public void UpdateName(Log_inEntity enLog, int id) // update name
        {
            string queryUpdate = @"UPDATE TBL_LOG_IN
                               SET USER_NAME   = @user_name
                                ,ADMIN_NAME     = @admin_name
                                ,ADMIN_LASTNAME = @admin_lastname
                                ,ADMIN_phone    = @admin_phone
                                ,ADMIN_DATE_EDIT = GETDATE()
                                ,update_By = @update_by
                                
                               WHERE ADMIN_ID = " + id ;
            SqlCommand cmdsql = new SqlCommand();
            SqlConnection con = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            cmdsql.Connection = con;
            cmdsql.CommandType = CommandType.Text;
            cmdsql.CommandText = queryUpdate;
            cmdsql.Parameters.AddWithValue("@user_name", enLog.username);
            cmdsql.Parameters.AddWithValue("@admin_name", enLog.adminNAME);
            cmdsql.Parameters.AddWithValue("@admin_lastname", enLog.adminLASTNAME);
            cmdsql.Parameters.AddWithValue("@admin_phone", enLog.adminPHONE);
            cmdsql.Parameters.AddWithValue("@update_by", enLog.updateBy);

         

           
            try
            {
                cmdsql.Connection.Open();
                cmdsql.ExecuteNonQuery();
            }
            catch (Exception)
            {
                cmdsql.Connection.Close();
                cmdsql.Connection.Dispose();
                throw;
            }
            cmdsql.Connection.Close();
            cmdsql.Connection.Dispose();

        }
        /// <summary>
        /// Returns true when s converts to a 32-bit integer. For example, "0812345678" converts
        /// with its leading zero dropped and gives true, while letters or a value above 2147483647,
        /// such as "99999999999", throw inside the try and give false.
        /// </summary>
        public bool checknumber(string s)
        { // ทำการเช็ค Boolean เบอร์ว่าได้ตัดปฏิเสธ  เนื่องจาก s ไป method ตัดปฏิเสธ แล้วจะ retur false แทน 

            bool b = false;
            try
            {
                Convert.ToInt32(s);
                b = true;
                return b;
            }
            catch (Exception)
            {
                b = false;
                return b;
            }
          

        }

        /// <summary>
        /// Returns every TBL_LOG_IN row with exactly this user name, where an empty table means the
        /// name is free; a null name is searched as an empty string.
        /// </summary>
        public DataTable GetUserNameInDb(string U) //select เช็คว่าในdb มี user ที่พิมพ์ซ้ำหรือไม่
        {
            string select = "select * from TBL_LOG_IN Where user_name = @user_name; ";
            
            SqlConnection con = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter da1 = new SqlDataAdapter(select, con);
            da1.SelectCommand.Parameters.AddWithValue("@user_name", U ?? "");
            DataSet ds = new DataSet();
            da1.Fill(ds);
            return ds.Tables[0]; // ส่ง ds ไปแบบ table [0]
        }

        /// <summary>
        /// Checks the profile boxes and saves only when none fails. Each failed check sets its own
        /// label, so several warnings can show at once.
        /// </summary>
        protected void btChangeName_Click(object sender, EventArgs e)
        {
            Log_inEntity enLog = new Log_inEntity();
            int id = Convert.ToInt32(Session["admin_id"]);
            lbEmpty();
            bool checkchange = true; // เช็ค boolean ว่า เคย cf ไหม ถ้ายัง ไม่ให้ขึ้น สำเร็จ

            string name1 = txtUserName.Text;
            // Looks up who already holds the typed user name.
            DataTable dt2 = GetUserNameInDb(name1);
            if (dt2 != null)
            {
                if (dt2.Rows.Count > 0)
                {
                    // A match is allowed only when it is the admin's own current name from
                    // NowUserDB; any other holder makes it a duplicate.
                    if(name1 == NowUserDB){checkchange = true;}
                    else{
                        lbWarnHaveUser.Visible = true;
                        checkchange = false;}
                    
                }
            }
            if (txtUserName.Text == "") { Label1.Visible = true; checkchange = false; }
            if (txtAdminName.Text == "") { lbWarnAdminName.Visible = true; checkchange = false; }
            if (txtAdminLastName.Text == "") { lbWarnlsn.Visible = true; checkchange = false; }
            // The phone must be non-empty and pass checknumber.
            if (txtPhone.Text == ""||checknumber(txtPhone.Text) == false) {lbWarnPhone.Visible = true; checkchange = false;}

            if (checkchange == true)// ถ้าไม่ติด
            {
                enLog.username = txtUserName.Text; // รับ txt + ทำการleng
                enLog.adminNAME = txtAdminName.Text;
                enLog.adminLASTNAME = txtAdminLastName.Text;
                enLog.adminPHONE = txtPhone.Text;
                // The session user becomes the new name before updateBy is read, so update_By
                // records the new name and later pages log the admin in under it.
                Session["User"] = enLog.username;
                enLog.updateBy = Session["User"].ToString();
                // id comes from Session["admin_id"], so the row changed is the logged-in admin's.
                UpdateName(enLog,id);
                Response.Write("<script>alert('แก้ไขข้อมูลเรียบร้อยแล้ว!'); window.location='EditAdmin.aspx';</script>");
            }
        }

        /// <summary>
        /// Throws away edits by reloading the four profile boxes from the stored row; when no row
        /// is found for admin_id, the visitor is sent to Default.aspx.
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
           
         
            
            //clear ค่าที่พิมพ์
            if (Session["User"] != null && Session["Pass"] != null)
            {
                int i = Convert.ToInt32(Session["admin_id"]);
                Selectdata sl = new Selectdata();
                DataTable dt = sl.SelectAdminData(i);
                if (dt != null && dt.Rows.Count > 0)
                {
                    txtUserName.Text = dt.Rows[0]["user_name"].ToString();
                    txtAdminName.Text = dt.Rows[0]["admin_name"].ToString();
                    txtAdminLastName.Text = dt.Rows[0]["admin_lastname"].ToString();
                    txtPhone.Text = dt.Rows[0]["admin_phone"].ToString();
                }
                else
                {
                    Response.Redirect("Default.aspx");
                }
            }
        }

        /// <summary>
        /// Uses Server.Transfer, so the browser address still shows EditAdmin.aspx while
        /// MenuAdmin.aspx renders.
        /// </summary>
        protected void Button5_Click(object sender, EventArgs e)
        {
           
            if (Session["User"] != null && Session["Pass"] != null)
            {
                
               Server.Transfer("MenuAdmin.aspx");
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }
  
    }


}
