namespace MBChorus
{
    partial class MainForm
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
            this.FolderLabel = new System.Windows.Forms.Label();
            this.FolderTextBox = new System.Windows.Forms.TextBox();
            this.SongLabel = new System.Windows.Forms.Label();
            this.SongComboBox = new System.Windows.Forms.ComboBox();
            this.PlaceCheckBox = new System.Windows.Forms.CheckBox();
            this.PlayButton = new System.Windows.Forms.Button();
            this.StopButton = new System.Windows.Forms.Button();
            this.PartEditButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FolderLabel
            // 
            this.FolderLabel.AutoSize = true;
            this.FolderLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FolderLabel.ForeColor = System.Drawing.Color.White;
            this.FolderLabel.Location = new System.Drawing.Point(24, 24);
            this.FolderLabel.Name = "FolderLabel";
            this.FolderLabel.Size = new System.Drawing.Size(88, 16);
            this.FolderLabel.TabIndex = 0;
            this.FolderLabel.Text = "楽曲フォルダ";
            // 
            // FolderTextBox
            // 
            this.FolderTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::MBChorus.Properties.Settings.Default, "MBFolderText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FolderTextBox.Location = new System.Drawing.Point(128, 22);
            this.FolderTextBox.Name = "FolderTextBox";
            this.FolderTextBox.Size = new System.Drawing.Size(320, 19);
            this.FolderTextBox.TabIndex = 1;
            this.FolderTextBox.Text = global::MBChorus.Properties.Settings.Default.MBFolderText;
            // 
            // SongLabel
            // 
            this.SongLabel.AutoSize = true;
            this.SongLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SongLabel.ForeColor = System.Drawing.Color.White;
            this.SongLabel.Location = new System.Drawing.Point(24, 60);
            this.SongLabel.Name = "SongLabel";
            this.SongLabel.Size = new System.Drawing.Size(24, 16);
            this.SongLabel.TabIndex = 2;
            this.SongLabel.Text = "曲";
            // 
            // SongComboBox
            // 
            this.SongComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SongComboBox.Items.AddRange(new object[] {
            "IDOL",
            "TAIYO",
            "AOI",
            "FIRST",
            "OHAYO",
            "MAHO",
            "HERE",
            "AGENT",
            "NINE",
            "POSITIVE"});
            this.SongComboBox.Location = new System.Drawing.Point(128, 58);
            this.SongComboBox.Name = "SongComboBox";
            this.SongComboBox.Size = new System.Drawing.Size(160, 20);
            this.SongComboBox.TabIndex = 3;
            // 
            // PlaceCheckBox
            // 
            this.PlaceCheckBox.AutoSize = true;
            this.PlaceCheckBox.Checked = global::MBChorus.Properties.Settings.Default.PlaceMode;
            this.PlaceCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::MBChorus.Properties.Settings.Default, "PlaceMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.PlaceCheckBox.ForeColor = System.Drawing.Color.White;
            this.PlaceCheckBox.Location = new System.Drawing.Point(128, 94);
            this.PlaceCheckBox.Name = "PlaceCheckBox";
            this.PlaceCheckBox.Size = new System.Drawing.Size(72, 16);
            this.PlaceCheckBox.TabIndex = 4;
            this.PlaceCheckBox.Text = "定位分離";
            this.PlaceCheckBox.UseVisualStyleBackColor = true;
            this.PlaceCheckBox.CheckedChanged += new System.EventHandler(this.PlaceCheckBox_CheckedChanged);
            // 
            // PlayButton
            // 
            this.PlayButton.BackColor = System.Drawing.Color.Navy;
            this.PlayButton.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PlayButton.ForeColor = System.Drawing.Color.White;
            this.PlayButton.Location = new System.Drawing.Point(24, 128);
            this.PlayButton.Name = "PlayButton";
            this.PlayButton.Size = new System.Drawing.Size(128, 28);
            this.PlayButton.TabIndex = 5;
            this.PlayButton.Text = "再生";
            this.PlayButton.UseVisualStyleBackColor = false;
            this.PlayButton.Click += new System.EventHandler(this.PlayButton_Click);
            // 
            // StopButton
            // 
            this.StopButton.BackColor = System.Drawing.Color.Navy;
            this.StopButton.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.StopButton.ForeColor = System.Drawing.Color.White;
            this.StopButton.Location = new System.Drawing.Point(168, 128);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(128, 28);
            this.StopButton.TabIndex = 6;
            this.StopButton.Text = "停止";
            this.StopButton.UseVisualStyleBackColor = false;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // PartEditButton
            // 
            this.PartEditButton.BackColor = System.Drawing.Color.Navy;
            this.PartEditButton.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PartEditButton.ForeColor = System.Drawing.Color.White;
            this.PartEditButton.Location = new System.Drawing.Point(312, 128);
            this.PartEditButton.Name = "PartEditButton";
            this.PartEditButton.Size = new System.Drawing.Size(136, 28);
            this.PartEditButton.TabIndex = 7;
            this.PartEditButton.Text = "パート編集";
            this.PartEditButton.UseVisualStyleBackColor = false;
            this.PartEditButton.Click += new System.EventHandler(this.PartEditButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MidnightBlue;
            this.ClientSize = new System.Drawing.Size(476, 180);
            this.Controls.Add(this.PartEditButton);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.PlayButton);
            this.Controls.Add(this.PlaceCheckBox);
            this.Controls.Add(this.SongComboBox);
            this.Controls.Add(this.SongLabel);
            this.Controls.Add(this.FolderTextBox);
            this.Controls.Add(this.FolderLabel);
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "MBChorus";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label FolderLabel;
        private System.Windows.Forms.TextBox FolderTextBox;
        private System.Windows.Forms.Label SongLabel;
        private System.Windows.Forms.ComboBox SongComboBox;
        private System.Windows.Forms.CheckBox PlaceCheckBox;
        private System.Windows.Forms.Button PlayButton;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.Button PartEditButton;
    }
}
