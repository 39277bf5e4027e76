using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX.DirectSound;
using Xunit;

// The tests share the working directory and the settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MBChorus.Tests
{
    /// <summary>
    /// WAV files written for the tests: 16-bit stereo PCM at 96 kHz, so a song plays in four seconds.
    /// </summary>
    static class Recordings
    {
        public const int BytesPerSecond = 384000;
        public const int DataBytes = 1536000;

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mbchorus-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Writes <folder>/<song>_<n>.wav, file n opening with silenceBytes[n] bytes of silence.
        /// </summary>
        public static string[] WriteSong(string folder, string song, int[] silenceBytes)
        {
            string[] files = new string[silenceBytes.Length];
            for (int n = 0; n < files.Length; n++) {
                files[n] = Path.Combine(folder, song + "_" + n + ".wav");
                WriteWav(files[n], "RIFF", 1, silenceBytes[n]);
            }
            return files;
        }

        /// <summary>
        /// Writes one file; with listBytes, a LIST chunk of that many bytes comes before the data.
        /// </summary>
        public static void WriteWav(string path, string riff, short formatTag, int silenceBytes, int dataBytes = DataBytes, int listBytes = 0)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(path))) {
                writer.Write(riff.ToCharArray());
                writer.Write(36 + (listBytes > 0 ? 8 + listBytes : 0) + dataBytes);
                writer.Write("WAVEfmt ".ToCharArray());
                writer.Write(16);
                writer.Write(formatTag);
                writer.Write((short)2);
                writer.Write(BytesPerSecond / 4);
                writer.Write(BytesPerSecond);
                writer.Write((short)4);
                writer.Write((short)16);
                if (listBytes > 0) {
                    writer.Write("LIST".ToCharArray());
                    writer.Write(listBytes);
                    writer.Write(new byte[listBytes]);
                }
                writer.Write("data".ToCharArray());
                writer.Write(dataBytes);
                writer.Write(new byte[silenceBytes]);
                for (int i = silenceBytes; i < dataBytes; i += 2) {
                    writer.Write((short)1000);
                }
            }
        }

        /// <summary>
        /// The player's DirectSound buffers, the last one being the track heard when nobody sings.
        /// </summary>
        public static SecondaryBuffer[] Buffers(LSound sound)
        {
            object player = typeof(LSound).GetField("IMSound", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sound);
            return (SecondaryBuffer[])typeof(IMSoundForm).GetField("mdsSBufs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(player);
        }

        public static int[] Volumes(SecondaryBuffer[] buffers)
        {
            return Array.ConvertAll(buffers, b => b.Volume);
        }

        /// <summary>
        /// Runs the message loop, and so LSound's timer, until done holds or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> done, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) {
                Application.DoEvents();
                Thread.Sleep(2);
            }
            return done();
        }
    }
}
