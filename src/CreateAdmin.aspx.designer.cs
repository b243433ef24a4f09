namespace EmployeeCheckIn
{
    public partial class CreateAdmin
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.Label lbWarnAddmin;
        protected global::System.Web.UI.WebControls.Label lbWarnUser;
        protected global::System.Web.UI.WebControls.TextBox txtPassWord;
        protected global::System.Web.UI.WebControls.Label lbWarnNumPass;
        protected global::System.Web.UI.WebControls.TextBox txtConfirmPass;
        protected global::System.Web.UI.WebControls.Label lbConfirmPass;
        protected global::System.Web.UI.WebControls.RadioButtonList rblTitleAdmin;
        protected global::System.Web.UI.WebControls.TextBox txtFirstName;
        protected global::System.Web.UI.WebControls.Label lbWarnName;
        protected global::System.Web.UI.WebControls.TextBox txtLastname;
        protected global::System.Web.UI.WebControls.Label lbWarnlsn;
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.Label lbConPhone;
        protected global::System.Web.UI.WebControls.DropDownList ddlAdminStatus;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqAdminStatus;
        protected global::System.Web.UI.WebControls.Button btCreatAddminOK;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.HiddenField hdf_AdminID;
    }
}
