/*
 * Code-behind for a page whose load handler does nothing.
 */
using System;

namespace EmployeeCheckIn.Account
{
    public class ChangePasswordSuccess : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
