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

        protected global::System.Web.UI.WebControls.Panel Panel1;

        protected global::System.Web.UI.WebControls.TextBox TextBox1;

        protected global::System.Web.UI.WebControls.TextBox TextBox2;

        protected global::System.Web.UI.WebControls.TextBox TextBox3;

        protected global::System.Web.UI.WebControls.TextBox TextBox4;

        protected global::System.Web.UI.WebControls.TextBox TextBox5;

        protected global::System.Web.UI.WebControls.TextBox TextBox6;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.GridView GridView1;

        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;

        protected global::System.Web.UI.WebControls.HiddenField HidMinute;

        protected global::System.Web.UI.WebControls.HiddenField HidTIME_OF_WORK;
    }
}
