/*
 * Lets the user pick one of the controller's disks from a list showing total, free and used sizes
 * in megabytes. The caller sets ChartModels and DiskName after construction. The list is built on
 * Load, so those values are read at that point, and OK writes the selected name back to DiskName.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 选择播放磁盘: the controller reports more than one disk; the disk the program is sent to
    /// and played from is picked here (DiskName, preselected by the caller). The sizes come from
    /// ChartModels: protocol 2 controllers report bytes, the others kilobytes. NoWarnning is the
    /// "No Warnning" choice the caller keeps on the screen.
    /// </summary>
    public class PlayDiskForm : Form
    {
        private string[] disks;
        private int potocolVersion;
        private ListView diskListView;
        private CheckBox noWarnningCheckBox;

        public IList<ChartModel> ChartModels { get; set; }

        public string DiskName { get; set; }

        public bool NoWarnning
        {
            get { return noWarnningCheckBox.Checked; }
            set { noWarnningCheckBox.Checked = value; }
        }

        public PlayDiskForm(string[] disks, int potocolVersion)
        {
            // A null disk array becomes empty, so the list simply shows no rows.
            this.disks = disks ?? new string[0];
            this.potocolVersion = potocolVersion;
            this.Text = GobalData.allcatalog.GetString("Disk drives");
            ScreenCommandForm.SetDialogStyle(this, 440, 260);
            diskListView = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Dock = DockStyle.Fill };
            diskListView.Columns.Add(GobalData.allcatalog.GetString("Disk drives"), 140);
            diskListView.Columns.Add(GobalData.allcatalog.GetString("Total:") + " MB", 90);
            diskListView.Columns.Add(GobalData.allcatalog.GetString("Free:") + " MB", 90);
            diskListView.Columns.Add(GobalData.allcatalog.GetString("Used:") + " MB", 90);
            noWarnningCheckBox = new CheckBox { Text = GobalData.allcatalog.GetString("No Warnning"), AutoSize = true };
            this.Controls.Add(diskListView);
            ScreenCommandForm.AddOkCancel(this, OnOK, noWarnningCheckBox);
            this.Load += OnLoadDisks;
        }

        private string Megabytes(long size)
        {
            // Protocol 2 sizes are bytes, so 2147483648 / 1048576 = 2048 MB; other versions report
            // kilobytes, so 2097152 / 1024 = 2048 MB. Integer division drops any remainder, so
            // 1023 KB shows as 0.
            return (potocolVersion == 2 ? size / (1024 * 1024) : size / 1024).ToString();
        }

        private void OnLoadDisks(object sender, EventArgs e)
        {
            diskListView.Items.Clear();
            foreach (string disk in disks)
            {
                ListViewItem item = new ListViewItem(disk);
                if (ChartModels != null)
                {
                    foreach (ChartModel model in ChartModels)
                    {
                        // Names must match exactly; a disk with no matching model gets only its
                        // name column and leaves the size columns blank.
                        if (model.Name == disk)
                        {
                            item.SubItems.Add(Megabytes(model.TotalSize));
                            item.SubItems.Add(Megabytes(model.FreeSize));
                            item.SubItems.Add(Megabytes(model.UseSize));
                        }
                    }
                }
                // Preselects the row whose name equals DiskName; with MultiSelect off, at most one
                // row ends up selected.
                item.Selected = disk == DiskName;
                diskListView.Items.Add(item);
            }
        }

        private void OnOK(object sender, EventArgs e)
        {
            if (diskListView.SelectedItems.Count == 0)
            {
                MessageBox.Show(GobalData.allcatalog.GetString("Please select a storage"));
                return;
            }
            this.DiskName = diskListView.SelectedItems[0].Text;
            // Setting DialogResult on a modal form closes it and returns OK to ShowDialog; without
            // a selection the form stays open.
            this.DialogResult = DialogResult.OK;
        }
    }
}
