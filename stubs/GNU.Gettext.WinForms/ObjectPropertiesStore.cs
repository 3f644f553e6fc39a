// Stand-in for ObjectPropertiesStore of the GNU gettext Windows Forms helper (GNU.Gettext.WinForms.dll),
// written from its callers: each form keeps one and hands it to Localizer.Localize and Localizer.Revert.
using System.Collections.Generic;

namespace GNU.Gettext.WinForms
{
    /// <summary>
    /// The original texts of the controls, menu items and columns that Localizer has translated.
    /// </summary>
    public class ObjectPropertiesStore
    {
        internal readonly Dictionary<object, string> OriginalTexts = new Dictionary<object, string>();
    }
}
