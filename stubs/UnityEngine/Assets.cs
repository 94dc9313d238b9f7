// Stand-in for the Unity engine (not available here): asset types — TextAsset, AudioClip (placeholder: 1 s of
// silence unless made from data), Texture/Texture2D (blank), Sprite, Material.
using System;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() : this(new byte[0]) { }

        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }

        internal TextAsset(byte[] data) { this.data = data; }

        public string text { get { return Encoding.UTF8.GetString(data); } }

        public byte[] bytes { get { return data; } }

        public override string ToString() { return text; }
    }

    public sealed class AudioClip : Object
    {
        float[] data;

        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 11025;
        public int samples { get { return data.Length / channels; } }
        public float length { get { return (float)samples / frequency; } }

        /// <summary>A placeholder clip: one second of silence.</summary>
        public AudioClip() : this(11025, 1, 11025) { }

        internal AudioClip(int lengthSamples, int channels, int frequency)
        {
            this.channels = Math.Max(1, channels);
            this.frequency = Math.Max(1, frequency);
            data = new float[Math.Max(0, lengthSamples) * this.channels];
        }

        public bool GetData(float[] target, int offsetSamples)
        {
            int start = offsetSamples * channels;
            Array.Copy(data, start, target, 0, Math.Max(0, Math.Min(target.Length, data.Length - start)));
            return true;
        }

        public bool SetData(float[] source, int offsetSamples)
        {
            int start = offsetSamples * channels;
            Array.Copy(source, 0, data, start, Math.Max(0, Math.Min(source.Length, data.Length - start)));
            return true;
        }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 2;
        public virtual int height { get; set; } = 2;
    }

    public sealed class Texture2D : Texture
    {
        // 1x1 white PNG, what EncodeToPNG returns (nothing is rendered here).
        static readonly byte[] blankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");

        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }

        /// <summary>
        /// Nothing is copied here, unlike Unity, which reads pixels from the screen into the
        /// texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        /// <summary>
        /// The same image comes back whatever the size or pixels, unlike Unity, which encodes the
        /// texture's own contents.
        /// </summary>
        public byte[] EncodeToPNG() { return (byte[])blankPng.Clone(); }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// The rect and pivot are dropped here, while Unity's sprite keeps them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }
}
