/*
 * Code-behind for a master page whose Page_Load is empty, so it adds no server-side behavior
 * beyond its designer fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace EmployeeCheckIn
{
    public partial class SiteLogin : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
}
}
