/*
 * Registers, validates and displays employees through RegisterPage.aspx, ShowList_Empoyee.aspx and
 * ShowDataEmp.aspx as the signed-in admin. Saving tests take the expected new id from hdf_EmpID or
 * from MAX(EMP_ID), then check the EMPLOYEE table through Count or Scalar. The upload test also
 * inspects files under the copied site's Immages folder. Dates appear with Buddhist-era years, 543
 * above the stored year, so 2020-03-05 shows as 05/03/2563.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EmployeeCheckIn.Tests;

[Collection("site")]
public class EmployeeTests
{
    readonly Site site;
    public EmployeeTests(Site site) { this.site = site; }

    // A good RegisterPage form; With replaces fields by name. Registration takes MAX(EMP_ID)+1, so the
    // tests that save first add an employee with a high id of their own, above the other tests' ids.
    static readonly (string, string)[] Form = { ("rblPrefix", "2"), ("txtFirstName", "สมหญิง"), ("txtLastname", "ใจดี"), ("ddlPosition", "3"),
        ("txtStartdate", "05/03/2563"), ("txtBirthDate", "01/12/1990"), ("txtIdCard", "1234567890123"), ("txtAddress", "1 ถนนสุขุมวิท"),
        ("ddlProvince", "2"), ("txtPostId", "50200"), ("txtTel", "0812345678"), ("ddlStatus", "2"), ("btRegister", "x") };

    /// <summary>
    /// Drops every default whose name is passed and appends the given pairs. For example,
    /// With(("txtTel", "")) sends a valid form except for an empty phone.
    /// </summary>
    static (string, string)[] With(params (string name, string value)[] f) =>
        Form.Where(x => !f.Any(y => y.name == x.Item1)).Concat(f).ToArray();

    /// <summary>
    /// The id arrives as page text from hdf_EmpID, and a count of 0 means nothing was saved.
    /// </summary>
    int Count(string id) => Convert.ToInt32(site.Scalar("select count(*) from EMPLOYEE where EMP_ID = @id", ("@id", int.Parse(id))));

    /// <summary>
    /// Fills every column in table order, so each field ShowDataEmp.aspx shows can be checked.
    /// Title 3, position 2, province 3 and status 2 are what the asserts below expect.
    /// </summary>
    void AddFull(int id, string code) => site.Execute("insert into EMPLOYEE values (@id, @code, 3, 'มาลี', 'ศรีสุข', 2, '2020-03-05', '1990-12-01', '3100700123456', '9 ถนนมิตรภาพ', 3, 40000, '0898765432', 2, '~/images/logo_dravolin.png')",
        ("@id", id), ("@code", code));

    // Opens an employee from the list: the row's button fills Session["Showdata"] and goes to ShowDataEmp.
    static void Open(Browser b, string code)
    {
        b.Get("ShowList_Empoyee.aspx");
        // The code plus "<" anchors to the end of the cell text, so H4SHOW300 cannot match a
        // longer code that starts with it.
        b.Post((b.RowButton(code + "<", "btShow"), "x"));
        Assert.EndsWith("/ShowDataEmp.aspx", b.Url.AbsolutePath);
    }

    /// <summary>
    /// Finds the select whose id ends in _id, skips its unselected options, and returns the value
    /// of the first selected one, or "" when none is marked.
    /// </summary>
    static string Selected(Browser b, string id) =>
        Regex.Match(b.Html, "id=\"[^\"]*_" + id + "\"[^>]*>[^<]*(?:<option[^>]*>[^<]*</option>\\s*)*?<option selected=\"selected\" value=\"(\\d+)\"").Groups[1].Value;

    [Fact]
    public void RegisterSavesAndListsTheNewCode()
    {
        site.AddEmployee(4400100, "H4BASE100", "ฐาน", "หนึ่ง");
        var b = site.Browser().SignIn();
        b.Get("RegisterPage.aspx");
        // {0:000} only pads to at least three digits, so a max of 4400100 gives DRAVOLIN4400101.
        string code = string.Format("DRAVOLIN{0:000}", Convert.ToInt32(site.Scalar("select max(EMP_ID) from EMPLOYEE")) + 1);
        Assert.Equal(code, b.Value("txtEmp_code"));
        b.Post(Form);
        Assert.Contains("window.location='ShowList_Empoyee.aspx'", b.Html);
        Assert.Equal("สมหญิง", site.Scalar("select EMP_FIRSTNAME from EMPLOYEE where EMP_CODE = @c", ("@c", code)));
        b.Get("ShowList_Empoyee.aspx");
        Assert.Contains(code + "<", b.Html);

        b.Get("RegisterPage.aspx");
        // Button1 clears the form, so the typed first name is gone after the reload.
        b.Post(("txtFirstName", "ค้าง"), ("Button1", "x"));
        Assert.EndsWith("/RegisterPage.aspx", b.Url.AbsolutePath);
        Assert.Equal("", b.Value("txtFirstName"));
    }

    [Fact]
    public void RegisterWarningsSaveNothing()
    {
        var b = site.Browser().SignIn();
        b.Get("RegisterPage.aspx");
        string id = b.Value("hdf_EmpID");
        b.Post(With(("txtFirstName", ""), ("txtLastname", ""), ("txtTel", ""), ("txtPostId", ""), ("txtIdCard", "12ab"),
            ("txtStartdate", "2020-03-05"), ("txtBirthDate", "1/2")));
        Assert.Equal("*กรุณากรอกชื่อ", b.Text("lbWarnName"));
        Assert.Equal("*กรุณากรอกนามสกุล", b.Text("lbWarnLastname"));
        Assert.Equal("*กรุณากรอกเบอร์โทรศัพท์", b.Text("lbWarnPhone"));
        Assert.Equal("*กรุณากรอกรหัสไปรษณีย์", b.Text("lbWarnPost"));
        Assert.Equal("*กรุณากรอกข้อมูล เป็นตัวเลข", b.Text("lbWarnIDc"));
        Assert.Equal("*รูปแบบ วว/ดด/ปปปป", b.Text("lbStdate"));
        Assert.Equal("*รูปแบบ วว/ดด/ปปปป", b.Text("lbWarnBirth"));
        Assert.Equal(0, Count(id));

        // 31/02 is no real date, so a well-formed dd/MM/yyyy value still fails the birth date
        // check.
        b.Post(With(("txtBirthDate", "31/02/2533")));
        Assert.Equal("*รูปแบบ วว/ดด/ปปปป", b.Text("lbWarnBirth"));
        Assert.Equal(0, Count(id));
    }

    [Fact]
    public void RegisterUploadsPhotoAndRefusesOtherTypes()
    {
        site.AddEmployee(4400200, "H4BASE200", "ฐาน", "สอง");
        var b = site.Browser().SignIn();
        b.Get("RegisterPage.aspx");
        string code = b.Value("txtEmp_code");
        var png = File.ReadAllBytes(Path.Combine(site.WebRoot, "images", "btNext.png"));
        string first = b.Value("hdf_EmpID");
        b.PostFile("upfPicture", "h4photo.png", png, With(("txtFirstName", "มีรูป")));
        // A second employee's photo under the same file name keeps the first one's.
        b.Get("RegisterPage.aspx");
        b.PostFile("upfPicture", "h4photo.png", File.ReadAllBytes(Path.Combine(site.WebRoot, "images", "btBack.png")), With(("txtFirstName", "รูปชื่อซ้ำ")));
        // The first file's bytes are unchanged because the id prefix keeps the second employee's
        // photo apart.
        Assert.Equal(png, File.ReadAllBytes(Path.Combine(site.WebRoot, "Immages", first + "_h4photo.png")));
        Open(b, code);
        Assert.Matches("<img id=\"[^\"]*imEmp\" src=\"Immages/" + first + "_h4photo.png\"", b.Html);

        b.Get("RegisterPage.aspx");
        string id = b.Value("hdf_EmpID");
        b.PostFile("upfPicture", "h4photo.exe", png, With(("txtFirstName", "ผิดชนิด")));
        // The .exe is refused before anything is stored: no row and no file.
        Assert.Equal("ไม่รองรับไฟล์ชนิดนี้", b.Text("lbUpsucsess"));
        Assert.Equal(0, Count(id));
        Assert.Empty(Directory.GetFiles(Path.Combine(site.WebRoot, "Immages"), "*h4photo.exe"));

        // An empty file input, as a browser sends it (filename="").
        b.Get("RegisterPage.aspx");
        b.PostFile("upfPicture", "\"\"", new byte[0], With(("txtFirstName", "ไม่มีรูป")));
        // With no file the stored picture is the default path.
        Assert.Equal("~/images/logo_dravolin.png", site.Scalar("select EMP_PIC from EMPLOYEE where EMP_ID = @id", ("@id", int.Parse(id))));
    }

    [Fact]
    public void ListOpensEmployeeWithEveryField()
    {
        AddFull(4400300, "H4SHOW300");
        var b = site.Browser();
        b.Get("ShowList_Empoyee.aspx");
        // Without sign-in the list redirects to Default.aspx.
        Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);
        b.SignIn();
        Open(b, "H4SHOW300");
        Assert.Equal("H4SHOW300", b.Value("txtEMP_CODE"));
        Assert.Equal("4400300", b.Value("hdf1"));
        // The title radio list's third input is the checked one, with value 3, matching EMP_TITLE
        // 3.
        Assert.Matches("value=\"3\"[^>]*checked", Regex.Match(b.Html, "<input[^>]*rbltitle_2[^>]*>").Value);
        Assert.Equal("มาลี", b.Value("txtEMP_FIRSTNAME"));
        Assert.Equal("ศรีสุข", b.Value("txtEMP_LASTNAME"));
        Assert.Equal("2", Selected(b, "ddlposition2"));
        Assert.Equal("05/03/2563", b.Value("txtEMP_START_DATE"));
        Assert.Equal("01/12/2533", b.Value("txtEMP_BIRTH_DATE"));
        Assert.Equal("3100700123456", b.Value("txtEMP_ID_CARD"));
        Assert.Equal("9 ถนนมิตรภาพ", b.Text("txtEMP_ADDRESS").Trim());
        Assert.Equal("3", Selected(b, "ddlProvince"));
        Assert.Equal("40000", b.Value("txtEMP_POST_CODE"));
        Assert.Equal("0898765432", b.Value("txtEMP_PHONE"));
        Assert.Equal("2", Selected(b, "ddlStatus2"));
        // The stored ~/images path is rendered relative to the page.
        Assert.Matches("<img id=\"[^\"]*imEmp\" src=\"images/logo_dravolin.png\"", b.Html);
    }
}
