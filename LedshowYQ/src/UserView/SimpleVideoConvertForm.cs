/*
 * Converts one chosen video file into a new file whose container and quality level come from the
 * form. The user picks a source with the open button; the output path is built beside it, or in a
 * chosen folder, from the source name, a quality letter and the container extension, and the
 * quality radio buttons rewrite that letter in place. The start click copies the control values
 * into an EncodeConvetInfo, hands it to GobalData.PreviewMethod.OnVideoConvert, and, if that
 * returns true, a 500 ms timer polls OnGetVideoConvertProgress until it reads 100. Closing the
 * form stops the conversion and deletes the output file unless the timer saw it finish;
 * g_progress_val, g_video_conv_filename and g_Convert_Over_Tag carry this state between the start
 * click, the timer and closing.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using log4net;
using System.Configuration;
using YBObjectPreview;
using System.IO;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Resources;


namespace LedshowYQ.UserView
{
    public partial class SimpleVideoConvertForm : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(SimpleVideoConvertForm));
        /// <summary>
        /// Passed to both Revert and Localize so the two calls share the same record of control
        /// properties.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        /// <summary>
        /// Last percentage read by the timer; it is reset to 0 on each start.
        /// </summary>
        private int g_progress_val = 0;
        /// <summary>
        /// Output path of the most recent start; stays empty if nothing was started, so the delete
        /// on close finds no file.
        /// </summary>
        private string g_video_conv_filename = "";
        /// <summary>
        /// Becomes true only when progress reads 100; until then closing deletes
        /// g_video_conv_filename.
        /// </summary>
        private bool g_Convert_Over_Tag = false;

        public SimpleVideoConvertForm()
        {
            this.InitializeComponent();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");

            GNU.Gettext.WinForms.Localizer.Revert(this, store);//去除已经加载的多语言
            // Translates the control texts through the shared catalog after the UI culture has
            // been set to English.
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

        }


        private void Fm_VideoConvert_Load(object sender, EventArgs e)
        {
            // The settings group is hidden in the designer, so these controls keep their designer
            // defaults (640x480, Mpeg 4, AAC, 128, 2 channels) and only the quality radios affect
            // the output.
            tb_width.Enabled = false;
            tb_height.Enabled = false;
            cbx_videocode.Enabled = false;
            cbx_audiocode.Enabled = false;
            cbx_bit_audio.Enabled = false;
            cbx_soundchannel.Enabled = false;

            this.radioButton_low_level.Checked = false;
            // Checking this raises its CheckedChanged handler, which does nothing yet because the
            // output path is still empty.
            this.radioButton_middle_level.Checked = true;
            this.radioButton_high_level.Checked = false;

        }




        private void btn_start_convert_Click(object sender, EventArgs e)
        {

            timer_videoconver.Enabled = false;
            EncodeConvetInfo info = new EncodeConvetInfo();


            // Passes the lib folder under the project path to the converter.
            info.apppath = GobalData.ProjectPath + "\\lib";

            info.srcname = tb_video_filepath.Text.Trim();
            info.dstname = tb_video_covert_filepath.Text.Trim();

            // Only the source is checked; an empty destination is passed on as it is.
            if (info.srcname == "")
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Please select a video file!"));

            }
            else
            {
                YBObjectPreview.YBPPicInfo picinfo = new YBPPicInfo();

                YBObjectPreview.YBObjPreview.YB_Get_Object_Preview_Video_Size(info.srcname, 640, 480, out picinfo, false);

                string ss = Marshal.PtrToStringUni(picinfo.encodestr);


                // Convert.ToInt32 throws FormatException if these texts are not numbers; the
                // hidden boxes hold 640 and 480.
                info.Video_w = Convert.ToInt32(tb_width.Text.Trim());
                info.Video_h = Convert.ToInt32(tb_height.Text.Trim());
                // Combo values go over as item indexes, not text: for example, container index 2
                // is MP4, the same index convertfilename maps to ".mp4".
                info.Video_codec = cbx_videocode.SelectedIndex;
                // The bitrate comes from the quality radios (1500, 2000 or 3000), not from
                // cbx_video_bit.
                info.Video_bitrate = YB_Get_Video_Convert_Bitrate();

                info.Video_FPS = 0;
                info.Video_Size = 0;
                info.Video_AspectRatio = cbx_ratio.SelectedIndex;
                info.Video_Strecth = cbx_scalemode.SelectedIndex;
                info.Video_Container = cbx_videoformat.SelectedIndex;
                info.Audio_codec = cbx_audiocode.SelectedIndex;
                info.Audio_bitrate = cbx_bit_audio.SelectedIndex;
                info.Audio_Channels = cbx_soundchannel.SelectedIndex;
                info.Audio_SampleRate = cbx_samplingrate_audio.SelectedIndex;


                g_video_conv_filename = info.dstname;
                g_Convert_Over_Tag = false;
                // Both LedPreivewMethod callbacks are registered before the conversion is started.
                YBLedContentData.setpro_position(LedPreivewMethod.UpdateProcessCallback);
                YBLedContentData.setpro_state(LedPreivewMethod.ConvertStateCallback);

                btn_start_convert.Enabled = false;
                progressBar_convert.Value = 0;
                // Reset here so neither the timer nor closing sees values left from an earlier
                // run.
                g_progress_val = 0;
                // The timer polls the progress of a started conversion; one that does not start
                // gives the button back.
                timer_videoconver.Enabled = GobalData.PreviewMethod.OnVideoConvert(info);
                btn_start_convert.Enabled = !timer_videoconver.Enabled;
            }

        }






        private void OnUpdateProcess(int apts)
        {
            progressBar_convert.Value = g_progress_val;
        }


        private void OnConvertState(int astate)
        {
            if (astate == 1)
            {
               
                MethodInvoker updata_ui_vale = () =>
                {

                    if (g_progress_val == 100)
                    {
                        btn_start_convert.Enabled = true;

                        g_Convert_Over_Tag = true;
                    }

                };

            }
        }




        private void btn_open_video_Click(object sender, EventArgs e)
        {
            OpenFileDialog CaptureOpenDialog = new OpenFileDialog();
            // The dialog filter is read from the video.filter application setting.
            String filter = ConfigurationManager.AppSettings["video.filter"];
            CaptureOpenDialog.Filter = filter;

            if (CaptureOpenDialog.ShowDialog() == DialogResult.OK)
            {
                tb_video_filepath.Text = CaptureOpenDialog.FileName;
                // The proposed output goes into the source folder, using the container and quality
                // selected at this moment.
                tb_video_covert_filepath.Text = convertfilename(cbx_videoformat.SelectedIndex, CaptureOpenDialog.FileName);
            }
        }



        /// <summary>
        /// Example: n = 2, s = "C:\v\clip.avi", middle quality gives "C:\v\clip_Convert_M.mp4"; an
        /// n outside 0 to 8 adds no extension.
        /// </summary>
        public string convertfilename(int n, string s)
        {


            String str_append = "";

            switch (n)
            {
                case 0:
                    str_append = ".avi";
                    break;
                case 1:
                    str_append = ".mpeg";
                    break;
                case 2:
                    str_append = ".mp4";
                    break;
                case 3:
                    str_append = ".mov";
                    break;
                case 4:
                    str_append = ".mkv";
                    break;
                case 5:
                    str_append = ".flv";
                    break;
                case 6:
                    str_append = ".wmv";
                    break;
                case 7:
                    str_append = ".webm";
                    break;
                case 8:
                    str_append = ".3gp";
                    break;
                default:
                    break;

            }

            String strlevel = YB_Get_Video_Convert_Quality();

            return Path.GetDirectoryName(s) + "\\" + Path.GetFileNameWithoutExtension(s) + "_Convert_" + strlevel + str_append;
        }

        private void cbx_size_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Index 0 ("Original") leaves the width and height boxes as they are.
            if (cbx_size.SelectedIndex != 0)
            {
                String s_size = cbx_size.SelectedItem.ToString();

                // "1280x720" splits into "1280" and "720"; the trailing space in "854x480 " stays
                // in the height text and is removed by the Trim at start.
                string[] result = s_size.Split(new char[1] { 'x' });//将一个字符串用字符数组分割开


                tb_width.Text = result[0];
                tb_height.Text = result[1];
            }


        }

        private void btn_save_dir_Click(object sender, EventArgs e)
        {
            // Without a source file there is no name to place in the folder, so the click does
            // nothing.
            String sourcePath = tb_video_filepath.Text.Trim();
            if (sourcePath == "")
                return;

            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                string savepath = folderDialog.SelectedPath;

                // Keeps only the part after the last backslash, so "C:\v\clip.avi" and folder
                // "D:\out" combine to "D:\out\clip.avi" before convertfilename adds the suffix and
                // extension.
                int lastSlash = sourcePath.LastIndexOf('\\');
                string filename = sourcePath.Substring(lastSlash + 1);

                string combine = Path.Combine(savepath, filename);

                tb_video_covert_filepath.Text = convertfilename(cbx_videoformat.SelectedIndex, combine);
            }
        }



        //获取质量等级
        private String YB_Get_Video_Convert_Quality()
        {
            // "L" is the result when no radio is checked; the later checks win if more than one is
            // checked.
            string strret = "L";

            if (radioButton_low_level.Checked)
                strret = "L";

            if (radioButton_middle_level.Checked)
                strret = "M";

            if (radioButton_high_level.Checked)
                strret = "H";

            return strret;
        }

        //获取码率
        private int YB_Get_Video_Convert_Bitrate()
        {
            // Middle quality and the no-selection case both give 2000.
            int nbitrate = 2000;

            if (radioButton_low_level.Checked)
                nbitrate = 1500;

            if (radioButton_middle_level.Checked)
                nbitrate = 2000;

            if (radioButton_high_level.Checked)
                nbitrate = 3000;

            return nbitrate;


        }

        private void radioButton_low_level_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_low_level.Checked)
            {
                String strlevel = tb_video_covert_filepath.Text.Trim();

                if (strlevel != "")
                {
                    String filename = Path.GetFileNameWithoutExtension(strlevel);
                    // Removes any existing quality suffix so that repeated switching does not
                    // stack suffixes: "clip_Convert_M" becomes "clip", then "clip_Convert_L"; the
                    // extension is kept.
                    String filename1 = filename.Replace("_Convert_L", "").Replace("_Convert_M", "").Replace("_Convert_H", "");

                    String filename2 = Path.GetDirectoryName(strlevel) + "\\" + filename1 + "_Convert_L" + Path.GetExtension(strlevel);


                    tb_video_covert_filepath.Text = filename2;
                }

            }
        }

        private void radioButton_middle_level_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_middle_level.Checked)
            {
                String strlevel = tb_video_covert_filepath.Text.Trim();

                if (strlevel != "")
                {
                    String filename = Path.GetFileNameWithoutExtension(strlevel);
                    // Same suffix rewrite as the low-level handler, writing "_Convert_M".
                    String filename1 = filename.Replace("_Convert_L", "").Replace("_Convert_M", "").Replace("_Convert_H", "");

                    String filename2 = Path.GetDirectoryName(strlevel) + "\\" + filename1 + "_Convert_M" + Path.GetExtension(strlevel);


                    tb_video_covert_filepath.Text = filename2;
                }
            }
        }

        private void radioButton_high_level_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_high_level.Checked)
            {
                String strlevel = tb_video_covert_filepath.Text.Trim();

                if (strlevel != "")
                {
                    String filename = Path.GetFileNameWithoutExtension(strlevel);
                    // Same suffix rewrite as the low-level handler, writing "_Convert_H".
                    String filename1 = filename.Replace("_Convert_L", "").Replace("_Convert_M", "").Replace("_Convert_H", "");

                    String filename2 = Path.GetDirectoryName(strlevel) + "\\" + filename1 + "_Convert_H" + Path.GetExtension(strlevel);


                    tb_video_covert_filepath.Text = filename2;
                }
            }
        }

        private void Fm_SimpleVideoConvert_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, even when no conversion was ever started.
            YB_Close_Thread();
        }


        private void YB_Close_Thread()
        {

            timer_videoconver.Enabled = false;
            YBObjPreview.YB_Led_Stop_Convert_Video();

            // Blocks the UI thread for one second after the stop request, before the file check.
            Thread.Sleep(1 * 1000);


            if (g_Convert_Over_Tag == false)
            {

                // A conversion that never reached 100 leaves its partial output, which is deleted
                // here.
                if (File.Exists(g_video_conv_filename))
                {
                    File.Delete(g_video_conv_filename);
                }
            }
        }

        private void timer_videoconver_Tick(object sender, EventArgs e)
        {
            // The timer is paused while the progress call runs and re-enabled only when it reads
            // below 100 or an exception occurs, so ticks never overlap.
            timer_videoconver.Enabled = false;
            try
            {
                g_progress_val = GobalData.PreviewMethod.OnGetVideoConvertProgress();

                // ProgressBar.Value throws for values outside 0 to 100; the catch logs the error
                // and keeps polling.
                progressBar_convert.Value = g_progress_val;
                if (g_progress_val == 100)
                {
                    btn_start_convert.Enabled = true;
                    timer_videoconver.Enabled = false;
                    g_Convert_Over_Tag = true;
                }
                else
                {
                    timer_videoconver.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("timer_videoconver_Tick >> ERROR>{0:s}", ex.Message);
                // After an error, polling continues at the same interval without limit.
                timer_videoconver.Enabled = true;
            }


        }


    }
}
