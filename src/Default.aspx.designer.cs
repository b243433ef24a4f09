namespace EmployeeCheckIn
{
    public partial class _Default
    {
        protected global::System.Web.UI.WebControls.Label lbResponse;

        protected global::System.Web.UI.WebControls.Label lbWarning;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.TextBox txtPassWord;

        protected global::System.Web.UI.WebControls.Button btLogIn;

        protected global::System.Web.UI.WebControls.Button btcancel;
    }
}
