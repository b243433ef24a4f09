/*
 * Adds check-in records for employees, one at a time from the form or in bulk from an uploaded
 * Excel sheet. Two drop-down lists pick the same employee and are kept in step, and HiddenField1
 * carries the chosen id into Button1_Click. An upload is saved to a temporary file and copied into
 * the TBL_IM_PORT staging table by Excel_import_2003. ImportExcel then reads the staged rows
 * through SerchDB and inserts each one. Both paths compute lateness with ReLateTime against the
 * work start time from timestart().
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using JetOleDb;
using System.Web.Configuration;
using System.IO;



namespace EmployeeCheckIn
{
    public partial class ShowAddtime : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
               // Checked only on first load, and the redirect happens only when both session
               // values are absent.
               if (Session["User"] == null && Session["Pass"] == null) //ถ้าไม่ได้ล็อคอิน ให้กลับไปหน้า password 
                {
                    Response.Redirect("Default.aspx");
                }
            }
        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change in either list updates the other list and the hidden field, so both show
            // one employee and the saved id matches them.
            DropDownList2.SelectedValue = DropDownList1.SelectedValue;
            HiddenField1.Value = DropDownList1.SelectedValue;
        }
        protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList1.SelectedValue = DropDownList2.SelectedValue;
            HiddenField1.Value = DropDownList2.SelectedValue;
        }
        /// <summary>
        /// Resets the form to employee value "1" and empties the date and time boxes after a save.
        /// </summary>
        public void cleartext() // หลังจาก add ค่าแล้ว ทำการเคลียค่าออก
        {
            DropDownList1.SelectedValue = "1";
            DropDownList2.SelectedValue = DropDownList1.SelectedValue;
            HiddenField1.Value = DropDownList1.SelectedValue;
            TextBox2.Text = "";
            txt_InTime.Text = "";
            txt_OutTime.Text = "";
        }

        protected void Button1_Click(object sender, EventArgs e) //บันทึก
        {
            // All three boxes must be filled; otherwise nothing is saved and a warning shows.
            if (TextBox2.Text != "" && txt_InTime.Text != "" && txt_OutTime.Text != "")
            {

                SerchDB Sdb = new SerchDB();
                CutString C = new CutString();
                InSertData iS = new InSertData();

                DataTable dt_ = Sdb.timestart(); //เวลาเริ่มงาน[จาก from import]
                EditTimeUpdate ed = new EditTimeUpdate();
                // Start time, check-in and check-out all take the date from TextBox2; lateness is
                // check-in measured against that start.
                DateTime TIMESTART = C.dtm( TextBox2.Text, dt_.Rows[0]["TIME_OF_START"].ToString()); //เวลาเริ่มงาน
                DateTime CHECKIN = C.dtm(TextBox2.Text, txt_InTime.Text); //เช็คอิน
                DateTime CHECKOUT = C.dtm(TextBox2.Text, txt_OutTime.Text); //เช็คเอาท์
                int latetime = ed.ReLateTime(CHECKIN,TIMESTART); //คำนวณเวลาสาย
                iS.InsertTime(Convert.ToInt32(HiddenField1.Value), CHECKIN, CHECKOUT,latetime); // เพิ่มลงฐานข้อมูล
          
                cleartext(); // ทำการคำรง้าค่า
                lbwarn.Text = "เพิ่มข้อมูลสำเร็จ";
            }
            else
            {
                lbwarn.Text = "กรุณากรอกข้อมูลให้ครบ";
            }
        
        }

        /// <summary>
        /// Reads EMP_CODE, DATE_TIME, CHECK_IN and CHECK_OUT from Sheet1 through the Jet OLE DB
        /// provider, where HDR=Yes takes the first row as column names. The rows are bulk-copied
        /// into TBL_IM_PORT. An exception is caught and its message shown in lbwarn, so the caller
        /// still goes on to ImportExcel.
        /// </summary>
        private void Excel_import_2003(string filepath)
        {
            string sTableName = "TBL_IM_PORT";

            string sheetQuery = "Select EMP_CODE,DATE_TIME,CHECK_IN,CHECK_OUT from [Sheet1$]"; // ชีตแรก
            string connectionString =
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepath +
                ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=2\"";
            string sqlDBConnectionString =
            WebConfigurationManager.ConnectionStrings["DB_CHECK_EMPLOYEEConnectionString2"].ConnectionString;
      

            try
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(sheetQuery, conn))
                    {
                        OleDbDataReader dr = cmd.ExecuteReader();
                        using (SqlBulkCopy bulkcopy = new SqlBulkCopy(sqlDBConnectionString))
                        {
                            bulkcopy.DestinationTableName = sTableName;
                            do
                            {
                                bulkcopy.WriteToServer(dr);
                            }
                            while (dr.Read());

                            bulkcopy.WriteToServer(dr);
                        }
                        lbwarn.Text = "เพิ่มข้อมูลสำเร็จ";
                    }
                }
            }
            catch (Exception ex) // ไม่สำเร็จแจ้งเตือม
            {
                lbwarn.Text = ex.Message;
            }
        }
        //นำ to data ไปเปิดใน method ที่ // regex ตามโค๊ด .aspx ปล.ส่งเฉพาะ trim.xls
        protected void BtUpload_Click(object sender, EventArgs e)
        {
           
        // The stored name is a new GUID plus the uploaded file's extension, so two uploads do not
        // share a name and the user's file name never becomes part of the path.
        string filePath = Path.Combine(Server.MapPath("~/App_Data/"), Guid.NewGuid().ToString("N") + Path.GetExtension(Path.GetFileName(FileUpload_Excel.FileName))); //เลือก path จัดเก็บ + ชื่อไฟล์
        FileUpload_Excel.SaveAs(filePath); // เซฟ path ไฟล์
        try
        {
            Excel_import_2003(filePath); // อ่านไฟล์
            ImportExcel(); // user เลือกไฟล์ หลังจาก import tobsql แล้ว ให้ทำงานต่อ 
        }
        finally
        {
            // Runs in finally, so the temporary file is deleted even when the import throws.
            File.Delete(filePath);
        }

        
        }
        /// <summary>
        /// Turns staged rows into check-in records. ClearNull runs first; then, for each row from
        /// Fromimport, DateTime_IP is rewritten as dd/MM/yyyy and joined with the start, check-in
        /// and check-out times, lateness is computed and the record is inserted. ClearImport runs
        /// only after the loop ends, so an exception in any row skips it.
        /// </summary>
        private void ImportExcel()
        {
            
            SerchDB Sdb = new SerchDB();
            CutString C = new CutString();
            Sdb.ClearNull();
            DataTable dtt = Sdb.Fromimport();

            DataTable dt_ = Sdb.timestart();
            EditTimeUpdate ed = new EditTimeUpdate();
            InSertData iS = new InSertData();

            for (int i = 0; i < dtt.Rows.Count; i++)
            {
                int EMP_ID = Convert.ToInt32(dtt.Rows[i]["EMP_ID"]);
                DateTime TIMESTART = C.dtm(Convert.ToDateTime(dtt.Rows[i]["DateTime_IP"].ToString()).ToString("dd/MM/yyyy"), dt_.Rows[0]["TIME_OF_START"].ToString());
                DateTime CHECKIN =  C.dtm(Convert.ToDateTime(dtt.Rows[i]["DateTime_IP"].ToString()).ToString("dd/MM/yyyy"), dtt.Rows[i]["CHECKIN"].ToString());
                DateTime CHECKOUT = C.dtm(Convert.ToDateTime(dtt.Rows[i]["DateTime_IP"].ToString()).ToString("dd/MM/yyyy"), dtt.Rows[i]["CHECKOUT"].ToString());
                int latetime = ed.ReLateTime(CHECKIN, TIMESTART);
                iS.InsertTime(EMP_ID, CHECKIN, CHECKOUT, latetime);
            }
            Sdb.ClearImport();
           
        

        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            // Sends the sample workbook as a download named example.xls; Response.End stops the
            // rest of the page from being written.
            Response.AppendHeader("Content-Disposition", "attachment; filename=example.xls");
            Response.TransmitFile(Server.MapPath("~/Excelfile/example.xls"));
            Response.End();
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            Response.Redirect("WebForm3.aspx");
        }
    }

}
