/*
 * Writes a clip to disk as a 16-bit PCM WAV: a 44-byte RIFF header followed by every sample,
 * interleaved across channels.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// 把AudioClip存为16位PCM的WAV文件（文件名补上.wav）
/// </summary>
public static class AudioSave {

    public static bool Save(string filename, AudioClip clip) {
        if (!filename.ToLower().EndsWith(".wav")) {
            filename += ".wav";
        }
        Directory.CreateDirectory(Path.GetDirectoryName(filename));

        float[] samples = new float[clip.samples * clip.channels];
        clip.GetData(samples, 0);

        using (BinaryWriter writer = new BinaryWriter(File.Create(filename))) {
            // Two bytes per sample: one second of 44100 Hz stereo is 88200 samples, or 176400
            // bytes.
            int dataSize = samples.Length * 2;
            writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
            // The RIFF size counts everything after its first 8 bytes: 36 header bytes plus the
            // data.
            writer.Write(36 + dataSize);
            writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)clip.channels);
            writer.Write(clip.frequency);
            writer.Write(clip.frequency * clip.channels * 2);
            writer.Write((short)(clip.channels * 2));
            writer.Write((short)16);
            writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
            writer.Write(dataSize);
            foreach (float sample in samples) {
                // Clamped first so out-of-range floats don't wrap the short; 1.0 becomes 32767.
                writer.Write((short)(Mathf.Clamp(sample, -1f, 1f) * 32767));
            }
        }
        return true;
    }
}
