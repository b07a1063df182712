/*
 * Drives the Demo web site as a separate process for end-to-end tests. The constructor clears the
 * folders and config files the site writes, then Start runs start.sh with DEMO_PORT set and polls
 * Xml.aspx until it answers 200 or three minutes pass. Dispose sends SIGTERM through kill. Send
 * makes one request and returns the status, Location and body even for error statuses, and Post
 * copies the page's own __ fields before adding its own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BackEnd.Tests
{
    /// <summary>
    /// The Demo site started the README's way (start.sh) on a test port, with the data that the
    /// site writes while it runs cleared first.
    /// </summary>
    public class Site : IDisposable
    {
        public const string Url = "http://127.0.0.1:18080/";
        public static readonly string Root = FindRoot();
        public static readonly string WebRoot = Path.Combine(Root, "Demo", "src", "Demo");
        public static readonly string ClientFile = Path.Combine(WebRoot, "App_Data", "xml_data", "Client.xml");
        private Process process;

        public Site()
        {
            if (Directory.Exists(Path.Combine(WebRoot, "App_Data", "xml_data")))
                Directory.Delete(Path.Combine(WebRoot, "App_Data", "xml_data"), true);
            if (Directory.Exists(Path.Combine(WebRoot, "Entity")))
                Directory.Delete(Path.Combine(WebRoot, "Entity"), true);
            foreach (string name in new[] { "IdentityInfo", "TestInfo", "ConfigTestInfo" })
                File.Delete(Path.Combine(WebRoot, "Config", name + ".config"));
            Start();
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one directory at a time until start.sh is found. TrimEnd removes the trailing
            // slash, so GetDirectoryName moves up a level instead of returning the same folder.
            while (!File.Exists(Path.Combine(dir, "start.sh")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public void Start()
        {
            var info = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh")) { UseShellExecute = false };
            info.EnvironmentVariables["DEMO_PORT"] = "18080";
            process = Process.Start(info);
            DateTime end = DateTime.Now.AddMinutes(3);
            while (true)
            {
                try
                {
                    // A refused connection while the site is starting raises WebException, which
                    // only means try again; any status other than 200 also keeps the polling
                    // going.
                    if (Send("Xml.aspx").Status == HttpStatusCode.OK)
                        return;
                }
                catch (WebException)
                {
                }
                if (DateTime.Now > end)
                    throw new TimeoutException("the site did not start");
                Thread.Sleep(500);
            }
        }

        public void Stop()
        {
            // kill -TERM lets the site shut itself down, and the second wait gives it up to a
            // minute to exit.
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(60000);
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>What a request got back; the response itself is closed at once.</summary>
        public class Reply
        {
            public HttpStatusCode Status;
            public string Location;
            public string Body;
        }

        public static Reply Send(string path, string form = null, string referer = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url + path);
            // Redirects are not followed, so tests can check the status and Location themselves.
            request.AllowAutoRedirect = false;
            request.Timeout = 300000;
            request.ReadWriteTimeout = 300000;
            if (referer != null)
                request.Referer = referer;
            if (form != null)
            {
                byte[] body = Encoding.UTF8.GetBytes(form);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (Stream s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                // An error status arrives as a WebException that carries the response; unwrapping
                // it lets callers see 404 or 500 like any other reply. A failure with no response,
                // such as a refused connection, still throws.
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return new Reply { Status = response.StatusCode, Location = response.Headers["Location"], Body = reader.ReadToEnd() };
        }

        public static string Get(string path)
        {
            return Send(path).Body;
        }

        /// <summary>Posts the page back with its view state, as a browser does.</summary>
        public static Reply Post(string path, params string[] fields)
        {
            var form = new List<string>();
            // Copies each input written as name, id, value whose name starts with two underscores,
            // such as __VIEWSTATE, from a fresh GET, as a browser would post them back.
            foreach (Match m in Regex.Matches(Get(path), "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
                form.Add(m.Groups[1].Value + "=" + Uri.EscapeDataString(m.Groups[2].Value));
            foreach (string field in fields)
            {
                int eq = field.IndexOf('=');
                // Only the part after the first '=' is escaped, so "Name=a&b" is sent as
                // "Name=a%26b". A field with no '=' is sent whole, escaped, with no name.
                form.Add(field.Substring(0, eq + 1) + Uri.EscapeDataString(field.Substring(eq + 1)));
            }
            // The page's own URL is sent as the Referer, as a browser does after a form.
            return Send(path, string.Join("&", form), Url + path);
        }

        /// <summary>The Id of the client with these names in the site's XML file, or -1.</summary>
        public static int IdOf(string firstName, string lastName)
        {
            // The attributes must appear in exactly this order, each separated by one space, for
            // the Id to be found.
            Match m = Regex.Match(TestEnv.Read(ClientFile), "FirstName=\"" + firstName + "\" LastName=\"" + lastName + "\" Id=\"(\\d+)\"");
            return m.Success ? int.Parse(m.Groups[1].Value) : -1;
        }

        public static int WaitForId(string firstName, string lastName)
        {
            TestEnv.WaitFor(() => IdOf(firstName, lastName) >= 0);
            return IdOf(firstName, lastName);
        }
    }
}
