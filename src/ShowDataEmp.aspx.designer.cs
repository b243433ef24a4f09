namespace EmployeeCheckIn
{
    public partial class ShowDataEmp
    {
        protected global::System.Web.UI.WebControls.Image imEmp;
        protected global::System.Web.UI.WebControls.TextBox txtEMP_CODE;
        protected global::System.Web.UI.WebControls.HiddenField hdf1;
        protected global::System.Web.UI.WebControls.RadioButtonList rbltitle;
        protected global::System.Web.UI.WebControls.TextBox txtEMP_FIRSTNAME;
        protected global::System.Web.UI.WebControls.TextBox txtEMP_LASTNAME;
        protected global::System.Web.UI.WebControls.DropDownList ddlposition2;
        protected global::System.Web.UI.WebControls.LinqDataSource lkqPosition2;
        protected global::System.Web.UI.WebControls.TextBox txtEMP_START_DATE;
        protected global::System.Web.UI.WebControls.TextBox txtEMP_BIRTH_DATE;
        protected global::System.Web.UI.WebControls.TextBox txtEMP_ID_CARD;
        protected global::System.Web.UI.WebControls.TextBox txtEMP_ADDRESS;
        protected global::System.Web.UI.WebControls.DropDownList ddlProvince;
        protected global::System.Web.UI.WebControls.LinqDataSource lnkqProvince;
        protected global::System.Web.UI.WebControls.TextBox txtEMP_POST_CODE;
        protected global::System.Web.UI.WebControls.TextBox txtEMP_PHONE;
        protected global::System.Web.UI.WebControls.DropDownList ddlStatus2;
        protected global::System.Web.UI.WebControls.LinqDataSource linqStatus1;
        protected global::System.Web.UI.WebControls.Button Back;
    }
}
