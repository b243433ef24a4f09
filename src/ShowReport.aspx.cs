/*
 * Shows a report table kept in Session["GridViewDataSource"] and can send it as a spreadsheet
 * download. On the first load it binds the table to GridView2, or shows lb_warn instead when the
 * table has no rows. Export needs the grid visible and the table still in session; it rebinds the
 * grid without paging, colours it, renders it to HTML and ends the response with that HTML as an
 * attachment.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Web.UI.HtmlControls;
using System.Drawing;

namespace EmployeeCheckIn
{
    public partial class ShowReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack == false)
            {
                if (Session["User"] == null || Session["Pass"] == null)
                {
                    Response.Redirect("Default.aspx");
                }
                else
                {
                    if (Session["GridViewDataSource"] != null)
                    {
                        DataTable tbl = (DataTable)Session["GridViewDataSource"];

                        // The grid stays hidden unless there are rows to bind.
                        GridView2.Visible = false;
                        if (tbl.Rows.Count == 0)
                        {
                            lb_warn.Visible = true;

                        }
                        else
                        {
                            GridView2.Visible = true;
                            lb_warn.Visible = false;
                            GridView2.DataSource = tbl;
                            GridView2.DataBind();

                        }


                    }
                }

            }
        }
        //GridViewToExcel
        private void GridView2Excel(DataTable dt)
        {
            // Clearing and buffering first means the download holds only the style block and the
            // rendered table, served as an attachment named Report.xls.
            Response.Clear();
            Response.Buffer = true;
            Response.AddHeader("content-disposition", "attachment;filename=Report.xls");
            Response.Charset = "";
            Response.ContentType = "application/vnd.ms-excel";
            StringWriter stringWrite = new StringWriter();
            HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
            GridView2.DataSource = dt;
            // Paging is turned off so every row, not only the current page, goes into the file.
            GridView2.AllowPaging = false;
            GridView2.DataBind();

            GridView2.HeaderRow.Style.Add("background-color", "#FFFFFF");
            for (int i = 0; i < GridView2.HeaderRow.Cells.Count; i++)
            {
                GridView2.HeaderRow.Cells[i].Style.Add("background-color", "#0099FF");
            }
            for (int i = 0; i < GridView2.Rows.Count; i++)
            {
                GridViewRow row = GridView2.Rows[i];
                row.BackColor = Color.White;
                row.Attributes.Add("class", "textmode");

                for (int j = 0; j < GridView2.HeaderRow.Cells.Count; j++)
                {
                    // Rows with odd indexes, the 2nd, 4th and so on, get the second colour,
                    // banding the output.
                    if (i % 2 != 0)
                    {
                        row.Cells[j].Style.Add("background-color", "#33CCFF");

                    }

                }

            }

            GridView2.RenderControl(htmlWrite);
            // Rows carry the textmode class, and this style asks the spreadsheet to keep those
            // cells as text.
            string style = @"<style> .textmode { mso-number-format:\@; } </style>";
            Response.Write(style);
            Response.Output.Write(stringWrite.ToString());
            Response.Flush();
            // Response.End stops the page here, so nothing after it is added to the download.
            Response.End();
        }

        /// <summary>
        /// Left empty so GridView2 can be rendered outside the server form during export without
        /// the page raising an error.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (GridView2.Visible == true && Session["GridViewDataSource"] != null)
            {
                GridView2Excel((DataTable)Session["GridViewDataSource"]);
                lb_warn.Visible = false;
            }
            else
            {
                lb_warn.Visible = true;

            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("WebForm3.aspx");
        }
    }
}
