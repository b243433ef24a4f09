/*
 * Drives the attendance pages as the signed-in admin through the Browser helper against the shared
 * Site. Each test adds its own employee, mostly with check-in rows inserted straight into the
 * database. It then searches, reports, exports, edits or deletes through WebForm3.aspx and the
 * pages it leads to, and checks both the rendered grid and the stored rows. Late minutes count
 * from the configured start, 08:30 by default. The expected fines fit (late minutes − grace) ×
 * rate, using the TimeOfDay.aspx values of 5 and 10 by default. WorkingHoursAndFinesAreUsedLater
 * changes those shared settings and puts them back in a finally block.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace EmployeeCheckIn.Tests;

/// <summary>
/// Every class in the site collection shares one Site, so one web host and one database, and xUnit
/// runs them one at a time. Distinct ids such as 9501 keep each test's rows apart from the others'.
/// </summary>
[Collection("site")]
public class AttendanceTests
{
    readonly Site site;
    public AttendanceTests(Site site) { this.site = site; }

    /// <summary>
    /// The last name is always Test, which is why the expected grid rows show Test after the first
    /// name.
    /// </summary>
    int Employee(int id, string code, string first)
    {
        site.AddEmployee(id, code, first, "Test");
        return id;
    }

    /// <summary>
    /// The times are ISO text so the database parses them, and late minutes are stored as given
    /// rather than computed. A null check-out becomes NULL because Site.Command maps null
    /// parameters to DBNull.
    /// </summary>
    void AddCheckIn(int id, string checkIn, string checkOut, int late) =>
        site.Execute("insert into TBL_CHECK_IN (EMP_ID, CHECK_IN, CHECK_OUT, LATE_TIME) values (@id, @in, @out, @late)",
            ("@id", id), ("@in", checkIn), ("@out", checkOut), ("@late", late));

    /// <summary>
    /// Counts rows in the table itself, so a delete or insert is confirmed in the database and not
    /// only in the grid.
    /// </summary>
    int CheckIns(int id) => Convert.ToInt32(site.Scalar("select count(*) from TBL_CHECK_IN where EMP_ID = @id", ("@id", id)));

    /// <summary>
    /// Each call starts a fresh browser and session, signed in before the page is opened.
    /// </summary>
    Browser Admin(string page)
    {
        var b = site.Browser().SignIn();
        b.Get(page);
        return b;
    }

    /// <summary>
    /// Dates are typed as dd/MM/yyyy and an empty box means no filter. Button1 searches in the
    /// grid, while Button2, as these tests use it, opens ShowReport.aspx.
    /// </summary>
    static void Search(Browser b, string from, string to, string name, string button = "Button1") =>
        b.Post(("TextBox1", from), ("TextBox2", to), ("TextBox3", name), (button, "x"));

    /// <summary>
    /// Counts cells holding exactly the code, one per grid row. The closing tag must follow the
    /// code, so a longer code that merely starts with it is not counted.
    /// </summary>
    static int Rows(Browser b, string code) => Regex.Matches(b.Html, "<td>" + code + "</td>").Count;

    /// <summary>
    /// Drops whitespace between tags, so a whole row of cells can be matched as one string however
    /// the page indents it.
    /// </summary>
    static string Flat(Browser b) => Regex.Replace(b.Html, ">\\s+<", "><");

    [Fact]
    public void SearchByDatesNameOrNothing()
    {
        int id = Employee(9501, "SRCH9501", "Srch");
        AddCheckIn(id, "2019-03-05 08:40:00", "2019-03-05 17:00:00", 10);
        AddCheckIn(id, "2019-03-06 08:20:00", null, 0);

        // With no filter both seeded rows are listed.
        var b = Admin("WebForm3.aspx");
        Assert.Equal(2, Rows(b, "SRCH9501"));

        // A start date alone narrows the grid to that one day: only the 05/03 row is left.
        Search(b, "05/03/2019", "", "");
        Assert.Equal(1, Rows(b, "SRCH9501"));
        // A row shows the date, check-in and check-out as HH:mm, then the stored 10 late minutes.
        Assert.Contains("<td>05/03/2019</td><td>08:40</td><td>17:00</td><td>10</td>", Flat(b));
        Search(b, "05/03/2019", "06/03/2019", "");
        Assert.Equal(2, Rows(b, "SRCH9501"));
        // SRCH95 is only part of the code, yet both rows match.
        Search(b, "", "", "SRCH95");
        Assert.Equal(2, Rows(b, "SRCH9501"));
        // Dates and first name together leave the 06/03 row. Its missing check-out does not hide
        // it.
        Search(b, "06/03/2019", "06/03/2019", "Srch");
        Assert.Equal(1, Rows(b, "SRCH9501"));
        // Clearing every box lists everything again and leaves lb_warn empty, so the warning does
        // not linger from an earlier search.
        Search(b, "", "", "");
        Assert.Equal(2, Rows(b, "SRCH9501"));
        Assert.Equal("", b.Text("lb_warn"));

        // A search that finds nothing sets lb_warn and empties the grid.
        Search(b, "", "", "NOSUCH9501");
        Assert.Equal("ไม่พบข้อมูล", b.Text("lb_warn"));
        Assert.Equal(0, Rows(b, "SRCH9501"));
        Search(b, "05/03/2019", "", "SRCH9501");
        Assert.Equal("ไม่พบข้อมูล", b.Text("lb_warn"));
    }

    [Fact]
    public void LateAndFineReport()
    {
        int id = Employee(9502, "RPT9502", "Rpt");
        AddCheckIn(id, "2019-04-01 08:42:00", "2019-04-01 17:00:00", 12);
        AddCheckIn(id, "2019-04-02 08:30:00", "2019-04-02 17:00:00", 0);
        // Code, names, first and last check-in day, three counts, 12 late minutes and a fine of
        // 70. The fine fits (12 − 5) × 10 with the default grace and rate.
        const string row = "<td>RPT9502</td><td>Rpt</td><td>Test</td><td>01/04/2019</td><td>02/04/2019</td><td>1</td><td>1</td><td>2</td><td>12</td><td>70</td>";

        var b = Admin("WebForm3.aspx");
        Search(b, "", "", "RPT9502", "Button2");
        Assert.EndsWith("/ShowReport.aspx", b.Url.AbsolutePath);
        Assert.Contains(row, Flat(b));

        foreach (var (from, to) in new[] { ("", ""), ("01/04/2019", "02/04/2019") })
        {
            // Each pass reloads WebForm3.aspx because the previous search left the browser on
            // ShowReport.aspx.
            b.Get("WebForm3.aspx");
            Search(b, from, to, "", "Button2");
            Assert.Contains(row, Flat(b));
        }

        b.Get("WebForm3.aspx");
        Search(b, "", "", "RPT9502");
        // The btSum button in the grid row holding 08:42 opens the same report for that employee.
        b.Post((b.RowButton("08:42", "btSum"), "x"));
        Assert.EndsWith("/ShowReport.aspx", b.Url.AbsolutePath);
        Assert.Contains(row, Flat(b));

        // First and last days are compared as dates, across a new year.
        int y = Employee(9508, "RPT9508", "Year");
        AddCheckIn(y, "2018-12-28 08:30:00", "2018-12-28 17:00:00", 0);
        AddCheckIn(y, "2019-01-03 08:30:00", "2019-01-03 17:00:00", 0);
        // Both with no dates and with a December–January range, the first day is 28/12/2018 and
        // the last is 03/01/2019. Compared as dd/MM/yyyy text, 03/01/2019 would sort before
        // 28/12/2018.
        foreach (var (from, to) in new[] { ("", ""), ("01/12/2018", "31/01/2019") })
        {
            b.Get("WebForm3.aspx");
            Search(b, from, to, "RPT9508", "Button2");
            Assert.Contains("<td>RPT9508</td><td>Year</td><td>Test</td><td>28/12/2018</td><td>03/01/2019</td>", Flat(b));
        }
    }

    [Fact]
    public void ExportCheckInsAndReport()
    {
        int id = Employee(9503, "XLS9503", "Xls");
        AddCheckIn(id, "2019-04-08 08:45:00", "2019-04-08 17:00:00", 15);

        var b = Admin("WebForm3.aspx");
        Search(b, "", "", "XLS9503");
        // Button4 returns the grid as an attachment named ExportTime.xls. Its body is HTML table
        // markup, so Flat can match a row in it, and the export carries no edit buttons.
        b.Post(("Button4", "x"));
        Assert.Contains("ExportTime.xls", b.Response.Content.Headers.ContentDisposition.ToString());
        Assert.Contains("<td>XLS9503</td><td>Xls</td><td>Test</td><td>08/04/2019</td><td>08:45</td><td>17:00</td><td>15</td></tr>", Flat(b));
        Assert.DoesNotContain("btEdit", b.Html);

        b.Get("WebForm3.aspx");
        Search(b, "", "", "XLS9503", "Button2");
        // On the report page Button1 exports Report.xls, and its fine of 100 fits (15 − 5) × 10.
        b.Post(("Button1", "x"));
        Assert.Contains("Report.xls", b.Response.Content.Headers.ContentDisposition.ToString());
        Assert.Contains("<td>XLS9503</td>", b.Html);
        Assert.Contains("<td>100</td>", b.Html);

        // The report page posted back after the session has ended has no table to export.
        b.Get("WebForm3.aspx");
        Search(b, "", "", "XLS9503", "Button2");
        // EndSession expires the cookies but keeps the current HTML, so the next post carries the
        // report page's hidden fields without a session.
        b.EndSession();
        b.Post(("Button1", "x"));
        Assert.Equal(HttpStatusCode.OK, b.Response.StatusCode);
        Assert.Equal("ไม่พบข้อมูล", b.Text("lb_warn"));
    }

    [Fact]
    public void EditCheckInRecountsLateMinutes()
    {
        int id = Employee(9504, "EDT9504", "Edt");
        AddCheckIn(id, "2019-05-07 08:35:00", null, 5);

        var b = Admin("WebForm3.aspx");
        Search(b, "", "", "EDT9504");
        // btEdit only writes a script that opens EditTime.aspx in a popup, so the test loads that
        // page itself in the same session.
        b.Post((b.RowButton("EDT9504", "btEdit"), "x"));
        Assert.Contains("window.open('EditTime.aspx'", b.Html);

        b.Get("EditTime.aspx");
        Assert.Equal("07/05/2019", b.Value("TextBox2"));
        Assert.Equal("08:35", b.Value("TextBox3"));
        // 08:50 against the 08:30 start gives 20 late minutes, and the 17:30 check-out is stored
        // on the record's own date, 2019-05-07.
        b.Post(("TextBox3", "08:50"), ("TextBox4", "17:30"), ("Button1", "x"));
        Assert.Contains("แก้ใขข้อมูลเรียบร้อยแล้ว", b.Html);
        Assert.Equal(20, Convert.ToInt32(site.Scalar("select LATE_TIME from TBL_CHECK_IN where EMP_ID = @id", ("@id", id))));
        Assert.Equal(new DateTime(2019, 5, 7, 17, 30, 0), Convert.ToDateTime(site.Scalar("select CHECK_OUT from TBL_CHECK_IN where EMP_ID = @id", ("@id", id))));

        b.Get("WebForm3.aspx");
        Assert.Contains("<td>EDT9504</td><td>Edt</td><td>Test</td><td>07/05/2019</td><td>08:50</td><td>17:30</td><td>20</td>", Flat(b));
    }

    [Fact]
    public void DeleteCheckIn()
    {
        int id = Employee(9505, "DEL9505", "Del");
        AddCheckIn(id, "2019-06-03 08:31:00", null, 1);
        AddCheckIn(id, "2019-06-04 08:10:00", null, 0);

        var b = Admin("WebForm3.aspx");
        Search(b, "", "", "DEL9505");
        // RowButton picks the btDel of the row holding 08:31, leaving the 08:10 row: the rows go
        // from 2 to 1 both in the table and in the grid.
        b.Post((b.RowButton("08:31", "btDel"), "x"));
        Assert.Equal(1, CheckIns(id));
        Assert.Equal(1, Rows(b, "DEL9505"));
        Assert.DoesNotContain("08:31", b.Html);

        // A row stored with seconds goes by the minute the grid shows.
        AddCheckIn(id, "2019-06-05 08:33:25", null, 3);
        Search(b, "", "", "DEL9505");
        // Adding the 08:33:25 row makes 2 rows, and its delete brings the count back to 1, the
        // 08:10 row.
        b.Post((b.RowButton("08:33", "btDel"), "x"));
        Assert.Equal(1, CheckIns(id));

        // After the session has ended the grid deletes nothing.
        Search(b, "", "", "DEL9505");
        b.EndSession();
        // With the cookies gone the post ends on Default.aspx, and the 08:10 row is still stored.
        b.Post((b.RowButton("08:10", "btDel"), "x"));
        Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);
        Assert.Equal(1, CheckIns(id));
    }

    [Fact]
    public void CheckInAndOutOnCheckTime()
    {
        int id = Employee(9506, "CHK9506", "Chk");
        // TextBox_Go takes yyyy-MM-dd, which the database accepts. The last part of the test uses
        // dd/MM/yyyy to get a refusal.
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        var b = site.Browser();
        b.Get("Check_Time.aspx");
        // The start-of-work box shows today with the English month name, followed by the 08:30:00
        // start.
        Assert.Contains(DateTime.Now.ToString("dd MMMM yyyy", new System.Globalization.CultureInfo("en-US")) + " 08:30:00", b.Value("TextBox_startJob"));

        // An empty check-out makes this a check-in, and 08:42 gives 12 late minutes.
        b.Post(("TextBox_ID", id.ToString()), ("TextBox_Go", today + " 08:42"), ("TextBox_checkout", ""), ("Button_click", "x"));
        Assert.Equal(12, Convert.ToInt32(site.Scalar("select LATE_TIME from TBL_CHECK_IN where EMP_ID = @id", ("@id", id))));
        Assert.Equal(DateTime.Today.AddHours(8).AddMinutes(42), Convert.ToDateTime(site.Scalar("select CHECK_IN from TBL_CHECK_IN where EMP_ID = @id", ("@id", id))));

        // Posting again with a check-out fills CHECK_OUT. The final count of 1 shows this updates
        // the same row rather than adding one.
        b.Post(("TextBox_ID", id.ToString()), ("TextBox_Go", today + " 08:42"), ("TextBox_checkout", today + " 17:05"), ("Button_click", "x"));
        Assert.Equal(DateTime.Today.AddHours(17).AddMinutes(5), Convert.ToDateTime(site.Scalar("select CHECK_OUT from TBL_CHECK_IN where EMP_ID = @id", ("@id", id))));

        // A time the database refuses is an error, not a silent loss.
        string dmy = DateTime.Now.ToString("dd/MM/yyyy");
        b.Get("Check_Time.aspx");
        // A dd/MM/yyyy check-in, and then a dd/MM/yyyy check-out, each answer 500, and neither
        // adds a row.
        b.Post(("TextBox_ID", id.ToString()), ("TextBox_Go", dmy + " 08:42"), ("TextBox_checkout", ""), ("Button_click", "x"));
        Assert.Equal(HttpStatusCode.InternalServerError, b.Response.StatusCode);
        b.Get("Check_Time.aspx");
        b.Post(("TextBox_ID", id.ToString()), ("TextBox_Go", today + " 08:42"), ("TextBox_checkout", dmy + " 17:05"), ("Button_click", "x"));
        Assert.Equal(HttpStatusCode.InternalServerError, b.Response.StatusCode);
        Assert.Equal(1, CheckIns(id));
    }

    [Fact]
    public void WorkingHoursAndFinesAreUsedLater()
    {
        // A browser that has not signed in is sent to Default.aspx.
        var visitor = site.Browser();
        visitor.Get("TimeOfDay.aspx");
        Assert.EndsWith("/Default.aspx", visitor.Url.AbsolutePath);
        int id = Employee(9507, "TOD9507", "Tod");
        var b = Admin("TimeOfDay.aspx");
        try
        {
            Assert.Equal(("08:30:00", "5", "10"), (b.Value("txtStart"), b.Value("txtLate"), b.Value("txtMoney")));
            b.Post(("txtStart", "09:00:00"), ("txtLate", "3"), ("txtMoney", "20"), ("btSave", "x"));
            Assert.Equal("บันทึกข้อมูลเรียบร้อยแล้ว", b.Text("lbResult"));
            // lbDayEdit shows the day the settings were saved, which is today.
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), b.Text("lbDayEdit"));
            Assert.Equal("09:00:00", site.Scalar("select TIME_OF_START from TBL_TIMEOFDAY"));

            b.Get("Check_Time.aspx");
            // 09:12 against the new 09:00 start gives 12 late minutes, and the report's fine
            // becomes (12 − 3) × 20 = 180.
            b.Post(("TextBox_ID", id.ToString()), ("TextBox_Go", DateTime.Now.ToString("yyyy-MM-dd") + " 09:12"), ("Button_click", "x"));
            Assert.Equal(12, Convert.ToInt32(site.Scalar("select LATE_TIME from TBL_CHECK_IN where EMP_ID = @id", ("@id", id))));
            b.Get("WebForm3.aspx");
            Search(b, "", "", "TOD9507", "Button2");
            Assert.Contains("<td>12</td><td>180</td>", Flat(b));
        }
        finally
        {
            // TBL_TIMEOFDAY is shared by every test in the collection, and the others expect
            // 08:30, 5 and 10, so the defaults come back even when an assert fails.
            site.Execute("update TBL_TIMEOFDAY set TIME_OF_START = '08:30:00', TIME_OF_LATE = 5, LATE_MONEY = 10");
        }
    }
}
