/*
 * Admin search page for attendance records, usable only while Session["User"] and Session["Pass"]
 * are set; the page and its button handlers redirect to Default.aspx otherwise. TextBox1 and
 * TextBox2 act as dates and TextBox3 as an employee code, and each button handler picks a SerchDB
 * query from which of them are non-empty. Button1 lists rows in GridView1, Button2 stores a
 * summary in Session["GridViewDataSource"] and redirects to ShowReport.aspx, and Button4 sends the
 * grid as an Excel download. Page_Load fills HidPenalty and HidLateTime on the first request, and
 * the summary handlers parse them on later postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.IO;


namespace EmployeeCheckIn
{
    public partial class WebForm3 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
            // All setup runs on the first request only; on postbacks nothing here runs, so the
            // hidden fields carry the values set now.
            if (!IsPostBack)
            {
                if (Session["User"] != null && Session["Pass"] != null)
                {
                    // Set by the ADD_IN command on Default.aspx; it is cleared after use so a
                    // later first load falls through to the full list.
                    if (Session["emp_code"] != null)
                    {
                        TextBox3.Text = Session["emp_code"].ToString();
                        BindGridViewShowList();
                        Session["emp_code"] = null;
                        return;
                    }
                    else if (Session["editReload"] != null)
                    {
                        SerchDB sdb = new SerchDB();
                        DataTable dt = sdb.timeofdate();
                        DataTable dt2 = sdb.SearchALL();
                        HidPenalty.Value = dt.Rows[0]["LATE_MONEY"].ToString();
                        HidLateTime.Value = dt.Rows[0]["TIME_OF_LATE"].ToString();

                        GridView1.DataSource = dt2;
                        GridView1.DataBind();
                        lb_warn.Visible = false;
                        GridView1.Visible = true;

                        Session["editReload"] = null;
                        return;
                        
                    }else{

                        SerchDB sdb = new SerchDB();
                        DataTable dt = sdb.timeofdate();
                        DataTable dt2 = sdb.SearchALL();
                        HidPenalty.Value = dt.Rows[0]["LATE_MONEY"].ToString();
                        HidLateTime.Value = dt.Rows[0]["TIME_OF_LATE"].ToString();
                        // An empty table hides the grid and shows lb_warn through Warnning; the
                        // hidden fields above are set either way.
                        if (dt2.Rows.Count == 0)
                        {
                            Warnning();
                        }
                        else
                        {

                            GridView1.DataSource = dt2;
                            GridView1.DataBind();
                            lb_warn.Visible = false;
                            GridView1.Visible = true;
                        }

                        return;
                    }

                        
                }
                else 
                {
                    // Without both login keys the user goes back to Default.aspx, whose fresh load
                    // clears the session.
                    Response.Redirect("Default.aspx");
                }
                
                
            }
         }

        /// <summary>
        /// Shows one employee's records using the code already placed in TextBox3, then fills the
        /// two hidden fields from the first timeofdate row, which must exist.
        /// </summary>
        private void BindGridViewShowList()
        {
            SerchDB sdb = new SerchDB();
            DataTable dt = sdb.timeofdate();
            DataTable dt2 = sdb.NotDay(TextBox3.Text);
            if (dt2.Rows.Count == 0)
            {
                Warnning();
            }
            else
            {

                GridView1.DataSource = dt2;
                GridView1.DataBind();
                lb_warn.Visible = false;
                GridView1.Visible = true;
            }
            HidPenalty.Value = dt.Rows[0]["LATE_MONEY"].ToString();
            HidLateTime.Value = dt.Rows[0]["TIME_OF_LATE"].ToString();

        }


        /// <summary>
        /// Lists records for the filter combination in the three boxes. Writing 1 for non-empty, in
        /// the order start date, end date, code: 000 uses SearchALL, 001 uses NotDay, 100 and 010
        /// use DateOnly over that single day, 110 uses DateOnly over the range, and 111 uses
        /// Gviewdb. The remaining 101 and 011 fall to the final else, which shows the warning.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
               
                CutString cs = new CutString();
                //Check No Text
                if (TextBox1.Text == "" && TextBox2.Text == "" && TextBox3.Text != "")
                {
                   SerchDB sdb = new SerchDB();
                   DataTable dt = sdb.NotDay(TextBox3.Text);
                   if (dt.Rows.Count == 0)
                   {
                       Warnning();
                      
                   }
                   else
                   {

                       GridView1.DataSource = dt;
                       GridView1.DataBind();
                       lb_warn.Visible = false;
                       GridView1.Visible = true;
                   }
                   //Check Only Ddata1
                }
                else if (TextBox1.Text != "" && TextBox2.Text == "" && TextBox3.Text == "")
                {
                    // For a single date the start is whatever dtm gives for an empty time and the
                    // end uses 23:59:59; the "yyyy-MM-dd HH:mm" format drops seconds, so the end
                    // string reads 23:59. The en-US culture pins the Gregorian calendar and time
                    // separator regardless of the server culture.
                    string dt1 = cs.dtm(TextBox1.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                    string dt2 = cs.dtm(TextBox1.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));

                    SerchDB sdb = new SerchDB();
                    DataTable dt = sdb.DateOnly(dt1, dt2);
                    if (dt.Rows.Count == 0)
                    {
                        Warnning();
                    }
                    else
                    {

                        GridView1.DataSource = dt;
                        GridView1.DataBind();
                        lb_warn.Visible = false;
                        GridView1.Visible = true;
                    }
                //Check Only Ddata2
                }
                else if (TextBox1.Text == "" && TextBox2.Text != "" && TextBox3.Text == "")
                {
                    // Same as the start-date-only case, but the single day comes from TextBox2.
                    string dt1 = cs.dtm(TextBox2.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                    string dt2 = cs.dtm(TextBox2.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));

                    SerchDB sdb = new SerchDB();
                    DataTable dt = sdb.DateOnly(dt1, dt2);
                    if (dt.Rows.Count == 0)
                    {
                        Warnning();
                    }
                    else
                    {

                        GridView1.DataSource = dt;
                        GridView1.DataBind();
                        lb_warn.Visible = false;
                        GridView1.Visible = true;
                    }
                }//Check 2 Ddata
                else if (TextBox1.Text != "" && TextBox2.Text != "" && TextBox3.Text == "")
                {

                    // Unlike the other branches, this one hands DateTime values rather than
                    // formatted strings to DateOnly, and the start uses an explicit 00:00:00.
                    DateTime dt1 = cs.dtm(TextBox1.Text, "00:00:00");
                    DateTime dt2 = cs.dtm(TextBox2.Text, "23:59:59");
                    SerchDB sdb = new SerchDB();
                    DataTable dt = sdb.DateOnly(dt1, dt2);
                    if (dt.Rows.Count == 0)
                    {
                        Warnning();
                    }
                    else
                    {

                        GridView1.DataSource = dt;
                        GridView1.DataBind();
                        lb_warn.Visible = false;
                        GridView1.Visible = true;
                    }
                    //CheckAll 
                }
                else if (TextBox1.Text == "" && TextBox2.Text == "" && TextBox3.Text == "")
                {
                    SerchDB sdb = new SerchDB();
                    DataTable dt = sdb.SearchALL();
                    GridView1.DataSource = dt;
                    // DataSource is assigned before the empty check, but DataBind runs only when
                    // rows exist; an empty result leaves the grid unbound, and Warnning hides it.
                    if (dt.Rows.Count == 0)
                    {
                        Warnning();
                    }
                    else
                    {

                        GridView1.DataBind();
                        lb_warn.Visible = false;
                        GridView1.Visible = true;
                    }
                  

                } else if (TextBox1.Text != "" && TextBox2.Text != "" && TextBox3.Text != "")
                {
                    // The grid is made visible before querying, and an empty result hides it again
                    // through Warnning. Here the end string keeps seconds (HH:mm:ss), unlike the
                    // other branches.
                    GridView1.Visible = true;
                    lb_warn.Visible = false;
                    string dt1 = cs.dtm(TextBox1.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                    string dt2 = cs.dtm(TextBox2.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm:ss", new CultureInfo("en-US"));
                  
                    SerchDB sdb = new SerchDB();
                    DataTable dt = sdb.Gviewdb(dt1, dt2, TextBox3.Text);
                    if (dt.Rows.Count == 0)
                    {
                        Warnning();
                    }
                    else
                    {

                        GridView1.DataSource = dt;
                        GridView1.DataBind();
                    }

                }else
                {
                    // Reached only for one date plus an employee code: start and code, or end and
                    // code.
                    lb_warn.Visible = true;
                    GridView1.Visible = false;
                }
                } else {
                    Response.Redirect("Default.aspx");
                }


        }

        /// <summary>
        /// Builds a summary for the same filter combinations as Button1_Click, passing the penalty
        /// and late time from the hidden fields. Convert.ToInt32 throws if HidPenalty is empty or
        /// not a whole number. A non-empty result is stored in Session["GridViewDataSource"] and
        /// the browser is sent to ShowReport.aspx; Response.Redirect ends this request.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                CutString cs = new CutString();
                //Check No Text
                if (TextBox1.Text == "" && TextBox2.Text == "" && TextBox3.Text != "")
                {
                    SerchDB sdb = new SerchDB();
                    DataTable dt3 = sdb.GviewSumNotDay(TextBox3.Text, Convert.ToInt32(HidPenalty.Value), HidLateTime.Value);
                    if (dt3.Rows.Count == 0)
                    {
                        Warnning();
                    }
                    else
                    {
                        Session["GridViewDataSource"] = dt3;
                        Response.Redirect("ShowReport.aspx");
                    }
                    //Check Only Ddata1
                }
                else if (TextBox1.Text != "" && TextBox2.Text == "" && TextBox3.Text == "")
                {
                    string dt1 = cs.dtm(TextBox1.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                    string dt2 = cs.dtm(TextBox1.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));

                    SerchDB sdb = new SerchDB();
                    DataTable dt3 = sdb.GviewSumDateOnly(dt1, dt2, Convert.ToInt32(HidPenalty.Value), HidLateTime.Value);
                    if (dt3.Rows.Count == 0)
                    {
                        Warnning();
                    }
                    else
                    {
                        Session["GridViewDataSource"] = dt3;
                        Response.Redirect("ShowReport.aspx");
                    }

                    //Check Only Ddata2
                }
                else if (TextBox1.Text == "" && TextBox2.Text != "" && TextBox3.Text == "")
                {
                    string dt1 = cs.dtm(TextBox2.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                    string dt2 = cs.dtm(TextBox2.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));

                    SerchDB sdb = new SerchDB();
                    DataTable dt3 = sdb.GviewSumDateOnly(dt1, dt2, Convert.ToInt32(HidPenalty.Value), HidLateTime.Value);

                    if (dt3.Rows.Count == 0)
                    {
                        Warnning();
                    }
                    else
                    {
                        Session["GridViewDataSource"] = dt3;
                        Response.Redirect("ShowReport.aspx");
                    }
                }//Check 2 Ddata
                else if (TextBox1.Text != "" && TextBox2.Text != "" && TextBox3.Text == "")
                {

                    // Here the two-date range goes in as strings, while Button1_Click passes
                    // DateTime values for the same case.
                    string dt1 = cs.dtm(TextBox1.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                    string dt2 = cs.dtm(TextBox2.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                    SerchDB sdb = new SerchDB();
                    DataTable dt3 = sdb.GviewSumDateOnly(dt1, dt2, Convert.ToInt32(HidPenalty.Value), HidLateTime.Value);
                    if (dt3.Rows.Count == 0)
                    {
                        Warnning();
                    }
                    else
                    {
                        Session["GridViewDataSource"] = dt3;
                        Response.Redirect("ShowReport.aspx");
                    }
                    //CheckAll 
                }
                else if (TextBox1.Text == "" && TextBox2.Text == "" && TextBox3.Text == "")
                {

                    SerchDB sdb = new SerchDB();
                    DataTable dt3 = sdb.GviewSumAllData(Convert.ToInt32(HidPenalty.Value), HidLateTime.Value);
                    if (dt3.Rows.Count == 0)
                    {
                        Warnning();
                    }
                    else
                    {
                        Session["GridViewDataSource"] = dt3;
                        Response.Redirect("ShowReport.aspx");
                    }

                } else if (TextBox1.Text != "" && TextBox2.Text != "" && TextBox3.Text != "")
                {
                    
                    // With all three filters GviewSum narrows by both range and employee; both
                    // bounds are in HH:mm form, unlike the HH:mm:ss end used in Button1_Click.
                    string dt1 = cs.dtm(TextBox1.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                    string dt2 = cs.dtm(TextBox2.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                    
                    SerchDB sdb = new SerchDB();
                    DataTable dt3 = sdb.GviewSum(dt1, dt2, TextBox3.Text, Convert.ToInt32(HidPenalty.Value), HidLateTime.Value);
                    if (dt3.Rows.Count == 0)
                    {
                        Warnning();
                    }
                    else
                    {
                        Session["GridViewDataSource"] = dt3;
                        Response.Redirect("ShowReport.aspx");
                    }

                }
                else
                {
                    // Only one date together with an employee code lands here, as in
                    // Button1_Click.
                    lb_warn.Visible = true;
                    GridView1.Visible = false;
                }
            } else {
                Response.Redirect("Default.aspx");
            }
        }



        /// <summary>
        /// Shared empty-result path used by the listing and summary branches when a query returns
        /// no rows, and by Button4 when the grid is hidden or empty.
        /// </summary>
        void Warnning()
        { 
            lb_warn.Visible = true;
            GridView1.Visible = false;
        }

        protected void ImageExcel_Click(object sender, ImageClickEventArgs e)
        {

         }

        /// <summary>
        /// Returning without calling the base method turns off ASP.NET's check that a control
        /// renders inside a server form, which GridView1Excel needs when it calls
        /// GridView1.RenderControl on its own.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {
            return;
        }

        /// <summary>
        /// Replaces the whole response with an HTML table offered as ExportTime.xls. It rebinds
        /// GridView1 to dt with paging off so every row is written, not just the current page. It
        /// styles the header and every second row, then renders the grid into a string and writes
        /// it after a style block.
        /// </summary>
        private void GridView1Excel(DataTable dt)
        {
            Response.Clear();
            Response.Buffer = true;
            Response.AddHeader("content-disposition",
             "attachment;filename=ExportTime.xls");
            Response.Charset = "";
            Response.ContentType = "application/vnd.ms-excel";
            StringWriter sw = new StringWriter();
            HtmlTextWriter htm = new HtmlTextWriter(sw);
            GridView1.DataSource = dt;
            // Hides the column at the position of the last header cell, read from the grid as it
            // stood before this rebind; HeaderRow exists because Button4 calls this only after
            // checking that the grid has rows.
            GridView1.Columns[GridView1.HeaderRow.Cells.Count - 1].Visible = false;
            GridView1.AllowPaging = false;
            GridView1.DataBind();
            //Change the Header Row back to white color
            GridView1.HeaderRow.Style.Add("background-color", "#FFFFFF");
            //Applying stlye to gridview header cells
            for (int i = 0; i < GridView1.HeaderRow.Cells.Count; i++)
            {
                GridView1.HeaderRow.Cells[i].Style.Add("background-color", "#0099FF");
            }

            for (int j = 0; j < GridView1.Rows.Count; j++)
            {
                GridViewRow row = GridView1.Rows[j];
                //Change color to White
                row.BackColor = System.Drawing.Color.White;
                row.Attributes.Add("class", "textmode");
                //Applying stlye to gridview Data cells
                for (int i = 0; i < GridView1.HeaderRow.Cells.Count - 1; i++)
                {
                    if (j % 2 != 0)
                    {
                        row.Cells[i].Style.Add("background-color", "#33CCFF");
                    }
                }
            }

            GridView1.RenderControl(htm);
            // mso-number-format:\@ makes Excel treat cells of rows with the textmode class as
            // text, so a code such as 0012 stays 0012 instead of becoming 12.
            string style = @"<style> .textmode { mso-number-format:\@; } </style>";
            Response.Write(style);
            Response.Output.Write(sw.ToString());
            Response.Flush();
            // Response.End stops the page after the flush, so none of the normal page markup is
            // appended to the download.
            Response.End();
        }

        /// <summary>
        /// Reloads the unfiltered list; cmdDel calls it after a delete, so filters the user had
        /// applied are not reapplied to the grid.
        /// </summary>
        private void BindGridView()
        {
          
                SerchDB sdb = new SerchDB();
                DataTable dt = sdb.SearchALL();
                if (dt.Rows.Count == 0)
                {
                    Warnning();
                }
                else
                {

                    GridView1.DataSource = dt;
                    GridView1.DataBind();
                    lb_warn.Visible = false;
                    GridView1.Visible = true;
                }
           
        }


        /// <summary>
        /// Handles three row commands. cmdEdit saves the row's argument in Session["EditTime"] and
        /// opens EditTime.aspx in a popup, cmdDel deletes one check-in and reloads the full list,
        /// and cmdSum builds an employee summary and redirects to ShowReport.aspx.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "cmdEdit")
            {
                string editRow = e.CommandArgument.ToString();
                Session["EditTime"] = editRow;
                ClientScript.RegisterStartupScript(this.GetType(), "newWindow", "<script>window.open('EditTime.aspx','popup','width=800,height=80');</script>");
            }
            if (e.CommandName == "cmdDel")
            {
                // Response.Redirect ends the request, so the delete below does not run without
                // both login keys.
                if (Session["User"] == null || Session["Pass"] == null)
                {
                    Response.Redirect("Default.aspx");
                }
                CutString cs = new CutString();
                // The command argument carries employee, date and check-in time, split apart by
                // cutEMP, cutDate and cutCheckIn; date and time are recombined through dtm and
                // passed with empId to DelCheckIn.
                int empId = Convert.ToInt32(cs.cutEMP(e.CommandArgument.ToString()));
                DateTime dt = cs.dtm(cs.cutDate(e.CommandArgument.ToString()), cs.cutCheckIn(e.CommandArgument.ToString()));
                InSertData Ins = new InSertData();
                Ins.DelCheckIn(empId,dt);
                BindGridView();
            }
            if (e.CommandName == "cmdSum")
            {

                string empCode = e.CommandArgument.ToString();
                // Copying the row's code into TextBox3 keeps the code filter non-empty below, so
                // three cases remain. No dates gives an all-dates summary and both dates gives
                // GviewSum over the range. A single date falls to the else, which ignores that
                // date and summarizes all dates for the code.
                TextBox3.Text = empCode;

                if (Session["User"] != null && Session["Pass"] != null)
                {
                    CutString cs = new CutString();
                    //Check No Text
                   
                    if (TextBox1.Text == "" && TextBox2.Text == "" && TextBox3.Text != "")
                    {
                        SerchDB sdb = new SerchDB();
                        DataTable dt3 = sdb.GviewSumNotDay(TextBox3.Text, Convert.ToInt32(HidPenalty.Value), HidLateTime.Value);
                        if (dt3.Rows.Count == 0)
                        {
                            Warnning();
                        }
                        else
                        {
                            Session["GridViewDataSource"] = dt3;
                            Response.Redirect("ShowReport.aspx");
                        }
                    }
                    else if (TextBox1.Text != "" && TextBox2.Text != "" && TextBox3.Text != "")
                    {
                        string dt1 = cs.dtm(TextBox1.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                        string dt2 = cs.dtm(TextBox2.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                        SerchDB sdb = new SerchDB();
                        DataTable dt3 = sdb.GviewSum(dt1, dt2, TextBox3.Text, Convert.ToInt32(HidPenalty.Value), HidLateTime.Value);
                        if (dt3.Rows.Count == 0)
                        {
                            Warnning();
                        }
                        else
                        {
                            Session["GridViewDataSource"] = dt3;
                            Response.Redirect("ShowReport.aspx");
                        }
                    }
                    else
                    {
                        SerchDB sdb = new SerchDB();
                        DataTable dt3 = sdb.GviewSumNotDay(empCode, Convert.ToInt32(HidPenalty.Value), HidLateTime.Value);
                        if (dt3.Rows.Count == 0)
                        {
                            Warnning();
                        }
                        else
                        {
                            Session["GridViewDataSource"] = dt3;
                            Response.Redirect("ShowReport.aspx");
                        }

                    }
                }else{
                    Response.Redirect("Default.aspx");
                }
            }
        }

        /// <summary>
        /// Adds client-side hover highlighting to data rows only; header, footer and pager rows are
        /// left as they are.
        /// </summary>
        protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)//滑鼠移動至表格內容時，更改顏色
            {
                e.Row.Attributes.Add("onmouseover",
                "this.style.cursor='hand';this.style.backgroundColor='#6699FF';");
                e.Row.Attributes.Add("onmouseout",
                "this.style.cursor='hand';this.style.backgroundColor='white';");
            }
        }

        /// <summary>
        /// Opens ShowAddtime.aspx for signed-in users; anyone else goes back to Default.aspx.
        /// </summary>
        protected void Button3_Click(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                Response.Redirect("ShowAddtime.aspx");
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }

        /// <summary>
        /// Exports the current filter's records to Excel, but only while GridView1 is shown with at
        /// least one row. It reruns the matching query rather than reusing the grid's rows, does
        /// not check the new result for emptiness, and maps filter combinations to the same queries
        /// as Button1_Click.
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                if (GridView1.Visible && GridView1.Rows.Count != 0)
                {
                    CutString cs = new CutString();
                    //Check No Text
                    if (TextBox1.Text == "" && TextBox2.Text == "" && TextBox3.Text == "")
                    {
                        SerchDB sdb = new SerchDB();
                        DataTable dt3 = sdb.SearchALL();
                        GridView1Excel(dt3);

                    }
                    else if (TextBox1.Text != "" && TextBox2.Text == "" && TextBox3.Text == "")
                    {
                        string dt1 = cs.dtm(TextBox1.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                        string dt2 = cs.dtm(TextBox1.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));

                        SerchDB sdb = new SerchDB();
                        DataTable dt3 = sdb.DateOnly(dt1, dt2);
                        GridView1Excel(dt3);
                        //Check Only Ddata2
                    }
                    else if (TextBox1.Text == "" && TextBox2.Text != "" && TextBox3.Text == "")
                    {
                        string dt1 = cs.dtm(TextBox2.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                        string dt2 = cs.dtm(TextBox2.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));

                        SerchDB sdb = new SerchDB();
                        DataTable dt3 = sdb.DateOnly(dt1, dt2);
                        GridView1Excel(dt3);
                    }//Check 2 Ddata
                    else if (TextBox1.Text != "" && TextBox2.Text != "" && TextBox3.Text == "")
                    {

                        string dt1 = cs.dtm(TextBox1.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                        string dt2 = cs.dtm(TextBox2.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                        SerchDB sdb = new SerchDB();
                        DataTable dt3 = sdb.DateOnly(dt1, dt2);
                        GridView1Excel(dt3);
                    }
                    else if (TextBox1.Text == "" && TextBox2.Text == "" && TextBox3.Text != "")
                    {
                        SerchDB sdb = new SerchDB();
                        DataTable dt3 = sdb.NotDay(TextBox3.Text);
                        GridView1Excel(dt3);
                    }
                    else if (TextBox1.Text != "" && TextBox2.Text != "" && TextBox3.Text != "")
                    {
                        // The end bound here is formatted as HH:mm, so 23:59:59 becomes 23:59;
                        // Button1_Click keeps the seconds for this case.
                        string dt1 = cs.dtm(TextBox1.Text, "").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));
                        string dt2 = cs.dtm(TextBox2.Text, "23:59:59").ToString("yyyy-MM-dd HH:mm", new CultureInfo("en-US"));

                        SerchDB sdb = new SerchDB();
                        DataTable dt3 = sdb.Gviewdb(dt1, dt2, TextBox3.Text);
                        GridView1Excel(dt3);
                    }
                    else
                    {
                        // One date with a code shows the warning label but, unlike Warnning,
                        // leaves the grid visible.
                        lb_warn.Visible = true;
                    }
                }
                else
                {
                    // Reached when the grid is hidden or has no rows on the current page, so
                    // nothing is exported.
                    Warnning();
                }
            }else{
                Response.Redirect("Default.aspx");
            }
        }
        
}
}
