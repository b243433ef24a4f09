/*
 * Checks Default.aspx as the entry page. It covers admin sign-in with its wrong-password and
 * cancel paths, a card read that checks an employee in and a second box that checks them out, and
 * the employee sign-in box with its toastr messages. It also covers the grid button that opens
 * WebForm3.aspx for one employee. The card test reads its record back from the shared database and
 * removes it through the admin grid.
 */
using Xunit;

namespace EmployeeCheckIn.Tests;

[Collection("site")]
public class DefaultTests
{
    readonly Site site;
    public DefaultTests(Site site) { this.site = site; }

    [Fact]
    public void AdminSignInGoesToMenuAndWrongPasswordIsRefused()
    {
        var b = site.Browser();
        b.SignIn();
        Assert.Contains("เมนูผู้ดูแล", b.Html);
        Assert.Equal("admin", b.Text("Label1"));
        Assert.Equal("Super Admin", b.Text("lbStatus"));

        // SignIn reloads Default.aspx first, so the wrong password is tried from a fresh form.
        b.SignIn("admin", "wrong-password");
        Assert.Contains("That username or password is incorrect", b.Html);

        // btcancel empties both boxes instead of signing in.
        b.Post(("txtUserName", "admin"), ("txtPassWord", "x"), ("btcancel", "x"));
        Assert.Equal("", b.Value("txtUserName"));
        Assert.Equal("", b.Value("txtPassWord"));
    }

    [Fact]
    public void CardCheckInThenCheckOutThenDelete()
    {
        int id = site.AddEmployee(9101, "CARD9101", "Card", "Reader");
        var b = site.Browser();
        b.Get("Default.aspx");
        // The card read goes in as an AutoPostBack of TextBox1, and the check-in is stored under
        // the id before the semicolon.
        b.PostBackEvent("TextBox1", "", ("TextBox1", id + ";0001234"));
        Assert.Equal("簽到完成", b.Value("TextBox2"));
        Assert.StartsWith("Card Reader", b.Value("TextBox3"));

        var checkIn = Convert.ToDateTime(site.Scalar("select CHECK_IN from TBL_CHECK_IN where EMP_ID = @id", ("@id", id)));
        int late = Convert.ToInt32(site.Scalar("select LATE_TIME from TBL_CHECK_IN where EMP_ID = @id", ("@id", id)));
        // Late minutes follow the real clock: whole minutes after 08:30, floored, and 0 for an
        // earlier arrival. A check-in at 08:42:59 gives 12.
        Assert.Equal(Math.Max(0, (int)Math.Floor((checkIn - checkIn.Date.AddHours(8.5)).TotalMinutes)), late);
        Assert.Contains(checkIn.ToString("HH:mm:ss"), b.Value("TextBox3"));
        Assert.Equal(DBNull.Value, site.Scalar("select CHECK_OUT from TBL_CHECK_IN where EMP_ID = @id", ("@id", id)));

        // TextBox4 with the bare id fills CHECK_OUT on the same row, which until now was NULL.
        b.PostBackEvent("TextBox4", "", ("TextBox4", id.ToString()));
        Assert.Equal("簽退完成", b.Value("TextBox2"));
        var checkOut = Convert.ToDateTime(site.Scalar("select CHECK_OUT from TBL_CHECK_IN where EMP_ID = @id", ("@id", id)));
        Assert.True(checkOut >= checkIn);
        Assert.Contains(checkOut.ToString("HH:mm:ss"), b.Value("TextBox3"));

        var admin = site.Browser().SignIn();
        admin.Get("WebForm3.aspx");
        admin.Post(("TextBox1", ""), ("TextBox2", ""), ("TextBox3", "CARD9101"), ("Button1", "x"));
        // Deleting through the admin grid leaves no row for this employee.
        admin.Post((admin.RowButton("CARD9101", "btDel"), "x"));
        Assert.Equal(0, site.Scalar("select count(*) from TBL_CHECK_IN where EMP_ID = @id", ("@id", id)));
    }

    [Fact]
    public void EmployeeSignInToasts()
    {
        var b = site.Browser();
        b.Get("Default.aspx");
        b.Post(("TextBox5", ""), ("TextBox6", ""), ("Button1", "x"));
        Assert.Contains("toastr.warning('工號或密碼都不允許空白')", b.Html);

        b.Post(("TextBox5", "admin"), ("TextBox6", "bad"), ("Button1", "x"));
        Assert.Contains("toastr.warning('登入失敗')", b.Html);

        b.Post(("TextBox5", "admin"), ("TextBox6", "admin1234"), ("Button1", "x"));
        Assert.Contains("登入成功,歡迎使用(ผู้ดูแล)", b.Html);
        // After a successful sign-in the employee sign-in boxes are no longer on the page.
        Assert.DoesNotContain("TextBox5", b.Html);
    }

    [Fact]
    public void EmployeeGridOpensAttendanceForThatEmployee()
    {
        site.AddEmployee(9102, "GRID9102", "Grid", "Row");
        var b = site.Browser();
        b.Get("Default.aspx");
        b.Post(("TextBox5", "admin"), ("TextBox6", "admin1234"), ("Button1", "x"));
        // btAddIn in the employee's row opens WebForm3.aspx with the code already in the name box.
        b.Post((b.RowButton("GRID9102", "btAddIn"), "x"));
        Assert.EndsWith("/WebForm3.aspx", b.Url.AbsolutePath);
        Assert.Equal("GRID9102", b.Value("TextBox3"));
    }
}
