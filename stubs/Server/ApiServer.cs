// Server replacement (the company's web API cannot be had): a small HTTP server on 127.0.0.1 speaking the client's
// wire format — POST /v1/login/<method> or /v1/api/<method>, every form field name and value DES-encrypted, answer
// body = DES(JSON {"Result","Info","Message":{"Code","Message"}}) — and GET /files/<name> for the placeholder
// downloads it names in its URLs. The methods themselves are in Methods.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;

namespace Server
{
    public partial class ApiServer
    {
        // A 1x1 transparent PNG, served for every /files/*.png; any other file is its own path as text (a placeholder).
        static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

        readonly HttpListener listener = new HttpListener();
        Thread loop;

        public int Port { get; private set; }
        public string DataDir { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }
        // When true every change is written to <dataDir>/state.json (the console program sets it; tests keep memory only).
        public bool Persist { get; set; }

        public ApiServer(int port, string dataDir = null)
        {
            Port = port;
            DataDir = dataDir ?? Path.Combine(AppContext.BaseDirectory, "data");
            LoadSeeds();
            listener.Prefixes.Add(BaseUrl + "/");
        }

        public void Start()
        {
            if (Persist) LoadState();
            listener.Start();
            loop = new Thread(Listen) { IsBackground = true, Name = "ApiServer" };
            loop.Start();
        }

        public void Stop()
        {
            if (!listener.IsListening) return;
            listener.Stop();
            listener.Close();
            loop.Join(2000);
        }

        void Listen()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; } // stopped
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            try
            {
                string path = ctx.Request.Url.AbsolutePath;
                Match m = Regex.Match(path, "^/v1/(login|api)/([^/]+)$");
                if (ctx.Request.HttpMethod == "GET" && path.StartsWith("/files/"))
                    Write(ctx, 200, "application/octet-stream", path.EndsWith(".png") ? BlankPng : Recording(path) ?? Encoding.UTF8.GetBytes(path));
                else if (ctx.Request.HttpMethod == "POST" && m.Success)
                {
                    byte[] files;
                    Dictionary<string, string> fields = ReadForm(ctx.Request, out files);
                    string json = JsonConvert.SerializeObject(Call(m.Groups[2].Value, fields, files)).Replace("{base}", BaseUrl);
                    Write(ctx, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(Des.Encrypt(json)));
                }
                else
                    Write(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ApiServer: " + e);
                try { Write(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); } catch (Exception) { }
            }
        }

        static void Write(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        // The decrypted form fields (names compared without case); a raw multipart `file` part goes to `file`.
        static Dictionary<string, string> ReadForm(HttpListenerRequest req, out byte[] file)
        {
            file = null;
            var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var ms = new MemoryStream();
            req.InputStream.CopyTo(ms);
            byte[] body = ms.ToArray();
            string type = req.ContentType ?? "";
            if (type.StartsWith("multipart/form-data"))
            {
                string boundary = "--" + Regex.Match(type, "boundary=\"?([^\";]+)").Groups[1].Value;
                string text = Encoding.Latin1.GetString(body); // one char per byte, so binary parts survive
                foreach (string part in text.Split(boundary))
                {
                    int head = part.IndexOf("\r\n\r\n");
                    if (head < 0) continue;
                    string headers = part.Substring(0, head);
                    string content = part.Substring(head + 4);
                    if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);
                    string name = Regex.Match(headers, "name=\"([^\"]*)\"").Groups[1].Value;
                    if (headers.Contains("filename=") && name == "file")
                        file = Encoding.Latin1.GetBytes(content);
                    else
                        Add(fields, name, Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(content)));
                }
            }
            else
            {
                foreach (string pair in Encoding.UTF8.GetString(body).Split('&'))
                {
                    if (pair.Length == 0) continue;
                    int eq = pair.IndexOf('=');
                    string name = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                    Add(fields, name, eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1)));
                }
            }
            return fields;
        }

        static void Add(Dictionary<string, string> fields, string encName, string encValue)
        {
            string name = Des.Decrypt(encName), value = Des.Decrypt(encValue);
            string old;
            if (!fields.TryGetValue(name, out old) || !string.IsNullOrEmpty(value)) fields[name] = value;
        }

        // Seeds and state files in the data folder.
        T ReadJson<T>(string file) where T : new()
        {
            string p = Path.Combine(DataDir, file);
            return File.Exists(p) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(p, Encoding.UTF8)) : new T();
        }

        void LoadState() { state = ReadJson<State>("state.json"); }

        void SaveState()
        {
            if (Persist) File.WriteAllText(Path.Combine(DataDir, "state.json"), JsonConvert.SerializeObject(state, Formatting.Indented));
        }
    }
}
