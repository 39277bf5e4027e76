/*
 * Drives MainForm end to end. Open writes a song and its PartData, makes the folder the working
 * directory and shows the window; the tests then click buttons and pump the message loop so that
 * LSound's timer moves playback on. One test follows the phrase table during Play and checks
 * volumes, pans and the stop at TailPos. The other opens the part editor, pages through it,
 * samples one phrase, and checks what closing the editor saves and restores. xUnit builds the
 * class anew for each test, and Dispose undoes Open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.DirectX.DirectSound;
using Xunit;

namespace MBChorus.Tests
{
    public class MainFormTests : IDisposable
    {
        string Folder = Recordings.NewFolder();
        MainForm Main;

        /// <summary>
        /// Writes the song IDOL and its PartData into a new working directory and opens the main
        /// window on them.
        /// </summary>
        void Open(string offsets, string edits)
        {
            // Every file opens with the same 8000 bytes of silence, so no file is offset against
            // another.
            Recordings.WriteSong(Folder, "IDOL", Enumerable.Repeat(8000, 10).ToArray());
            Directory.CreateDirectory(Path.Combine(Folder, "PartData"));
            File.WriteAllText(Path.Combine(Folder, "PartData/O_IDOL.DAT"), offsets);
            File.WriteAllText(Path.Combine(Folder, "PartData/E_IDOL.DAT"), edits);
            // The test later reads PartData files by relative path, which resolves against this
            // directory.
            Environment.CurrentDirectory = Folder;
            Main = new MainForm();
            Main.Show();
            // Both controls are bound to Settings.Default, so these values reach the settings that
            // closing the form saves.
            Main.Controls["FolderTextBox"].Text = Folder;
            ((CheckBox)Main.Controls["PlaceCheckBox"]).Checked = true;
        }

        public void Dispose()
        {
            // Closing runs MainForm_FormClosing, which only saves the settings, so the player is
            // disposed by hand on the next line.
            Main.Close();
            Main.Sound.Dispose();
            // Leaves the folder before deleting it, since Windows will not delete a process's
            // current directory.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Folder, true);
        }

        static void Click(Control control)
        {
            ((Button)control).PerformClick();
            Application.DoEvents();
        }

        int Position()
        {
            return Main.Sound.GetCurrentPosition();
        }

        int PositionWhenStopped()
        {
            // Waits up to 10 s for the cursor to reach StopPos, gives Sound_Tick 0.3 s to stop
            // playback, then requires that the cursor not move over the next 0.2 s.
            Assert.True(Recordings.Pump(() => Position() >= Main.StopPos, 10));
            Recordings.Pump(() => false, 0.3);
            int stopped = Position();
            Recordings.Pump(() => false, 0.2);
            Assert.Equal(stopped, Position());
            return stopped;
        }

        [Fact]
        public void PlayFollowsEachPhrasesSingersAndStopsAtTheEnd()
        {
            // Three phrases start at bytes 0, 409600 and 819200. Column 0 sings in row 0, columns
            // 1 and 2 in row 1, and nobody in row 2.
            Open("3\n0\n409600\n819200\n",
                 "3\n1 0 0 0 0 0 0 0 0\n0 1 1 0 0 0 0 0 0\n0 0 0 0 0 0 0 0 0\n");
            Click(Main.Controls["PlayButton"]);
            SecondaryBuffer[] buffers = Recordings.Buffers(Main.Sound);

            // Byte 100000 lies in phrase 0, so only buffer 0, column 0's singer, is heard.
            Assert.True(Recordings.Pump(() => Position() > 100000, 10));
            Assert.Equal(new[] { 0, -10000, -10000, -10000, -10000, -10000, -10000, -10000, -10000, -10000 }, Recordings.Volumes(buffers));

            // 千早 and 雪歩, columns 1 and 2, are SingerUpdate's singers 3 and 1.
            Assert.True(Recordings.Pump(() => Position() > 500000, 10));
            // Two singers get -120 each and pans of -750 and 750, where three singers get -250 and
            // -1000..1000 in LSoundTests.
            Assert.Equal(new[] { -10000, -120, -10000, -120, -10000, -10000, -10000, -10000, -10000, -10000 }, Recordings.Volumes(buffers));
            Assert.Equal(new[] { -750, 750 }, new[] { buffers[1].Pan, buffers[3].Pan });

            Assert.True(Recordings.Pump(() => Position() > 900000, 10));
            // Past byte 819200 nobody sings, so buffer 9 comes up and buffer 0 falls silent.
            Assert.Equal(0, buffers[9].Volume);
            Assert.Equal(-10000, buffers[0].Volume);

            // Play resets StopPos to the player's TailPos.
            Assert.Equal(Main.Sound.TailPos, Main.StopPos);
            Assert.True(PositionWhenStopped() < Recordings.DataBytes);
        }

        [Fact]
        public void PartEditorPagesSamplesAndSavesThenBringsBackTheMainWindow()
        {
            // The last phrase starts past 30000 * 1024 bytes, as in a song of over three minutes.
            string offsets = "10\n" + string.Concat(Enumerable.Range(0, 10).Select(i => (i < 9 ? i * 102400 : 40960000) + "\n"));
            // In every phrase, column 0 sings alone.
            Open(offsets, "10\n" + string.Concat(Enumerable.Repeat("1 0 0 0 0 0 0 0 0\n", 10)));
            Click(Main.Controls["PartEditButton"]);
            PartEditForm editor = Application.OpenForms.OfType<PartEditForm>().Single();
            // The main window stays hidden while the editor is open.
            Assert.False(Main.Visible);
            ((CheckBox)editor.Controls["AutoSampleCheckBox"]).Checked = true;
            // Finds the single button tagged with singer column sn and phrase ph.
            Func<int, int, Button> singer = (sn, ph) => editor.Controls.OfType<Button>().Single(b =>
                b.Tag is PartEditForm.SingerButtonID && ((PartEditForm.SingerButtonID)b.Tag).Singer == sn
                && ((PartEditForm.SingerButtonID)b.Tag).Phrase == ph);

            // Phrase 8 is off the first page. One NextPage click shows it and hides phrase 0, and
            // a second click brings phrase 0 back.
            Assert.False(singer(0, 8).Visible);
            Click(editor.Controls["NextPageButton"]);
            Assert.True(singer(0, 8).Visible);
            Assert.False(singer(0, 0).Visible);
            Click(editor.Controls["NextPageButton"]);
            Assert.True(singer(0, 0).Visible);

            // Turning 亜美 on beside 春香 in phrase 2 plays that phrase with both until phrase 3 starts.
            Click(singer(8, 2));
            // With auto sampling on, the click plays phrase 2 at once. Column 8's buffer is at the
            // two-singer level, and StopPos is phrase 3's start, 3 * 102400 = 307200.
            Assert.Equal(-120, Recordings.Buffers(Main.Sound)[8].Volume);
            Assert.Equal(307200, Main.StopPos);
            // The bound is phrase 4's start, which leaves room for a tick that lands past StopPos.
            Assert.True(PositionWhenStopped() < 409600);

            editor.Close();
            Application.DoEvents();
            // Closing the editor brings back the main window and its full-length StopPos.
            Assert.True(Main.Visible);
            Assert.Equal(Main.Sound.TailPos, Main.StopPos);
            // The offsets file is written back unchanged.
            Assert.Equal(offsets, File.ReadAllText("PartData/O_IDOL.DAT"));
            string[] edits = File.ReadAllLines("PartData/E_IDOL.DAT");
            // The file has a count line and ten rows. Row i sits at index i + 1, so edits[3] is
            // phrase 2 and edits[4] is phrase 3.
            Assert.Equal(11, edits.Length);
            Assert.Equal("1 0 0 0 0 0 0 0 1", edits[3]);
            Assert.Equal("1 0 0 0 0 0 0 0 0", edits[4]);
        }
    }
}
