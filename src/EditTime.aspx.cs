/*
 * Shows one check-in record in a pop-up window for correction and writes the corrected times back.
 * On first load the record comes from the EditTime session string, which CutString splits into the
 * visible boxes and three hidden fields: employee id, the check-in as first shown, and the work
 * start time. Button1_Click rebuilds DateTime values from those fields, recomputes lateness and
 * updates the record. It then closes the window and reloads WebForm3.aspx in the opener.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace EmployeeCheckIn
{
    public partial class EditTime : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Session["EditTime"] == null)
                {
                    // With no record to edit, the window closes itself on the client.
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "Close", "window.close()", true);
                }
                else
                {
                    
                    string s = Session["EditTime"].ToString();
                    SerchDB sl = new SerchDB();
                    DataTable dt = sl.timestart(); // เรียกใช้ เวลาเริ่มงาน
                    CutString cs = new CutString();
                    TextBox1.Text = cs.cutEMPCODE(s)+ " -   " + cs.cutFirsName(s) + "  " + cs.cutLastName(s);
                    // Convert.ToDateTime reads the date using the server culture; it is then
                    // rewritten as dd/MM/yyyy, the form passed to dtm on save.
                    TextBox2.Text = Convert.ToDateTime(cs.cutDate(s)).ToString("dd/MM/yyyy");
                    TextBox3.Text = cs.cutCheckIn(s);
                    TextBox4.Text = cs.cutCheckOut(s);
                    HiddenField1.Value = cs.cutEMP(s);
                    HiddenField2.Value = cs.cutCheckIn(s);
                    // Only the first row returned by timestart() is read.
                    HiddenField3.Value = dt.Rows[0]["TIME_OF_START"].ToString(); // เวลาเริ่มงาน
                }
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (Session["User"] != null && Session["Pass"] != null)
            {
                CutString C = new CutString();
                // All four times share the date in TextBox2; the earlier check-in goes to
                // UpdateTime alongside the new values.
                DateTime OldCheckin = C.dtm(TextBox2.Text, HiddenField2.Value); // เวลา checkin เก่า
                DateTime NewCHECKIN = C.dtm(TextBox2.Text, TextBox3.Text); //checkin 
                DateTime TIMESTART = C.dtm(TextBox2.Text, HiddenField3.Value);//เวลาเริ่มงาน
                DateTime CHECKOUT = C.dtm(TextBox2.Text, TextBox4.Text);//checkout
                InSertData iD = new InSertData();
                EditTimeUpdate et = new EditTimeUpdate();
                int latetime = et.ReLateTime(NewCHECKIN, TIMESTART);//เวลาสาย
                iD.UpdateTime(Convert.ToInt32(HiddenField1.Value), NewCHECKIN, CHECKOUT, latetime, OldCheckin); //updateลงฐานข้อมูล
                // Sets a flag in the session for other pages; this page does not read it.
                Session["editReload"] = "1";
                Response.Write("<script>alert('แก้ใขข้อมูลเรียบร้อยแล้ว');window.close(); if (window.opener && !window.opener.closed) { window.opener.location.href = 'WebForm3.aspx';} </script>");
            }
            else
            {
                Response.Redirect("Default.aspx");
            }            
        }
    }


}
