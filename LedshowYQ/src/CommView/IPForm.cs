using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// 控制卡IP配置: the IP dialog for the controllers found in the network search. The controller
    /// is picked from the search results (the one with ScreenKey, else the given screen, first);
    /// SetIPLists keeps the address sent to each controller (seq_id → IP).
    /// </summary>
    public class IPForm : IPTCPForm
    {
        private ComboBox controllerComboBox;
        private ConcurrentDictionary<string, object> broadCasts;

        public IDictionary<string, string> SetIPLists { get; set; }

        public IPForm()
        {
            this.SetIPLists = new Dictionary<string, string>();
            controllerComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
            controllerComboBox.SelectedIndexChanged += delegate
            {
                Config(FindScreen((string)controllerComboBox.SelectedItem, broadCasts));
            };
            // docked above the field table (added after it, so it takes the top first)
            this.Controls.Add(controllerComboBox);
            AddButton("Refresh", OnRefresh);
        }

        public void Config(ConcurrentDictionary<string, object> broadCasts, ScreenNode selectSN, string pcIP, bool onlyReload)
        {
            this.broadCasts = broadCasts;
            this.pcIP = pcIP;
            string key = !string.IsNullOrEmpty(ScreenKey) ? ScreenKey : (selectSN != null ? selectSN.Obj.seq_id : "");
            controllerComboBox.Items.Clear();
            if (broadCasts != null)
            {
                foreach (string seqId in broadCasts.Keys)
                {
                    controllerComboBox.Items.Add(seqId);
                }
            }
            if (controllerComboBox.Items.Count == 0)
            {
                statusLabel.Text = GobalData.allcatalog.GetString("Not find any device!");
                Config(selectSN);
                return;
            }
            statusLabel.Text = "";
            int index = 0;
            for (int i = 0; i < controllerComboBox.Items.Count; i++)
            {
                if (((string)controllerComboBox.Items[i]).Equals(key, StringComparison.CurrentCultureIgnoreCase))
                {
                    index = i;
                }
            }
            controllerComboBox.SelectedIndex = index;
        }

        /// <summary>
        /// Lists the controllers found since, and starts a new search for the next refresh.
        /// </summary>
        private void OnRefresh(object sender, EventArgs e)
        {
            string selected = (string)controllerComboBox.SelectedItem;
            Config(GobalData.MainForm.BroadCastList, screen, pcIP, false);
            if (selected != null && controllerComboBox.Items.Contains(selected))
            {
                controllerComboBox.SelectedItem = selected;
            }
            new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardListSecond(false)).Start();
            new Thread(() => GobalData.cmdUtils.OnSearchClientModeAndBoardList(false)).Start();
        }

        protected override void OnIPSet(ScreenNode target, string ip)
        {
            base.OnIPSet(target, ip);
            SetIPLists[target.Obj.seq_id] = ip;
        }
    }
}
