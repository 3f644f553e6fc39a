namespace LedshowYQ.UserView
{
    partial class SimpleVideoConvertForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleVideoConvertForm));
            this.cbx_videoformat = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbx_scalemode = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tb_height = new System.Windows.Forms.TextBox();
            this.tb_width = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cbx_samplingrate_audio = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cbx_soundchannel = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cbx_bit_audio = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cbx_audiocode = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cbx_ratio = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbx_frame = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cbx_video_bit = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbx_videocode = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbx_size = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btn_start_convert = new System.Windows.Forms.Button();
            this.tb_video_covert_filepath = new System.Windows.Forms.TextBox();
            this.tb_video_filepath = new System.Windows.Forms.TextBox();
            this.progressBar_convert = new System.Windows.Forms.ProgressBar();
            this.btn_open_video = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label_video_addr = new System.Windows.Forms.Label();
            this.radioButton_high_level = new System.Windows.Forms.RadioButton();
            this.radioButton_middle_level = new System.Windows.Forms.RadioButton();
            this.radioButton_low_level = new System.Windows.Forms.RadioButton();
            this.btn_save_dir = new System.Windows.Forms.Button();
            this.timer_videoconver = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbx_videoformat
            // 
            this.cbx_videoformat.FormattingEnabled = true;
            this.cbx_videoformat.Items.AddRange(new object[] {
            "AVI",
            "MPEG",
            "MP4",
            "MOV",
            "MKV",
            "FLV",
            "WMV",
            "WEBM",
            "3GP"});
            this.cbx_videoformat.Location = new System.Drawing.Point(118, 291);
            this.cbx_videoformat.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbx_videoformat.Name = "cbx_videoformat";
            this.cbx_videoformat.Size = new System.Drawing.Size(138, 28);
            this.cbx_videoformat.TabIndex = 22;
            this.cbx_videoformat.Text = "MP4";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbx_scalemode);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.tb_height);
            this.groupBox1.Controls.Add(this.tb_width);
            this.groupBox1.Controls.Add(this.cbx_videoformat);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.cbx_samplingrate_audio);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.cbx_soundchannel);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.cbx_bit_audio);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.cbx_audiocode);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.cbx_ratio);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.cbx_frame);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.cbx_video_bit);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.cbx_videocode);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cbx_size);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Location = new System.Drawing.Point(12, 365);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox1.Size = new System.Drawing.Size(670, 51);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            this.groupBox1.Visible = false;
            // 
            // cbx_scalemode
            // 
            this.cbx_scalemode.FormattingEnabled = true;
            this.cbx_scalemode.Items.AddRange(new object[] {
            "Stretch",
            "expand"});
            this.cbx_scalemode.Location = new System.Drawing.Point(118, 72);
            this.cbx_scalemode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbx_scalemode.Name = "cbx_scalemode";
            this.cbx_scalemode.Size = new System.Drawing.Size(138, 28);
            this.cbx_scalemode.TabIndex = 28;
            this.cbx_scalemode.Text = "Stretch";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(9, 79);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(96, 20);
            this.label20.TabIndex = 27;
            this.label20.Text = "ZoomMode";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(372, 80);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(59, 20);
            this.label19.TabIndex = 26;
            this.label19.Text = "Height";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(372, 37);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 20);
            this.label18.TabIndex = 25;
            this.label18.Text = "Width";
            // 
            // tb_height
            // 
            this.tb_height.Location = new System.Drawing.Point(487, 72);
            this.tb_height.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tb_height.Name = "tb_height";
            this.tb_height.Size = new System.Drawing.Size(138, 27);
            this.tb_height.TabIndex = 24;
            this.tb_height.Text = "480";
            // 
            // tb_width
            // 
            this.tb_width.Location = new System.Drawing.Point(487, 28);
            this.tb_width.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tb_width.Name = "tb_width";
            this.tb_width.Size = new System.Drawing.Size(138, 27);
            this.tb_width.TabIndex = 23;
            this.tb_width.Text = "640";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(9, 296);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(104, 20);
            this.label17.TabIndex = 21;
            this.label17.Text = "VideoFormat";
            // 
            // cbx_samplingrate_audio
            // 
            this.cbx_samplingrate_audio.FormattingEnabled = true;
            this.cbx_samplingrate_audio.Items.AddRange(new object[] {
            "8000",
            "11025",
            "16000",
            "22050",
            "32000",
            "44100",
            "48000",
            "Same as source"});
            this.cbx_samplingrate_audio.Location = new System.Drawing.Point(487, 247);
            this.cbx_samplingrate_audio.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbx_samplingrate_audio.Name = "cbx_samplingrate_audio";
            this.cbx_samplingrate_audio.Size = new System.Drawing.Size(138, 28);
            this.cbx_samplingrate_audio.TabIndex = 20;
            this.cbx_samplingrate_audio.Text = "44100";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(372, 253);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(96, 20);
            this.label13.TabIndex = 19;
            this.label13.Text = "SampleRate";
            // 
            // cbx_soundchannel
            // 
            this.cbx_soundchannel.FormattingEnabled = true;
            this.cbx_soundchannel.Items.AddRange(new object[] {
            "1",
            "2",
            "5.1",
            "Same as source"});
            this.cbx_soundchannel.Location = new System.Drawing.Point(487, 203);
            this.cbx_soundchannel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbx_soundchannel.Name = "cbx_soundchannel";
            this.cbx_soundchannel.Size = new System.Drawing.Size(138, 28);
            this.cbx_soundchannel.TabIndex = 18;
            this.cbx_soundchannel.Text = "2";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(372, 211);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(114, 20);
            this.label14.TabIndex = 17;
            this.label14.Text = "SoundChannel";
            // 
            // cbx_bit_audio
            // 
            this.cbx_bit_audio.FormattingEnabled = true;
            this.cbx_bit_audio.Items.AddRange(new object[] {
            "12",
            "32",
            "48",
            "64",
            "80",
            "96",
            "112",
            "128",
            "160",
            "192",
            "224",
            "256",
            "320",
            "620"});
            this.cbx_bit_audio.Location = new System.Drawing.Point(487, 160);
            this.cbx_bit_audio.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbx_bit_audio.Name = "cbx_bit_audio";
            this.cbx_bit_audio.Size = new System.Drawing.Size(138, 28);
            this.cbx_bit_audio.TabIndex = 16;
            this.cbx_bit_audio.Text = "128";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(372, 167);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 20);
            this.label15.TabIndex = 15;
            this.label15.Text = "AudioBit";
            // 
            // cbx_audiocode
            // 
            this.cbx_audiocode.FormattingEnabled = true;
            this.cbx_audiocode.Items.AddRange(new object[] {
            "Direct Stream Copy",
            "Mp3",
            "AAC",
            "Ogg Vorbis",
            "WAV",
            "AC3",
            "Mp2",
            "Wmav2",
            "Speex",
            "Opus",
            "None"});
            this.cbx_audiocode.Location = new System.Drawing.Point(487, 117);
            this.cbx_audiocode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbx_audiocode.Name = "cbx_audiocode";
            this.cbx_audiocode.Size = new System.Drawing.Size(138, 28);
            this.cbx_audiocode.TabIndex = 14;
            this.cbx_audiocode.Text = "AAC";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(372, 123);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 20);
            this.label16.TabIndex = 13;
            this.label16.Text = "AudioEncode";
            // 
            // cbx_ratio
            // 
            this.cbx_ratio.FormattingEnabled = true;
            this.cbx_ratio.Items.AddRange(new object[] {
            "Keep",
            "4/3",
            "16/9",
            "1.85",
            "2.35",
            "1.3333",
            "1.7777"});
            this.cbx_ratio.Location = new System.Drawing.Point(118, 247);
            this.cbx_ratio.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbx_ratio.Name = "cbx_ratio";
            this.cbx_ratio.Size = new System.Drawing.Size(138, 28);
            this.cbx_ratio.TabIndex = 12;
            this.cbx_ratio.Text = "Keep";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 253);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(99, 20);
            this.label12.TabIndex = 11;
            this.label12.Text = "DisplayRatio";
            // 
            // cbx_frame
            // 
            this.cbx_frame.FormattingEnabled = true;
            this.cbx_frame.Items.AddRange(new object[] {
            "Same as source",
            "8",
            "10",
            "12",
            "15",
            "20",
            "23.976",
            "25",
            "29.97",
            "30",
            "50",
            "59.94",
            "60"});
            this.cbx_frame.Location = new System.Drawing.Point(118, 203);
            this.cbx_frame.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbx_frame.Name = "cbx_frame";
            this.cbx_frame.Size = new System.Drawing.Size(138, 28);
            this.cbx_frame.TabIndex = 10;
            this.cbx_frame.Text = "23.976";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 211);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(97, 20);
            this.label11.TabIndex = 9;
            this.label11.Text = "VideoFrame";
            // 
            // cbx_video_bit
            // 
            this.cbx_video_bit.FormattingEnabled = true;
            this.cbx_video_bit.Items.AddRange(new object[] {
            "1024",
            "1200",
            "1400",
            "1500",
            "1600",
            "1800",
            "2000",
            "2200",
            "2500",
            "2800",
            "3000",
            "3500",
            "3800",
            "4000",
            "4500",
            "4800",
            "5000",
            "5500",
            "6000",
            "6500",
            "7000",
            "8000",
            "9000",
            "10000",
            "11000",
            "12000",
            "13000",
            "15000",
            "16000",
            "18000",
            "20000",
            "22000",
            "25000",
            "28000",
            "30000"});
            this.cbx_video_bit.Location = new System.Drawing.Point(118, 160);
            this.cbx_video_bit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbx_video_bit.Name = "cbx_video_bit";
            this.cbx_video_bit.Size = new System.Drawing.Size(138, 28);
            this.cbx_video_bit.TabIndex = 8;
            this.cbx_video_bit.Text = "1800";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 167);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 20);
            this.label10.TabIndex = 7;
            this.label10.Text = "VideoBit";
            // 
            // cbx_videocode
            // 
            this.cbx_videocode.FormattingEnabled = true;
            this.cbx_videocode.Items.AddRange(new object[] {
            "Mpeg 1",
            "Mpeg 2",
            "Xvid",
            "Mpeg 4",
            "H264",
            "FLV",
            "WMV",
            "VP8",
            "Huffyuv",
            "ProRes",
            "Direct Copy",
            "None"});
            this.cbx_videocode.Location = new System.Drawing.Point(118, 117);
            this.cbx_videocode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbx_videocode.Name = "cbx_videocode";
            this.cbx_videocode.Size = new System.Drawing.Size(138, 28);
            this.cbx_videocode.TabIndex = 6;
            this.cbx_videocode.Text = "Mpeg 4";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 123);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 20);
            this.label9.TabIndex = 5;
            this.label9.Text = "VideoEncode";
            // 
            // cbx_size
            // 
            this.cbx_size.DisplayMember = "1";
            this.cbx_size.FormattingEnabled = true;
            this.cbx_size.Items.AddRange(new object[] {
            "Original",
            "160x112",
            "176x144",
            "220x176",
            "320x240",
            "352x240",
            "352x288",
            "368x208",
            "480x272",
            "480x320",
            "480x360",
            "480x480",
            "480x576",
            "512x384",
            "640x480",
            "720x480",
            "720x576",
            "854x480 ",
            "960x720",
            "960x540",
            "1080x720",
            "1280x720",
            "1440x1080",
            "1920x1080"});
            this.cbx_size.Location = new System.Drawing.Point(118, 28);
            this.cbx_size.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbx_size.Name = "cbx_size";
            this.cbx_size.Size = new System.Drawing.Size(138, 28);
            this.cbx_size.TabIndex = 4;
            this.cbx_size.Text = "640x480";
            this.cbx_size.SelectedIndexChanged += new System.EventHandler(this.cbx_size_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 37);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 20);
            this.label8.TabIndex = 3;
            this.label8.Text = "SizeList";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 243);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(73, 20);
            this.label7.TabIndex = 9;
            this.label7.Text = "Progress";
            this.label7.Visible = false;
            // 
            // btn_start_convert
            // 
            this.btn_start_convert.Location = new System.Drawing.Point(328, 237);
            this.btn_start_convert.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btn_start_convert.Name = "btn_start_convert";
            this.btn_start_convert.Size = new System.Drawing.Size(130, 37);
            this.btn_start_convert.TabIndex = 13;
            this.btn_start_convert.Text = "StartConvert";
            this.btn_start_convert.UseVisualStyleBackColor = true;
            this.btn_start_convert.Click += new System.EventHandler(this.btn_start_convert_Click);
            // 
            // tb_video_covert_filepath
            // 
            this.tb_video_covert_filepath.Location = new System.Drawing.Point(9, 113);
            this.tb_video_covert_filepath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tb_video_covert_filepath.Name = "tb_video_covert_filepath";
            this.tb_video_covert_filepath.Size = new System.Drawing.Size(410, 27);
            this.tb_video_covert_filepath.TabIndex = 12;
            // 
            // tb_video_filepath
            // 
            this.tb_video_filepath.Location = new System.Drawing.Point(9, 51);
            this.tb_video_filepath.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tb_video_filepath.Name = "tb_video_filepath";
            this.tb_video_filepath.Size = new System.Drawing.Size(410, 27);
            this.tb_video_filepath.TabIndex = 11;
            // 
            // progressBar_convert
            // 
            this.progressBar_convert.Location = new System.Drawing.Point(9, 195);
            this.progressBar_convert.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.progressBar_convert.Name = "progressBar_convert";
            this.progressBar_convert.Size = new System.Drawing.Size(450, 33);
            this.progressBar_convert.TabIndex = 10;
            // 
            // btn_open_video
            // 
            this.btn_open_video.Image = ((System.Drawing.Image)(resources.GetObject("btn_open_video.Image")));
            this.btn_open_video.Location = new System.Drawing.Point(426, 51);
            this.btn_open_video.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btn_open_video.Name = "btn_open_video";
            this.btn_open_video.Size = new System.Drawing.Size(36, 40);
            this.btn_open_video.TabIndex = 7;
            this.btn_open_video.UseVisualStyleBackColor = true;
            this.btn_open_video.Click += new System.EventHandler(this.btn_open_video_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label_video_addr);
            this.groupBox2.Controls.Add(this.radioButton_high_level);
            this.groupBox2.Controls.Add(this.radioButton_middle_level);
            this.groupBox2.Controls.Add(this.radioButton_low_level);
            this.groupBox2.Controls.Add(this.btn_save_dir);
            this.groupBox2.Controls.Add(this.btn_open_video);
            this.groupBox2.Controls.Add(this.progressBar_convert);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.tb_video_filepath);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.tb_video_covert_filepath);
            this.groupBox2.Controls.Add(this.btn_start_convert);
            this.groupBox2.Location = new System.Drawing.Point(1, 1);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox2.Size = new System.Drawing.Size(468, 277);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Simple Video Convert";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 88);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 20);
            this.label1.TabIndex = 17;
            this.label1.Text = "Save Addr";
            // 
            // label_video_addr
            // 
            this.label_video_addr.AutoSize = true;
            this.label_video_addr.Location = new System.Drawing.Point(9, 25);
            this.label_video_addr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_video_addr.Name = "label_video_addr";
            this.label_video_addr.Size = new System.Drawing.Size(93, 20);
            this.label_video_addr.TabIndex = 17;
            this.label_video_addr.Text = "Video Addr";
            // 
            // radioButton_high_level
            // 
            this.radioButton_high_level.AutoSize = true;
            this.radioButton_high_level.Location = new System.Drawing.Point(328, 159);
            this.radioButton_high_level.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioButton_high_level.Name = "radioButton_high_level";
            this.radioButton_high_level.Size = new System.Drawing.Size(120, 24);
            this.radioButton_high_level.TabIndex = 16;
            this.radioButton_high_level.TabStop = true;
            this.radioButton_high_level.Text = "High Quality";
            this.radioButton_high_level.UseVisualStyleBackColor = true;
            this.radioButton_high_level.CheckedChanged += new System.EventHandler(this.radioButton_high_level_CheckedChanged);
            // 
            // radioButton_middle_level
            // 
            this.radioButton_middle_level.AutoSize = true;
            this.radioButton_middle_level.Location = new System.Drawing.Point(168, 159);
            this.radioButton_middle_level.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioButton_middle_level.Name = "radioButton_middle_level";
            this.radioButton_middle_level.Size = new System.Drawing.Size(137, 24);
            this.radioButton_middle_level.TabIndex = 15;
            this.radioButton_middle_level.TabStop = true;
            this.radioButton_middle_level.Text = "Middle Quality";
            this.radioButton_middle_level.UseVisualStyleBackColor = true;
            this.radioButton_middle_level.CheckedChanged += new System.EventHandler(this.radioButton_middle_level_CheckedChanged);
            // 
            // radioButton_low_level
            // 
            this.radioButton_low_level.AutoSize = true;
            this.radioButton_low_level.Location = new System.Drawing.Point(8, 159);
            this.radioButton_low_level.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.radioButton_low_level.Name = "radioButton_low_level";
            this.radioButton_low_level.Size = new System.Drawing.Size(152, 24);
            this.radioButton_low_level.TabIndex = 14;
            this.radioButton_low_level.TabStop = true;
            this.radioButton_low_level.Text = "Common Quality";
            this.radioButton_low_level.UseVisualStyleBackColor = true;
            this.radioButton_low_level.CheckedChanged += new System.EventHandler(this.radioButton_low_level_CheckedChanged);
            // 
            // btn_save_dir
            // 
            this.btn_save_dir.Image = ((System.Drawing.Image)(resources.GetObject("btn_save_dir.Image")));
            this.btn_save_dir.Location = new System.Drawing.Point(426, 109);
            this.btn_save_dir.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btn_save_dir.Name = "btn_save_dir";
            this.btn_save_dir.Size = new System.Drawing.Size(36, 40);
            this.btn_save_dir.TabIndex = 7;
            this.btn_save_dir.UseVisualStyleBackColor = true;
            this.btn_save_dir.Click += new System.EventHandler(this.btn_save_dir_Click);
            // 
            // timer_videoconver
            // 
            this.timer_videoconver.Interval = 500;
            this.timer_videoconver.Tick += new System.EventHandler(this.timer_videoconver_Tick);
            // 
            // SimpleVideoConvertForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 281);
            this.Controls.Add(this.groupBox2);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleVideoConvertForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Simple Video Convert";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Fm_SimpleVideoConvert_FormClosing);
            this.Load += new System.EventHandler(this.Fm_VideoConvert_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox cbx_videoformat;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbx_scalemode;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tb_height;
        private System.Windows.Forms.TextBox tb_width;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cbx_samplingrate_audio;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cbx_soundchannel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbx_bit_audio;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cbx_audiocode;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cbx_ratio;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbx_frame;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbx_video_bit;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbx_videocode;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbx_size;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btn_start_convert;
        private System.Windows.Forms.TextBox tb_video_covert_filepath;
        private System.Windows.Forms.TextBox tb_video_filepath;
        private System.Windows.Forms.ProgressBar progressBar_convert;
        private System.Windows.Forms.Button btn_open_video;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton_high_level;
        private System.Windows.Forms.RadioButton radioButton_middle_level;
        private System.Windows.Forms.RadioButton radioButton_low_level;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_video_addr;
        private System.Windows.Forms.Button btn_save_dir;
        private System.Windows.Forms.Timer timer_videoconver;
    }
}
