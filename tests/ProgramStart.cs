using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using LedshowYQ.Language;

namespace LedshowYQ.Tests
{
    /// <summary>
    /// LedshowYQ's main window as Startup.Start builds it (settings, language, main form, the
    /// property panels of OnInitPropteryView, the start-up project), made once for all the tests of
    /// the run, in English, with the test output folder (where LedshowYQ's settings and image files are
    /// copied) as the program's folder.
    /// </summary>
    static class ProgramStart
    {
        static readonly object gate = new object();

        public static LedshowYQMain MainWindow()
        {
            lock (gate)
            {
                if (GobalData.MainForm == null)
                {
                    log4net.Config.XmlConfigurator.Configure();
                    // a started program's folder ends with '/', which its paths
                    // (BaseDirectory + "image\\border\\") expect; xunit's test domain has none
                    string folder = AppDomain.CurrentDomain.BaseDirectory;
                    if (!folder.EndsWith("/"))
                    {
                        AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain, null);
                        setup.ApplicationBase = folder + "/";
                    }
                    GobalData.ProjectPath = GobalData.appPath = folder.TrimEnd('/');
                    GobalData.gdata_yb_appsoft_settings_path = GobalData.ProjectPath + "\\settings";
                    GobalData.YB_FmMain_Set_Settings_Folder_Path();
                    GobalData.OnInitConfigSettingsXmlDoc();
                    GobalData.languageTypeEnum = LanguageTypeEnum.English;
                    GobalData.CurrentLanguage = testread.GetDescription(GobalData.languageTypeEnum);
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage);
                    // the weather workbook that the start unpacks and imports
                    Utils.UtiltsHelper.DecompressFile(GobalData.gdata_yb_appsoft_settings_path + "//weather.renrira", GobalData.ProjectPath + "//weather.xls");
                    Utils.UtiltsHelper.ImportNPOI(GobalData.ProjectPath + "//weather.xls");
                    GobalData.OnInitalAppConfig();
                    GobalData.InitProjectFolderPath();
                    GobalData.OnLoadConvertVideoXml();
                    GobalData.MainForm = new LedshowYQMain();
                    GobalData.OnGetPCAdapterInfo();
                    typeof(Startup).GetMethod("OnInitPropteryView", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                    GobalData.OnInitXml();
                    SysProc.InitProc();
                }
                return GobalData.MainForm;
            }
        }
    }
}
