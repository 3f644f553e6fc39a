/*
 * Lists the computer's network adapters in a six-column details view. The constructor only builds
 * and localizes the controls. Rows appear only through Config, which asks GobalData to re-read
 * PCAdapters and then adds one row per adapter, so Config has to be called for the list to show
 * anything.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GNU.Gettext.WinForms;

namespace LedshowYQ.GlobalView
{
    /// <summary>
    /// 本机网卡详情：列出 GobalData.PCAdapters（名称、连接、说明/IP方式、速度、IP、DNS）。
    /// </summary>
    public class PCNetWorkAdapterForm : Form
    {
        private ObjectPropertiesStore store = new ObjectPropertiesStore();

        private ListView adapterListView;
        private ColumnHeader nameColumn;
        private ColumnHeader connectColumn;
        private ColumnHeader statusColumn;
        private ColumnHeader speedColumn;
        private ColumnHeader ipColumn;
        private ColumnHeader dnsColumn;
        private Button closeBtn;

        public PCNetWorkAdapterForm()
        {
            InitializeComponent();

            // Localizing under en first and then under the current language, reverting each time,
            // makes the final pass start from the designer texts.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
        }

        /// <summary>
        /// 重新读取本机网卡信息并列出
        /// </summary>
        public void Config()
        {
            // Headers are set from the catalog on every Config call, so they follow the language
            // that is current at that moment.
            this.nameColumn.Text = GobalData.allcatalog.GetString("Name");
            this.connectColumn.Text = GobalData.allcatalog.GetString("Connect");
            this.statusColumn.Text = GobalData.allcatalog.GetString("Status");
            this.speedColumn.Text = GobalData.allcatalog.GetString("Speed");
            this.ipColumn.Text = GobalData.allcatalog.GetString("IP Address");
            this.dnsColumn.Text = GobalData.allcatalog.GetString("DNS");

            // The list is cleared even when the refresh leaves PCAdapters null, so the view ends
            // up empty rather than keeping rows from an earlier call.
            GobalData.OnGetPCAdapterInfo();

            this.adapterListView.Items.Clear();
            if (GobalData.PCAdapters == null)
            {
                return;
            }
            foreach (PCNetworkAdapterInfo adapter in GobalData.PCAdapters)
            {
                ListViewItem item = new ListViewItem(adapter.Name);
                item.SubItems.Add(adapter.IsConnect);
                item.SubItems.Add(adapter.Status);
                item.SubItems.Add(adapter.Speed);
                // Null address lists give empty cells; several addresses share one cell, joined
                // with a comma and a space.
                item.SubItems.Add(adapter.IPs == null ? "" : string.Join(", ", adapter.IPs));
                item.SubItems.Add(adapter.DNSs == null ? "" : string.Join(", ", adapter.DNSs));
                this.adapterListView.Items.Add(item);
            }
        }

        private void OnClose(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.adapterListView = new ListView();
            this.nameColumn = new ColumnHeader();
            this.connectColumn = new ColumnHeader();
            this.statusColumn = new ColumnHeader();
            this.speedColumn = new ColumnHeader();
            this.ipColumn = new ColumnHeader();
            this.dnsColumn = new ColumnHeader();
            this.closeBtn = new Button();
            this.SuspendLayout();
            this.nameColumn.Width = 120;
            this.connectColumn.Width = 70;
            this.statusColumn.Width = 160;
            this.speedColumn.Width = 70;
            this.ipColumn.Width = 140;
            this.dnsColumn.Width = 140;
            this.adapterListView.Columns.AddRange(new ColumnHeader[] { this.nameColumn, this.connectColumn, this.statusColumn, this.speedColumn, this.ipColumn, this.dnsColumn });
            this.adapterListView.FullRowSelect = true;
            this.adapterListView.GridLines = true;
            this.adapterListView.Location = new Point(8, 8);
            this.adapterListView.Name = "adapterListView";
            this.adapterListView.Size = new Size(720, 260);
            this.adapterListView.View = View.Details;
            this.closeBtn.Location = new Point(638, 276);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new Size(90, 30);
            this.closeBtn.Text = "Close";
            this.closeBtn.Click += new EventHandler(this.OnClose);
            this.CancelButton = this.closeBtn;
            this.ClientSize = new Size(736, 314);
            this.Controls.Add(this.adapterListView);
            this.Controls.Add(this.closeBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PCNetWorkAdapterForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
