/*
 * A Windows Forms dialog that sets up, runs and tracks one video conversion. Picking a source file
 * fills the output path from the selected container. OnLoad sets defaults and locks several
 * fields, and the start button packs every setting into an EncodeConvetInfo for
 * GobalData.PreviewMethod.OnVideoConvert. A 500 ms timer then polls progress into the bar until it
 * reaches 100. The fields g_progress_val, _isConvert_Tag, g_Convert_Over_Tag and
 * g_video_conv_filename carry the run's state, so closing the form can stop the converter and
 * remove an unfinished output file.
 */
namespace LedshowYQ.UserView
{
    using GNU.Gettext.WinForms;
    using log4net;
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using YBObjectPreview;


    /// <summary>
    /// Dialog that collects conversion settings, tracks progress, and deletes an unfinished output
    /// file when closed.
    /// </summary>
    public class VideoConvertForm : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(VideoConvertForm));

        private IContainer components = null;
        /// <summary>
        /// Holds the property values that Localizer.Revert and Localizer.Localize work on, so both
        /// calls in the constructor must get this same instance.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        /// <summary>
        /// True from a started run until progress reaches 100 or the form closes; the polling loop
        /// in ThreadProc_DisplayProgress runs only while it is set.
        /// </summary>
        private bool _isConvert_Tag = false;
        /// <summary>
        /// Last progress value read from the converter, expected in 0–100 because it is written
        /// straight into a ProgressBar with the default range.
        /// </summary>
        private int g_progress_val = 0;
        /// <summary>
        /// Output path of the most recent run started, read by YB_Close_Thread when deciding what
        /// to delete.
        /// </summary>
        private string g_video_conv_filename = "";
        /// <summary>
        /// Set only when progress reports exactly 100; while it is false, closing the form deletes
        /// g_video_conv_filename.
        /// </summary>
        private bool g_Convert_Over_Tag = false;

        private ComboBox cbx_videoformat;
        private GroupBox groupBox1;
        private ComboBox cbx_scalemode;
        private Label label20;
        private Label label19;
        private Label label18;
        private TextBox tb_height;
        private TextBox tb_width;
        private Label label17;
        private ComboBox cbx_samplingrate_audio;
        private Label label13;
        private ComboBox cbx_soundchannel;
        private Label label14;
        private ComboBox cbx_bit_audio;
        private Label label15;
        private ComboBox cbx_audiocode;
        private Label label16;
        private ComboBox cbx_ratio;
        private Label label12;
        private ComboBox cbx_frame;
        private Label label11;
        private ComboBox cbx_video_bit;
        private Label label10;
        private ComboBox cbx_videocode;
        private Label label9;
        private ComboBox cbx_size;
        private Label label8;
        private Label label7;
        private Button btn_start_convert;
        private TextBox tb_video_covert_filepath;
        private TextBox tb_video_filepath;
        private ProgressBar progressBar_convert;
        private Button btn_open_video;
        private GroupBox groupBox2;
        private Label label1;
        private Label label_video_addr;
        private Button btn_save_dir;
        /// <summary>
        /// Interval is 500 ms; only btn_start_convert_Click turns it on, and the tick handler turns
        /// it off at 100 or on an error.
        /// </summary>
        private System.Windows.Forms.Timer timer_Video_Conver;

        /// <summary>
        /// Controls are created first so that the localizer can walk them; translations come from
        /// GobalData.allcatalog.
        /// </summary>
        public VideoConvertForm()
        {
            InitializeComponent();
            // The UI culture is forced to "en" before Revert and Localize, so the translation
            // catalog is applied starting from the English designer texts.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
        }

        /// <summary>
        /// Reads the paths and settings, registers the converter callbacks, resets progress and
        /// starts the run; the timer then takes over progress tracking.
        /// </summary>
        private void btn_start_convert_Click(object sender, EventArgs e)
        {
            EncodeConvetInfo conv =  new EncodeConvetInfo();
            conv.apppath = GobalData.ProjectPath + @"\lib";
            conv.srcname = tb_video_filepath.Text.Trim();
            conv.dstname = tb_video_covert_filepath.Text.Trim();

            // An empty source path shows a translated message and returns before any run state is
            // touched.
            if (conv.srcname == "") { MessageBox.Show(GobalData.allcatalog.GetString("Please select a video file!")); return; }

            // Convert.ToInt32 throws on text that is not a number. These boxes are disabled in
            // OnLoad and filled from the size list.
            conv.Video_w = Convert.ToInt32(tb_width.Text.Trim());
            conv.Video_h = Convert.ToInt32(tb_height.Text.Trim());
            conv.Video_codec = cbx_videocode.SelectedIndex;
            // Bitrate is sent as the parsed item text, for example "1800" gives 1800. The other
            // settings are sent as list indices, so the item order in each combo box is what the
            // converter sees.
            conv.Video_bitrate = Convert.ToInt32 ((cbx_video_bit.SelectedItem).ToString());
            conv.Video_FPS= cbx_frame.SelectedIndex;
            conv.Video_Size= cbx_size.SelectedIndex;
            conv.Video_AspectRatio= cbx_ratio.SelectedIndex ;
            conv.Video_Strecth= cbx_scalemode.SelectedIndex;
            conv.Video_Container = cbx_videoformat.SelectedIndex ;
            conv.Audio_codec = cbx_audiocode.SelectedIndex ;
            conv.Audio_bitrate = cbx_bit_audio.SelectedIndex ;
            conv.Audio_Channels = cbx_soundchannel.SelectedIndex ;
            conv.Audio_SampleRate = cbx_samplingrate_audio.SelectedIndex ;
            // Reset so the new run counts as unfinished until it reports 100.
            g_Convert_Over_Tag = false;
            // Both callbacks are registered with YBLedContentData before OnVideoConvert is called
            // below.
            YBLedContentData.setpro_position(LedPreivewMethod.UpdateProcessCallback);
            YBLedContentData.setpro_state(LedPreivewMethod.ConvertStateCallback);
            // Remembered so that closing the form can delete this file if it is unfinished.
            g_video_conv_filename = conv.dstname;
            this.btn_start_convert.Enabled = false;

            progressBar_convert.Value = 0;
            g_progress_val = 0;
            _isConvert_Tag = true;        
            // The timer polls the progress of a started conversion; one that does not start gives
            // the button back.
            timer_Video_Conver.Enabled = GobalData.PreviewMethod.OnVideoConvert(conv);
            this.btn_start_convert.Enabled = !timer_Video_Conver.Enabled;
        }

        private void OnUpdateProcess(int apts)
        {
            progressBar_convert.Value = g_progress_val;
        }

        private void OnConvertState(int astate)
        {
      
            if (1 == astate)
            {
                MethodInvoker a = () =>
                {
                    if (g_progress_val == 100)
                    {
                        this.btn_start_convert.Enabled = true;
                        _isConvert_Tag = false;
                        g_Convert_Over_Tag = true;
                    }
                };
            }
           
        }

        private void btn_open_video_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog1 = new OpenFileDialog();
            string filter1 = ConfigurationManager.AppSettings["video.filter"];
            fileDialog1.Filter = filter1;
            if (fileDialog1.ShowDialog() == DialogResult.OK)
            {
                tb_video_filepath.Text = fileDialog1.FileName;
                // The output path uses the container selected at the moment the file is picked;
                // cbx_videoformat has no change handler to rebuild it later.
                tb_video_covert_filepath.Text = convertfilename(cbx_videoformat.SelectedIndex, fileDialog1.FileName);
            }

        }

        /// <summary>
        /// Shared by the open-file and folder buttons, so both build output names the same way.
        /// </summary>
        public string convertfilename(int n, string s)
        {
            string extension = "";
            // The case order must match the items in cbx_videoformat, because the selected index
            // is passed in here.
            switch (n)
            {
                case 0:
                    extension = ".avi";
                    break;

                case 1:
                    extension = ".mpeg";
                    break;

                case 2:
                    extension = ".mp4";
                    break;

                case 3:
                    extension = ".mov";
                    break;

                case 4:
                    extension = ".mkv";
                    break;

                case 5:
                    extension = ".flv";
                    break;

                case 6:
                    extension = ".wmv";
                    break;

                case 7:
                    extension = ".webm";
                    break;

                case 8:
                    extension = ".3gp";
                    break;
            }
            // Builds the output path in the source folder with "_Convert" and the container's
            // extension added. For example, "C:\v\clip.avi" with index 2 becomes
            // "C:\v\clip_Convert.mp4". An index outside 0–8 leaves the extension empty.
            return Path.GetDirectoryName(s) + @"\" + Path.GetFileNameWithoutExtension(s) + "_Convert" + extension;
        }


        private void ThreadProc_DisplayProgress()
        {
            try
            {
                // Polls every 500 ms until progress reaches 100 or _isConvert_Tag is cleared.
                // Application.DoEvents keeps the window responsive between polls.
                while (g_progress_val < 100 && _isConvert_Tag)
                {
                    Application.DoEvents();
                    g_progress_val = GobalData.PreviewMethod.OnGetVideoConvertProgress();
                    // ProgressBar.Value throws ArgumentOutOfRangeException outside 0–100; the
                    // catch below then logs the message and the loop ends.
                    progressBar_convert.Value = g_progress_val;
                    if (g_progress_val == 100)
                    {
                        this.btn_start_convert.Enabled = true;
                        _isConvert_Tag = false;
                    }
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("ThreadProc_DisplayProgress >> ERROR>{0:s}", ex.Message);
            }
        }

        private void cbx_size_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "Original", which has no "WxH" text, so width and height keep their last
            // values. Items are split on 'x', and the trailing space in "854x480 " is trimmed when
            // the value is read.
            if (cbx_size.SelectedIndex != 0)
            {
                string size = cbx_size.SelectedItem.ToString();
                string[] strsize = size.Split('x');
                // For "1920x1080" the parts are "1920" and "1080", which btn_start_convert_Click
                // later parses with Convert.ToInt32.
                tb_width.Text = strsize[0];
                tb_height.Text = strsize[1];
            }
        }

        /// <summary>
        /// Runs on the form's Load event, after the constructor has localized the texts.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // These controls stay at the values set below, so codecs, audio bitrate, channels and
            // the size boxes cannot be edited by hand. Size, scale mode, video bitrate, frame
            // rate, ratio, container and sample rate stay selectable.
            tb_width.Enabled = false;
            tb_height.Enabled = false;
            cbx_videocode.Enabled = false;
            cbx_audiocode.Enabled = false;
            cbx_bit_audio.Enabled = false;
            cbx_soundchannel.Enabled = false;
            // Setting this index fires cbx_size_SelectedIndexChanged, which fills width and height
            // with 640 and 480.
            cbx_size.SelectedIndex = 14;
            // Index 0 is "Stretch".
            cbx_scalemode.SelectedIndex = 0;
            // Default indices: "Mpeg 4" video, 1800 kbps, 23.976 fps, "Keep" ratio, MP4 container,
            // AAC, 128 audio bitrate, 2 channels, 44100 Hz.
            cbx_videocode.SelectedIndex = 3;

            cbx_video_bit.SelectedIndex = 9;


            cbx_frame.SelectedIndex = 6;
            cbx_ratio.SelectedIndex = 0;
            // Index 2 is "MP4", which matches case 2 in convertfilename, so the first output path
            // ends in ".mp4".
            cbx_videoformat.SelectedIndex = 2;
            cbx_audiocode.SelectedIndex = 2;
            cbx_bit_audio.SelectedIndex = 7;
            cbx_soundchannel.SelectedIndex = 1;
            cbx_samplingrate_audio.SelectedIndex = 5;
        }

        private void btn_save_dir_Click(object sender, EventArgs e)
        {
            string apath = tb_video_filepath.Text.Trim();
            // Without a source file there is no name to build from, so the folder picker is not
            // shown.
            if (apath == "") { return; }
            FolderBrowserDialog fileDialog1 = new FolderBrowserDialog();
            if (fileDialog1.ShowDialog() == DialogResult.OK)
            {
                string acover_folder = fileDialog1.SelectedPath;
                // Keeps only the source file name after the last backslash, so the output name is
                // rebuilt in the chosen folder. convertfilename then replaces the source
                // extension.
                int index = apath.LastIndexOf('\\');
                // With no backslash, LastIndexOf returns -1 and Substring(0) keeps the whole text
                // as the file name.
                string str_avi_file = apath.Substring(index + 1);
                string avi_filename  = Path.Combine(acover_folder, str_avi_file);
               
                tb_video_covert_filepath.Text = convertfilename(cbx_videoformat.SelectedIndex, avi_filename);
            }
        }

        /// <summary>
        /// Runs on every close, including when no conversion was started.
        /// </summary>
        private void Fm_VideoConvert_FormClosing(object sender, FormClosingEventArgs e)
        {
            YB_Close_Thread();
        }

        /// <summary>
        /// Stops polling, asks the converter to stop, then removes the output unless the run
        /// finished; the steps run on the UI thread, so the sleep pauses the window for one second.
        /// </summary>
        private void YB_Close_Thread()
        {
            //关闭定时更新进度值
            timer_Video_Conver.Enabled = false;
            //停止转换视频
            YBObjPreview.YB_Led_Stop_Convert_Video();
            _isConvert_Tag = false;
            // Waits one second after asking the converter to stop, before the output file is
            // checked and deleted.
            Thread.Sleep(1000);
            // g_Convert_Over_Tag is only set once progress reaches 100. Any other close removes
            // the partial output file.
            if (!g_Convert_Over_Tag)
            {
                if (File.Exists(g_video_conv_filename))
                {
                    File.Delete(g_video_conv_filename);
                }
            }
        }

        private void timer_Video_Conver_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while a tick runs, so a slow progress query cannot overlap the
            // next tick. It is restarted at the end only if progress is below 100 and no exception
            // occurred.
            timer_Video_Conver.Enabled = false;
            try
            {
                g_progress_val = GobalData.PreviewMethod.OnGetVideoConvertProgress();
                // A value outside 0–100 throws here and is handled by the catch below.
                progressBar_convert.Value = g_progress_val;
                if (g_progress_val == 100)
                {
                    this.btn_start_convert.Enabled = true;
                    _isConvert_Tag = false;
                    timer_Video_Conver.Enabled = false;
                    // Marks the run complete so that YB_Close_Thread keeps the output file.
                    g_Convert_Over_Tag = true;
                    return;
                }
                    
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("timer_Video_Conver_Tick >> ERROR>{0:s}", ex.Message);
                // After an error the start button stays disabled and g_Convert_Over_Tag stays
                // false, so closing the form will delete the output file.
                timer_Video_Conver.Enabled = false;
                return;
            }
            timer_Video_Conver.Enabled = true;
        }

        /// <summary>
        /// components owns the timer created in InitializeComponent, so disposing it also disposes
        /// the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and item lists and wires the size change, button clicks, timer tick,
        /// FormClosing and Load handlers. The order of items in each list sets the indices that
        /// btn_start_convert_Click sends to the converter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VideoConvertForm));
            this.cbx_videoformat = new ComboBox();
            this.groupBox1 = new GroupBox();
            this.cbx_scalemode = new ComboBox();
            this.label20 = new Label();
            this.label19 = new Label();
            this.label18 = new Label();
            this.tb_height = new TextBox();
            this.tb_width = new TextBox();
            this.label17 = new Label();
            this.cbx_samplingrate_audio = new ComboBox();
            this.label13 = new Label();
            this.cbx_soundchannel = new ComboBox();
            this.label14 = new Label();
            this.cbx_bit_audio = new ComboBox();
            this.label15 = new Label();
            this.cbx_audiocode = new ComboBox();
            this.label16 = new Label();
            this.cbx_ratio = new ComboBox();
            this.label12 = new Label();
            this.cbx_frame = new ComboBox();
            this.label11 = new Label();
            this.cbx_video_bit = new ComboBox();
            this.label10 = new Label();
            this.cbx_videocode = new ComboBox();
            this.label9 = new Label();
            this.cbx_size = new ComboBox();
            this.label8 = new Label();
            this.label7 = new Label();
            this.btn_start_convert = new Button();
            this.tb_video_covert_filepath = new TextBox();
            this.tb_video_filepath = new TextBox();
            this.progressBar_convert = new ProgressBar();
            this.btn_open_video = new Button();
            this.groupBox2 = new GroupBox();
            this.btn_save_dir = new Button();
            this.label1 = new Label();
            this.label_video_addr = new Label();
            this.timer_Video_Conver = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbx_videoformat
            // 
            this.cbx_videoformat.DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.cbx_videoformat.Location = new Point(118, 285);
            this.cbx_videoformat.Margin = new Padding(4, 5, 4, 5);
            this.cbx_videoformat.Name = "cbx_videoformat";
            this.cbx_videoformat.Size = new Size(111, 28);
            this.cbx_videoformat.TabIndex = 22;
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
            this.groupBox1.Location = new Point(4, 197);
            this.groupBox1.Margin = new Padding(4, 5, 4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(4, 5, 4, 5);
            this.groupBox1.Size = new Size(477, 328);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // cbx_scalemode
            // 
            this.cbx_scalemode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbx_scalemode.FormattingEnabled = true;
            this.cbx_scalemode.Items.AddRange(new object[] {
            "Stretch",
            "expand"});
            this.cbx_scalemode.Location = new Point(118, 67);
            this.cbx_scalemode.Margin = new Padding(4, 5, 4, 5);
            this.cbx_scalemode.Name = "cbx_scalemode";
            this.cbx_scalemode.Size = new Size(111, 28);
            this.cbx_scalemode.TabIndex = 28;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(9, 73);
            this.label20.Margin = new Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new Size(96, 20);
            this.label20.TabIndex = 27;
            this.label20.Text = "ZoomMode";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(240, 75);
            this.label19.Margin = new Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new Size(59, 20);
            this.label19.TabIndex = 26;
            this.label19.Text = "Height";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(240, 32);
            this.label18.Margin = new Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new Size(53, 20);
            this.label18.TabIndex = 25;
            this.label18.Text = "Width";
            // 
            // tb_height
            // 
            this.tb_height.Location = new Point(356, 67);
            this.tb_height.Margin = new Padding(4, 5, 4, 5);
            this.tb_height.Name = "tb_height";
            this.tb_height.Size = new Size(111, 27);
            this.tb_height.TabIndex = 24;
            this.tb_height.Text = "480";
            // 
            // tb_width
            // 
            this.tb_width.Location = new Point(356, 24);
            this.tb_width.Margin = new Padding(4, 5, 4, 5);
            this.tb_width.Name = "tb_width";
            this.tb_width.Size = new Size(111, 27);
            this.tb_width.TabIndex = 23;
            this.tb_width.Text = "640";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(9, 292);
            this.label17.Margin = new Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new Size(104, 20);
            this.label17.TabIndex = 21;
            this.label17.Text = "VideoFormat";
            // 
            // cbx_samplingrate_audio
            // 
            this.cbx_samplingrate_audio.DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.cbx_samplingrate_audio.Location = new Point(356, 241);
            this.cbx_samplingrate_audio.Margin = new Padding(4, 5, 4, 5);
            this.cbx_samplingrate_audio.Name = "cbx_samplingrate_audio";
            this.cbx_samplingrate_audio.Size = new Size(111, 28);
            this.cbx_samplingrate_audio.TabIndex = 20;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(240, 248);
            this.label13.Margin = new Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(96, 20);
            this.label13.TabIndex = 19;
            this.label13.Text = "SampleRate";
            // 
            // cbx_soundchannel
            // 
            this.cbx_soundchannel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbx_soundchannel.FormattingEnabled = true;
            this.cbx_soundchannel.Items.AddRange(new object[] {
            "1",
            "2",
            "5.1",
            "Same as source"});
            this.cbx_soundchannel.Location = new Point(356, 199);
            this.cbx_soundchannel.Margin = new Padding(4, 5, 4, 5);
            this.cbx_soundchannel.Name = "cbx_soundchannel";
            this.cbx_soundchannel.Size = new Size(111, 28);
            this.cbx_soundchannel.TabIndex = 18;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(240, 205);
            this.label14.Margin = new Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new Size(114, 20);
            this.label14.TabIndex = 17;
            this.label14.Text = "SoundChannel";
            // 
            // cbx_bit_audio
            // 
            this.cbx_bit_audio.DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.cbx_bit_audio.Location = new Point(356, 155);
            this.cbx_bit_audio.Margin = new Padding(4, 5, 4, 5);
            this.cbx_bit_audio.Name = "cbx_bit_audio";
            this.cbx_bit_audio.Size = new Size(111, 28);
            this.cbx_bit_audio.TabIndex = 16;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(240, 161);
            this.label15.Margin = new Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new Size(72, 20);
            this.label15.TabIndex = 15;
            this.label15.Text = "AudioBit";
            // 
            // cbx_audiocode
            // 
            this.cbx_audiocode.DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.cbx_audiocode.Location = new Point(356, 112);
            this.cbx_audiocode.Margin = new Padding(4, 5, 4, 5);
            this.cbx_audiocode.Name = "cbx_audiocode";
            this.cbx_audiocode.Size = new Size(111, 28);
            this.cbx_audiocode.TabIndex = 14;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(240, 119);
            this.label16.Margin = new Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new Size(107, 20);
            this.label16.TabIndex = 13;
            this.label16.Text = "AudioEncode";
            // 
            // cbx_ratio
            // 
            this.cbx_ratio.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbx_ratio.FormattingEnabled = true;
            this.cbx_ratio.Items.AddRange(new object[] {
            "Keep",
            "4/3",
            "16/9",
            "1.85",
            "2.35",
            "1.3333",
            "1.7777"});
            this.cbx_ratio.Location = new Point(118, 241);
            this.cbx_ratio.Margin = new Padding(4, 5, 4, 5);
            this.cbx_ratio.Name = "cbx_ratio";
            this.cbx_ratio.Size = new Size(111, 28);
            this.cbx_ratio.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(9, 248);
            this.label12.Margin = new Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new Size(99, 20);
            this.label12.TabIndex = 11;
            this.label12.Text = "DisplayRatio";
            // 
            // cbx_frame
            // 
            this.cbx_frame.DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.cbx_frame.Location = new Point(118, 199);
            this.cbx_frame.Margin = new Padding(4, 5, 4, 5);
            this.cbx_frame.Name = "cbx_frame";
            this.cbx_frame.Size = new Size(111, 28);
            this.cbx_frame.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(9, 205);
            this.label11.Margin = new Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new Size(97, 20);
            this.label11.TabIndex = 9;
            this.label11.Text = "VideoFrame";
            // 
            // cbx_video_bit
            // 
            this.cbx_video_bit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbx_video_bit.FormattingEnabled = true;
            this.cbx_video_bit.Items.AddRange(new object[] {
            "128",
            "256",
            "512",
            "800",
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
            "5000"});
            this.cbx_video_bit.Location = new Point(118, 155);
            this.cbx_video_bit.Margin = new Padding(4, 5, 4, 5);
            this.cbx_video_bit.Name = "cbx_video_bit";
            this.cbx_video_bit.Size = new Size(111, 28);
            this.cbx_video_bit.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(9, 161);
            this.label10.Margin = new Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(71, 20);
            this.label10.TabIndex = 7;
            this.label10.Text = "VideoBit";
            // 
            // cbx_videocode
            // 
            this.cbx_videocode.DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.cbx_videocode.Location = new Point(118, 112);
            this.cbx_videocode.Margin = new Padding(4, 5, 4, 5);
            this.cbx_videocode.Name = "cbx_videocode";
            this.cbx_videocode.Size = new Size(111, 28);
            this.cbx_videocode.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(9, 119);
            this.label9.Margin = new Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(106, 20);
            this.label9.TabIndex = 5;
            this.label9.Text = "VideoEncode";
            // 
            // cbx_size
            // 
            this.cbx_size.DisplayMember = "1";
            this.cbx_size.DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.cbx_size.Location = new Point(118, 24);
            this.cbx_size.Margin = new Padding(4, 5, 4, 5);
            this.cbx_size.Name = "cbx_size";
            this.cbx_size.Size = new Size(111, 28);
            this.cbx_size.TabIndex = 4;
            this.cbx_size.SelectedIndexChanged += new EventHandler(this.cbx_size_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(9, 32);
            this.label8.Margin = new Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(63, 20);
            this.label8.TabIndex = 3;
            this.label8.Text = "SizeList";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(22, 552);
            this.label7.Margin = new Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(73, 20);
            this.label7.TabIndex = 9;
            this.label7.Text = "Progress";
            this.label7.Visible = false;
            // 
            // btn_start_convert
            // 
            this.btn_start_convert.Location = new Point(351, 535);
            this.btn_start_convert.Margin = new Padding(4, 5, 4, 5);
            this.btn_start_convert.Name = "btn_start_convert";
            this.btn_start_convert.Size = new Size(130, 37);
            this.btn_start_convert.TabIndex = 13;
            this.btn_start_convert.Text = "StartConvert";
            this.btn_start_convert.UseVisualStyleBackColor = true;
            this.btn_start_convert.Click += new EventHandler(this.btn_start_convert_Click);
            // 
            // tb_video_covert_filepath
            // 
            this.tb_video_covert_filepath.Location = new Point(9, 113);
            this.tb_video_covert_filepath.Margin = new Padding(4, 5, 4, 5);
            this.tb_video_covert_filepath.Name = "tb_video_covert_filepath";
            this.tb_video_covert_filepath.Size = new Size(430, 27);
            this.tb_video_covert_filepath.TabIndex = 12;
            // 
            // tb_video_filepath
            // 
            this.tb_video_filepath.Location = new Point(9, 51);
            this.tb_video_filepath.Margin = new Padding(4, 5, 4, 5);
            this.tb_video_filepath.Name = "tb_video_filepath";
            this.tb_video_filepath.Size = new Size(430, 27);
            this.tb_video_filepath.TabIndex = 11;
            // 
            // progressBar_convert
            // 
            this.progressBar_convert.Location = new Point(9, 159);
            this.progressBar_convert.Margin = new Padding(4, 5, 4, 5);
            this.progressBar_convert.Name = "progressBar_convert";
            this.progressBar_convert.Size = new Size(472, 33);
            this.progressBar_convert.TabIndex = 10;
            // 
            // btn_open_video
            // 
            this.btn_open_video.Image = ((Image)(resources.GetObject("btn_open_video.Image")));
            this.btn_open_video.Location = new Point(446, 51);
            this.btn_open_video.Margin = new Padding(4, 5, 4, 5);
            this.btn_open_video.Name = "btn_open_video";
            this.btn_open_video.Size = new Size(36, 40);
            this.btn_open_video.TabIndex = 7;
            this.btn_open_video.UseVisualStyleBackColor = true;
            this.btn_open_video.Click += new EventHandler(this.btn_open_video_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_save_dir);
            this.groupBox2.Controls.Add(this.btn_open_video);
            this.groupBox2.Controls.Add(this.progressBar_convert);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.label_video_addr);
            this.groupBox2.Controls.Add(this.tb_video_filepath);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.tb_video_covert_filepath);
            this.groupBox2.Controls.Add(this.btn_start_convert);
            this.groupBox2.Location = new Point(1, 3);
            this.groupBox2.Margin = new Padding(4, 5, 4, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(4, 5, 4, 5);
            this.groupBox2.Size = new Size(489, 579);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Professional Video Convert";
            // 
            // btn_save_dir
            // 
            this.btn_save_dir.Image = ((Image)(resources.GetObject("btn_save_dir.Image")));
            this.btn_save_dir.Location = new Point(446, 113);
            this.btn_save_dir.Margin = new Padding(4, 5, 4, 5);
            this.btn_save_dir.Name = "btn_save_dir";
            this.btn_save_dir.Size = new Size(36, 40);
            this.btn_save_dir.TabIndex = 23;
            this.btn_save_dir.UseVisualStyleBackColor = true;
            this.btn_save_dir.Click += new EventHandler(this.btn_save_dir_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 88);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(84, 20);
            this.label1.TabIndex = 21;
            this.label1.Text = "Save Addr";
            // 
            // label_video_addr
            // 
            this.label_video_addr.AutoSize = true;
            this.label_video_addr.Location = new Point(9, 25);
            this.label_video_addr.Margin = new Padding(4, 0, 4, 0);
            this.label_video_addr.Name = "label_video_addr";
            this.label_video_addr.Size = new Size(93, 20);
            this.label_video_addr.TabIndex = 22;
            this.label_video_addr.Text = "Video Addr";
            // 
            // timer_Video_Conver
            // 
            this.timer_Video_Conver.Interval = 500;
            this.timer_Video_Conver.Tick += new EventHandler(this.timer_Video_Conver_Tick);
            // 
            // VideoConvertForm
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(496, 588);
            this.Controls.Add(this.groupBox2);
            this.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VideoConvertForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Professional Video Convert";
            this.FormClosing += new FormClosingEventHandler(this.Fm_VideoConvert_FormClosing);
            this.Load += new EventHandler(this.OnLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
