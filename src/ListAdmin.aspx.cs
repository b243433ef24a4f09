/*
 * Lists admin accounts from tbl_log_in in a GridView and lets the user filter, open, edit, delete
 * or export them. Page load, create, delete and export check that Session holds both User and Pass
 * and send the browser to Default.aspx otherwise. Search and export share rules on the name box
 * and two date boxes: a name alone, both dates alone, or all three pick one of three parameterized
 * queries, a single date box shows lbWarn and stops, and no input keeps the full list. Detail and
 * edit pass the row's admin_id through Session and Server.Transfer.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Drawing;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Globalization;
namespace EmployeeCheckIn
{
    public partial class ListAdmin : System.Web.UI.Page
    {

        /// <summary>
        /// Does its work only on the first request; postbacks leave the grid to the button and row
        /// handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                
                // The grid is filled before the session check, so the query runs even when the
                // request is about to be redirected.
                BindingGrid();
                lbWarn.Visible = false;


                StringBuilder sb = new StringBuilder();
                if (Session["User"] != null && Session["Pass"] != null)
                {
                    // updateadmin acts as a one-shot flag: when present an alert script is written
                    // into the response once, and the flag is removed right after so a reload
                    // shows nothing.
                    if (Session["updateadmin"] != null)
                    {

                        sb.Append("<script language='javascript' type = 'text/javascript'>");
                        sb.Append("alert('แก้ไขเรียบร้อย')");
                        sb.Append("</script>");
                        Response.Write(sb.ToString());
                        Session["updateadmin"] = null;
                        Session.Remove("updateadmin");
                    }
                    // Cleared again outside the inner check so the flag never outlives this load.
                    Session["updateadmin"] = null;
                    Session.Remove("updateadmin");
                }
                else
                {
                    Response.Redirect("Default.aspx");
                }
            }
        }
        #region "Method"
        /// <summary>
        /// Returns every row of tbl_log_in with the columns the grid shows; Fill opens and closes
        /// the connection itself because it is handed closed, and the first table of the DataSet is
        /// the result.
        /// </summary>
        private DataTable GetData()
        {
            string sqlStatement = "select user_name\r\n" +
                                    "                                     ,admin_id\r\n" +
                                    "                                     ,admin_name\r\n" +
                                    "                                     ,admin_lastname \r\n" +
                                    "                                     ,admin_phone\r\n" +
                                    "                                     ,admin_date_regis\r\n" +
                                    "                                     ,admin_date_edit\r\n" +
                                    "                                     ,update_by                                      \r\n" +
                                    "                                     from tbl_log_in ";





            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter(sqlStatement, myConnection);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds.Tables[0];
        }
        private void BindingGrid()
        {
            DataTable dt = GetData();

            //แสดงข้อมูล
            gvAdminDetail.DataSource = dt;
            gvAdminDetail.DataBind();


            // lbNotFound is only turned on here; Button1_Click hides it before each search.
            if (dt == null || dt.Rows.Count == 0)
            {
                lbNotFound.Visible = true;

            }
        }
        /// <summary>
        /// Parses a day/month/year string split on '/', e.g. "25/12/2566" gives day 25, month 12
        /// and year 2566, which is above 2300 so it is read as a Buddhist Era year and becomes
        /// 2023. Any failure, such as a missing part, text that is not a number or an invalid date
        /// like 31/2/2023, falls back to 1 January 1111 instead of throwing.
        /// </summary>
        public DateTime ConvestToDate(String s)
        {
            int day = 1;
            int month = 1;
            int year = 1111;
            DateTime dt;

            try
            {

                String[] arrDate = s.Split('/');

                day = Convert.ToInt32(arrDate[0]);
                month = Convert.ToInt32(arrDate[1]);
                year = Convert.ToInt32(arrDate[2]);
                if (year > 2300)
                {
                    year -= 543;
                }
                dt = new DateTime(year, month, day);
            }

            catch (Exception)
            {

                // The fallback is then formatted and sent to the query like any other date.
                dt = new DateTime(1111, 1, 1);
            }

            return dt;
        }
        /// <summary>
        /// Requires a name prefix match on admin_name or user_name and admin_date_regis inside
        /// [tsd, ted) in both branches, so a name match outside the range is excluded.
        /// </summary>
        private DataTable GetDataFromSert(string n, string tsd, string ted)
        {
            string sqlStatement = "select user_name\r\n" +
                                    "                                     ,admin_id\r\n" +
                                    "                                     ,admin_name\r\n" +
                                    "                                     ,admin_lastname \r\n" +
                                    "                                     ,admin_phone\r\n" +
                                    "                                     ,admin_date_regis\r\n" +
                                    "                                     ,admin_date_edit\r\n" +
                                    "                                     ,update_by                                      \r\n" +
                                    "                                     from tbl_log_in \r\n" +
                                    "                                     WHERE (admin_name Like @n " +
                                    "AND ADMIN_DATE_REGIS >= @tsd and ADMIN_DATE_REGIS < @ted)" +
                                    "OR(user_name Like @n " +
                                       "AND ADMIN_DATE_REGIS >= @tsd and ADMIN_DATE_REGIS < @ted)";







            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter(sqlStatement, myConnection);
            // The trailing % makes LIKE a prefix match: "som" becomes "som%" and matches "somchai"
            // but not "asom". The dates go in as strings and are compared with the column on the
            // server.
            da.SelectCommand.Parameters.AddWithValue("@n", n + "%");
            da.SelectCommand.Parameters.AddWithValue("@tsd", tsd);
            da.SelectCommand.Parameters.AddWithValue("@ted", ted);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds.Tables[0];
        }
        /// <summary>
        /// Name-only search: rows whose admin_name or user_name starts with n, with no date limit.
        /// </summary>
        private DataTable GetDataFromSert(string n)
        {
            string sqlStatement = "select user_name\r\n" +
                                    "                                     ,admin_id\r\n" +
                                    "                                     ,admin_name\r\n" +
                                    "                                     ,admin_lastname \r\n" +
                                    "                                     ,admin_phone\r\n" +
                                    "                                     ,admin_date_regis \r\n" +
                                    "                                     ,admin_date_edit\r\n" +
                                    "                                     ,update_by                                     \r\n" +
                                    "                                     from tbl_log_in \r\n" +
                                    "                                     WHERE (admin_name Like @n)" +
                                    "OR (user_name Like @n)";





            //ต่อเคชัน 
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter(sqlStatement, myConnection);
            da.SelectCommand.Parameters.AddWithValue("@n", n + "%");
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds.Tables[0];
        }
        //ค้นหาจากวนที่อย่างเดียว
        private DataTable GetDataFromSert(string tsd, string ted)
        {
            // Date-only search; callers pass the start at 00:00:00.000 and the end at 23:59:59.997
            // of the chosen days, and the upper bound is exclusive.
            string sqlStatement = "select user_name\r\n" +
                                    "                                     ,admin_id\r\n" +
                                    "                                     ,admin_name\r\n" +
                                    "                                     ,admin_lastname \r\n" +
                                    "                                     ,admin_phone\r\n" +
                                    "                                     ,admin_date_regis\r\n" +
                                    "                                     ,admin_date_edit\r\n" +
                                    "                                     ,update_by                                      \r\n" +
                                    "                                     from tbl_log_in \r\n" +
                                    "                                     where ADMIN_DATE_REGIS >= @tsd and ADMIN_DATE_REGIS < @ted";




            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter(sqlStatement, myConnection);
            da.SelectCommand.Parameters.AddWithValue("@tsd", tsd);
            da.SelectCommand.Parameters.AddWithValue("@ted", ted);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds.Tables[0];
        }
        //เมธอดสำหรับ ปุ่มค้นหา
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Chooses one query from which of the three boxes are filled.
            DataTable dt;

            bool check = true;
            // Starting from the full list means an all-empty form shows every row.
            dt = GetData();
            lbNotFound.Visible = false;
            lbWarn.Visible = false;

            // Only a name: prefix search without dates.
            if (txtStDate.Text == "" && txtEnDate.Text == "" && txtNameAdmin.Text != "")
            {
                dt = GetDataFromSert(txtNameAdmin.Text);
            }

            if (txtNameAdmin.Text == "" && txtStDate.Text != "" && txtEnDate.Text != "")
            {
                DateTime sd = ConvestToDate(txtStDate.Text);
                DateTime ed = ConvestToDate(txtEnDate.Text);



                //กำหนดวันให้ถูกต้อง
                string sd1 = sd.ToString("yyyy-MM-dd 00:00:00.000", new CultureInfo("en-US"));
                // The en-US culture keeps the Gregorian calendar and Western digits whatever the
                // server culture is; start 01/03/2023 and end 05/03/2023 are sent as 2023-03-01
                // 00:00:00.000 and 2023-03-05 23:59:59.997.
                string ed1 = ed.ToString("yyyy-MM-dd 23:59:59.997", new CultureInfo("en-US"));


                dt = GetDataFromSert(sd1, ed1);




            }

            //กำหนด  เงื่อนไข สำหรับ จุดแจ้งเตือน
            if (txtStDate.Text == "" && txtEnDate.Text != "" && txtNameAdmin.Text != "")
            {
                
                // These four checks cover every case with exactly one date box filled, with or
                // without a name; each shows lbWarn and clears check.
                lbWarn.Visible = true;
                check = false;
            }
            if (txtStDate.Text != "" && txtEnDate.Text == "" && txtNameAdmin.Text != "")
            {
                lbWarn.Visible = true;
                check = false;
            }
            if (txtStDate.Text == "" && txtEnDate.Text != "" && txtNameAdmin.Text == "")
            {
                lbWarn.Visible = true;
                check = false;
            }
            if (txtStDate.Text != "" && txtEnDate.Text == "" && txtNameAdmin.Text == "")
            {
                lbWarn.Visible = true;
                check = false;
            }

            // All three filled: the name prefix and the date range must both match.
            if (txtStDate.Text != "" && txtEnDate.Text != "" && txtNameAdmin.Text != "")
            {
                DateTime sd = ConvestToDate(txtStDate.Text);
                DateTime ed = ConvestToDate(txtEnDate.Text);
                string sd1 = sd.ToString("yyyy-MM-dd 00:00:00.000", new CultureInfo("en-US"));
                string ed1 = ed.ToString("yyyy-MM-dd 23:59:59.997", new CultureInfo("en-US"));
                lbNotFound.Visible = false;
                dt = GetDataFromSert(txtNameAdmin.Text, sd1, ed1);
            }

            // On a warning the handler returns before touching the grid, so the previous results
            // stay on screen and the full list fetched at the start is discarded.
            if (!check)
            {
                return;
            }

            //แสดงข้อมูากกริด

            gvAdminDetail.DataSource = dt;
            //ตรวจสอบข้อมูล




            if (dt == null || !(dt.Rows.Count > 0))
            {
                // Shown when the chosen query returns no rows; the grid is still bound and renders
                // empty.
                lbNotFound.Visible = true;

            }
            gvAdminDetail.DataBind();

        }
        /// <summary>
        /// Deletes the tbl_log_in row whose admin_id equals i; on failure the catch closes and
        /// disposes the connection and rethrows, and the finally closes it in every case.
        /// </summary>
        private void DelteteData(int i)
        {

            string sqlStatement = "DELETE FROM tbl_log_in WHERE admin_id = @i ";
            SqlConnection myConnection = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);
            SqlCommand myCommand = new SqlCommand();
            myCommand.CommandText = sqlStatement;

            myCommand.Connection = myConnection;

            myCommand.CommandType = System.Data.CommandType.Text;
            myCommand.Parameters.AddWithValue("@i", i);


            try
            {
                myCommand.Connection.Open();
                myCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {

                myCommand.Connection.Close();
                myCommand.Connection.Dispose();
                throw;
            }
            finally
            {

                myCommand.Connection.Close();
                myCommand.Connection.Dispose();
            }
        }
        /// <summary>
        /// Deletes the row, then rebinds the grid from a fresh GetData unless i is 0, in which case
        /// the grid is left as it was.
        /// </summary>
        private void dataGridDel(int i)
        {

            DelteteData(i);

            if (i != 0)
            {

                BindingGrid();
            }




        }
        #endregion
        /// <summary>
        /// Only data rows get the hover colors, so header, footer and pager rows keep their own
        /// styles.
        /// </summary>
        protected void gvAdminDetail_RowCreated(object sender, GridViewRowEventArgs e)//create row
        {

            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                e.Row.Attributes["onmouseover"] = "this.style.cursor='hand';this.style.backgroundColor='#6699FF';";
                e.Row.Attributes["onmouseout"] = "this.style.cursor='hand';this.style.backgroundColor='white';";
            }


        }

        /// <summary>
        /// CommandArgument must hold an integer admin_id; Convert.ToInt32 throws on anything else.
        /// </summary>
        protected void gvAdminDetail_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "cmdDetail")
            {


                int i = Convert.ToInt32(e.CommandArgument.ToString());


                // Session carries the id to the target page; Server.Transfer runs AdminDetail.aspx
                // inside this request, so the id is already set when it loads.
                Session["Detailadmin_id"] = i;

                Server.Transfer("AdminDetail.aspx");





            }
            if (e.CommandName == "cmdEdit")
            {


                int i = Convert.ToInt32(e.CommandArgument.ToString());
               


                Session["AdminEdit_id"] = i;

                Server.Transfer("UpdateAdmin.aspx");





            }
            if (e.CommandName == "cmdDelete")
            {


                // Response.Redirect with one argument ends the response, so a logged-out user
                // never reaches the delete below.
                if (Session["User"] == null || Session["Pass"] == null)
                {
                    Response.Redirect("Default.aspx");
                }
                int i = Convert.ToInt32(e.CommandArgument.ToString());
                string ad = i.ToString();
                // The chosen id is compared as text with Session["Index_id"]; on a match the row
                // is kept and the refusal alert is written, otherwise it is deleted.
                string id = Convert.ToString(Session["Index_id"]);


                if (id == ad)
                {

                    Response.Write("<script>alert('ไม่สามารถลบได้!'); window.location='ListAdmin.aspx';</script>");

                }
                else
                {
                    // The alert and the reload of ListAdmin.aspx are only written into the
                    // response here; they run in the browser after the delete and rebind below
                    // have finished.
                    Response.Write("<script>alert('ลบข้อมูลเรียบร้อยแล้ว!'); window.location='ListAdmin.aspx';</script>");

                    dataGridDel(i);
                }



            }


        }
        #region "คำสั่งของแต่ละปุ่ม"
        /// <summary>
        /// Opens CreateAdmin.aspx for a logged-in user; anyone else goes to Default.aspx.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {


                Server.Transfer("CreateAdmin.aspx");

            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }
        //Export Excel
        public override void VerifyRenderingInServerForm(Control control)
        {
        }

        /// <summary>
        /// Exports the current filter result as a download named ListAdmin.xls, made of the grid's
        /// rendered HTML with Excel styles; nothing is sent when the grid is hidden or a date
        /// warning is raised.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                if (gvAdminDetail.Visible == true)
                {
                    bool check = true;
                    DataTable dt = GetData();


                    lbWarn.Visible = false;

                  
                    if (txtStDate.Text == "" && txtEnDate.Text == "" && txtNameAdmin.Text != "")
                    {
                       
                        // Unlike the search, the name query runs only when the full list has rows,
                        // so an empty table is exported as fetched.
                        if (dt != null && dt.Rows.Count > 0)
                            dt = GetDataFromSert(txtNameAdmin.Text);
                    }
                   

                    if (txtNameAdmin.Text == "" && txtStDate.Text != "" && txtEnDate.Text != "")
                    {
                        DateTime sd = ConvestToDate(txtStDate.Text);
                        DateTime ed = ConvestToDate(txtEnDate.Text);



                        //กำหนดวันให้ถูกต้อง
                        string sd1 = sd.ToString("yyyy-MM-dd 00:00:00.000", new CultureInfo("en-US"));
                        string ed1 = ed.ToString("yyyy-MM-dd 23:59:59.997", new CultureInfo("en-US"));


                        dt = GetDataFromSert(sd1, ed1);




                    }
                 

                    //กำหนด  เงื่อนไข สำหรับ จุดแจ้งเตือน
                    if (txtStDate.Text == "" && txtEnDate.Text != "" && txtNameAdmin.Text != "")
                    {
                        lbWarn.Visible = true;
                        check = false;
                    }
                    if (txtStDate.Text != "" && txtEnDate.Text == "" && txtNameAdmin.Text != "")
                    {
                        lbWarn.Visible = true;
                        check = false;
                    }
                    if (txtStDate.Text == "" && txtEnDate.Text != "" && txtNameAdmin.Text == "")
                    {
                        lbWarn.Visible = true;
                        check = false;
                    }
                    if (txtStDate.Text != "" && txtEnDate.Text == "" && txtNameAdmin.Text == "")
                    {
                        lbWarn.Visible = true;
                        check = false;
                    }

                    if (txtStDate.Text != "" && txtEnDate.Text != "" && txtNameAdmin.Text != "")
                    {
                        DateTime sd = ConvestToDate(txtStDate.Text);
                        DateTime ed = ConvestToDate(txtEnDate.Text);
                        string sd1 = sd.ToString("yyyy-MM-dd 00:00:00.000", new CultureInfo("en-US"));
                        string ed1 = ed.ToString("yyyy-MM-dd 23:59:59.997", new CultureInfo("en-US"));
                        dt = GetDataFromSert(txtNameAdmin.Text, sd1, ed1);
                    }


                    if (!check)
                    {
                        return;
                    }


                    // Clearing and buffering the response drops anything written so far, so the
                    // download holds only the style block and the grid markup.
                    Response.Clear();
                    Response.Buffer = true;
                    Response.AddHeader("content-disposition",
                    "attachment;filename=" + "ListAdmin.xls");
                    Response.Charset = "";
                    //กำหนดชนิดข้อมูลเป็น Excel
                    Response.ContentType = "application/vnd.ms-excel";
                    // The grid renders into this writer, not the page; the empty
                    // VerifyRenderingInServerForm override lets RenderControl run on a control
                    // outside the page's form.
                    StringWriter sw = new StringWriter();
                    HtmlTextWriter htw = new HtmlTextWriter(sw);






                    gvAdminDetail.DataSource = dt;
                    // The column count comes from the header row of the grid's earlier binding;
                    // the last column is hidden so it is left out of the file.
                    gvAdminDetail.Columns[gvAdminDetail.HeaderRow.Cells.Count - 1].Visible = false;
                    // With paging off the rebind renders every row of dt, not just the current
                    // page.
                    gvAdminDetail.AllowPaging = false;
                    gvAdminDetail.DataBind();

                    gvAdminDetail.HeaderRow.Style.Add("background-color", "#FFFFFF");
                    for (int i = 0; i < gvAdminDetail.HeaderRow.Cells.Count; i++)
                    {

                        gvAdminDetail.HeaderRow.Cells[i].Style.Add("background-color", "#0099FF");
                    }

                    for (int k = 0; k < gvAdminDetail.Rows.Count; k++)
                    {
                        GridViewRow row = gvAdminDetail.Rows[k];
                        row.BackColor = System.Drawing.Color.White;
                        row.Attributes.Add("class", "textmode");
                        // Odd rows (k = 1, 3, ...) get a blue fill on every cell but the last,
                        // giving alternating row colors.
                        for (int j = 0; j < gvAdminDetail.HeaderRow.Cells.Count - 1; j++)
                        {

                            if (k % 2 != 0)
                            {

                                row.Cells[j].Style.Add("background-color", "#33CCFF");
                            }
                        }

                    }
                    //   ห่อข้อมูลให้อยุุ คออนโทนเนอร์
                    gvAdminDetail.RenderControl(htw);
                    // Every data row carries the textmode class, and mso-number-format:\@ makes
                    // Excel read those cells as text, so values such as phone numbers keep leading
                    // zeros.
                    string style = @"<style> .textmode { mso-number-format:\@; } </style>";
                    Response.Write(style);
                    Response.Output.Write(sw.ToString());
                    Response.Flush();
                    // Response.End stops the page here so no page markup follows the exported
                    // grid.
                    Response.End();

                }






            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }

        /// <summary>
        /// Goes back to the admin menu with a browser redirect.
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            Response.Redirect("MenuAdmin.aspx");
        }
        #endregion
    }
}
