/*
 * Shows one employee record, taken from a DataTable in Session["Showdata"], but only when both
 * Session["User"] and Session["Pass"] are set; otherwise the page redirects to Default.aspx.
 * Page_Load copies the first row into text boxes, drop-downs and the photo Image on every request,
 * postbacks included. Dates are shown in the th-TH culture as dd/MM/yyyy. The two date parsers
 * read day/month/year text split by '-' or '/'. The button handlers send a signed-in user on with
 * Server.Transfer and send anyone else away with Response.Redirect.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using System.Globalization;

namespace EmployeeCheckIn
{
    public partial class ShowDataEmp : System.Web.UI.Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                // If the session key is missing, the cast gives null, and the check below then
                // skips filling. An empty table is skipped the same way.
                System.Data.DataTable dt = (System.Data.DataTable)Session["Showdata"];
                if (dt != null && dt.Rows.Count > 0)
                {

                    // Only the first row is read, and any other rows are ignored.
                    hdf1.Value = dt.Rows[0]["EMP_ID"].ToString();

                    txtEMP_CODE.Text = dt.Rows[0]["emp_code"].ToString();

                    // The value must match an item in the list, or ASP.NET throws an error when it
                    // is assigned. The same holds for the three drop-downs below.
                    rbltitle.SelectedValue = dt.Rows[0]["emp_title"].ToString();

                    txtEMP_FIRSTNAME.Text = dt.Rows[0]["emp_firstname"].ToString();
                    txtEMP_LASTNAME.Text = dt.Rows[0]["emp_lastname"].ToString();

                    ddlposition2.SelectedValue = dt.Rows[0]["emp_position_id"].ToString();

                    // The value is turned into a string and parsed again in the current culture.
                    // The th-TH culture formats with the Buddhist calendar, so 2020-08-15 shows as
                    // 15/08/2563, which the parsers below turn back by subtracting 543.
                    txtEMP_START_DATE.Text = Convert.ToDateTime(dt.Rows[0]["emp_start_date"].ToString()).ToString("dd/MM/yyyy", new CultureInfo("th-TH"));

                    txtEMP_BIRTH_DATE.Text = Convert.ToDateTime(dt.Rows[0]["emp_birth_date"].ToString()).ToString("dd/MM/yyyy", new CultureInfo("th-TH"));

                    txtEMP_ID_CARD.Text = dt.Rows[0]["emp_id_card"].ToString();

                    txtEMP_ADDRESS.Text = dt.Rows[0]["emp_address"].ToString();

                    ddlProvince.SelectedValue = dt.Rows[0]["emp_province_id"].ToString();

                    txtEMP_POST_CODE.Text = dt.Rows[0]["emp_post_code"].ToString();

                    txtEMP_PHONE.Text = dt.Rows[0]["emp_phone"].ToString();

                    ddlStatus2.SelectedValue = dt.Rows[0]["emp_status_id"].ToString();

                    
                

                    // The stored value is an app-relative path such as ~/Immages/5_photo.jpg, or
                    // the logo path RegisterPage stores when the upload fails.
                    imEmp.ImageUrl = dt.Rows[0]["emp_pic"].ToString();
                    

                

                }
                else { }
            }
            else {

                Response.Redirect("Default.aspx"); }
            

        }

        /// <summary>
        /// Parses day, month and year, trying '-' first and then '/'. A year above 2300 is taken as
        /// Buddhist: 15/08/2563 gives 2020-08-15. On failure it writes the format hint into
        /// txtEMP_START_DATE and returns 1/1/1111.
        /// </summary>
        public DateTime ConvestToDate(String s)
        {
            int day = 1, mo = 1, year = 1111;
            string[] date;
            DateTime result;
            try
            {
                // Text with '/' has no '-', so Split returns one element and date[1] throws. For
                // example, 15/08/2563 ends up in the '/' attempt below.
                try
                {
                    date = s.Split('-');
                    day = Convert.ToInt32(date[0]);
                    mo = Convert.ToInt32(date[1]);
                    year = Convert.ToInt32(date[2]);
                }catch(Exception)
                {
                    date = s.Split('/');
                    day = Convert.ToInt32(date[0]);
                    mo = Convert.ToInt32(date[1]);
                    year = Convert.ToInt32(date[2]);

                }


                // Only a year above 2300 is treated as Buddhist. A year of 2300 or less is kept as
                // given.
                if (year > 2300)
                    year -= 543;

                result = new DateTime(year, mo, day);

            }catch(Exception)
            {
                // The hint replaces the start-date text box content, whichever input string
                // failed.
                this.txtEMP_START_DATE.Visible = true;
                this.txtEMP_START_DATE.Text = "*รูปแบบ วว/ดด/ปปปป";
                result = new DateTime(1111, 1, 1);
            }

            return result;
        }
        public bool CheckConvestToDate(String s)
        {

            int day, mo, year;
            bool result = false;
            string[] date;

            try
            {
                try
                {
                    date = s.Split('-');
                    day = Convert.ToInt32(date[0]);
                    mo = Convert.ToInt32(date[1]);
                    year = Convert.ToInt32(date[2]);

                }catch (Exception)
                {
                    date = s.Split('/');
                    day = Convert.ToInt32(date[0]);
                    mo = Convert.ToInt32(date[1]);
                    year = Convert.ToInt32(date[2]);
                }
                // No DateTime is built here, so 31/02/2563 still gives true. Only text without
                // three integer parts gives false.
                if (year > 2300)
                {

                    year -= 543;

                }
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;

        }

        protected void btBack_Click(object sender, ImageClickEventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                // Server.Transfer runs MenuAdmin.aspx in the same request and the browser URL
                // stays the same. Response.Redirect makes the browser request the new page.
                Server.Transfer("MenuAdmin.aspx");
            }
            else
            {
                Response.Redirect("ShowList_Empoyee.aspx");

            }
        }

        protected void btNext_Click1(object sender, ImageClickEventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                // The routing matches btBack_Click; only the page used when not signed in is
                // different.
                Server.Transfer("MenuAdmin.aspx");
            }
            else
            {
                Response.Redirect("WebForm3.aspx");

            }

        }


        protected void Back_Click(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                Server.Transfer("ShowList_Empoyee.aspx");
            }
            else
            {
                Response.Redirect("Default.aspx");
            }

        }






    }
}
