// Stand-in for the Unity engine (not available here): WWWForm — fields sent as
// application/x-www-form-urlencoded (UTF-8), or multipart/form-data once binary data is added.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        sealed class Field
        {
            public string name, fileName, mimeType;
            public string text;
            public byte[] data;
        }

        readonly List<Field> fields = new List<Field>();
        readonly string boundary = "----UnityFormBoundary" + System.Guid.NewGuid().ToString("N").Substring(0, 16);
        bool multipart;

        public void AddField(string fieldName, string value) { fields.Add(new Field { name = fieldName, text = value ?? "" }); }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            multipart = true;
            fields.Add(new Field { name = fieldName, data = contents ?? new byte[0], fileName = fileName ?? "file.dat", mimeType = mimeType ?? "application/octet-stream" });
        }

        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Content-Type", multipart ? "multipart/form-data; boundary=\"" + boundary + "\"" : "application/x-www-form-urlencoded" }
                };
            }
        }

        public byte[] data { get { return multipart ? Multipart() : UrlEncoded(); } }

        byte[] UrlEncoded()
        {
            var sb = new StringBuilder();
            foreach (Field f in fields)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(WebUtility.UrlEncode(f.name)).Append('=').Append(WebUtility.UrlEncode(f.text));
            }
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        byte[] Multipart()
        {
            var ms = new MemoryStream();
            void Write(string s) { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
            foreach (Field f in fields)
            {
                Write("--" + boundary + "\r\n");
                if (f.data == null)
                {
                    Write("Content-Type: text/plain; charset=\"utf-8\"\r\n");
                    Write("Content-disposition: form-data; name=\"" + f.name + "\"\r\n\r\n");
                    Write(f.text);
                }
                else
                {
                    Write("Content-Type: " + f.mimeType + "\r\n");
                    Write("Content-disposition: form-data; name=\"" + f.name + "\"; filename=\"" + f.fileName + "\"\r\n\r\n");
                    ms.Write(f.data, 0, f.data.Length);
                }
                Write("\r\n");
            }
            Write("--" + boundary + "--\r\n");
            return ms.ToArray();
        }
    }
}
