/*
 * Handles the admin login page. On first load it shows any user still in session, then clears the
 * whole session. On login it lowercases the username, turns the password into a lowercase hex MD5
 * string with EncyptMd5, passes both to Log_in.GetData, and treats any returned row as a
 * successful login. A match stores the row's ids in session and transfers to MenuAdmin.aspx; no
 * row shows a red error.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Security.Cryptography;
using System.Drawing;
namespace EmployeeCheckIn
{
    public partial class _Default : System.Web.UI.Page
    {
        string UserDB;
        string PassDB;

        protected void AdminLogin_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                if (Session["User"] != null)
                {
                    lbResponse.Text = Session["User"].ToString();

                    lbWarning.Text = "คุณยังไมได้ออดจากระบบ";
                    lbWarning.ForeColor = ColorTranslator.FromHtml("black");
                }
                // Runs whether or not a user was found, so opening this page fresh ends any
                // earlier login; the name above is read before it is cleared.
                Session.Clear();
            }

        }

        protected void btLogIn_Click1(object sender, EventArgs e)
        {
            Log_in login = new Log_in();
            string username = txtUserName.Text.ToLower();
            // Only the hash, never the typed text, is passed on and kept in session.
            string pass = EncyptMd5.getMd5Hash(txtPassWord.Text);


            DataTable dtt = login.GetData(username, pass);




            if (dtt != null && dtt.Rows.Count > 0)
            {

                UserDB = dtt.Rows[0]["user_name"].ToString();
                PassDB = dtt.Rows[0]["user_password"].ToString();
                string adminId = dtt.Rows[0]["admin_id"].ToString();
                string statusId = dtt.Rows[0]["admin_status_id"].ToString();
                // Session keeps the lowercased name as typed, not user_name from the row;
                // ListAdmin checks these keys before acting.
                Session["User"] = username;
                Session["pass"] = pass;
                Session["admin_id"] = adminId;
                Session["status"] = statusId;

                // Server.Transfer runs MenuAdmin.aspx within this request, so the browser keeps
                // this page's URL.
                Server.Transfer("MenuAdmin.aspx");
                lbWarning.Text = "Enter Username and Password";
            }
            else
            {
                lbWarning.Text = "That username or password is incorrect";
                lbWarning.ForeColor = ColorTranslator.FromHtml("red");

            }








        }

        protected void btcancel_Click(object sender, EventArgs e)
        {
            txtPassWord.Text = "";
            txtUserName.Text = "";


        }



    }
    public class EncyptMd5
    {
        public static string getMd5Hash(string input)
        {
            // Create a new instance of the MD5 object.
            MD5 md5Hasher = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hasher.ComputeHash(Encoding.Default.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // x2 pads each byte to two lowercase hex digits, so the 16 hash bytes become 32
                // characters, e.g. 10 becomes 0a.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
    }
}
