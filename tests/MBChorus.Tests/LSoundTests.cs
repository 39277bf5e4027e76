/*
 * Checks LSound against WAV files written by Recordings: how leading silence sets each buffer's
 * offset and TailPos, which headers are refused, and what volumes and pans SingerUpdate gives. One
 * PlayerFixture player is shared by every test in the class, so a Seek or Apart setting made by
 * one test stays on the player for the next. The tests read the player's DirectSound buffers by
 * reflection and compare their Volume, Pan and play cursor.
 */
using System;
using System.IO;
using Microsoft.DirectX.DirectSound;
using Xunit;

namespace MBChorus.Tests
{
    /// <summary>
    /// Loads IDOL_0 to IDOL_9 from a fresh temporary folder once for the whole class, and deletes
    /// that folder afterwards.
    /// </summary>
    public class PlayerFixture : IDisposable
    {
        // File 0 starts 32,000 bytes later than the earliest file, file 1.
        public static readonly int[] Silences = { 40000, 8000, 16000, 24000, 12000, 20000, 28000, 32000, 36000, 44000 };

        public string Folder = Recordings.NewFolder();
        public LSound Sound;

        public PlayerFixture()
        {
            Sound = new LSound(Recordings.WriteSong(Folder, "IDOL", Silences));
        }

        public void Dispose()
        {
            Sound.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    public class LSoundTests : IClassFixture<PlayerFixture>
    {
        string Folder;
        LSound Sound;
        SecondaryBuffer[] Buffers;

        public LSoundTests(PlayerFixture fixture)
        {
            Folder = fixture.Folder;
            Sound = fixture.Sound;
            Buffers = Recordings.Buffers(Sound);
        }

        [Fact]
        public void LoadAlignsLeadingSilenceAndSeekMovesEveryBuffer()
        {
            // Expected 1536000 - 32000 - 32768 = 1471232: the data length, less file 0's lead over
            // file 1, less 32768 more.
            Assert.Equal(Recordings.DataBytes - 32000 - 32768, Sound.TailPos);

            Sound.Seek(100000);
            Assert.Equal(100000, Sound.GetCurrentPosition());
            for (int i = 0; i < Buffers.Length; i++) {
                int play, write;
                Buffers[i].GetCurrentPosition(out play, out write);
                // Each buffer sits ahead by its own silence less the earliest one, 8000; for file
                // 9 that is 100000 + 44000 - 8000 = 136000.
                Assert.Equal(100000 + PlayerFixture.Silences[i] - 8000, play);
            }

            // Recordings shorter than 1 MB, a 26-byte chunk before their data and a clipped last
            // sample in the first, load and align too.
            string[] shortFiles = { Path.Combine(Folder, "short_0.wav"), Path.Combine(Folder, "short_1.wav") };
            Recordings.WriteWav(shortFiles[0], "RIFF", 1, 16000, 200000, 26);
            Recordings.WriteWav(shortFiles[1], "RIFF", 1, 8000, 200000, 26);
            byte[] clipped = File.ReadAllBytes(shortFiles[0]);
            // Sets the last 16-bit sample, stored little-endian, to 0x8000, the lowest value it
            // can hold.
            clipped[clipped.Length - 2] = 0;
            clipped[clipped.Length - 1] = 0x80;
            File.WriteAllBytes(shortFiles[0], clipped);
            using (LSound shortSound = new LSound(shortFiles)) {
                // The same rule with file 0 leading by 16000 - 8000 = 8000: 200000 - 8000 - 32768
                // = 159232.
                Assert.Equal(200000 - 8000 - 32768, shortSound.TailPos);
            }
        }

        [Fact]
        public void FileThatIsNotRiffWaveOrNotPcmIsRefused()
        {
            string junk = Path.Combine(Folder, "junk.wav");
            string floats = Path.Combine(Folder, "float.wav");
            Recordings.WriteWav(junk, "JUNK", 1, 0);
            // Format tag 3 is IEEE float in WAVE, where 1 is PCM.
            Recordings.WriteWav(floats, "RIFF", 3, 0);

            Assert.Contains("No RIFF", Assert.ThrowsAny<Exception>(() => new LSound(new[] { junk })).Message);
            Assert.Contains("No PCM", Assert.ThrowsAny<Exception>(() => new LSound(new[] { floats })).Message);
        }

        [Fact]
        public void SingerUpdateSetsVolumesAndPans()
        {
            Sound.Apart = true;
            // With every flag off, each singer's buffer drops to -10000 and buffer 9, the
            // no-singer track, plays at 0.
            Sound.SingerUpdate(new bool[9]);
            for (int i = 0; i < 9; i++) {
                Assert.Equal(-10000, Buffers[i].Volume);
            }
            Assert.Equal(0, Buffers[9].Volume);

            bool[] one = new bool[9];
            one[4] = true;
            Sound.SingerUpdate(one);
            Assert.Equal(new[] { -10000, -10000, -10000, -10000, 0, -10000, -10000, -10000, -10000, -10000 }, Recordings.Volumes(Buffers));
            // A lone singer gets full volume and a centre pan.
            Assert.Equal(0, Buffers[4].Pan);

            bool[] three = new bool[9];
            three[1] = three[3] = three[7] = true;
            Sound.SingerUpdate(three);
            // Three singers each get -250 and are spread to pans of -1000, 0 and 1000 in index
            // order.
            Assert.Equal(new[] { -10000, -250, -10000, -250, -10000, -10000, -10000, -250, -10000, -10000 }, Recordings.Volumes(Buffers));
            Assert.Equal(new[] { -1000, 0, 1000 }, new[] { Buffers[1].Pan, Buffers[3].Pan, Buffers[7].Pan });

            // Placement off centres the same singers when their flags are reapplied.
            Sound.Apart = false;
            Sound.SingerUpdate();
            Assert.Equal(new[] { 0, 0, 0 }, new[] { Buffers[1].Pan, Buffers[3].Pan, Buffers[7].Pan });
            // Buffer 3 keeps the three-singer level of -250.
            Assert.Equal(-250, Buffers[3].Volume);
        }
    }
}
