namespace EmployeeCheckIn
{
    public partial class AdminDetail
    {
        protected global::System.Web.UI.WebControls.Label lbUserName;
        protected global::System.Web.UI.WebControls.Label lbTitle;
        protected global::System.Web.UI.WebControls.Label lbName;
        protected global::System.Web.UI.WebControls.Label lbLastname;
        protected global::System.Web.UI.WebControls.Label lbPhone;
        protected global::System.Web.UI.WebControls.Label lbStatus;
    }
}
