// Test helpers: a copy of the site served by ../start.sh on free ports with a fresh database,
// and a browser-like client that posts Web Forms pages back with their hidden fields.
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

namespace EmployeeCheckIn.Tests;

public sealed class Site : IDisposable
{
    public static readonly string Root = FindRoot();
    public readonly string BaseUrl, ConnectionString, WebRoot;
    readonly string dir;
    readonly Process host;

    public Site()
    {
        dir = Path.Combine(Path.GetTempPath(), "eci-test-" + Guid.NewGuid().ToString("N"));
        WebRoot = Path.Combine(dir, "web");
        Directory.CreateDirectory(dir);
        Run("cp", "-r", Path.Combine(Root, "src"), WebRoot);
        int web = FreePort(), sql = FreePort(), fcgi = FreePort();
        string config = Path.Combine(WebRoot, "Web.config");
        File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1,1433", "127.0.0.1," + sql));
        var psi = new ProcessStartInfo("setsid", new[] { Path.Combine(Root, "start.sh") }) { RedirectStandardOutput = true, RedirectStandardError = true };
        psi.Environment["NO_BUILD"] = "1";
        psi.Environment["WEBROOT"] = WebRoot;
        psi.Environment["RUN_DIR"] = Path.Combine(dir, "run");
        psi.Environment["WEB_PORT"] = web.ToString();
        psi.Environment["SQL_PORT"] = sql.ToString();
        psi.Environment["FCGI_PORT"] = fcgi.ToString();
        host = Process.Start(psi);
        host.OutputDataReceived += (s, e) => { };
        host.ErrorDataReceived += (s, e) => { };
        host.BeginOutputReadLine();
        host.BeginErrorReadLine();
        BaseUrl = "http://127.0.0.1:" + web + "/";
        ConnectionString = "Data Source=127.0.0.1," + sql + ";Initial Catalog=DB_Personal;User ID=t;Password=t";
        var until = DateTime.Now.AddMinutes(4);
        while (true)
        {
            try
            {
                var r = new HttpClient { Timeout = TimeSpan.FromMinutes(2) }.GetAsync(BaseUrl + "Default.aspx").Result;
                if (r.StatusCode == HttpStatusCode.OK) break;
            }
            catch (Exception) { if (host.HasExited || DateTime.Now > until) throw; }
            Thread.Sleep(1000);
        }
    }

    public void Dispose()
    {
        try { Run("kill", "--", "-" + host.Id); host.WaitForExit(10000); } catch (Exception) { }
        try { Directory.Delete(dir, true); } catch (Exception) { }
    }

