using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// What several test classes need to work a dialog as a user would.
    /// </summary>
    static class DialogHelpers
    {
        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Runs run (which opens a modal dialog) while a UI timer hands each form that comes up, once,
        /// to onForm. A timer does not tick again while its own tick runs, so each form is handled under
        /// a new timer that watches for the dialogs it opens in turn (a message box, say).
        /// </summary>
        internal static void OnModal(Action run, Action<Form> onForm, HashSet<Form> seen = null)
        {
            seen = seen ?? new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (open.Visible && open != GobalData.MainForm && seen.Add(open))
                        {
                            OnModal(() => onForm(open), onForm, seen);
                        }
                    }
                };
                timer.Start();
                run();
            }
        }
    }
}
