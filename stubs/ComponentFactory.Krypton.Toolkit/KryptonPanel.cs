// Stand-in for KryptonPanel of the Krypton Toolkit (ComponentFactory.Krypton.Toolkit.dll), which no
// registry serves: a plain Windows Forms panel.
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Background styles that a panel can take.</summary>
    public enum PaletteBackStyle
    {
        ControlClient
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public PaletteBackStyle PanelBackStyle { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
