/*
 * Keeps the controller's picture gallery in step with a list. Showing the form or pressing Refresh
 * queries the gallery folder, and OnNotice fills the list from the final progress message. Upload
 * and Delete each send their command through RunCommand, and their callbacks query the list again
 * so it shows the controller after the change. Uploaded pictures are named on the controller under
 * the serial2_picture/ folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 图库管理: the pictures kept on the controller for its serial commands (share/serial2_picture).
    /// Lists the controller's files, uploads chosen pictures into the gallery and deletes one.
    /// </summary>
    public class GalleryManageForm : ScreenCommandForm
    {
        /// <summary>
        /// Prefix joined to each uploaded file's name to form its name on the controller; the
        /// trailing slash is part of that path.
        /// </summary>
        private const string GalleryFolder = "serial2_picture/";
        private ListBox filesListBox;

        public GalleryManageForm()
        {
            this.Text = GobalData.allcatalog.GetString("Gallery manage");
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ClientSize = new System.Drawing.Size(520, 380);
            filesListBox = AddField(null, new ListBox { IntegralHeight = false });
            // The list was the first field added, so stretching row 0 gives it all the height the
            // other rows leave.
            fieldsPanel.RowStyles[0] = new RowStyle(SizeType.Percent, 100F);
            AddField(null, new Label { Text = GobalData.allcatalog.GetString("Please note: When using a picture, the full name of the picture is serial_ the actual name. Example: serial_wind"), AutoSize = true });
            AddCloseButton();
            AddButton("Delete", OnDelete);
            AddButton("Upload file", OnUpload);
            AddButton("Refresh", delegate { OnRefresh(); });
            // The first query runs once the form is visible, not in the constructor, so a screen
            // given through Config after construction is already set.
            this.Shown += delegate { OnRefresh(); };
        }

        private void OnRefresh()
        {
            var sendInfo = SendInfo(LedCommThreadType.GetGalleryFolder);
            RunCommand(() => setupUtils.OnGetGalleryFiles(sendInfo));
        }

        protected override void OnNotice(int processVal, object returnInfo)
        {
            // The query hands the file list (one name a line) with its last message.
            if (processVal == 100 && returnInfo is string)
            {
                filesListBox.Items.Clear();
                // Splitting on both CR and LF with empty entries removed turns
                // "a.bmp\r\nb.png\r\n" into just a.bmp and b.png, with no blank rows.
                foreach (string file in ((string)returnInfo).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    filesListBox.Items.Add(file);
                }
            }
        }

        private void OnUpload(object sender, EventArgs e)
        {
            IList<GalleryNode> pictures = new List<GalleryNode>();
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Filter = "Image|*.bmp;*.jpg;*.jpeg;*.png;*.gif|*.*|*.*";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                foreach (string file in dialog.FileNames)
                {
                    // Any character above 127 stops the whole upload before anything is sent, even
                    // for files already gathered; choosing wind.png together with a name in
                    // Chinese characters uploads neither.
                    if (Path.GetFileName(file).Any(c => c > 127))
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Uploading Chinese names is not supported!") + " " + file);
                        return;
                    }
                    // C:\pics\wind.png becomes serial2_picture/wind.png on the controller, while
                    // PicPath still points at the local file.
                    pictures.Add(new GalleryNode { PicPath = file, AliasName = GalleryFolder + Path.GetFileName(file) });
                }
            }
            var sendInfo = SendInfo(LedCommThreadType.GalleryManage);
            RunCommand(() => setupUtils.OnGalleryManage(sendInfo, pictures), result => OnRefresh());
        }

        private void OnDelete(object sender, EventArgs e)
        {
            string file = filesListBox.SelectedItem as string;
            if (file == null)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Please select an item!"));
                return;
            }
            var sendInfo = SendInfo(LedCommThreadType.DeleteGalleryFile);
            RunCommand(() => setupUtils.OnGalleryDelete(sendInfo, file), result => OnRefresh());
        }
    }
}
