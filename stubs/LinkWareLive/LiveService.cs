// Stand-in for the LinkWare Live cloud API (a server that can't be had here), written from the program's callers
// (CloudSyncMgr, CloudSyncService, SwUpdater, SwUpdaterDialog, UrlMgr): plain HTTP on a loopback address, only the
// routes the program calls. Every answer is made from the one account given at its start and from its folder:
//   tos/<version>.txt                 the terms of service, one file a version
//   organizations/<org>/<project>/*   each organisation's projects, holding LinkIQ result files (JSON)
//   updates/sw-list.json              the software list; each package's Length is the size of its file
//   updates/url-list.json             the endpoint list
//   updates/<FileName>                the packages the software list names
// The account has one persona in each organisation. The login's own API key is not checked (the stand-in has none
// to compare it with); every other account route takes the persona's "lw-<id>" and remember token, and removing
// a terms acceptance takes the account's name and password.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LinkWareLive
{
    public class LiveService
    {
        readonly HttpListener m_listener = new HttpListener();
        readonly string m_folder;
        readonly string m_user;
        readonly string m_password;
        readonly string m_firstName;
        readonly string m_userId;
        readonly string m_userToken = NewToken();
        readonly Dictionary<string, string> m_personaTokens = new Dictionary<string, string>();
        readonly HashSet<int> m_accepted = new HashSet<int>();

        public string Address { get; private set; }

        public LiveService(string address, string folder, string user, string password, string firstName)
        {
            Uri uri = new Uri(address);
            IPAddress ip;
            if (!uri.IsLoopback && !(IPAddress.TryParse(uri.Host, out ip) && IPAddress.IsLoopback(ip)))
            {
                throw new ArgumentException("The stand-in listens on a loopback address only: " + address);
            }
            Address = uri.GetLeftPart(UriPartial.Authority) + "/";
            m_folder = Path.GetFullPath(folder);
            m_user = user;
            m_password = password;
            m_firstName = string.IsNullOrEmpty(firstName) ? user.Split('@')[0] : firstName;
            m_userId = Id("user/" + user.ToLowerInvariant());
        }

        public void Start()
        {
            m_listener.Prefixes.Add(Address);
            m_listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_listener.Close();
        }

        void Listen()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext c;
                try { c = m_listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(c));
            }
        }

        void Answer(HttpListenerContext c)
        {
            string method = c.Request.HttpMethod;
            string[] seg = c.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            string route = string.Join("/", seg);
            int status;
            try
            {
                if (method == "POST" && route == "v1/users/login")
                    status = Login(c);
                else if (method == "GET" && seg.Length == 5 && seg[0] == "v2" && seg[1] == "users" && seg[3] == "tos" && seg[4] == "unaccepted")
                    status = Unaccepted(c, seg[2]);
                else if (method == "GET" && seg.Length == 3 && seg[0] == "v1" && seg[1] == "tos")
                    status = Terms(c, seg[2]);
                else if (method == "POST" && seg.Length == 4 && seg[0] == "v1" && seg[1] == "users" && seg[3] == "acceptances")
                    status = Accept(c, seg[2]);
                else if (method == "DELETE" && seg.Length == 5 && seg[0] == "v1" && seg[1] == "users" && seg[3] == "acceptances")
                    status = RemoveAcceptance(c, seg[2], seg[4]);
                else if (method == "GET" && route == "v1/projects")
                    status = Projects(c);
                else if (method == "GET" && seg.Length == 4 && seg[0] == "v1" && seg[1] == "projects" && seg[3] == "results")
                    status = Results(c, seg[2]);
                else if (method == "GET" && seg.Length == 4 && seg[0] == "v1" && seg[1] == "results" && seg[3] == "file")
                    status = ResultFile(c, seg[2]);
                else if (method == "GET" && route == "v1/updates/sw-list")
                    status = SendJson(c, SwList());
                else if (method == "GET" && route == "v1/updates/url-list")
                    status = SendFile(c, Path.Combine(m_folder, "updates", "url-list.json"), "application/json");
                else if (method == "GET" && seg.Length == 3 && seg[0] == "v1" && seg[1] == "updates")
                    status = Package(c, seg[2]);
                else
                    status = Error(c, 404, "No such route");
            }
            catch (Exception e)
            {
                status = Error(c, 500, e.Message);
            }
            Console.WriteLine("{0} {1} -> {2}", method, c.Request.Url.PathAndQuery, status);
        }

        // --- the account ---

        int Login(HttpListenerContext c)
        {
            JObject body = JObject.Parse(new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd());
            if ((string)body["type"] != "basic")
                return Error(c, 400, "Unknown login type");
            string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String((string)body["value"] ?? "")).Split(new[] { ':' }, 2);
            if (pair.Length != 2 || !string.Equals(pair[0], m_user, StringComparison.OrdinalIgnoreCase) || pair[1] != m_password)
                return Error(c, 401, "Invalid user name or password");

            List<object> personas = new List<object>();
            foreach (string org in Organizations())
            {
                string orgName = Path.GetFileName(org);
                personas.Add(new
                {
                    id = PersonaId(orgName),
                    first_name = m_firstName,
                    last_name = "",
                    username = m_user,
                    status = "enabled",
                    remember_token = PersonaToken(PersonaId(orgName)),
                    organization = new { id = Id("org/" + orgName), name = orgName },
                });
            }
            int current = TermsVersions().DefaultIfEmpty(0).Max();
            bool accepted;
            lock (m_accepted) accepted = m_accepted.Contains(current);
            return SendJson(c, new
            {
                id = m_userId,
                remember_token = m_userToken,
                personas = personas,
                tos = new
                {
                    acceptance = accepted ? new { id = current, href = Address + "v1/users/" + m_userId + "/acceptances/" + current } : null,
                    current_version = current,
                    needs_update = current != 0 && !accepted,
                },
            });
        }

        int Unaccepted(HttpListenerContext c, string userId)
        {
            if (PersonaOrg(c) == null || userId != m_userId)
                return Error(c, 401, "Not signed in");
            List<object> items = new List<object>();
            foreach (int v in TermsVersions().OrderBy(v => v))
            {
                lock (m_accepted)
                    if (m_accepted.Contains(v))
                        continue;
                items.Add(new { id = v, type = "tos", client = new[] { c.Request.QueryString["client"] }, country_code = new string[0], href = Address + "v1/tos/" + v });
            }
            return SendJson(c, new { items = items });
        }

        int Terms(HttpListenerContext c, string version)
        {
            int v;
            if (!int.TryParse(version, out v) || !TermsVersions().Contains(v))
                return Error(c, 404, "No such terms");
            return SendFile(c, Path.Combine(m_folder, "tos", v + ".txt"), "text/plain; charset=utf-8");
        }

        int Accept(HttpListenerContext c, string userId)
        {
            if (PersonaOrg(c) == null || userId != m_userId)
                return Error(c, 401, "Not signed in");
            int v = (int)JObject.Parse(new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd())["version"];
            if (!TermsVersions().Contains(v))
                return Error(c, 400, "No such terms");
            lock (m_accepted) m_accepted.Add(v);
            return SendJson(c, new { version = v });
        }

        int RemoveAcceptance(HttpListenerContext c, string userId, string version)
        {
            string[] pair = Basic(c);
            if (pair == null || !string.Equals(pair[0], m_user, StringComparison.OrdinalIgnoreCase) || pair[1] != m_password || userId != m_userId)
                return Error(c, 401, "Invalid user name or password");
            int v;
            bool removed;
            lock (m_accepted) removed = int.TryParse(version, out v) && m_accepted.Remove(v);
            if (!removed)
                return Error(c, 404, "No such acceptance");
            c.Response.StatusCode = 204;
            c.Response.Close();
            return 204;
        }

        // --- projects and results of the signed-in persona's organisation ---

        int Projects(HttpListenerContext c)
        {
            string org = PersonaOrg(c);
            if (org == null)
                return Error(c, 401, "Not signed in");
            var items = Directory.GetDirectories(org).OrderBy(d => d, StringComparer.Ordinal)
                .Select(d => new { id = Id("project/" + Path.GetFileName(org) + "/" + Path.GetFileName(d)), name = Path.GetFileName(d), updated_at = Updated(d) })
                .OrderByDescending(p => p.updated_at);
            return SendJson(c, new { items = Page(c, items) });
        }

        int Results(HttpListenerContext c, string projectId)
        {
            string project = Project(c, projectId);
            if (project == null)
                return Error(c, 404, "No such project");
            var items = ResultFiles(project).Select(f => Summary(f)).Where(s => s != null).OrderByDescending(s => (DateTime)s["updated_at"]);
            return SendJson(c, new { items = Page(c, items) });
        }

        int ResultFile(HttpListenerContext c, string resultId)
        {
            string org = PersonaOrg(c);
            if (org == null)
                return Error(c, 401, "Not signed in");
            string file = Directory.GetDirectories(org).SelectMany(ResultFiles).FirstOrDefault(f => ResultId(f) == resultId);
            if (file == null)
                return Error(c, 404, "No such result");
            return SendFile(c, file, "application/octet-stream");
        }

        // A result's summary from the LinkIQ result file's own metadata; null for a file that is not one.
        JObject Summary(string file)
        {
            JObject result;
            try { result = JObject.Parse(File.ReadAllText(file)); }
            catch (Exception) { return null; }
            JToken meta = result["metadata"];
            if (meta == null)
                return null;
            // The service's status codes: 1 pass, 3 fail, 5 any other outcome.
            string status = (string)meta["status"];
            string code = string.Equals(status, "pass", StringComparison.OrdinalIgnoreCase) ? "1" :
                string.Equals(status, "fail", StringComparison.OrdinalIgnoreCase) ? "3" : "5";
            double? meters = (double?)result.SelectToken("result._variantValue.lengths.overall.rawData");
            JObject s = new JObject();
            s["id"] = s["tst_id"] = ResultId(file);
            s["name"] = (string)meta["testId"];
            if (meta["timestamp"] != null && meta["timestamp"].Type != JTokenType.Null)
                s["date"] = meta["timestamp"];
            s["status"] = code;
            s["length_m"] = meters ?? double.NaN;
            s["length_f"] = meters.HasValue ? meters.Value / 0.3048 : double.NaN;
            s["deleted"] = false;
            s["updated_at"] = File.GetLastWriteTimeUtc(file);
            return s;
        }

        // --- software updates ---

        JObject SwList()
        {
            JObject list = JObject.Parse(File.ReadAllText(Path.Combine(m_folder, "updates", "sw-list.json")));
            foreach (JToken p in list["SwPackages"] ?? new JArray())
            {
                string file = PackageFile(p);
                if (file != null && File.Exists(file))
                    p["Length"] = new FileInfo(file).Length;
            }
            return list;
        }

        int Package(HttpListenerContext c, string name)
        {
            JToken p = (SwList()["SwPackages"] ?? new JArray()).FirstOrDefault(t => string.Equals((string)t["Title"], name, StringComparison.OrdinalIgnoreCase));
            string file = p == null ? null : PackageFile(p);
            if (file == null || !File.Exists(file))
                return Error(c, 404, "No such package");
            return SendFile(c, file, "application/octet-stream");
        }

        string PackageFile(JToken package)
        {
            string name = (string)package["FileName"];
            return string.IsNullOrEmpty(name) ? null : Path.Combine(m_folder, "updates", Path.GetFileName(name));
        }

        // --- the folder ---

        IEnumerable<string> Organizations()
        {
            string dir = Path.Combine(m_folder, "organizations");
            return Directory.Exists(dir) ? Directory.GetDirectories(dir).OrderBy(d => d, StringComparer.Ordinal) : Enumerable.Empty<string>();
        }

        IEnumerable<int> TermsVersions()
        {
            string dir = Path.Combine(m_folder, "tos");
            List<int> versions = new List<int>();
            int v;
            foreach (string f in Directory.Exists(dir) ? Directory.GetFiles(dir, "*.txt") : new string[0])
                if (int.TryParse(Path.GetFileNameWithoutExtension(f), out v))
                    versions.Add(v);
            return versions;
        }

        static IEnumerable<string> ResultFiles(string project)
        {
            return Directory.GetFiles(project).OrderBy(f => f, StringComparer.Ordinal);
        }

        string ResultId(string file)
        {
            return Id("result/" + file.Substring(m_folder.Length));
        }

        string Project(HttpListenerContext c, string projectId)
        {
            string org = PersonaOrg(c);
            return org == null ? null : Directory.GetDirectories(org).FirstOrDefault(d => Id("project/" + Path.GetFileName(org) + "/" + Path.GetFileName(d)) == projectId);
        }

        static DateTime Updated(string project)
        {
            return ResultFiles(project).Select(File.GetLastWriteTimeUtc).DefaultIfEmpty(Directory.GetLastWriteTimeUtc(project)).Max();
        }

        // --- credentials ---

        string PersonaId(string orgName)
        {
            return Id("persona/" + m_user.ToLowerInvariant() + "/" + orgName);
        }

        string PersonaToken(string personaId)
        {
            lock (m_personaTokens)
            {
                string token;
                if (!m_personaTokens.TryGetValue(personaId, out token))
                    m_personaTokens[personaId] = token = NewToken();
                return token;
            }
        }

        // The organisation folder of the persona whose "lw-<id>" and remember token the request carries; null if none.
        string PersonaOrg(HttpListenerContext c)
        {
            string[] pair = Basic(c);
            if (pair == null || !pair[0].StartsWith("lw-"))
                return null;
            string token;
            lock (m_personaTokens)
                if (!m_personaTokens.TryGetValue(pair[0].Substring(3), out token) || token != pair[1])
                    return null;
            return Organizations().FirstOrDefault(o => PersonaId(Path.GetFileName(o)) == pair[0].Substring(3));
        }

        static string[] Basic(HttpListenerContext c)
        {
            string h = c.Request.Headers["Authorization"];
            if (h == null || !h.StartsWith("Basic "))
                return null;
            string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(h.Substring(6))).Split(new[] { ':' }, 2);
            return pair.Length == 2 ? pair : null;
        }

        static string Id(string text)
        {
            using (SHA1 sha = SHA1.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Take(8).Select(b => b.ToString("x2")));
        }

        static string NewToken()
        {
            byte[] b = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(b);
            return string.Concat(b.Select(x => x.ToString("x2")));
        }

        // --- answers ---

        static IEnumerable<T> Page<T>(HttpListenerContext c, IEnumerable<T> items)
        {
            int offset, limit;
            int.TryParse(c.Request.QueryString["offset"], out offset);
            if (!int.TryParse(c.Request.QueryString["limit"], out limit))
                limit = int.MaxValue;
            return items.Skip(offset).Take(limit).ToList();
        }

        static int Error(HttpListenerContext c, int status, string message)
        {
            return Send(c, status, "application/json", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { code = status, message = message })));
        }

        static int SendJson(HttpListenerContext c, object o)
        {
            return Send(c, 200, "application/json", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(o)));
        }

        static int SendFile(HttpListenerContext c, string file, string contentType)
        {
            if (!File.Exists(file))
                return Error(c, 404, "No such file");
            return Send(c, 200, contentType, File.ReadAllBytes(file));
        }

        static int Send(HttpListenerContext c, int status, string contentType, byte[] body)
        {
            c.Response.StatusCode = status;
            c.Response.ContentType = contentType;
            c.Response.ContentLength64 = body.Length;
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
            return status;
        }
    }
}
