/*
 * Front page that records attendance and hosts the admin login. Text entered in TextBox1 checks an
 * employee in, and text in TextBox4 checks them out: the value is cut by cutrfid and passed to
 * SerchDB.updatefilter with the late and start times held in hidden fields, then the name and time
 * are echoed back. A successful login puts the code and password in Session, the two keys every
 * page here tests. The ADD_IN grid command hands an employee code to WebForm3.aspx through
 * Session["emp_code"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace EmployeeCheckIn
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminLogin_Load(sender, e);
            if (!IsPostBack)
            {
                // A fresh GET wipes the whole session, so the admin login is dropped and the login
                // panel shows again whenever this page is opened rather than posted back.
                Session.Clear();
            }
            if (Session["User"] != null && Session["Pass"] != null)
            {
                Panel1.Visible = false;
            }
            // Only the first row of timeofdate is read, and an empty table throws here; this runs
            // on postbacks too, before either change handler reads the hidden fields.
            DataTable tod = new SerchDB().timeofdate();
            HidMinute.Value = tod.Rows[0]["TIME_OF_LATE"].ToString();
            HidTIME_OF_WORK.Value = tod.Rows[0]["TIME_OF_START"].ToString();
        }
        protected void TextBox1_TextChanged(object sender, EventArgs e)
        {

            CutString cs = new CutString();
           
            DateTime today = DateTime.Now;
            DateTime yesterday = DateTime.Now.AddDays(-1);
            string card = cs.cutrfid(TextBox1.Text);
            TextBox2.Text = "";
            TextBox3.Text = "";
            // Convert.ToInt16 throws for text that is not a whole number or lies outside -32768 to
            // 32767, e.g. 40000, so the update below never runs for such input.
            int empId = Convert.ToInt16(card);
            
            
            SerchDB sdb =new SerchDB ();
            
            // The second argument, "0" here and "" in TextBox4_TextChanged, is the only part of
            // this call that differs between check-in and check-out.
            sdb.updatefilter(card, "0", empId, today, yesterday, HidMinute.Value, HidTIME_OF_WORK.Value);
            
            TextBox2.Text = "簽到完成";
            DataTable ndt = sdb.nmtable(empId);
            TextBox3.Text = ndt.Rows[0]["name"] + "    " + ndt.Rows[0]["check_in"];
            TextBox4.Text = "";
            TextBox1.Text = "";
        }
        protected void TextBox4_TextChanged(object sender, EventArgs e)
        {

            CutString cs = new CutString();
    
            DateTime today = DateTime.Now;
            DateTime yesterday = DateTime.Now.AddDays(-1);
            string card = cs.cutrfid(TextBox4.Text);
            TextBox1.Text = "";
            TextBox2.Text = "";
            int empId = Convert.ToInt16(card);
            
            SerchDB sdb = new SerchDB();
            
            sdb.updatefilter(card, "", empId, today, yesterday, HidMinute.Value, HidTIME_OF_WORK.Value);
            
            TextBox2.Text = "簽退完成";
            DataTable ndt = sdb.nmtable(empId);
            TextBox3.Text = ndt.Rows[0]["name"] + "    " + ndt.Rows[0]["check_out"];
            
            Label1.Visible = true;
            TextBox1.Text = "";
            TextBox4.Text = "";
            
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            CutString cs = new CutString();
            byte[] EncryptEmpCode, EncryptPass;
            // Both fields are encrypted before the blank check, and the encrypted bytes, not the
            // plain text, go to the login query.
            EncryptEmpCode = cs.Encrypt(TextBox5.Text);
            EncryptPass = cs.Encrypt(TextBox6.Text);
            if (TextBox5.Text!="" && TextBox6.Text != "")
            {
                SerchDB sdb = new SerchDB();
                DataTable loginDT = sdb.login(EncryptEmpCode, EncryptPass);
                if (loginDT.Rows.Count > 0)
                {
                    Session["User"] = TextBox5.Text;
                    Session["Pass"] = TextBox6.Text;
                    Session["name"] = loginDT.Rows[0]["name"];
                    Panel1.Visible = false;
                    ClientScript.RegisterStartupScript(GetType(), "登入提示", "<script>toastr.warning('登入成功,歡迎使用(" + loginDT.Rows[0]["name"] + ")')</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(GetType(), "登入失敗","<script>toastr.warning('登入失敗')</script>");
                    TextBox5.Text = "";
                    TextBox6.Text = "";

                }
            }
            else
            {
                ClientScript.RegisterStartupScript(GetType(), "輸入提示", "<script>toastr.warning('工號或密碼都不允許空白')</script>");
            }
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "ADD_IN")
            {
                string empCode = e.CommandArgument.ToString();
                Session["emp_code"] = empCode;
                Response.Redirect("WebForm3.aspx");
            }
        }

      
}
}
