/*
 * Lets the user choose, for each phrase of one song, which of nine singers sing, and saves those
 * choices with each phrase's start position in two text files per song. The constructor loads both
 * files into SingerEnable and PhraseOffsets before the designer controls exist. Load, which needs
 * MainForm already set, then builds a grid of toggle buttons, one per singer and phrase, plus a
 * play button and a hidden offset box per phrase, all cloned from hidden designer templates.
 * Phrases are shown eight per page, and a grid click or play button passes the singer flags,
 * reordered by ButtonToSingerEnable, to the shared sound object and plays that phrase. Closing the
 * form saves settings, then the part files, and hands control back to the main form.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace MBChorus
{
    public partial class PartEditForm : Form
    {
        /// <summary>
        /// Tag for each singer grid button, telling the shared click handler which SingerEnable
        /// cell the button toggles.
        /// </summary>
        public class SingerButtonID {
            public int Singer;
            public int Phrase;
            public SingerButtonID(int s, int p) { Singer = s; Phrase = p; }
        }

        /// <summary>
        /// Tag for the per-phrase play buttons and offset boxes, holding only the zero-based phrase
        /// index.
        /// </summary>
        public class ButtonID {
            public int Phrase;
            public ButtonID(int p) { Phrase = p; }
        }

        private const bool EditOffset = false;
        /// <summary>
        /// Besides the song count, this is the phrase count used when the offset file is empty or
        /// cannot be read.
        /// </summary>
        private const int NSong = 10;
        private const int NSinger = 9;
        private const int PhrasePerPage = 8;
        private const int OffsetScale = 1024;
        /// <summary>
        /// Relative path, so the folder is resolved against the process's current directory.
        /// </summary>
        private String PartFolderName = "PartData";
        /// <summary>
        /// Indexed by Song, so Song must be 0 to 9; each file holds the phrase count and then one
        /// offset per line.
        /// </summary>
        private readonly String[] OffsetFileNames =
        {
            "O_IDOL.DAT"
            ,"O_TAIYO.DAT"
            ,"O_AOI.DAT"
            ,"O_FIRST.DAT"
            ,"O_OHAYO.DAT"
            ,"O_MAHO.DAT"
            ,"O_HERE.DAT"
            ,"O_AGENT.DAT"
            ,"O_NINE.DAT"
            ,"O_POSITIVE.DAT"
        };

        /// <summary>
        /// Also indexed by Song; each file holds a count line and then one line of nine 0 or 1
        /// flags per phrase.
        /// </summary>
        private readonly String[] EditFileNames =
        {
            "E_IDOL.DAT"
            ,"E_TAIYO.DAT"
            ,"E_AOI.DAT"
            ,"E_FIRST.DAT"
            ,"E_OHAYO.DAT"
            ,"E_MAHO.DAT"
            ,"E_HERE.DAT"
            ,"E_AGENT.DAT"
            ,"E_NINE.DAT"
            ,"E_POSITIVE.DAT"
        };

        private char[] Delimiters = { ' ', '\t' };


        public MainForm MainForm;
        public int Song;

		private LSound Sound;
        /// <summary>
        /// Indexed [singer, phrase], where singer is the column order of the name labels, not the
        /// order the sound object takes.
        /// </summary>
        public bool[,] SingerEnable;
		public int NPhrase;
		/// <summary>
		/// Start position of each phrase as passed to Sound.Seek; the next phrase's value also
		/// serves as the stop point.
		/// </summary>
		public int[] PhraseOffsets;
        
		/// <summary>
		/// Zero-based; phrase ph belongs to page ph / PhrasePerPage.
		/// </summary>
		private int CurrentPage;
		private int MaxPage;
		/// <summary>
		/// Same [singer, phrase] indexing as SingerEnable; created in Load, so null until then.
		/// </summary>
		private Button[,] SingerButtons;
        private Button[] SampleButtons;
        private NumericUpDown[] OffsetUpDowns;
        

        public PartEditForm(int song)
		{
            Song = song;
			// Runs before InitializeComponent, so a read error box appears before any control
			// exists, and NPhrase is fixed before Load sizes the button arrays.
			LoadPartData();
			
			InitializeComponent();
			
            // The count box stays hidden; it only carries the count that SavePartData writes.
            NPhraseUpDown.Visible = false;
            
            LayoutDummyLabel.Text = "";
		}
		
		private void BaseButton_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			SingerButtonID id = (SingerButtonID)button.Tag;
			// Flips the flag, then repaints the clicked button to match.
			SingerEnable[id.Singer, id.Phrase] = !SingerEnable[id.Singer, id.Phrase];
			SetButtonMode(button, SingerEnable[id.Singer, id.Phrase]);

			bool[] senable = ButtonToSingerEnable(id.Phrase);
			// Playback only happens while the auto-play box is ticked; its state is bound to the
			// SampleMode setting, which FormClosing saves.
			if (AutoSampleCheckBox.Checked) {
				Sound.SingerUpdate(senable);
				PlaySample(id.Phrase);
			}
		}
        
        private void SampleButton_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            ButtonID id = (ButtonID)button.Tag;
            
            // Unlike a grid click, this always plays, whatever the checkbox says.
            bool[] senable = ButtonToSingerEnable(id.Phrase);
            Sound.SingerUpdate(senable);
            PlaySample(id.Phrase);
        }
        
        private void SetButtonMode(Button button, bool sing)
        {
            // The off look matches the blue template, so freshly cloned buttons already show the
            // off state.
            if (sing) {
                button.Text = "歌う";
                button.BackColor = Color.Orange;
                button.ForeColor = Color.White;
            }
            else {
                button.Text = "歌わない";
                button.BackColor = Color.Blue;
                button.ForeColor = Color.White;
            }
            // Update repaints at once rather than waiting for the next paint message.
            button.Update();
        }
        
        private void SavePartData()
        {
            try {
                if (!Directory.Exists(PartFolderName)) {
                    Directory.CreateDirectory(PartFolderName);
                }
                // The offset file is written first; an exception in either write is shown in a
                // message box and swallowed, and a failure here skips the edit file.
                using (StreamWriter writer = new StreamWriter(PartFolderName + "\\" + OffsetFileNames[Song])) {
                    // The hidden count box holds NPhrase, set in InitControlsPartData, so this
                    // count line matches the loop below.
                    writer.WriteLine(NPhraseUpDown.Value);
                    for (int i = 0; i < NPhrase; i++) {
                        writer.WriteLine(PhraseOffsets[i]);
                    }
                }
                using (StreamWriter writer = new StreamWriter(PartFolderName + "\\" + EditFileNames[Song])) {
                    writer.WriteLine(NPhrase);
                    for (int ph = 0; ph < NPhrase; ph++) {
                        for (int sn = 0; sn < NSinger; sn++) {
                            // Each phrase becomes one line such as "1 0 0 1 0 0 0 0 1", with a
                            // space between flags and none at the end.
                            if (SingerEnable[sn, ph]) writer.Write("1"); else writer.Write("0");
                            if (sn < NSinger - 1) writer.Write(" "); else writer.WriteLine("");
                        }
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show("パートエディットファイル書き込みエラー\n" + ex.Message);
            }
        }
        
        private void LoadPartData()
        {
            try {
                using (StreamReader reader = new StreamReader(PartFolderName + "\\" + OffsetFileNames[Song])) {
                    // A missing first line falls back to NSong phrases; offset lines missing later
                    // leave that offset at 0.
                    String text = reader.ReadLine();
                    if (text != null) {
                        NPhrase = Convert.ToInt32(text);
                    }
                    else {
                        NPhrase = NSong;
                    }
                    // New arrays already hold 0 and false; SingerEnable stays all false until
                    // LoadPartEditData fills it.
                    PhraseOffsets = new int[NPhrase];
                    PhraseOffsets.Initialize();
                    SingerEnable = new bool[NSinger, NPhrase];
                    SingerEnable.Initialize();
                    for (int i = 0; i < NPhrase; i++) {
                        text = reader.ReadLine();
                        if (text != null) {
                            PhraseOffsets[i] = Convert.ToInt32(text);
                        }
                        else {
                            PhraseOffsets[i] = 0;
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Any failure, including a bad number after the arrays were made, resets to NSong
                // phrases with zero offsets and no singers, dropping values already read.
                MessageBox.Show("パートオフセットファイル読み込みエラー\n" + ex.Message);
                NPhrase = NSong;
                PhraseOffsets = new int[NPhrase];
                PhraseOffsets.Initialize();
                SingerEnable = new bool[NSinger, NPhrase];
                SingerEnable.Initialize();
            }
            finally {
                // The edit file is read in both cases, after the arrays exist, so its flags fill
                // whatever size NPhrase ended with.
                LoadPartEditData();
            }    
        }
        
        private void LoadPartEditData()
        {
            try {
                using (StreamReader reader = new StreamReader(PartFolderName + "\\" + EditFileNames[Song])) {
                    // This first line is the saved count and is skipped; NPhrase from the offset
                    // file decides how many lines are read.
                    String text = reader.ReadLine();
                    for (int ph = 0; ph < NPhrase; ph++) {
                        text = reader.ReadLine();
                        if (text != null) {
                            // Empty entries are removed, so runs of spaces or tabs count as one
                            // gap; any token other than "0" means on, and a short line leaves the
                            // remaining singers unchanged, false by default.
                            String[] senable = text.Split(Delimiters, StringSplitOptions.RemoveEmptyEntries);
                            for (int sn = 0; sn < NSinger; sn++) {
                                if (sn < senable.Length) {
                                    SingerEnable[sn, ph] = senable[sn] != "0";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                // A missing or bad edit file keeps whatever flags were set before the error.
                MessageBox.Show("パートオフセットファイル読み込みエラー\n" + ex.Message);
            }
        }
        
        private void InitControlsPartData()
        {
            for (int i = 0; i < NPhrase; i++) {
                // Offsets are stored multiplied by OffsetScale, so 5120 shows as 5. Values that
                // are not multiples lose their remainder only in the box; the change handler's
                // rounded value is put back.
                int offset = PhraseOffsets[i];
                OffsetUpDowns[i].Value = PhraseOffsets[i] / OffsetScale;
                PhraseOffsets[i] = offset;
                for (int j = 0; j < NSinger; j++) {
                    // Paints each grid button to its loaded flag, replacing the off look it was
                    // cloned with.
                    SetButtonMode(SingerButtons[j, i], SingerEnable[j, i]);
                }
            }
            // SavePartData writes this value back as the phrase count line.
            NPhraseUpDown.Value = NPhrase;
        }

		private void ShowCurrentPage()
		{
			this.SuspendLayout();
			for (int ph = 0; ph < NPhrase; ph++ ) {
				// With eight per page, phrases 8 to 15 are on page 1, so the tenth phrase, index
				// 9, shows there.
				bool visible = (ph / PhrasePerPage == CurrentPage);
				for (int sn = 0; sn < NSinger; sn++) {
					SingerButtons[sn, ph].Visible = visible;
				}
				SampleButtons[ph].Visible = visible;
                // The offset boxes are hidden on every page.
                OffsetUpDowns[ph].Visible = false;
			}
			this.ResumeLayout();
            this.PerformLayout();
		}
		
		private void PartEditForm_Load(object sender, EventArgs e)
		{
			// MainForm must be assigned before the form loads, or reading its Sound throws.
			Sound = this.MainForm.Sound;
			
			CurrentPage = 0;
			// Ceiling division. 10 phrases give (10 - 1) / 8 + 1 = 2 pages, 16 give 2 and 17 give 3.
			MaxPage = (NPhrase - 1) / PhrasePerPage + 1;
            SingerButtons = new Button[NSinger, NPhrase];
            SampleButtons = new Button[NPhrase];
            OffsetUpDowns = new NumericUpDown[NPhrase];
			
			// Grid placement follows the designer name labels: with the first label at (151, 28)
			// and the second at x 224, columns are 73 pixels apart.
			Point initial = HarukaLabel.Location;
			int x = initial.X;
			int y = initial.Y;
			int dx = ChihayaLabel.Location.X - x;
			
			this.SuspendLayout();
			for (int sn = 0; sn < NSinger; sn++) {
				for (int ph = 0; ph < NPhrase; ph++) {
					Button sbutton = new Button();
					SingerButtons[sn, ph] = sbutton;
					sbutton.Tag = new SingerButtonID(sn, ph);
					// Rows restart on each page, so buttons on different pages share positions and
					// only visibility keeps them apart; singer 2, phrase 9 lands at (297, 92).
					sbutton.Location = new Point(sn * dx + x, ph % PhrasePerPage * 32 + y + 32);
					sbutton.BackColor = BaseButton.BackColor;
					sbutton.Font = BaseButton.Font;
					sbutton.ForeColor = BaseButton.ForeColor;
					sbutton.Size = new Size(BaseButton.Size.Width, BaseButton.Size.Height);
					sbutton.Text = BaseButton.Text;
					sbutton.UseVisualStyleBackColor = BaseButton.UseVisualStyleBackColor;
					sbutton.Click += new EventHandler(BaseButton_Click);
					sbutton.Visible = false;
					this.Controls.Add(sbutton);
					// Show makes each button visible again; ShowCurrentPage at the end of Load
					// hides those off the current page.
					sbutton.Show();
					
				}
			}
            for (int ph = 0; ph < NPhrase; ph++) {
                Button sbutton = new Button();
                SampleButtons[ph] = sbutton;
                sbutton.Tag = new ButtonID(ph);
                // Labels count from 1 and pad to two digits, so phrase 0 reads "パート 01".
                String num = (ph + 1).ToString();
                sbutton.Text = "パート " + num.PadLeft(2, '0');
                // Placed 112 pixels left of the first column, room for the 96-pixel template width
                // plus a 16-pixel gap.
                sbutton.Location = new Point(x - 96 - 16, ph % PhrasePerPage * 32 + y + 32);
                sbutton.BackColor = SampleButton.BackColor;
                sbutton.Font = SampleButton.Font;
                sbutton.ForeColor = SampleButton.ForeColor;
                sbutton.Size = new Size(SampleButton.Size.Width, SampleButton.Size.Height);
                sbutton.UseVisualStyleBackColor = SampleButton.UseVisualStyleBackColor;
                sbutton.Click += new EventHandler(SampleButton_Click);
                sbutton.Visible = false;
                this.Controls.Add(sbutton);
                sbutton.Show();
                
                NumericUpDown offsetUpDown = new NumericUpDown();
                OffsetUpDowns[ph] = offsetUpDown;
                offsetUpDown.Tag = new ButtonID(ph);
                // With the template layout this is x = 151 + 73 * 10 - 32 = 849.
                offsetUpDown.Location = new Point(x + dx * NSong - 32, ph % PhrasePerPage * 32 + y + 32);
                offsetUpDown.Size = new Size(OffsetUpDown.Size.Width, OffsetUpDown.Size.Height);
                offsetUpDown.Maximum = OffsetUpDown.Maximum;
                offsetUpDown.Minimum = OffsetUpDown.Minimum;
                offsetUpDown.Increment = OffsetUpDown.Increment;
                offsetUpDown.ValueChanged += new EventHandler(OffsetUpDown_ValueChanged);
                offsetUpDown.Visible = false;
                this.Controls.Add(offsetUpDown);
                offsetUpDown.Show();
            }
            
			// Setting box values here fires OffsetUpDown_ValueChanged, which is why
			// InitControlsPartData puts each offset back afterward.
			InitControlsPartData();
			this.ResumeLayout();
            this.PerformLayout();
            
			ShowCurrentPage();
		}
		
		public bool[] ButtonToSingerEnable(int phrase)
		{
			bool[] inner = new bool[NSinger];
			// Maps grid column sn to slot outer[sn] of the result; each slot 0 to 8 appears once,
			// so all are filled. Column 1 lands in slot 3 and column 3 in slot 7.
			int[] outer = new int[NSinger] {
				0, 3, 1, 7, 2, 6, 5, 4, 8
			};

			for (int sn = 0; sn < NSinger; sn++) {
				inner[outer[sn]] = SingerEnable[sn, phrase];
			}
			return inner;
		}
		
		private void PartEditForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Playback stops before saving, then the main form's stop point is set to the sound's
			// tail position before the main form is restored.
			Sound.Stop();
			SavePartData();
			MainForm.StopPos = MainForm.Sound.TailPos;
			this.MainForm.RestoreMainForm();
		}

        private void OffsetUpDown_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown numericUpDown = (NumericUpDown)sender;
            ButtonID id = (ButtonID)numericUpDown.Tag;
            // Stores the box value times OffsetScale for the phrase in the box's tag, so 5 becomes
            // 5120.
            this.PhraseOffsets[id.Phrase] = (int)(numericUpDown.Value) * OffsetScale;
        }

        private void PrevPageButton_Click(object sender, EventArgs e)
        {
            CurrentPage--;
            // Wraps around: going back from page 0 lands on the last page, page 1 for 10 phrases.
            if (CurrentPage < 0) {
                CurrentPage = MaxPage - 1;
            }
            ShowCurrentPage();
        }

        private void NextPageButton_Click(object sender, EventArgs e)
        {
            CurrentPage++;
            // Wraps from the last page back to page 0.
            if (CurrentPage >= MaxPage) {
                CurrentPage = 0;
            }
			ShowCurrentPage();
        }

		private void PlaySample(int phrase)
		{
			// Stopping first lets a new click cut off a phrase that is still playing.
			Sound.Stop();
			// A phrase plays from its own offset up to the next phrase's offset, so phrase 3 spans
			// PhraseOffsets[3] to PhraseOffsets[4]; the last phrase runs to the sound's tail
			// position.
			if (phrase < NPhrase - 1) {
				MainForm.StopPos = PhraseOffsets[phrase + 1];
			}
			else {
				MainForm.StopPos = Sound.TailPos;
			}
			bool[] singerE = ButtonToSingerEnable(phrase);
			Sound.SingerUpdate(singerE);
			// Singer flags are applied before seeking and playing so the phrase starts with the
			// chosen singers.
			Sound.Seek(PhraseOffsets[phrase]);
			Sound.Play();
		}

        private void PartEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing fires before FormClosed, so the SampleMode setting is written before the
            // part files are saved.
            MBChorus.Properties.Settings.Default.Save();
        }
	}
}
