/*
 * Sends visitors who lack either session credential to Default.aspx. A Showdata row command stores
 * Selectdata().SelectAll of that row's command argument in Session["Showdata"] and then redirects
 * to ShowDataEmp.aspx.
 */
using System;
using System.Web.UI.WebControls;

namespace EmployeeCheckIn
{
    public partial class ShowList_Empoyee : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["User"] == null || Session["Pass"] == null)
            {
                Response.Redirect("Default.aspx");
            }
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Showdata")
            {
                Session["Showdata"] = new Selectdata().SelectAll(e.CommandArgument.ToString());
                Response.Redirect("ShowDataEmp.aspx");
            }
        }
    }
}
