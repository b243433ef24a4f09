namespace EmployeeCheckIn
{
    public partial class MenuAdmin
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lbTitle;
        protected global::System.Web.UI.WebControls.Label lbName;
        protected global::System.Web.UI.WebControls.Label lbLastname;
        protected global::System.Web.UI.WebControls.Label lbStatus;
    }
}
