/*
 * Two read helpers that each return a DataTable from a fresh connection built from the
 * DB_CHECK_EMPLOYEEConnectionString2 setting, letting the adapter's Fill open and close it: one
 * finds employee rows by emp_code, the other tbl_log_in rows by admin_id.
 */
using System.Web;
using System.Web.UI;
using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;
namespace EmployeeCheckIn
{
    public class Selectdata
    {
        public DataTable SelectAll(string empCode)
        {
            string sql = "select * from employee where emp_code = @emp_code ";
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter(sql, conn);
            // A null empCode is sent as an empty string rather than failing.
            da.SelectCommand.Parameters.AddWithValue("@emp_code", empCode ?? string.Empty);
            DataSet ds = new DataSet();

            da.Fill(ds);
            return ds.Tables[0];
        }
        public DataTable SelectAdminData(int i)
        {
            string sql = "select * from tbl_log_in where admin_id=" + i + "  ";
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter(sql, conn);
            DataSet ds = new DataSet();

            da.Fill(ds);
            return ds.Tables[0];
        }


    }
}
