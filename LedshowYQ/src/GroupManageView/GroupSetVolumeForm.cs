/*
 * A dialog for picking a volume. The caller sets Volume, and the Load handler localizes the form
 * and moves the 0–100 track bar to that value. Scrolling copies the bar's value into the
 * right-hand label. Enter copies the bar back into Volume before the OK dialog result closes the
 * form, while Cancel leaves Volume as it was, so the caller reads a new value only after an OK
 * result.
 */
using System;
using System.Windows.Forms;

namespace LedshowYQ.GroupManageView
{
    public partial class GroupSetVolumeForm : Form
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(GroupSetVolumeForm));

        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        /// <summary>
        /// Starts at 100, the track bar's maximum, so a caller that never sets Volume gets full
        /// volume.
        /// </summary>
        private int _volume = 100;

        public GroupSetVolumeForm()
        {
            InitializeComponent();
        }
        public int Volume
        {
            get {
                return _volume;
            }
            set {
                _volume = value;
            }
        }

        private void Fm_Group_SetVolume_Load(object sender, EventArgs e)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

                // TrackBar.Value throws for anything outside 0–100; such a Volume is caught and
                // logged after localization has run, leaving the bar where it was.
                trkBar_GroupVolume.Value = Volume;
                lbl_maxValue.Text = "" + Volume;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("{0}", "Fm_Group_SetVolume_Load >> ERROR>" + ex.Message);
            }
        }
        private void OnVolumeScroll(Object sender, EventArgs e)
        {
            try
            {
                lbl_maxValue.Text = "" + trkBar_GroupVolume.Value;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("{0}", "OnVolumeScroll >> ERROR>" + ex.Message);
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            try {
                // Runs before ShowDialog returns OK, so Volume holds the chosen value by the time
                // the caller reads it.
                _volume = trkBar_GroupVolume.Value;
            }
            catch (Exception ex) {
                logger.ErrorFormat("{0}", "btnEnter_Click >> ERROR>" + ex.Message);
            }
        }
    }
}
