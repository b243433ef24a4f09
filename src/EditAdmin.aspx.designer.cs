namespace EmployeeCheckIn
{
    public partial class EditAdmin
    {
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lbWarnHaveUser;
        protected global::System.Web.UI.WebControls.TextBox txtAdminName;
        protected global::System.Web.UI.WebControls.Label lbWarnAdminName;
        protected global::System.Web.UI.WebControls.TextBox txtAdminLastName;
        protected global::System.Web.UI.WebControls.Label lbWarnlsn;
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.Label lbWarnPhone;
        protected global::System.Web.UI.WebControls.Button btChangeName;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.TextBox txtOldPass;
        protected global::System.Web.UI.WebControls.Label lbWrnOldpass;
        protected global::System.Web.UI.WebControls.TextBox txtNewpass;
        protected global::System.Web.UI.WebControls.Label lbWarnNum;
        protected global::System.Web.UI.WebControls.TextBox txtComfirmPass;
        protected global::System.Web.UI.WebControls.Label lbWrnNewpass;
        protected global::System.Web.UI.WebControls.Button btsumitChange;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