    static string FindRoot()
    {
        var d = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(d.FullName, "start.sh"))) d = d.Parent;
        return d.FullName;
    }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static void Run(string file, params string[] args) => Process.Start(file, args).WaitForExit();

    public Browser Browser() => new Browser(BaseUrl);

    public object Scalar(string sql, params (string, object)[] args) => Command(sql, args, cmd => cmd.ExecuteScalar());

    public int Execute(string sql, params (string, object)[] args) => Command(sql, args, cmd => cmd.ExecuteNonQuery());

    T Command<T>(string sql, (string, object)[] args, Func<SqlCommand, T> run)
    {
        using var conn = new SqlConnection(ConnectionString);
        conn.Open();
        using var cmd = new SqlCommand(sql, conn);
        foreach (var (n, v) in args) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
        return run(cmd);
    }

    /// <summary>Adds an employee with the given id and code and returns the id.</summary>
    public int AddEmployee(int id, string code, string first, string last)
    {
        Execute("insert into EMPLOYEE (EMP_ID, EMP_CODE, EMP_TITLE, EMP_FIRSTNAME, EMP_LASTNAME, EMP_POSITION_ID, EMP_PROVINCE_ID, EMP_STATUS_ID, EMP_PIC) values (@id, @code, 1, @f, @l, 1, 1, 1, '~/images/logo_dravolin.png')",
            ("@id", id), ("@code", code), ("@f", first), ("@l", last));
        return id;
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

/// <summary>A client with a session cookie that remembers the last page to post it back.</summary>
public sealed class Browser
{
    readonly HttpClient http;
    readonly CookieContainer cookies = new CookieContainer();
    public string Html { get; private set; } = "";
    public Uri Url { get; private set; }
    public HttpResponseMessage Response { get; private set; }

    public Browser(string baseUrl)
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = true }) { BaseAddress = new Uri(baseUrl), Timeout = TimeSpan.FromMinutes(3) };
    }

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    /// <summary>Drops the session cookie, as when the session has expired; the page stays to post back.</summary>
    public void EndSession() { foreach (Cookie c in cookies.GetAllCookies()) c.Expired = true; }

    /// <summary>Signs in as the seeded admin on Default.aspx.</summary>
    public Browser SignIn(string user = "admin", string pass = "admin1234")
    {
        Get("Default.aspx");
        Post(("txtUserName", user), ("txtPassWord", pass), ("btLogIn", "x"));
        return this;
    }

    /// <summary>Posts the current page back with its hidden inputs and the given fields.
    /// Field names are matched to the page's input names by their last segment.</summary>
    public string Post(params (string name, string value)[] fields) =>
        Send(new HttpRequestMessage(HttpMethod.Post, Action()) { Content = new FormUrlEncodedContent(Form(fields)) });

    /// <summary>Posts a multipart form, for file uploads.</summary>
    public string PostFile(string fileField, string fileName, byte[] data, params (string name, string value)[] fields)
    {
        var content = new MultipartFormDataContent();
        foreach (var kv in Form(fields)) content.Add(new StringContent(kv.Value), kv.Key);
        content.Add(new ByteArrayContent(data), FullName(fileField), fileName);
        return Send(new HttpRequestMessage(HttpMethod.Post, Action()) { Content = content });
    }

    /// <summary>The page's hidden inputs with the given fields set.</summary>
    Dictionary<string, string> Form((string name, string value)[] fields)
    {
        var form = HiddenInputs();
        foreach (var (name, value) in fields) form[FullName(name)] = value;
        return form;
    }

    Uri Action()
    {
        var action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value.Replace("&amp;", "&");
        return new Uri(Url, action == "" ? Url.AbsolutePath : action);
    }

    /// <summary>Triggers an AutoPostBack field or a LinkButton through __EVENTTARGET.</summary>
    public string PostBackEvent(string target, string argument = "", params (string name, string value)[] fields)
    {
        var all = fields.Append(("__EVENTTARGET", FullName(target))).Append(("__EVENTARGUMENT", argument)).ToArray();
        return Post(all);
    }

    public string FullName(string name)
    {
        if (name.StartsWith("__")) return name;
        var m = Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(name) + ")\"");
        return m.Success ? m.Groups[1].Value : name;
    }

    Dictionary<string, string> HiddenInputs()
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
        {
            var name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
            var value = Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value;
            form[name] = WebUtility.HtmlDecode(value);
        }
        return form;
    }

    string Send(HttpRequestMessage request)
    {
        Response = http.SendAsync(request).Result;
        Url = Response.RequestMessage.RequestUri;
        Html = Response.Content.ReadAsStringAsync().Result;
        return Html;
    }

    /// <summary>The name of the button with the given ID's last segment in the grid row that holds text.</summary>
    public string RowButton(string text, string id) =>
        Regex.Match(Html, Regex.Escape(text) + "(?:(?!</tr>).)*?name=\"([^\"]*\\$" + id + ")\"", RegexOptions.Singleline).Groups[1].Value;

    /// <summary>The value of an input by its ID's last segment.</summary>
    public string Value(string name)
    {
        var m = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(FullName(name)) + "\"[^>]*>");
        return WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
    }

    /// <summary>The inner text of the element with the given ID's last segment.</summary>
    public string Text(string id)
    {
        var m = Regex.Match(Html, "id=\"(?:[^\"]*_)?" + Regex.Escape(id) + "\"[^>]*>(.*?)</", RegexOptions.Singleline);
        return WebUtility.HtmlDecode(m.Groups[1].Value);
    }
}
