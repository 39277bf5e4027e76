namespace MBChorus
{
    partial class PartEditForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartEditForm));
            this.AmiLabel = new System.Windows.Forms.Label();
            this.AzusaLabel = new System.Windows.Forms.Label();
            this.MakotoLabel = new System.Windows.Forms.Label();
            this.IoriLabel = new System.Windows.Forms.Label();
            this.RitsukoLabel = new System.Windows.Forms.Label();
            this.YayoiLabel = new System.Windows.Forms.Label();
            this.YukihoLabel = new System.Windows.Forms.Label();
            this.ChihayaLabel = new System.Windows.Forms.Label();
            this.HarukaLabel = new System.Windows.Forms.Label();
            this.BaseButton = new System.Windows.Forms.Button();
            this.SampleButton = new System.Windows.Forms.Button();
            this.OffsetUpDown = new System.Windows.Forms.NumericUpDown();
            this.NPhraseUpDown = new System.Windows.Forms.NumericUpDown();
            this.NextPageButton = new System.Windows.Forms.Button();
            this.PrevPageButton = new System.Windows.Forms.Button();
            this.LayoutDummyLabel = new System.Windows.Forms.Label();
            this.AutoSampleCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.OffsetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NPhraseUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // AmiLabel
            // 
            this.AmiLabel.AutoSize = true;
            this.AmiLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AmiLabel.ForeColor = System.Drawing.Color.White;
            this.AmiLabel.Location = new System.Drawing.Point(743, 28);
            this.AmiLabel.Name = "AmiLabel";
            this.AmiLabel.Size = new System.Drawing.Size(40, 16);
            this.AmiLabel.TabIndex = 33;
            this.AmiLabel.Text = "亜美";
            // 
            // AzusaLabel
            // 
            this.AzusaLabel.AutoSize = true;
            this.AzusaLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AzusaLabel.ForeColor = System.Drawing.Color.White;
            this.AzusaLabel.Location = new System.Drawing.Point(665, 28);
            this.AzusaLabel.Name = "AzusaLabel";
            this.AzusaLabel.Size = new System.Drawing.Size(46, 16);
            this.AzusaLabel.TabIndex = 32;
            this.AzusaLabel.Text = "あずさ";
            // 
            // MakotoLabel
            // 
            this.MakotoLabel.AutoSize = true;
            this.MakotoLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MakotoLabel.ForeColor = System.Drawing.Color.White;
            this.MakotoLabel.Location = new System.Drawing.Point(604, 28);
            this.MakotoLabel.Name = "MakotoLabel";
            this.MakotoLabel.Size = new System.Drawing.Size(24, 16);
            this.MakotoLabel.TabIndex = 31;
            this.MakotoLabel.Text = "真";
            // 
            // IoriLabel
            // 
            this.IoriLabel.AutoSize = true;
            this.IoriLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.IoriLabel.ForeColor = System.Drawing.Color.White;
            this.IoriLabel.Location = new System.Drawing.Point(524, 28);
            this.IoriLabel.Name = "IoriLabel";
            this.IoriLabel.Size = new System.Drawing.Size(40, 16);
            this.IoriLabel.TabIndex = 30;
            this.IoriLabel.Text = "伊織";
            // 
            // RitsukoLabel
            // 
            this.RitsukoLabel.AutoSize = true;
            this.RitsukoLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.RitsukoLabel.ForeColor = System.Drawing.Color.White;
            this.RitsukoLabel.Location = new System.Drawing.Point(444, 28);
            this.RitsukoLabel.Name = "RitsukoLabel";
            this.RitsukoLabel.Size = new System.Drawing.Size(40, 16);
            this.RitsukoLabel.TabIndex = 29;
            this.RitsukoLabel.Text = "律子";
            // 
            // YayoiLabel
            // 
            this.YayoiLabel.AutoSize = true;
            this.YayoiLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.YayoiLabel.ForeColor = System.Drawing.Color.White;
            this.YayoiLabel.Location = new System.Drawing.Point(366, 28);
            this.YayoiLabel.Name = "YayoiLabel";
            this.YayoiLabel.Size = new System.Drawing.Size(47, 16);
            this.YayoiLabel.TabIndex = 28;
            this.YayoiLabel.Text = "やよい";
            // 
            // YukihoLabel
            // 
            this.YukihoLabel.AutoSize = true;
            this.YukihoLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.YukihoLabel.ForeColor = System.Drawing.Color.White;
            this.YukihoLabel.Location = new System.Drawing.Point(297, 28);
            this.YukihoLabel.Name = "YukihoLabel";
            this.YukihoLabel.Size = new System.Drawing.Size(40, 16);
            this.YukihoLabel.TabIndex = 27;
            this.YukihoLabel.Text = "雪歩";
            // 
            // ChihayaLabel
            // 
            this.ChihayaLabel.AutoSize = true;
            this.ChihayaLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ChihayaLabel.ForeColor = System.Drawing.Color.White;
            this.ChihayaLabel.Location = new System.Drawing.Point(224, 28);
            this.ChihayaLabel.Name = "ChihayaLabel";
            this.ChihayaLabel.Size = new System.Drawing.Size(40, 16);
            this.ChihayaLabel.TabIndex = 26;
            this.ChihayaLabel.Text = "千早";
            // 
            // HarukaLabel
            // 
            this.HarukaLabel.AutoSize = true;
            this.HarukaLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.HarukaLabel.ForeColor = System.Drawing.Color.White;
            this.HarukaLabel.Location = new System.Drawing.Point(151, 28);
            this.HarukaLabel.Name = "HarukaLabel";
            this.HarukaLabel.Size = new System.Drawing.Size(40, 16);
            this.HarukaLabel.TabIndex = 25;
            this.HarukaLabel.Text = "春香";
            // 
            // BaseButton
            // 
            this.BaseButton.BackColor = System.Drawing.Color.Blue;
            this.BaseButton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.BaseButton.ForeColor = System.Drawing.Color.White;
            this.BaseButton.Location = new System.Drawing.Point(811, 27);
            this.BaseButton.Name = "BaseButton";
            this.BaseButton.Size = new System.Drawing.Size(69, 23);
            this.BaseButton.TabIndex = 34;
            this.BaseButton.Text = "歌わない";
            this.BaseButton.UseVisualStyleBackColor = false;
            this.BaseButton.Visible = false;
            this.BaseButton.Click += new System.EventHandler(this.BaseButton_Click);
            // 
            // SampleButton
            // 
            this.SampleButton.BackColor = System.Drawing.Color.Navy;
            this.SampleButton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SampleButton.ForeColor = System.Drawing.Color.White;
            this.SampleButton.Location = new System.Drawing.Point(840, 28);
            this.SampleButton.Name = "SampleButton";
            this.SampleButton.Size = new System.Drawing.Size(96, 22);
            this.SampleButton.TabIndex = 43;
            this.SampleButton.Text = "確認";
            this.SampleButton.UseVisualStyleBackColor = false;
            this.SampleButton.Visible = false;
            this.SampleButton.Click += new System.EventHandler(this.SampleButton_Click);
            // 
            // OffsetUpDown
            // 
            this.OffsetUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.OffsetUpDown.Location = new System.Drawing.Point(811, 27);
            this.OffsetUpDown.Maximum = new decimal(new int[] {
            2097151,
            0,
            0,
            0});
            this.OffsetUpDown.Name = "OffsetUpDown";
            this.OffsetUpDown.Size = new System.Drawing.Size(101, 19);
            this.OffsetUpDown.TabIndex = 44;
            this.OffsetUpDown.Visible = false;
            this.OffsetUpDown.ValueChanged += new System.EventHandler(this.OffsetUpDown_ValueChanged);
            // 
            // NPhraseUpDown
            // 
            this.NPhraseUpDown.Location = new System.Drawing.Point(38, 25);
            this.NPhraseUpDown.Name = "NPhraseUpDown";
            this.NPhraseUpDown.Size = new System.Drawing.Size(50, 19);
            this.NPhraseUpDown.TabIndex = 44;
            this.NPhraseUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // NextPageButton
            // 
            this.NextPageButton.BackColor = System.Drawing.Color.Navy;
            this.NextPageButton.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NextPageButton.ForeColor = System.Drawing.Color.White;
            this.NextPageButton.Location = new System.Drawing.Point(668, 343);
            this.NextPageButton.Name = "NextPageButton";
            this.NextPageButton.Size = new System.Drawing.Size(128, 28);
            this.NextPageButton.TabIndex = 43;
            this.NextPageButton.Text = "次のページ→";
            this.NextPageButton.UseVisualStyleBackColor = false;
            this.NextPageButton.Click += new System.EventHandler(this.NextPageButton_Click);
            // 
            // PrevPageButton
            // 
            this.PrevPageButton.BackColor = System.Drawing.Color.Navy;
            this.PrevPageButton.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PrevPageButton.ForeColor = System.Drawing.Color.White;
            this.PrevPageButton.Location = new System.Drawing.Point(524, 343);
            this.PrevPageButton.Name = "PrevPageButton";
            this.PrevPageButton.Size = new System.Drawing.Size(128, 28);
            this.PrevPageButton.TabIndex = 43;
            this.PrevPageButton.Text = "←前のページ";
            this.PrevPageButton.UseVisualStyleBackColor = false;
            this.PrevPageButton.Click += new System.EventHandler(this.PrevPageButton_Click);
            // 
            // LayoutDummyLabel
            // 
            this.LayoutDummyLabel.AutoSize = true;
            this.LayoutDummyLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.LayoutDummyLabel.Location = new System.Drawing.Point(819, 385);
            this.LayoutDummyLabel.Name = "LayoutDummyLabel";
            this.LayoutDummyLabel.Size = new System.Drawing.Size(13, 12);
            this.LayoutDummyLabel.TabIndex = 45;
            this.LayoutDummyLabel.Text = "A";
            // 
            // AutoSampleCheckBox
            // 
            this.AutoSampleCheckBox.AutoSize = true;
            this.AutoSampleCheckBox.Checked = global::MBChorus.Properties.Settings.Default.SampleMode;
            this.AutoSampleCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AutoSampleCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::MBChorus.Properties.Settings.Default, "SampleMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.AutoSampleCheckBox.ForeColor = System.Drawing.Color.White;
            this.AutoSampleCheckBox.Location = new System.Drawing.Point(38, 343);
            this.AutoSampleCheckBox.Name = "AutoSampleCheckBox";
            this.AutoSampleCheckBox.Size = new System.Drawing.Size(140, 16);
            this.AutoSampleCheckBox.TabIndex = 46;
            this.AutoSampleCheckBox.Text = "パート変更時に演奏する";
            this.AutoSampleCheckBox.UseVisualStyleBackColor = true;
            // 
            // PartEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.MidnightBlue;
            this.ClientSize = new System.Drawing.Size(1050, 389);
            this.Controls.Add(this.AutoSampleCheckBox);
            this.Controls.Add(this.LayoutDummyLabel);
            this.Controls.Add(this.NPhraseUpDown);
            this.Controls.Add(this.OffsetUpDown);
            this.Controls.Add(this.PrevPageButton);
            this.Controls.Add(this.NextPageButton);
            this.Controls.Add(this.SampleButton);
            this.Controls.Add(this.BaseButton);
            this.Controls.Add(this.AmiLabel);
            this.Controls.Add(this.AzusaLabel);
            this.Controls.Add(this.MakotoLabel);
            this.Controls.Add(this.IoriLabel);
            this.Controls.Add(this.RitsukoLabel);
            this.Controls.Add(this.YayoiLabel);
            this.Controls.Add(this.YukihoLabel);
            this.Controls.Add(this.ChihayaLabel);
            this.Controls.Add(this.HarukaLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PartEditForm";
            this.Text = "Part Editor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PartEditForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PartEditForm_FormClosing);
            this.Load += new System.EventHandler(this.PartEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OffsetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NPhraseUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label AmiLabel;
        private System.Windows.Forms.Label AzusaLabel;
        private System.Windows.Forms.Label MakotoLabel;
        private System.Windows.Forms.Label IoriLabel;
        private System.Windows.Forms.Label RitsukoLabel;
        private System.Windows.Forms.Label YayoiLabel;
        private System.Windows.Forms.Label YukihoLabel;
        private System.Windows.Forms.Label ChihayaLabel;
        private System.Windows.Forms.Label HarukaLabel;
        private System.Windows.Forms.Button BaseButton;
        private System.Windows.Forms.Button SampleButton;
        private System.Windows.Forms.NumericUpDown OffsetUpDown;
        private System.Windows.Forms.NumericUpDown NPhraseUpDown;
        private System.Windows.Forms.Button NextPageButton;
        private System.Windows.Forms.Button PrevPageButton;
        private System.Windows.Forms.Label LayoutDummyLabel;
        private System.Windows.Forms.CheckBox AutoSampleCheckBox;
    }
}
