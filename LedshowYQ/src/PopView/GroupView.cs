/*
 * A WinForms user control that shows one group's name in a label and its screens, one per line, in
 * a list box. The constructor builds the child controls, sets the thread's UI culture to English
 * and translates the texts through the shared catalog. Config fills the view and must be called
 * before it shows any group; it switches to the current language and translates again. Both paths
 * pair Revert and Localize over the same property store.
 */
using Alrerel.Xml;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using GNU.Gettext.WinForms;


namespace LedshowYQ.PopView
{
    public class GroupView : UserControl
    {
        private ListBox groupListBox;
        private Label lab_group;
        /// <summary>
        /// Keeps the untranslated property values so Revert can put them back before each new
        /// Localize.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        private IContainer components = null;

        public GroupView()
        {
            this.InitializeComponent();
            // This sets the UI culture of the calling thread, not just of this control, and it
            // lasts until Config changes it.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Localizer.Revert((Control)this, this.store);
            Localizer.Localize((Control)this, GobalData.allcatalog, (ObjectPropertiesStore)this.store);
        }

        public void Config(GroupType gt)
        {
            // Config reruns localization because the user's language may have changed since
            // construction; underscore-style codes are turned into the hyphenated form CultureInfo
            // expects.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            // Revert before Localize so the labels return to their stored source text and get
            // translated afresh instead of translating an already translated string.
            Localizer.Revert((Control)this, this.store);
            Localizer.Localize((Control)this, GobalData.allcatalog, (ObjectPropertiesStore)this.store);
            // Clearing first means a null group leaves the list empty while the label keeps its
            // previous text.
            this.groupListBox.Items.Clear();
            if (gt != null)
            {
                this.lab_group.Text = gt.name;
                // An empty or missing screen list shows one "no screens" line built from two
                // catalog entries.
                if (gt.Items == null || gt.Items.Count <= 0)
                    this.groupListBox.Items.Add(GobalData.allcatalog.GetString("None") + GobalData.allcatalog.GetString("Screen"));
                // If the list exists but is empty, the loop adds nothing, so only the "no screens"
                // line shows.
                if (gt.Items != null)
                {
                    foreach (ScreenType screenType in gt.Items)
                        this.groupListBox.Items.Add(screenType.name + "(IP: " + screenType.ip + ")");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list box is anchored on all four sides, so it stretches with the control, while the
        /// label sizes itself to its text.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupListBox = new ListBox();
            this.lab_group = new Label();
            this.SuspendLayout();
            this.groupListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupListBox.BackColor = System.Drawing.SystemColors.Control;
            this.groupListBox.BorderStyle = BorderStyle.None;
            this.groupListBox.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            this.groupListBox.FormattingEnabled = true;
            this.groupListBox.ItemHeight = 17;
            this.groupListBox.Location = new System.Drawing.Point(3, 27);
            this.groupListBox.Margin = new Padding(3, 4, 3, 4);
            this.groupListBox.Name = "groupListBox";
            this.groupListBox.Size = new System.Drawing.Size(899, 85);
            this.groupListBox.TabIndex = 6;
            this.lab_group.AutoSize = true;
            this.lab_group.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            this.lab_group.ForeColor = System.Drawing.Color.Black;
            this.lab_group.Location = new System.Drawing.Point(2, 3);
            this.lab_group.Name = "lab_group";
            this.lab_group.Size = new System.Drawing.Size(45, 17);
            this.lab_group.TabIndex = 5;
            this.lab_group.Text = "Group";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add((Control)this.groupListBox);
            this.Controls.Add((Control)this.lab_group);
            this.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)134);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "GroupView";
            this.Size = new System.Drawing.Size(905, 165);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
