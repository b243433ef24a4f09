using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.IO;

namespace EmployeeCheckIn
{
    public partial class RegisterPage : System.Web.UI.Page
    {
        

        /// <summary>
        /// Lbempty runs on every request so warnings from an earlier postback are hidden again.
        /// Only lbUpsucsess stays visible.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Lbempty();

            if (Session["User"] != null && Session["Pass"] != null)
            {
                string user = Session["User"].ToString();
                string pass = Session["Pass"].ToString();
                




                if (!IsPostBack)
                {
                    // The next ID is one more than the largest EMP_ID. The code pads to at least
                    // three digits: 7 becomes "DRAVOLIN007" and 1234 becomes "DRAVOLIN1234". The
                    // hidden field carries the ID to the postback so registration uses the same
                    // value.
                    int id = GetID();
                    String sid = String.Format("DRAVOLIN{0:000}", id);
                    hdf_EmpID.Value = id.ToString();
                    txtEmp_code.Text = sid;
                    // Clears the inputs only on the first load. Postbacks keep what the user
                    // typed.
                    TXTempty();

                }
            }
            else
            {

                Response.Redirect("Default.aspx");

            }
            
        }

        private void TXTempty()
        {
            

            txtFirstName.Text = "";
            
            txtLastname.Text = "";
            
            txtStartdate.Text = "";
            txtBirthDate.Text = "";
            txtAddress.Text = "";
            txtIdCard.Text = "";
            txtPostId.Text = "";
            txtTel.Text = "";

        }

        private void Lbempty()
        {
            lbEmpCode.Visible = false;
            lbStdate.Visible = false;
            lbUpsucsess.Visible = true;
            lbWarnBirth.Visible = false;
            lbWarnIDc.Visible = false;
            lbWarnLastname.Visible = false;
            lbWarnName.Visible = false;
            lbWarnPost.Visible = false;
            lbWarnPhone.Visible = false;

        }

        /// <summary>
        /// Accepts only '/' separators, unlike the version on ShowDataEmp. A year above 2300 is
        /// reduced by 543. On failure it shows the hint on lbStdate and returns 1/1/1111.
        /// </summary>
        public DateTime ConvestToDate(String s)
        {
            int day = 1, mo = 1, year = 1111;
            string[] date;
            DateTime result;
            try
            {
                date = s.Split('/');
                day = Convert.ToInt32(date[0]);
                mo = Convert.ToInt32(date[1]);
                year = Convert.ToInt32(date[2]);

                if (year > 2300)
                    year -= 543;

                result = new DateTime(year, mo, day);

            } catch(Exception)
            {
                lbStdate.Visible = true;
                lbStdate.Text = "*รูปแบบ วว/ดด/ปปปป";
                result = new DateTime(1111, 1, 1);

            }
            
            return result;
        }

        /// <summary>
        /// True when the text splits on '/' into at least three integers that make a real date.
        /// </summary>
        public bool CheckConvestToDate(String s)
        {

            int day, mo, year;
            bool result = false;
            string[] date;

            try
            {
                date = s.Split('/');
                day = Convert.ToInt32(date[0]);
                mo = Convert.ToInt32(date[1]);
                year = Convert.ToInt32(date[2]);

                if (year > 2300)
                {

                    year -= 543;

                }
                new DateTime(year, mo, day);
                result = true;
            }catch(Exception)
            {
                result = false;
            }
            return result;

        }

