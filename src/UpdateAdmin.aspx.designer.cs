namespace EmployeeCheckIn
{
    public partial class UpdateAdmin
    {
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.Label lbWarnUser;
        protected global::System.Web.UI.WebControls.Label lbWarnHaveUser;
        protected global::System.Web.UI.WebControls.RadioButtonList rblTitleAdmin;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Label lbWarnNAme;
        protected global::System.Web.UI.WebControls.TextBox txtLastname;
        protected global::System.Web.UI.WebControls.Label lbWarnlsn;
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.Label lbWarnPhone;
        protected global::System.Web.UI.WebControls.TextBox txtDateRegis;
        protected global::System.Web.UI.WebControls.DropDownList ddlAdminStatus;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqstatusUp;
        protected global::System.Web.UI.WebControls.Button btSumit;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
