// Stand-in for the Windows Media Player ActiveX control (AxInterop.WMPLib.dll, namespace AxWMPLib),
// which this machine does not have: a plain control that keeps the URL and settings it is given
// and plays nothing; its clicks are passed on as the player's click events.
using System.ComponentModel;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public delegate void _WMPOCXEvents_ClickEventHandler(object sender, _WMPOCXEvents_ClickEvent e);

    public delegate void _WMPOCXEvents_DoubleClickEventHandler(object sender, _WMPOCXEvents_DoubleClickEvent e);

    public class _WMPOCXEvents_ClickEvent
    {
    }

    public class _WMPOCXEvents_DoubleClickEvent
    {
    }

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private class Settings : IWMPSettings
        {
            public int volume { get; set; } = 50;

            public void setMode(string bstrMode, bool varfMode) { }
        }

        public event _WMPOCXEvents_ClickEventHandler ClickEvent;

        public event _WMPOCXEvents_DoubleClickEventHandler DoubleClickEvent;

        public AxWindowsMediaPlayer()
        {
            BackColor = System.Drawing.Color.Black;
        }

        /// <summary>The media to play.</summary>
        public string URL { get; set; } = "";

        public IWMPSettings settings { get; } = new Settings();

        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            ClickEvent?.Invoke(this, new _WMPOCXEvents_ClickEvent());
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            DoubleClickEvent?.Invoke(this, new _WMPOCXEvents_DoubleClickEvent());
        }
    }
}