        public Boolean checknumber(String s)
        {
            Boolean result = false;
            try
            {
                Convert.ToDouble(s);
                result = true;
            }catch (Exception) {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// ISNULL turns the MAX of an empty table into 0, so the first ID is 1. The connection is
        /// closed and disposed on both the success and the error path, and errors are rethrown to
        /// the caller.
        /// </summary>
        private int GetID()
        {
            int memberId;

            //command to get the next member ID (primary key) from the database
            String strSQL = @"SELECT ISNULL (MAX(EMP_ID),0)
                                from EMPLOYEE";

            //create SqlCommand object
            SqlCommand cmd = new SqlCommand();

            //create connection object
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            //assign the connection to the SqlCommand object
            cmd.Connection = conn;

            //configure the SqlCommand object to a SQL Select statement
            cmd.CommandType = CommandType.Text;

            //assign the SQL Select statement to the SqlCommand object
            cmd.CommandText = strSQL;

            try
            {
                //open the connection
                cmd.Connection.Open();

                //retrieve the next member ID (primary key) from the database
                memberId = (int)cmd.ExecuteScalar() + 1;

            }
            catch (Exception)
            {
                //close and release the connection
                cmd.Connection.Close();
                cmd.Connection.Dispose();
                //process the error
                throw;
            }

            //close and release the connection
            cmd.Connection.Close();
            cmd.Connection.Dispose();

           
            return memberId;
        }

        /// <summary>
        /// Returns memberId when a row with that EMP_ID exists and 0 otherwise. ISNULL covers the
        /// no-row case.
        /// </summary>
        private int chkID(int memberId)
        {
            int Id;

            //command to check whether the member ID already exists in the database
            String strSQL = "SELECT ISNULL (MAX(EMP_ID),0)\r\n                                from EMPLOYEE WHERE EMP_ID = @memberId";

            //create SqlCommand object
            SqlCommand cmd = new SqlCommand();

            //create connection object
            SqlConnection conn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString);

            //assign the connection to the SqlCommand object
            cmd.Connection = conn;

            //configure the SqlCommand object to a SQL Select statement
            cmd.CommandType = CommandType.Text;

            //assign the SQL Select statement to the SqlCommand object
            cmd.CommandText = strSQL;
            // The ID is passed as a parameter, not concatenated into the SQL text.
            cmd.Parameters.AddWithValue("@memberId", memberId);

            try
            {
                //open the connection
                cmd.Connection.Open();

                //retrieve the existing member ID (0 if none) from the database
                Id = (int)cmd.ExecuteScalar();

            }
            catch (Exception)
            {
                //close and release the connection
                cmd.Connection.Close();
                cmd.Connection.Dispose();
                //process the error
                throw;
            }

            //close and release the connection
            cmd.Connection.Close();
            cmd.Connection.Dispose();


            return Id;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            if (Session["User"] != null && Session["Pass"] != null)
            {
                TXTempty();
                Response.Redirect("RegisterPage.aspx");
            }
            else {
                Response.Redirect("Default.aspx");
            }
            
        }
        

        /// <summary>
        /// Every failed check sets hasWarning to true and canSave to false. Insertion happens only
        /// when canSave is still true at the end, so all warnings for one submit are shown together.
        /// </summary>
        protected void btRegister_Click1(object sender, EventArgs e)
        {
            Lbempty();
            if (Session["User"] != null && Session["Pass"] != null)
            {
                InSertData ina = new InSertData();
                EmpEntity emp = new EmpEntity();
                StringBuilder st = new StringBuilder();
                bool hasWarning = false;
                bool canSave = true;

                // Convert.ToInt32 on the list values throws if no item is selected.
                emp.ID = Convert.ToInt32(hdf_EmpID.Value);
                emp.EmpId = txtEmp_code.Text;
                emp.Prefix = Convert.ToInt32(rblPrefix.SelectedValue);
                emp.FirstName = txtFirstName.Text;
                emp.LastName = txtLastname.Text;
                emp.Position = Convert.ToInt32(ddlPosition.SelectedValue);

                if (!CheckConvestToDate(txtBirthDate.Text))
                {
                    lbWarnBirth.Visible = true;
                    lbWarnBirth.Text = "*รูปแบบ วว/ดด/ปปปป";

                    hasWarning = true;
                    canSave = false;
                }
                if (!CheckConvestToDate(txtStartdate.Text))
                {
                    lbStdate.Visible = true;
                    lbStdate.Text = "*รูปแบบ วว/ดด/ปปปป";

                    hasWarning = true;
                    canSave = false;

                }
                // These conversions run even after a failed check above, so the catch path in
                // ConvestToDate is reached for bad input.
                DateTime dtBirth = ConvestToDate(txtBirthDate.Text);
                DateTime dtStdate = ConvestToDate(txtStartdate.Text);

                emp.DateBirth = dtBirth;
                emp.DateStart = dtStdate;



                emp.CardID = txtIdCard.Text;
                emp.Address = txtAddress.Text;
                emp.City = Convert.ToInt32(ddlProvince.SelectedValue);
                emp.PostID = txtPostId.Text;
                emp.Phone = txtTel.Text;
                emp.status = Convert.ToInt32(ddlStatus.SelectedValue);

                // A taken ID ends the request through Response.Redirect, so the remaining checks
                // and the insert do not run for that submit.
                if (chkID(emp.ID) > 0)
                {
                    lbEmpCode.Visible = true;
                    lbEmpCode.Text = "ขออภัยรหัสซ้ำ";
                    st.Append("<script language='javascript' type = 'text/javascript'>");
                    st.Append("alert('ขออภัยรหัสซ้ำ')");
                    st.Append("</script>");
                    Response.Write(st.ToString());
                    hasWarning = true;
                    canSave = false;
                    Response.Redirect("RegisterPage.aspx");
                }
               

                if (txtFirstName.Text == "")
                {
                    lbWarnName.Visible = true;
                    lbWarnName.Text = "*กรุณากรอกชื่อ";
                    txtFirstName.Focus();
                    hasWarning = true;
                    canSave = false;

                }

                if (txtTel.Text == "")
                {
                    lbWarnPhone.Visible = true;
                    lbWarnPhone.Text = "*กรุณากรอกเบอร์โทรศัพท์";
                    hasWarning = true;
                    canSave = false;


                }


                if (txtLastname.Text == "")
                {
                    lbWarnLastname.Visible = true;
                    lbWarnLastname.Text = "*กรุณากรอกนามสกุล";
                    hasWarning = true;
                    canSave = false;

                }



                if (txtPostId.Text == "")
                {
                    lbWarnPost.Visible = true;
                    lbWarnPost.Text = "*กรุณากรอกรหัสไปรษณีย์";
                    hasWarning = true;
                    canSave = false;

                }
                // An empty ID card is allowed. Only non-empty, non-numeric text is rejected.
                if (!(checknumber(txtIdCard.Text)) && (txtIdCard.Text != ""))
                {
                    lbWarnIDc.Visible = true;
                    lbWarnIDc.Text = "*กรุณากรอกข้อมูล เป็นตัวเลข";
                    hasWarning = true;
                    canSave = false;

                }




                // Continues only when no check has failed.
                if (!(hasWarning == true && canSave == false))
                {
                    if (IsPostBack)
                    {
                        string picture = "";
                        bool format = false;
                        string savepath = Server.MapPath(@"~/Immages/");
                        if (upfPicture.HasFile)
                        {
                            picture = Path.GetExtension(upfPicture.FileName);
                            // The comparison is case-sensitive, so extensions in other casings,
                            // such as ".Jpeg" or ".JPEG", are rejected.
                            String[] formatpic = { ".gif", ".png", ".jpeg", ".jpg", ".GIF", ".PNG", ".JPG" };
                            for (int i = 0; i < formatpic.Length; i++)
                            {
                                if (picture == formatpic[i])
                                {
                                    format = true;
                                }
                            }
                        }

                        // Submitting without a file is treated as an acceptable format, and the
                        // save step below then decides the picture.
                        if (!upfPicture.HasFile)
                        {
                            format = true;
                        }

                        if (format == true)
                        {
                            try
                            {
                                string fileName = Path.GetFileName(upfPicture.FileName);
                                // The employee ID keeps photos with the same client file name apart. With
                                // no file the name stays empty, so the save below fails to the logo.
                                if (fileName != "") fileName = emp.ID + "_" + fileName;
                                string basePath = Path.GetFullPath(savepath);
                                string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
                                // Rejects names that would resolve outside the Immages folder.
                                // GetFileName already drops client directory parts.
                                if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                                {
                                    throw new IOException();
                                }
                                // The stored path is application-relative, which lets ShowDataEmp
                                // use it directly as ImageUrl.
                                emp.EmpPic = "~/Immages/" + fileName;
                                upfPicture.SaveAs(fullPath);
                                lbUpsucsess.Text = "File uploaded!";
                            }
                            catch (Exception)
                            {
                                // When saving fails, the record still gets the default logo. canSave is
                                // set back to true so the insert continues.
                                hasWarning = true;


                                emp.EmpPic = "~/images/logo_dravolin.png";
                                canSave = true;
                            }
                        }
                        else
                        {
                            // A rejected extension blocks the insert and shows the message on
                            // lbUpsucsess.
                            hasWarning = true;




                            lbUpsucsess.Text = "ไม่รองรับไฟล์ชนิดนี้";
                            canSave = false;

                        }





                    }
                    if (canSave)
                    {
                        Response.Write(st.ToString());
                        ina.Insertss(emp);
                        // The alert runs in the browser, and the script then navigates to the
                        // employee list.
                        Response.Write("<script>alert('บันทึกข้อมูลเรียบร้อยแล้ว!'); window.location='ShowList_Empoyee.aspx';</script>");
                    }

                }




            }
            else
            {
                Response.Redirect("Default.aspx");
            }

        }




        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("ShowList_Empoyee.aspx");
        }
    }
}
