/*
 * Provides the harness the tests share. A fixture copies the site's source to a temporary folder,
 * starts it with start.sh on a free loopback port and waits for the login page. A Browser signs
 * in, keeps cookies and posts ASP.NET forms back with the fields the current page carries. Tests
 * reach the database only through Sql, which runs sqlite3 on the copy's file. The fixture must
 * exist before any Browser, since every request reads BaseUrl, and Dispose stops the server before
 * deleting the copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace EvreTix.Tests
{
    /// <summary>
    /// Starts the site as start.sh does, on a copy of src/ with a fresh database and a free port.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public readonly string Root, Db, BaseUrl;
        readonly Process server;

        public SiteFixture()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "EvreTix.sln"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            Root = Path.Combine(Path.GetTempPath(), "evretix-" + Guid.NewGuid().ToString("N"));
            Run("cp", "-r " + Path.Combine(repo, "src") + " " + Root);
            // Removing App_Data and the uploads folder from the copy means the site starts without
            // the repository's database or files; Db names where the database is expected to
            // appear.
            Run("rm", "-rf " + Path.Combine(Root, "App_Data") + " " + Path.Combine(Root, "UploadFiles", "iServer"));
            Db = Path.Combine(Root, "App_Data", "EvreTix.db");
            // Binding to port 0 lets the system pick a free port, which is read and then released
            // so the server can take it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseUrl = "http://127.0.0.1:" + port;
            var info = new ProcessStartInfo("bash", Path.Combine(repo, "start.sh") + " " + port) { UseShellExecute = false };
            info.EnvironmentVariables["SITE"] = Root;
            server = Process.Start(info);
            // Polls up to 240 times, half a second apart, so for about two minutes; connection
            // errors while the server is still starting are swallowed.
            for (int i = 0; i < 240; i++)
            {
                try { if (new Browser(this).Get("/User/Login.aspx").Contains("TxtUserName")) return; }
                catch (Exception) { }
                Thread.Sleep(500);
            }
            throw new Exception("the site did not start");
        }

        public static string Run(string file, string args)
        {
            var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading all output before waiting avoids a stall when the child process fills the
            // pipe.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        /// <summary>Runs SQL on the site's database, as a test's own setup or check.</summary>
        public string Sql(string sql) { return Run("sqlite3", Db + " \"" + sql.Replace("\"", "\\\"") + "\""); }

        /// <summary>A new member (password lily123) for a test that needs a shop of its own, signed in.</summary>
        public Browser NewMember(out int uid)
        {
            string name = "shop" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The insert and last_insert_rowid run in one sqlite3 call, so the returned rowid is
            // the new member's; the random eight-character suffix keeps repeated calls from
            // colliding on the name.
            uid = int.Parse(Sql("insert into ZL_User (UserName, UserPwd, salt, Email, GroupID) values ('" + name + "', 'b42669c97237ef087cc18c67afaac878', '', '', 1); select last_insert_rowid();"));
            return new Browser(this, name, "lily123");
        }

        public void Dispose()
        {
            // Stops the server with SIGTERM and waits up to ten seconds before removing the copy
            // it was serving.
            Run("kill", "-TERM " + server.Id);
            server.WaitForExit(10000);
            Run("rm", "-rf " + Root);
        }
    }

    /// <summary>
    /// xUnit builds one SiteFixture for all classes marked with this collection and disposes it
    /// after the last of them; tests in the collection do not run in parallel.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    /// <summary>
    /// A client that keeps cookies and posts a page back with its hidden fields.
    /// </summary>
    public class Browser
    {
        readonly SiteFixture site;
        readonly HttpClient http;
        public string Url, Html;

        public Browser(SiteFixture site, string user = null, string password = null, bool admin = false)
        {
            this.site = site;
            // The cookie container carries the session from login to later requests.
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(3) };
            if (user != null)
            {
                // The login page is fetched first so Post has its hidden fields and form action to
                // send back; ChkAdmin is ticked only for admin sign-ins.
                Get("/User/Login.aspx");
                var fields = new Dictionary<string, string> { { "TxtUserName", user }, { "TxtPassword", password }, { "BtnLogin", "登录" } };
                if (admin) fields["ChkAdmin"] = "on";
                Post(fields);
            }
        }

        public static Dictionary<string, string> Form(params string[] pairs)
        {
            var form = new Dictionary<string, string>();
            // Reads the pairs as a name followed by its value; a later duplicate name wins, and an
            // odd count throws on the missing value.
            for (int i = 0; i < pairs.Length; i += 2) form[pairs[i]] = pairs[i + 1];
            return form;
        }

        static string Attr(string tag, string name)
        {
            // Matches only a double-quoted attribute preceded by whitespace, and returns its
            // decoded value, or null when the attribute is absent.
            var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>Posts the form back as a click on the control of that name, or a change of its value.</summary>
        public string PostBack(string target, params string[] pairs)
        {
            var fields = Form(pairs);
            // Setting __EVENTTARGET makes the page raise the named control's postback event
            // instead of a button click.
            fields["__EVENTTARGET"] = target;
            return Post(fields);
        }

        HttpResponseMessage Send(HttpRequestMessage request)
        {
            var response = http.SendAsync(request).Result;
            // Url keeps the path of the final response, after any redirect, so the next Post
            // resolves its form action against the page actually shown.
            Url = response.RequestMessage.RequestUri.PathAndQuery;
            Html = response.Content.ReadAsStringAsync().Result;
            // Html is set before the throw, so the server's error page becomes the exception
            // message.
            if (response.StatusCode == HttpStatusCode.InternalServerError) throw new Exception(Html);
            return response;
        }

        public string Get(string path)
        {
            Send(new HttpRequestMessage(HttpMethod.Get, site.BaseUrl + path));
            return Html;
        }

        /// <summary>The page's hidden inputs and the given fields, posted to the form's own address.</summary>
        public string Post(Dictionary<string, string> fields, string fileField = null, string fileName = null, byte[] file = null)
        {
            var values = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input [^>]*>"))
            {
                string name = Attr(m.Value, "name"), type = Attr(m.Value, "type") ?? "text";
                // Submit buttons are left out so only a button named in fields counts as clicked;
                // unchecked boxes and radios are left out as a browser would leave them; a checked
                // box without a value sends "on".
                if (name == null || type == "submit" || type == "file" || ((type == "checkbox" || type == "radio") && !m.Value.Contains("checked"))) continue;
                values[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(Html, "<select [^>]*>.*?</select>", RegexOptions.Singleline))
            {
                // Takes the option marked selected, or else the first option, so an untouched list
                // posts its first value.
                var option = Regex.Match(m.Value, "<option selected=\"selected\"[^>]*>");
                if (!option.Success) option = Regex.Match(m.Value, "<option [^>]*>");
                if (option.Success) values[Attr(m.Value, "name")] = Attr(option.Value, "value");
            }
            foreach (Match m in Regex.Matches(Html, "<textarea [^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                values[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
            foreach (var f in fields)
            {
                // A null value removes a field the page carried, so the form is posted as if that
                // field were absent.
                if (f.Value == null) values.Remove(f.Key);
                else values[f.Key] = f.Value;
            }
            string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
            // The action is resolved against the current URL: with Url
            // /User/UserShop/AddFlowerPack.aspx?id=5 and action ./AddFlowerPack.aspx?id=5, it
            // posts to that same path; an empty action falls back to the current URL.
            var uri = new Uri(new Uri(site.BaseUrl + Url), action);
            HttpContent content = new FormUrlEncodedContent(values);
            // With a file, every field is resent as a multipart part alongside the file, instead
            // of as URL-encoded form content.
            if (file != null)
            {
                var multi = new MultipartFormDataContent();
                foreach (var v in values) multi.Add(new StringContent(v.Value), v.Key);
                multi.Add(new ByteArrayContent(file), fileField, fileName);
                content = multi;
            }
            Send(new HttpRequestMessage(HttpMethod.Post, uri) { Content = content });
            return Html;
        }
    }
}
