/*
 * Exercises ShowAddtime.aspx as the admin: adding one check-in by hand for the employee picked in
 * DropDownList1, importing check-ins from an .xls file, and downloading the example sheet. Results
 * are read back from TBL_CHECK_IN through Site.Scalar. The import test also checks that its
 * staging table and the uploaded file are gone afterwards.
 */
using Xunit;

namespace EmployeeCheckIn.Tests;

[Collection("site")]
public class ShowAddtimeTests
{
    readonly Site site;
    public ShowAddtimeTests(Site site) { this.site = site; }

    Browser Open()
    {
        var b = site.Browser().SignIn();
        b.Get("ShowAddtime.aspx");
        return b;
    }

    [Fact]
    public void AddCheckInByHand()
    {
        site.AddEmployee(9203, "HAND9203", "Other", "One");
        int id = site.AddEmployee(9202, "HAND9202", "Hand", "Made");
        var b = Open();
        // Choosing in DropDownList1 posts back, copies the id into HiddenField1 and keeps that
        // option selected.
        b.PostBackEvent("DropDownList1", "", ("DropDownList1", id.ToString()));
        Assert.Equal(id.ToString(), b.Value("HiddenField1"));
        Assert.Contains("<option selected=\"selected\" value=\"" + id + "\">Hand</option>", b.Html);

        // A blank check-in time gives the incomplete-form warning and stores nothing.
        b.Post(("TextBox2", "10/06/2021"), ("txt_InTime", ""), ("txt_OutTime", "17:00"), ("Button1", "x"));
        Assert.Equal("กรุณากรอกข้อมูลให้ครบ", b.Text("lbwarn"));

        // 08:42 against 08:30 stores 12 late minutes, with both times on 10/06/2021.
        b.Post(("TextBox2", "10/06/2021"), ("txt_InTime", "08:42"), ("txt_OutTime", "17:00"), ("Button1", "x"));
        Assert.Equal("เพิ่มข้อมูลสำเร็จ", b.Text("lbwarn"));
        Assert.Equal(12, site.Scalar("select LATE_TIME from TBL_CHECK_IN where EMP_ID = @id and CHECK_IN = '2021-06-10 08:42:00' and CHECK_OUT = '2021-06-10 17:00:00'", ("@id", id)));

        // The form goes back to the first employee, and the next record is stored for the one shown.
        int shown = site.AddEmployee(1, "HAND0001", "First", "Shown");
        b.Get("ShowAddtime.aspx");
        b.PostBackEvent("DropDownList1", "", ("DropDownList1", id.ToString()));
        // After this save the list shows First again, and the next save, posted without choosing
        // again, is stored for id 1.
        b.Post(("TextBox2", "11/06/2021"), ("txt_InTime", "08:30"), ("txt_OutTime", "17:00"), ("Button1", "x"));
        Assert.Contains("<option selected=\"selected\" value=\"1\">First</option>", b.Html);
        b.Post(("TextBox2", "12/06/2021"), ("txt_InTime", "08:30"), ("txt_OutTime", "17:00"), ("Button1", "x"));
        Assert.Equal(shown, site.Scalar("select EMP_ID from TBL_CHECK_IN where CHECK_IN = '2021-06-12 08:30:00'"));
        // The 11/06 record went to HAND9202, the employee picked before that save.
        Assert.Contains("HAND9202", b.Get("WebForm3.aspx"));
    }

    [Fact]
    public void ImportExcelKeepsRowsOfKnownEmployees()
    {
        int id = site.AddEmployee(9201, "IMP9201", "Import", "Excel");
        var b = Open();
        // Rows are kept for this known employee, two of them, with late minutes worked out as for
        // a manual entry: 08:40 gives 10 and 08:20 gives 0.
        b.PostFile("FileUpload_Excel", "import.xls", File.ReadAllBytes(Path.Combine(Site.Root, "tests/data/import.xls")), ("BtUpload", "x"));
        Assert.Equal("เพิ่มข้อมูลสำเร็จ", b.Text("lbwarn"));
        Assert.Equal(2, site.Scalar("select count(*) from TBL_CHECK_IN where EMP_ID = @id", ("@id", id)));
        Assert.Equal(10, site.Scalar("select LATE_TIME from TBL_CHECK_IN where EMP_ID = @id and CHECK_IN = '2021-06-01 08:40:00' and CHECK_OUT = '2021-06-01 17:00:00'", ("@id", id)));
        Assert.Equal(0, site.Scalar("select LATE_TIME from TBL_CHECK_IN where EMP_ID = @id and CHECK_IN = '2021-06-02 08:20:00'", ("@id", id)));
        // Neither the staging table nor the uploaded file in App_Data is left behind.
        Assert.Equal(0, site.Scalar("select count(*) from TBL_IM_PORT"));
        Assert.Empty(Directory.GetFiles(Path.Combine(site.WebRoot, "App_Data"), "*.xls"));
    }

    [Fact]
    public void DownloadExample()
    {
        var b = Open();
        b.Post(("Button2", "x"));
        Assert.Equal("attachment; filename=example.xls", b.Response.Content.Headers.ContentDisposition.ToString());
        // The download is byte-for-byte the example.xls shipped in the site.
        Assert.Equal(File.ReadAllBytes(Path.Combine(Site.Root, "src/Excelfile/example.xls")), b.Response.Content.ReadAsByteArrayAsync().Result);
    }
}
