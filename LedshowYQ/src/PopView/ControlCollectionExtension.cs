using System.Windows.Forms;

namespace LedshowYQ.PopView
{
    public static class ControlCollectionExtension
    {
        /// <summary>
        /// Whether one of the controls carries the given tag.
        /// </summary>
        public static bool ContainsByTag(this Control.ControlCollection controls, object tag)
        {
            foreach (Control control in controls)
            {
                if (Equals(control.Tag, tag))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
