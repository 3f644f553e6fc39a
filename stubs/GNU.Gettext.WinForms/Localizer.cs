// Stand-in for Localizer of the GNU gettext Windows Forms helper (GNU.Gettext.WinForms.dll), written
// from its callers: each form calls Revert(form, store) and then Localize(form, catalogue, store)
// whenever the UI culture changes.
using System.Collections.Generic;
using System.Windows.Forms;

namespace GNU.Gettext.WinForms
{
    /// <summary>
    /// Translates the texts of a control, its child controls, their tool strip, menu and context
    /// menu items and their grid column headers. Texts that hold values (text boxes, lists, up-down
    /// and date fields, controls hosted in tool strips) are left alone.
    /// </summary>
    public static class Localizer
    {
        /// <summary>
        /// Sets each text to its translation from catalog. The original text is kept in
        /// originalTextStore and is what is translated from then on.
        /// </summary>
        public static void Localize(Control control, GettextResourceManager catalog, ObjectPropertiesStore originalTextStore)
        {
            foreach (object item in TextsOf(control))
            {
                string original;
                if (!originalTextStore.OriginalTexts.TryGetValue(item, out original))
                {
                    original = GetText(item);
                    originalTextStore.OriginalTexts.Add(item, original);
                }
                if (!string.IsNullOrEmpty(original))
                {
                    SetText(item, catalog.GetString(original));
                }
            }
        }

        /// <summary>
        /// Puts back the original texts kept in originalTextStore.
        /// </summary>
        public static void Revert(Control control, ObjectPropertiesStore originalTextStore)
        {
            foreach (object item in TextsOf(control))
            {
                string original;
                if (originalTextStore.OriginalTexts.TryGetValue(item, out original))
                {
                    SetText(item, original);
                    originalTextStore.OriginalTexts.Remove(item);
                }
            }
        }

        private static IEnumerable<object> TextsOf(Control control)
        {
            if (!(control is TextBoxBase || control is ListControl || control is UpDownBase || control is DateTimePicker))
            {
                yield return control;
            }
            foreach (Control child in control.Controls)
            {
                foreach (object item in TextsOf(child))
                {
                    yield return item;
                }
            }
            ToolStrip toolStrip = control as ToolStrip;
            if (toolStrip != null)
            {
                foreach (object item in TextsOf(toolStrip.Items))
                {
                    yield return item;
                }
            }
            if (control.ContextMenuStrip != null)
            {
                foreach (object item in TextsOf(control.ContextMenuStrip))
                {
                    yield return item;
                }
            }
            DataGridView grid = control as DataGridView;
            if (grid != null)
            {
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    yield return column;
                }
            }
        }

        private static IEnumerable<object> TextsOf(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (!(item is ToolStripControlHost))
                {
                    yield return item;
                }
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null && dropDownItem.HasDropDownItems)
                {
                    foreach (object subItem in TextsOf(dropDownItem.DropDownItems))
                    {
                        yield return subItem;
                    }
                }
            }
        }

        private static string GetText(object item)
        {
            DataGridViewColumn column = item as DataGridViewColumn;
            if (column != null)
            {
                return column.HeaderText;
            }
            ToolStripItem toolStripItem = item as ToolStripItem;
            return toolStripItem != null ? toolStripItem.Text : ((Control)item).Text;
        }

        private static void SetText(object item, string text)
        {
            DataGridViewColumn column = item as DataGridViewColumn;
            ToolStripItem toolStripItem = item as ToolStripItem;
            if (column != null)
            {
                column.HeaderText = text;
            }
            else if (toolStripItem != null)
            {
                toolStripItem.Text = text;
            }
            else
            {
                ((Control)item).Text = text;
            }
        }
    }
}
