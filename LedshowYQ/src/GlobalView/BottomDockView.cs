/*
 * Builds the bottom docked panel, a user control holding one tab control with flat, one-pixel-high
 * tab headers, and translates its text into the application's current language when it is created.
 */
using GNU.Gettext.WinForms;
using log4net;
using LedshowYQ.Model;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace LedshowYQ.GlobalView
{
    public partial class BottomDockView : UserControl
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(BottomDockView));
        public BottomDockView()
        {

            InitializeComponent();
            // Localization runs twice. The first pass, under English, reverts and localizes
            // against the neutral text. The second pass uses the current language, where Replace
            // turns a code such as "zh_CN" into the "zh-CN" form that CultureInfo accepts.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);
        }
        /// <summary>
        /// Field initializers run before the constructor body, so store already exists when
        /// Localizer uses it.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
    }
}
