/*
 * Builds the editor panel for a database display area. The constructor creates the controls,
 * localizes them, keeps the tree panel and fills the database-type list. It leaves `updating`
 * true, so the change handlers do nothing until `Config` binds a node and clears the flag.
 */
namespace LedshowYQ.PopView
{
	using System;
	using System.Globalization;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;

	using GNU.Gettext.WinForms;

	using Alrerel.DBUtils;
	using Alrerel.DynamicallyPre;
	using static Alrerel.DynamicallyPre.LedAreaInfo;
	using Alrerel.Utils.Helper;
	using Alrerel.Xml;

	using LedshowYQ.Model;
	using LedshowYQ.Utils;

	using log4net;

	public partial class DatabaseView : UserControl
	{
		private static readonly ILog logger = LogManager.GetLogger(typeof(DatabaseView));

		#region Ctor & WinForm & Methods
		public DatabaseView(UtilsView.TreePanelView treePanelView)
        {
            try
            {
                this.InitializeComponent();
				// The English pass runs before the current-language pass. Each `Revert` restores
				// the texts saved in `store` before `Localize` applies the next catalog.
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                Localizer.Revert(this, store);
				Localizer.Localize(this, GobalData.allcatalog, this.store);
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
				Localizer.Revert(this, store);
				Localizer.Localize(this, GobalData.allcatalog, this.store);
                this.treePanelView = treePanelView;
                this.InitSupportDBs();
                // Left true so that handlers fired by later control changes do not write into
                // `dbType` before `Config` assigns it.
                this.updating = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("DatabaseView >> ERROR>{0:s}", ex.Message);
                // Also set on failure, so the handlers stay inert until `Config` runs.
                this.updating = true;
            }
        }
        #endregion
	}
}
