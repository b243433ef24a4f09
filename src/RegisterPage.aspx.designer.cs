namespace EmployeeCheckIn
{
    public partial class RegisterPage
    {
        protected global::System.Web.UI.WebControls.TextBox txtEmp_code;
        protected global::System.Web.UI.WebControls.Label lbEmpCode;
        protected global::System.Web.UI.WebControls.HiddenField hdf_EmpID;
        protected global::System.Web.UI.WebControls.RadioButtonList rblPrefix;
        protected global::System.Web.UI.WebControls.TextBox txtFirstName;
        protected global::System.Web.UI.WebControls.Label lbWarnName;
        protected global::System.Web.UI.WebControls.TextBox txtLastname;
        protected global::System.Web.UI.WebControls.Label lbWarnLastname;
        protected global::System.Web.UI.WebControls.DropDownList ddlPosition;
        protected global::System.Web.UI.WebControls.LinqDataSource lnqPositionRegis;
        protected global::System.Web.UI.WebControls.TextBox txtStartdate;
        protected global::System.Web.UI.WebControls.Label lbStdate;
        protected global::System.Web.UI.WebControls.TextBox txtBirthDate;
        protected global::System.Web.UI.WebControls.Label lbWarnBirth;
        protected global::System.Web.UI.WebControls.TextBox txtIdCard;
        protected global::System.Web.UI.WebControls.Label lbWarnIDc;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.DropDownList ddlProvince;
        protected global::System.Web.UI.WebControls.LinqDataSource lnqProvinceRegis;
        protected global::System.Web.UI.WebControls.TextBox txtPostId;
        protected global::System.Web.UI.WebControls.Label lbWarnPost;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtTel;
        protected global::System.Web.UI.WebControls.Label lbWarnPhone;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.FileUpload upfPicture;
        protected global::System.Web.UI.WebControls.Label lbUpsucsess;
        protected global::System.Web.UI.WebControls.DropDownList ddlStatus;
        protected global::System.Web.UI.WebControls.LinqDataSource lnqStatusRegis;
        protected global::System.Web.UI.WebControls.Button btRegister;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;
    }
}
