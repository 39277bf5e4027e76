using System;
using System.Windows.Forms;
using System.IO;

namespace MBChorus
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Nine singers in the order SingerUpdate takes, then the track heard when nobody sings.
        /// </summary>
        private const int NFile = 10;

        public LSound Sound;
        public int StopPos;

        /// <summary>
        /// The first file of the loaded player, which names its folder and song.
        /// </summary>
        private String LoadedFileName;

        /// <summary>
        /// Part data followed by the main form's own playback; null while it does not run.
        /// </summary>
        private PartEditForm Part;
        private int CurrentPhrase;

        public MainForm()
        {
            InitializeComponent();
            SongComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads <folder>/<SONG>_<n>.wav unless that player is loaded already. A missing or bad
        /// file is reported and leaves no player.
        /// </summary>
        private bool LoadSound()
        {
            String[] files = new String[NFile];
            for (int n = 0; n < NFile; n++) {
                files[n] = Path.Combine(FolderTextBox.Text, SongComboBox.SelectedItem + "_" + n + ".wav");
            }
            if (Sound != null && files[0] == LoadedFileName) {
                return true;
            }
            if (Sound != null) {
                Sound.Dispose();
                Sound = null;
            }
            try {
                Sound = new LSound(files);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
                return false;
            }
            LoadedFileName = files[0];
            Sound.Apart = PlaceCheckBox.Checked;
            Sound.SetTickEvent(new EventHandler(Sound_Tick));
            StopPos = Sound.TailPos;
            return true;
        }

        private void Sound_Tick(object sender, EventArgs e)
        {
            int pos = Sound.GetCurrentPosition();
            if (pos >= StopPos) {
                Sound.Stop();
            }
            if (Part != null) {
                // The last phrase whose offset the position has reached; phrase 0 before the first.
                int phrase = 0;
                for (int ph = 0; ph < Part.NPhrase; ph++) {
                    if (pos >= Part.PhraseOffsets[ph]) phrase = ph;
                }
                if (phrase != CurrentPhrase) {
                    CurrentPhrase = phrase;
                    Sound.SingerUpdate(Part.ButtonToSingerEnable(phrase));
                }
            }
        }

        private void PlayButton_Click(object sender, EventArgs e)
        {
            if (!LoadSound()) return;
            Part = new PartEditForm(SongComboBox.SelectedIndex);
            CurrentPhrase = -1;
            StopPos = Sound.TailPos;
            Sound.Seek(0);
            Sound.Play();
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            if (Sound != null) {
                Sound.Stop();
            }
        }

        private void PlaceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Sound != null) {
                Sound.Apart = PlaceCheckBox.Checked;
                Sound.SingerUpdate();
            }
        }

        private void PartEditButton_Click(object sender, EventArgs e)
        {
            if (!LoadSound()) return;
            // The editor's samples are only stopped at StopPos, without the part data.
            Sound.Stop();
            Part = null;
            PartEditForm editor = new PartEditForm(SongComboBox.SelectedIndex);
            editor.MainForm = this;
            Hide();
            editor.Show();
        }

        public void RestoreMainForm()
        {
            Show();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            MBChorus.Properties.Settings.Default.Save();
        }
    }
}
