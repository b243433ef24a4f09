namespace EmployeeCheckIn
{
    public partial class ListAdmin
    {
        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtStDate;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox txtEnDate;

        protected global::System.Web.UI.WebControls.Label Label_sert;

        protected global::System.Web.UI.WebControls.TextBox txtNameAdmin;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.Button Button2;

        protected global::System.Web.UI.WebControls.Label lbNotFound;

        protected global::System.Web.UI.WebControls.Label lbWarn;

        protected global::System.Web.UI.WebControls.Button Button3;

        protected global::System.Web.UI.WebControls.GridView gvAdminDetail;
    }
}
