// Stand-in for the Unity engine (not available here): WWW — a real HTTP request made in the background with
// System.Net.Http (GET, or POST for a WWWForm); file:// URLs read the file. Error texts follow Unity's
// ("couldn't connect to host", "Could not resolve host: <host>", "<code> <reason>").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        readonly object gate = new object();
        byte[] body = new byte[0];
        string errorText;
        bool done;
        AssetBundle bundle;
        Texture2D textureValue;

        static int inFlight;

        /// <summary>Requests still waiting for their answer (the frame loop briefly waits for them).</summary>
        internal static int InFlight { get { return System.Threading.Volatile.Read(ref inFlight); } }

        public string url { get; private set; }

        public WWW(string url) { Begin(url, null, null); }

        public WWW(string url, WWWForm form) { Begin(url, form.data, form.headers); }

        void Begin(string address, byte[] postData, Dictionary<string, string> headers)
        {
            url = address;
            if (address.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) { ReadFile(address); return; }
            System.Threading.Interlocked.Increment(ref inFlight);
            Task.Run(async () =>
            {
                try { await Fetch(address, postData, headers); }
                finally { System.Threading.Interlocked.Decrement(ref inFlight); }
            });
        }

        void ReadFile(string address)
        {
            string path = Uri.UnescapeDataString(address.Substring("file://".Length));
            if (File.Exists(path)) Complete(File.ReadAllBytes(path), null);
            else Complete(new byte[0], "Couldn't open file " + path);
        }

        async Task Fetch(string address, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, address);
                string contentType = "application/x-www-form-urlencoded";
                if (headers != null)
                    foreach (KeyValuePair<string, string> h in headers)
                        if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
                        else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                using (HttpResponseMessage response = await client.SendAsync(request))
                {
                    byte[] data = await response.Content.ReadAsByteArrayAsync();
                    int code = (int)response.StatusCode;
                    Complete(data, code >= 400 ? code + " " + response.ReasonPhrase : null);
                }
            }
            catch (Exception e)
            {
                Complete(new byte[0], ErrorText(e, address));
            }
        }

        static string ErrorText(Exception e, string address)
        {
            for (Exception x = e; x != null; x = x.InnerException)
                if (x is SocketException se)
                {
                    if (se.SocketErrorCode == SocketError.ConnectionRefused) return "couldn't connect to host";
                    if (se.SocketErrorCode == SocketError.HostNotFound || se.SocketErrorCode == SocketError.NoData || se.SocketErrorCode == SocketError.TryAgain)
                        return "Could not resolve host: " + new Uri(address).Host;
                    return "couldn't connect to host";
                }
            if (e is TaskCanceledException) return "Operation timed out";
            return e.Message;
        }

        void Complete(byte[] data, string error)
        {
            lock (gate) { body = data; errorText = error; done = true; }
        }

        public bool isDone { get { lock (gate) return done; } }

        /// <summary>
        /// Unity reports the fraction actually downloaded; here progress stays at 0.5 until the
        /// request completes, then jumps to 1.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0.5f; } }

        public string error { get { lock (gate) return errorText; } }

        public byte[] bytes { get { lock (gate) return body; } }

        public string text
        {
            get
            {
                byte[] data = bytes;
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }

        /// <summary>
        /// The downloaded bytes are never decoded: this is always a new 2x2 texture named after the
        /// url, whereas Unity builds the texture from PNG or JPG data.
        /// </summary>
        public Texture2D texture { get { return textureValue ?? (textureValue = new Texture2D(2, 2) { name = url }); } }

        public AudioClip audioClip { get { return GetAudioClip(false, false); } }

        public AudioClip GetAudioClip(bool threeD) { return GetAudioClip(threeD, false); }

        // A 16-bit PCM WAV is decoded (its first channel); anything else gives the placeholder clip.
        public AudioClip GetAudioClip(bool threeD, bool stream)
        {
            byte[] data = bytes;
            if (data.Length < 44 || Encoding.ASCII.GetString(data, 0, 4) != "RIFF") return new AudioClip { name = url };
            float[] samples = Microphone.ReadWav(data, int.MaxValue);
            // Both threeD and stream are ignored, and the clip always has one channel, while Unity
            // keeps the channel count of the file.
            var clip = new AudioClip(samples.Length, 1, BitConverter.ToInt32(data, 24)) { name = url };
            clip.SetData(samples, 0);
            return clip;
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (!isDone || error != null) return null;
                return bundle ?? (bundle = AssetBundle.ForUrl(url));
            }
        }

        /// <summary>
        /// Unity's Dispose aborts a running download and frees its data; here it does nothing, so a
        /// running request still completes.
        /// </summary>
        public void Dispose() { }
    }
}
