namespace EmployeeCheckIn
{
    public partial class ShowList_Empoyee
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;
    }
}
