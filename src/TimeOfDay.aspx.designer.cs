namespace EmployeeCheckIn
{
    public partial class TimeOfDay
    {
        protected global::System.Web.UI.WebControls.TextBox txtStart;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revStart;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvStart;
        protected global::System.Web.UI.WebControls.TextBox txtLate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLate;
        protected global::System.Web.UI.WebControls.CompareValidator cvLate;
        protected global::System.Web.UI.WebControls.TextBox txtMoney;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMoney;
        protected global::System.Web.UI.WebControls.CompareValidator cvMoney;
        protected global::System.Web.UI.WebControls.Label lbDayEdit;
        protected global::System.Web.UI.WebControls.Button btSave;
        protected global::System.Web.UI.WebControls.Label lbResult;
    }
}
