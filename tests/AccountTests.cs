/*
 * Drives the account pages through a Browser from the shared site collection fixture: registering
 * with a ReturnUrl, signing in with right and wrong passwords, changing a password and opening
 * Help. Each test registers its own h7 user name, so accounts made by other tests on the same site
 * do not clash.
 */
using Xunit;

namespace EmployeeCheckIn.Tests;

[Collection("site")]
public class AccountTests
{
    readonly Site site;
    public AccountTests(Site site) { this.site = site; }

    /// <summary>Fills in Register.aspx (opened with the given query) for a new member and sends it.</summary>
    Browser Register(string user, string pass, string query = "")
    {
        var b = site.Browser();
        b.Get("Account/Register.aspx" + query);
        b.Post(("UserName", user), ("Password", pass), ("ConfirmPassword", pass), ("Email", user + "@example.com"),
            ("Question", "สีที่ชอบ"), ("Answer", "ฟ้า"), ("StepNextButtonButton", "x"));
        return b;
    }

    /// <summary>Signs in on Account/Login.aspx, coming from ChangePassword.aspx as a guest.</summary>
    Browser LogIn(string user, string pass)
    {
        var b = site.Browser();
        // A guest asking for ChangePassword.aspx is sent to the sign-in form, so the posted fields
        // land on Login.aspx, and a good sign-in returns to ChangePassword.aspx.
        b.Get("Account/ChangePassword.aspx");
        b.Post(("UserName", user), ("Password", pass), ("LoginButton", "x"));
        return b;
    }

    static bool SignedIn(Browser b)
    {
        b.Get("Account/ChangePassword.aspx");
        // A guest does not stay on ChangePassword.aspx, so remaining on that path is taken as
        // being signed in.
        return b.Url.AbsolutePath == "/Account/ChangePassword.aspx";
    }

    [Fact]
    public void RegisterSignsInAndReturns()
    {
        var b = Register("h7reg", "pass@123", "?ReturnUrl=%2fHelp.aspx");
        Assert.Equal("/Help.aspx", b.Url.AbsolutePath);
        Assert.True(SignedIn(b));

        // A ReturnUrl pointing at another host is not followed: the browser ends at the site root
        // instead of example.com.
        var root = Register("h7root", "pass@123", "?ReturnUrl=http%3a%2f%2fexample.com%2f");
        Assert.Contains(root.Url.AbsolutePath, new[] { "/", "/Default.aspx" });
        Assert.True(SignedIn(root));
    }

    [Fact]
    public void LoginAcceptsOnlyTheRightPassword()
    {
        Register("h7login", "pass@123");

        var b = LogIn("h7login", "wrong@123");
        Assert.Equal("/Account/Login.aspx", b.Url.AbsolutePath);
        Assert.Contains("ชื่อผู้ใช้หรือรหัสผ่านไม่ถูกต้อง", b.Html);
        // The sign-up link on the failed sign-in page carries the same ReturnUrl.
        Assert.Contains("href=\"Register.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx\"", b.Html);
        Assert.False(SignedIn(b));

        b = LogIn("h7login", "pass@123");
        Assert.Equal("/Account/ChangePassword.aspx", b.Url.AbsolutePath);
    }

    [Fact]
    public void ChangePasswordKeepsOnlyTheNewOne()
    {
        var b = Register("h7change", "pass@123", "?ReturnUrl=%2fAccount%2fChangePassword.aspx");
        Assert.Equal("/Account/ChangePassword.aspx", b.Url.AbsolutePath);
        b.Post(("CurrentPassword", "pass@123"), ("NewPassword", "newp@456"), ("ConfirmNewPassword", "newp@456"), ("ChangePasswordPushButton", "x"));
        Assert.Equal("/Account/ChangePasswordSuccess.aspx", b.Url.AbsolutePath);
        Assert.Contains("เปลี่ยนรหัสผ่านเรียบร้อยแล้ว", b.Html);

        // The old password no longer signs in, so the browser stays on Login.aspx.
        Assert.Equal("/Account/Login.aspx", LogIn("h7change", "pass@123").Url.AbsolutePath);
    }

    [Fact]
    public void HelpShows()
    {
        var b = site.Browser();
        b.Get("Help.aspx");
        Assert.Equal(System.Net.HttpStatusCode.OK, b.Response.StatusCode);
        Assert.Contains("<h2>ช่วยเหลือ</h2>", b.Html);
    }
}
