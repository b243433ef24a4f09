/*
 * Code-behind for the password change page: once the ChangePassword control reports a changed
 * password, the browser is redirected to that control's configured success URL.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Sql;
using System.Data.SqlClient;

namespace EmployeeCheckIn.Account
{
    public partial class ChangePassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void ChangeUserPassword_ChangedPassword(object sender, EventArgs e)
        {
            Response.Redirect(ChangeUserPassword.SuccessPageUrl);
        }
    }
}
