// Stand-in for the Unity engine (not available here): Microphone. There is a device only when the environment
// variable UNITY_MICROPHONE_WAV names a WAV file; recording then returns that file's samples (16-bit PCM) and
// lasts the requested length in game time.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Microphone
    {
        static float recordEnd = -1f;

        static string WavPath { get { return Environment.GetEnvironmentVariable("UNITY_MICROPHONE_WAV"); } }

        public static string[] devices
        {
            get { string p = WavPath; return !string.IsNullOrEmpty(p) && File.Exists(p) ? new[] { "WAV:" + Path.GetFileName(p) } : new string[0]; }
        }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            if (devices.Length == 0) { Debug.LogError("Microphone: no device"); return null; }
            var clip = new AudioClip(lengthSec * frequency, 1, frequency) { name = "Microphone" };
            clip.SetData(ReadWav(File.ReadAllBytes(WavPath), lengthSec * frequency), 0);
            recordEnd = Time.time + lengthSec;
            return clip;
        }

        public static void End(string deviceName) { recordEnd = -1f; }

        public static bool IsRecording(string deviceName) { return recordEnd >= 0f && Time.time < recordEnd; }

        // Mono samples of a 16-bit PCM WAV (first channel), at most max of them.
        internal static float[] ReadWav(byte[] b, int max)
        {
            int pos = 12, channels = 1;
            while (pos + 8 <= b.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(b, pos, 4);
                int size = BitConverter.ToInt32(b, pos + 4);
                if (id == "fmt ") channels = Math.Max(1, (int)BitConverter.ToInt16(b, pos + 10));
                if (id == "data")
                {
                    int count = Math.Min(max, Math.Min(size, b.Length - pos - 8) / (2 * channels));
                    var samples = new float[count];
                    for (int i = 0; i < count; i++) samples[i] = BitConverter.ToInt16(b, pos + 8 + i * 2 * channels) / 32768f;
                    return samples;
                }
                pos += 8 + size + (size & 1);
            }
            return new float[0];
        }
    }
}
