/*
 * Tests the admin pages by seeding rows straight into TBL_LOG_IN with AddAdmin, signing in through
 * the Browser and posting form fields. It then checks which warning labels the page renders and
 * reads columns back with Column. Every seeded password is the lower-case MD5 hex of pass1234, the
 * form the site signs in against. Each test keeps its own ADMIN_ID values and h3 user names, so
 * rows from other tests on the shared site collection stay out of its searches. List tests reach a
 * row's buttons with RowButton, keyed by the cell holding its user name.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace EmployeeCheckIn.Tests;

[Collection("site")]
public class AdminTests
{
    readonly Site site;
    public AdminTests(Site site) { this.site = site; }

    /// <summary>
    /// Lower-case hex of the MD5 of the UTF-8 bytes, the same text the site writes to
    /// USER_PASSWORD, as the create test checks for newbie123.
    /// </summary>
    static string Md5(string s) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant();

    /// <summary>Adds an admin whose password is pass1234, registered on the given day.</summary>
    void AddAdmin(int id, string user, string name, DateTime regis, int title = 1, int status = 2) =>
        site.Execute("insert into TBL_LOG_IN (ADMIN_ID, USER_NAME, USER_PASSWORD, ADMIN_TITLE, ADMIN_NAME, ADMIN_LASTNAME, ADMIN_PHONE, ADMIN_STATUS_ID, ADMIN_DATE_REGIS) values (@id, @u, @p, @t, @n, 'Tester', '0811111111', @s, @r)",
            ("@id", id), ("@u", user), ("@p", Md5("pass1234")), ("@t", title), ("@n", name), ("@s", status), ("@r", regis));

    Browser SignedIn(int id, string user)
    {
        // The admin gets the defaults title 1 and status 2, which the pages show as นาย and Admin;
        // title 3 with status 1 shows as นางสาว and Super Admin.
        AddAdmin(id, user, user + "Name", new DateTime(2020, 3, 5));
        return site.Browser().SignIn(user, "pass1234");
    }

    /// <summary>
    /// A control counts as shown when an element id ending in _ plus its name appears in the HTML;
    /// the check looks only for the id.
    /// </summary>
    static bool Shown(Browser b, string id) => b.Html.Contains("_" + id + "\"");

    /// <summary>
    /// Gives null when no row has that ADMIN_ID, which is how the delete test sees a row gone.
    /// </summary>
    string Column(string column, int id) => site.Scalar("select " + column + " from TBL_LOG_IN where ADMIN_ID = @id", ("@id", id))?.ToString();

    [Fact]
    public void IndexAdminShowsOwnProfile()
    {
        var anon = site.Browser();
        anon.Get("IndexAdmin.aspx");
        // A guest is sent to Default.aspx rather than shown a profile.
        Assert.EndsWith("/Default.aspx", anon.Url.AbsolutePath);

        var b = SignedIn(3001, "h3index");
        b.Get("IndexAdmin.aspx");
        Assert.Equal("h3index", b.Text("lbUserName"));
        Assert.Equal("นาย", b.Text("lbTitle"));
        Assert.Equal("h3indexName", b.Text("lbName"));
        Assert.Equal("0811111111", b.Text("lbPhone"));
        Assert.Equal("Admin", b.Text("lbStatus"));
    }

    [Fact]
    public void EditAdminSavesOwnAccountWithWarnings()
    {
        var b = SignedIn(3002, "h3edit");
        b.Get("EditAdmin.aspx");
        Assert.Equal("h3editName", b.Value("txtAdminName"));

        // Every field fails at once: admin is another account's user name, both names are empty
        // and the phone has letters. The row must keep its user name.
        b.Post(("txtUserName", "admin"), ("txtAdminName", ""), ("txtAdminLastName", ""), ("txtPhone", "abc"), ("btChangeName", "x"));
        Assert.True(Shown(b, "lbWarnHaveUser") && Shown(b, "lbWarnAdminName") && Shown(b, "lbWarnlsn") && Shown(b, "lbWarnPhone"));
        Assert.Equal("h3edit", Column("USER_NAME", 3002));
        // An empty user name shows Label1 in place of the duplicate-name warning.
        b.Post(("txtUserName", ""), ("btChangeName", "x"));
        Assert.True(Shown(b, "Label1"));
        Assert.False(Shown(b, "lbWarnHaveUser"));

        // Button4 discards the bad input and refills the boxes from the stored row.
        b.Post(("Button4", "x"));
        Assert.Equal("h3edit", b.Value("txtUserName"));
        Assert.Equal("0811111111", b.Value("txtPhone"));

        b.Post(("txtUserName", "h3edited"), ("txtAdminName", "Somchai"), ("txtAdminLastName", "Jaidee"), ("txtPhone", "0899999999"), ("btChangeName", "x"));
        Assert.Contains("แก้ไขข้อมูลเรียบร้อยแล้ว", b.Html);
        // UPDATE_BY takes the editor's new user name, since the admin edited their own account.
        Assert.Equal("h3edited|Somchai|Jaidee|0899999999|h3edited",
            string.Join("|", new[] { "USER_NAME", "ADMIN_NAME", "ADMIN_LASTNAME", "ADMIN_PHONE", "UPDATE_BY" }.Select(c => Column(c, 3002))));
    }

    [Fact]
    public void EditAdminChangesPasswordWithWarnings()
    {
        var b = SignedIn(3003, "h3pass");
        b.Get("EditAdmin.aspx");
        // Three failing tries come in turn: a wrong old password, a confirmation that differs, and
        // a new password too short, which stays in its box. Button2 then empties all three boxes,
        // and the hash is still that of pass1234.
        b.Post(("txtOldPass", "wrong"), ("txtNewpass", "newpass99"), ("txtComfirmPass", "newpass99"), ("btsumitChange", "x"));
        Assert.True(Shown(b, "lbWrnOldpass"));
        b.Post(("txtOldPass", "pass1234"), ("txtNewpass", "newpass99"), ("txtComfirmPass", "newpass98"), ("btsumitChange", "x"));
        Assert.True(Shown(b, "lbWrnNewpass"));
        b.Post(("txtOldPass", "pass1234"), ("txtNewpass", "short"), ("txtComfirmPass", "short"), ("btsumitChange", "x"));
        Assert.True(Shown(b, "lbWarnNum"));
        Assert.Equal("short", b.Value("txtNewpass"));
        b.Post(("txtOldPass", "pass1234"), ("txtNewpass", "short"), ("txtComfirmPass", "short"), ("Button2", "x"));
        Assert.Equal("", b.Value("txtOldPass") + b.Value("txtNewpass") + b.Value("txtComfirmPass"));
        Assert.Equal(Md5("pass1234"), Column("USER_PASSWORD", 3003));

        b.Post(("txtOldPass", "pass1234"), ("txtNewpass", "newpass99"), ("txtComfirmPass", "newpass99"), ("btsumitChange", "x"));
        Assert.Contains("แก้ไขรหัสผ่านเรียบร้อยแล้ว", b.Html);
        // The old password is refused with the sign-in page's message, and the new one signs in,
        // showing the user name in Label1.
        Assert.Contains("That username or password is incorrect", site.Browser().SignIn("h3pass", "pass1234").Html);
        Assert.Equal("h3pass", site.Browser().SignIn("h3pass", "newpass99").Text("Label1"));
    }

    [Fact]
    public void ListAdminListsAndSearchesWithWarnings()
    {
        var b = SignedIn(3004, "h3list");
        AddAdmin(3005, "h3lsta", "H3Alpha", new DateTime(2019, 3, 5, 10, 0, 0));
        AddAdmin(3006, "h3lstb", "H3Beta", new DateTime(2019, 6, 10));
        b.Get("ListAdmin.aspx");
        Assert.Contains("<td>h3lsta</td>", b.Html);
        Assert.Contains("<td>admin</td>", b.Html);

        // The term h3lst matches h3lsta and h3lstb but not this test's own h3list, so exactly two
        // h3 cells appear.
        b.Post(("txtNameAdmin", "h3lst"), ("txtStDate", ""), ("txtEnDate", ""), ("Button1", "x"));
        Assert.Equal(2, Regex.Matches(b.Html, "<td>h3").Count);
        // Dates are dd/MM/yyyy with Buddhist years: 2562 - 543 = 2019, so this range is 1 to 5
        // March 2019. h3lsta, registered at 10:00 on 5 March, is still inside, so the end day
        // counts whole.
        b.Post(("txtNameAdmin", ""), ("txtStDate", "01/03/2562"), ("txtEnDate", "05/03/2562"), ("Button1", "x"));
        Assert.Equal(new[] { "h3lsta" }, Regex.Matches(b.Html, "<td>(h3[^<]*)</td>").Select(m => m.Groups[1].Value));
        // Gregorian years are taken too. The whole of 2019 holds both admins, and H3B narrows the
        // list to the one named H3Beta.
        b.Post(("txtNameAdmin", "H3B"), ("txtStDate", "01/01/2019"), ("txtEnDate", "31/12/2019"), ("Button1", "x"));
        Assert.Equal(new[] { "h3lstb" }, Regex.Matches(b.Html, "<td>(h3[^<]*)</td>").Select(m => m.Groups[1].Value));

        // A start date without an end date gives lbWarn; an unmatched name gives lbNotFound alone.
        b.Post(("txtNameAdmin", ""), ("txtStDate", "01/01/2019"), ("txtEnDate", ""), ("Button1", "x"));
        Assert.True(Shown(b, "lbWarn"));
        b.Post(("txtNameAdmin", "nobody-h3"), ("txtStDate", ""), ("txtEnDate", ""), ("Button1", "x"));
        Assert.True(Shown(b, "lbNotFound"));
        Assert.False(Shown(b, "lbWarn"));

        // A day its month lacks falls back to 1/1/1111 instead of failing the page.
        b.Post(("txtNameAdmin", ""), ("txtStDate", "31/04/2562"), ("txtEnDate", "30/06/2562"), ("Button1", "x"));
        // With the start at 1/1/1111, the range runs to 30 June 2019 and takes in both the March
        // and the June 2019 admins.
        Assert.Equal(new[] { "h3lsta", "h3lstb" }, Regex.Matches(b.Html, "<td>(h3lst[^<]*)</td>").Select(m => m.Groups[1].Value));
    }

    [Fact]
    public void ListAdminExportsListedRowsToExcel()
    {
        var b = SignedIn(3007, "h3export");
        AddAdmin(3008, "h3expb", "H3Exp", new DateTime(2018, 1, 2));
        b.Get("ListAdmin.aspx");
        b.Post(("txtNameAdmin", "h3exp"), ("txtStDate", ""), ("txtEnDate", ""), ("Button3", "x"));
        // The export is an attachment named ListAdmin.xls holding only the searched rows, with no
        // delete buttons. Its dates are dd/MM/yyyy in Gregorian years, so 2 January 2018 shows as
        // 02/01/2018.
        Assert.Equal("attachment", b.Response.Content.Headers.ContentDisposition.DispositionType);
        Assert.Equal("ListAdmin.xls", b.Response.Content.Headers.ContentDisposition.FileName);
        Assert.Contains(">h3expb</td>", b.Html);
        Assert.Contains(">02/01/2018</td>", b.Html);
        Assert.DoesNotContain(">admin</td>", b.Html);
        Assert.DoesNotContain("btDelete", b.Html);
    }

    [Fact]
    public void ListAdminDeletesAnotherAdminButNotOneself()
    {
        var b = SignedIn(3009, "h3del");
        AddAdmin(3010, "h3gone", "H3Gone", DateTime.Today);
        b.Get("ListAdmin.aspx");
        // The delete button is taken from the row of h3del, the signed-in admin, so the delete is
        // refused and the row stays.
        b.Post((b.RowButton("<td>h3del</td>", "btDelete"), "x"));
        Assert.Contains("ไม่สามารถลบได้", b.Html);
        Assert.Equal("h3del", Column("USER_NAME", 3009));

        b.Get("ListAdmin.aspx");
        b.Post((b.RowButton("<td>h3gone</td>", "btDelete"), "x"));
        Assert.Contains("ลบข้อมูลเรียบร้อยแล้ว", b.Html);
        Assert.Null(Column("USER_NAME", 3010));
        Assert.DoesNotContain("<td>h3gone</td>", b.Get("ListAdmin.aspx"));

        // After the session has ended the list deletes nothing and goes to sign-in.
        AddAdmin(3016, "h3kept", "H3Kept", DateTime.Today);
        b.Get("ListAdmin.aspx");
        b.EndSession();
        b.Post((b.RowButton("<td>h3kept</td>", "btDelete"), "x"));
        Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);
        Assert.Equal("h3kept", Column("USER_NAME", 3016));
    }

    [Fact]
    public void ListAdminOpensAdminDetail()
    {
        var b = SignedIn(3011, "h3detail");
        AddAdmin(3012, "h3shown", "H3Shown", DateTime.Today, title: 3, status: 1);
        b.Get("ListAdmin.aspx");
        b.Post((b.RowButton("<td>h3shown</td>", "btDetail"), "x"));
        Assert.Equal("h3shown|นางสาว|H3Shown|Tester|0811111111|Super Admin",
            string.Join("|", new[] { "lbUserName", "lbTitle", "lbName", "lbLastname", "lbPhone", "lbStatus" }.Select(b.Text)));
        Assert.Contains("href=\"ListAdmin.aspx\"", b.Html);
    }

    [Fact]
    public void CreateAdminSavesNewAdminWithWarnings()
    {
        var b = SignedIn(3099, "h3create"); // the new admin takes MAX(ADMIN_ID) + 1
        b.Get("ListAdmin.aspx");
        // Button2 on the list opens the create form, whose status list offers Super Admin.
        b.Post(("Button2", "x"));
        Assert.Contains("Super Admin", b.Html);

        // Leaving every field empty raises the user, name, last name and phone warnings together.
        b.Post(("txtUserName", ""), ("txtPassWord", ""), ("txtConfirmPass", ""), ("txtFirstName", ""), ("txtLastname", ""), ("txtPhone", ""), ("btCreatAddminOK", "x"));
        Assert.True(Shown(b, "lbWarnAddmin") && Shown(b, "lbWarnName") && Shown(b, "lbWarnlsn") && Shown(b, "lbConPhone"));
        b.Post(("txtUserName", "admin"), ("txtPassWord", "abcdefgh"), ("txtConfirmPass", "abcdefgX"), ("txtFirstName", "A"), ("txtLastname", "B"), ("txtPhone", "08x"), ("btCreatAddminOK", "x"));
        Assert.True(Shown(b, "lbWarnUser") && Shown(b, "lbConfirmPass") && Shown(b, "lbConPhone"));
        // A three-letter password gives lbWarnNumPass and nothing is written, as the lookup for
        // h3newbie finds no row.
        b.Post(("txtUserName", "h3newbie"), ("txtPassWord", "abc"), ("txtConfirmPass", "abc"), ("txtFirstName", "A"), ("txtLastname", "B"), ("txtPhone", "0800000001"), ("btCreatAddminOK", "x"));
        Assert.True(Shown(b, "lbWarnNumPass"));
        Assert.Null(site.Scalar("select ADMIN_ID from TBL_LOG_IN where USER_NAME = 'h3newbie'"));

        // The radio list and drop-down values land as the integer 2 in ADMIN_TITLE and in
        // ADMIN_STATUS_ID.
        b.Post(("txtUserName", "H3Newbie"), ("txtPassWord", "newbie123"), ("txtConfirmPass", "newbie123"), ("rblTitleAdmin", "2"),
            ("txtFirstName", "Malee"), ("txtLastname", "Dee"), ("txtPhone", "0800000001"), ("ddlAdminStatus", "2"), ("btCreatAddminOK", "x"));
        Assert.Contains("สร้างผู้ดูแลเรียบร้อยแล้ว", b.Html);
        Assert.Equal(Md5("newbie123"), site.Scalar("select USER_PASSWORD from TBL_LOG_IN where USER_NAME = 'h3newbie'"));
        Assert.Equal(2, site.Scalar("select ADMIN_TITLE from TBL_LOG_IN where USER_NAME = 'h3newbie'"));
        Assert.Equal(2, site.Scalar("select ADMIN_STATUS_ID from TBL_LOG_IN where USER_NAME = 'h3newbie'"));
        Assert.Contains("<td>h3newbie</td>", b.Get("ListAdmin.aspx"));
        Assert.Equal("Malee", site.Browser().SignIn("h3newbie", "newbie123").Text("lbName"));

        // Another admin takes the same new ID first: the save fails instead of claiming success.
        b.Get("CreateAdmin.aspx");
        // hdf_AdminID holds the ID the form will give its new admin. Inserting another admin under
        // it first makes the page's own insert collide.
        AddAdmin(int.Parse(b.Value("hdf_AdminID")), "h3first", "H3First", DateTime.Today);
        b.Post(("txtUserName", "h3second"), ("txtPassWord", "second123"), ("txtConfirmPass", "second123"), ("txtFirstName", "Second"), ("txtLastname", "Dee"), ("txtPhone", "0800000002"), ("btCreatAddminOK", "x"));
        Assert.DoesNotContain("สร้างผู้ดูแลเรียบร้อยแล้ว", b.Html);
    }

    [Fact]
    public void UpdateAdminSavesAnotherAdminWithWarnings()
    {
        var b = SignedIn(3014, "h3editor");
        AddAdmin(3015, "h3target", "H3Target", new DateTime(2020, 3, 5), title: 2);
        b.Get("ListAdmin.aspx");
        b.Post((b.RowButton("<td>h3target</td>", "btEdit"), "x"));
        Assert.Equal("h3target", b.Value("txtUserName"));
        // Registered 5 March 2020, the date is shown with the Buddhist year 2020 + 543 = 2563.
        Assert.Equal("05/03/2563", b.Value("txtDateRegis"));
        // Either attribute order is accepted, since checked or selected may come before or after
        // value.
        Assert.Matches("checked=\"checked\"[^>]*value=\"2\"|value=\"2\"[^>]*checked=\"checked\"", b.Html);
        Assert.Matches("selected=\"selected\" value=\"2\"|value=\"2\" selected=\"selected\"", b.Html);

        b.Post(("txtUserName", "admin"), ("txtName", ""), ("txtLastname", ""), ("txtPhone", "abc"), ("btSumit", "x"));
        Assert.True(Shown(b, "lbWarnHaveUser") && Shown(b, "lbWarnNAme") && Shown(b, "lbWarnlsn") && Shown(b, "lbWarnPhone"));
        b.Post(("txtUserName", ""), ("btSumit", "x"));
        Assert.True(Shown(b, "lbWarnUser"));
        // Button1 throws the edits away and refills the form from the stored row.
        b.Post(("Button1", "x"));
        Assert.Equal("H3Target", b.Value("txtName"));

        b.Post(("txtUserName", "h3target"), ("txtName", "Changed"), ("txtLastname", "Last"), ("txtPhone", "0822222222"), ("rblTitleAdmin", "3"), ("ddlAdminStatus", "1"), ("btSumit", "x"));
        Assert.Contains("แก้ไขข้อมูลเรียบร้อยแล้ว", b.Html);
        // UPDATE_BY records the signed-in editor, not the edited admin.
        Assert.Equal("h3target|Changed|Last|0822222222|3|1|h3editor",
            string.Join("|", new[] { "USER_NAME", "ADMIN_NAME", "ADMIN_LASTNAME", "ADMIN_PHONE", "ADMIN_TITLE", "ADMIN_STATUS_ID", "UPDATE_BY" }.Select(c => Column(c, 3015))));

        // A stored name with capitals, shown lower-cased, is still the record's own name.
        AddAdmin(3017, "H3Caps", "H3Caps", new DateTime(2020, 3, 5));
        b.Get("ListAdmin.aspx");
        b.Post((b.RowButton("<td>H3Caps</td>", "btEdit"), "x"));
        // The user name is posted back exactly as the form shows it, and the save still goes
        // through, as the stored ADMIN_NAME shows.
        b.Post(("txtUserName", b.Value("txtUserName")), ("txtName", "Capped"), ("txtLastname", "Tester"), ("txtPhone", "0811111111"), ("rblTitleAdmin", "1"), ("ddlAdminStatus", "2"), ("btSumit", "x"));
        Assert.Equal("Capped", Column("ADMIN_NAME", 3017));
    }
}
