using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace Belrolio.Tests
{
    /// <summary>
    /// A fresh copy of the built site (its own database, Site.config pointing at a free port),
    /// started with the README's start script. The database is filled through the core first.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public static readonly string Repo = FindRepo();
        public readonly string SiteDir;
        public readonly int Port;
        public readonly string Url;
        private Process host;

        public SiteFixture()
        {
            SiteDir = Path.Combine(Path.GetTempPath(), "belrolio-site-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(Repo, "001_Belrolio", "src"), SiteDir);
            Port = FreePort();
            Url = "http://127.0.0.1:" + Port;
            string config = Path.Combine(SiteDir, "config", "Site.config");
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "<SiteUrl>[^<]*</SiteUrl>", "<SiteUrl>" + Url + "</SiteUrl>"));
            string web = Path.Combine(SiteDir, "web.config");
            File.WriteAllText(web, File.ReadAllText(web).Replace("127.0.0.1:8080", "127.0.0.1:" + Port));
            UseDatabase();
        }

        /// <summary>Points the core of this test process at a database file (created from the schema if absent).</summary>
        public static void UseDatabase(string file)
        {
            Common.DbHelperOle.connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
        }

        /// <summary>Points the core of this test process at this site's database again (another fixture may have moved it).</summary>
        public void UseDatabase()
        {
            UseDatabase(Path.Combine(SiteDir, "App_Data", "Belrolio.mdb"));
        }

        /// <summary>Starts the site; call after the test data is in.</summary>
        public void Start()
        {
            if (host != null) return;
            host = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(Repo, "start.sh") + "\" " + Port + " \"" + SiteDir + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            host.OutputDataReceived += delegate { };
            host.ErrorDataReceived += delegate { };
            host.BeginOutputReadLine();
            host.BeginErrorReadLine();
            // ready when Mono answers behind nginx (502 until its socket takes requests)
            using (HttpClient client = NewClient())
            {
                for (int i = 0; i < 600; i++)
                {
                    try
                    {
                        if (client.GetAsync("/index.aspx").Result.StatusCode != HttpStatusCode.BadGateway) return;
                    }
                    catch (AggregateException) { }
                    Thread.Sleep(100);
                }
            }
            throw new Exception("the site did not start");
        }

        public HttpClient NewClient(CookieContainer jar = null)
        {
            return new HttpClient(new HttpClientHandler { CookieContainer = jar ?? new CookieContainer(), AllowAutoRedirect = false })
            {
                BaseAddress = new Uri(Url), Timeout = TimeSpan.FromMinutes(3)
            };
        }

        /// <summary>The text of a response.</summary>
        public static string Text(HttpResponseMessage r)
        {
            return r.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The page's text, whatever its status.</summary>
        public string Get(HttpClient client, string path)
        {
            return Text(client.GetAsync(path).Result);
        }

        /// <summary>
        /// Posts a WebForms page back as a browser does: the hidden fields the page gave (__VIEWSTATE,
        /// __EVENTVALIDATION, ...) and then the given name/value pairs (a button's name and text, the inputs).
        /// </summary>
        public HttpResponseMessage PostBack(HttpClient client, string path, string html, params string[] nameValues)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
            {
                Match name = Regex.Match(input.Value, "name=\"([^\"]*)\"");
                Match value = Regex.Match(input.Value, "value=\"([^\"]*)\"");
                if (name.Success) fields[name.Groups[1].Value] = WebUtility.HtmlDecode(value.Groups[1].Value);
            }
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                fields[nameValues[i]] = nameValues[i + 1];
            }
            return client.PostAsync(path, new FormUrlEncodedContent(fields)).Result;
        }

        public void Dispose()
        {
            if (host != null && !host.HasExited)
            {
                Process.Start("kill", "-TERM " + host.Id).WaitForExit();
                host.WaitForExit(20000);
            }
            try { Directory.Delete(SiteDir, true); } catch (IOException) { }
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
            {
                if (!f.EndsWith(".mdb") && Path.GetFileName(f) != "index.html") File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            }
            foreach (string d in Directory.GetDirectories(from))
            {
                if (Path.GetFileName(d) != "obj" && !Regex.IsMatch(Path.GetFileName(d), "^[0-9]+$")) Copy(d, Path.Combine(to, Path.GetFileName(d)));
            }
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static string FindRepo()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "Belrolio.slnx"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
            return d;
        }
    }
}
