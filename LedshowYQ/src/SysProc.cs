/*
 * Starts the LED-screen editor while a splash screen is shown. InitProc first resets the GobalData
 * first-init flags. It then calls OnLoadDLL, which initialises the native screen library and XSer
 * and pushes every screen's bulletin, programs and borders into that library. Next it starts the
 * key-check and weather threads, loads the XML configuration, adds a default screen when none is
 * configured, loads program previews and fills time formats. All steps share state only through
 * GobalData and its MainForm. IsRunProc guards against a second running instance with a named
 * mutex, and the Job methods register property-panel pages under fixed names.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using YBObjectPreview;
using LedshowYQ.Model;
using Alrerel.DynamicallyPre;
using System.Runtime.InteropServices;
using Alrerel.Xml;
using Alrerel.Utils;
using LedshowYQ.Utils;
using System.Drawing;
using System.IO;
using LedshowYQ.PopView;
using LedshowYQ.Language;

namespace LedshowYQ
{
    /// <summary>
    /// Holds only static members. All startup state is written into GobalData and the MainForm it
    /// references, apart from the mutex field kept here.
    /// </summary>
    public class SysProc
    {
        /// <summary>
        /// Most steps write begin and end markers to this logger, so the last message logged shows
        /// where a stalled startup stopped.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(SysProc));

        private static ThreadStart ts1;

        private static ThreadStart ts2;

        private static Mutex runMutex;

        /// <summary>
        /// Runs the whole startup under the splash screen: flags reset, libraries and design views,
        /// key check, weather, configuration load, default screen, previews, time formats,
        /// edit-panel position, then system fonts.
        /// </summary>
        public static void InitProc()
        {
            // The visual style state is set before Splasher.Show, so the splash form is already
            // drawn with styles on both client and non-client areas.
            Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;

            Splasher.Show();

            // Any exception here skips every remaining step and logs only its message. InitProc
            // still returns normally, so its caller cannot tell that startup stopped early.
            try
            {
                logger.Info("Run begin");

                // Splash status texts go through GobalData.allcatalog.GetString, so the key string
                // is looked up in the current language catalog.
                Splasher.Status = GobalData.allcatalog.GetString("Please wait,Initialize directory information ...");

                //初始化参数
                GobalData.IsFirstInitAnimation = true;
                GobalData.IsFirstInitDatabase = true;
                GobalData.IsFirstInitDynamic = true;
                GobalData.IsFirstInitCountdown = true;
                GobalData.IsFirstInitDial = true;
                GobalData.IsFirstInitLunar = true;
                GobalData.IsFirstInitTime = true;
                GobalData.IsFirstInitAtmospheirc = true;
                GobalData.IsFirstInitHumidity = true;
                GobalData.IsFirstInitIllumination = true;
                GobalData.IsFirstInitLiquid = true;
                GobalData.IsFirstInitNoise = true;
                GobalData.IsFirstInitPM10 = true;
                GobalData.IsFirstInitPM25 = true;
                GobalData.IsFirstInitTemp = true;
                GobalData.IsFirstInitWater = true;
                GobalData.IsFirstInitWindDirection = true;
                GobalData.IsFirstInitWindSpeed = true;
                GobalData.IsFirstInitWindPower = true;
                GobalData.IsFirstInitCO2 = true;
                GobalData.IsFirstInitNegativeIons = true;
                GobalData.IsFirstInitTSP = true;
                GobalData.IsFirstInitPic = true;
                GobalData.IsFirstInitSub = true;
                GobalData.IsFirstInitWeather = true;

                //Gọi DLL
                OnLoadDLL();

                //interface baca kunci
                Thread thr = new Thread(new ThreadStart(() => OnCheckRockey()));//定义线程
                // The key check runs on a new foreground thread that is not joined. InitProc
                // continues at once, so IsExistRockey can still be false while the following steps
                // run.
                thr.Start();//启动线程

                //interface Thread Cuaca
                OnGetWeather();

                // OnLoadDLL has already walked GobalData.ScreenNodes at this point. Its design
                // forms and library items therefore come from the nodes present before this load
                // runs.
                logger.Info("LoadXml begin");

                //Muat konfigurasi program tingkat tinggi
                GobalData.LoadXml(GobalData.StartUpXmlPath, false, true, false, "");

                logger.Info("LoadXml end");

                //Buat layar LED pertama jika tidak ada informasi tentang layar LED yang diterbitkan dari kumpulan
                if (GobalData.ScreenNodes[0].Children.Count <= 1)
                {
                    // The outer test admits zero or one group. A screen is added when there is no
                    // group, or when the only group has no children. For example, one group
                    // holding two screens adds nothing, and two groups add nothing even if both
                    // are empty. ScreenNodes[0] must exist; otherwise the index throws and the
                    // outer catch ends startup.
                    if (GobalData.ScreenNodes[0].Children.Count == 0)
                    {
                        // Both branches do the same thing: the "Group" pop view is configured with
                        // null before OnAddScreen creates the screen. The name matches the key
                        // that Job1 registers.
                        GroupView ga = (GroupView)(GobalData.MainForm.GetPopView("Group"));
                        ga.Config(null);
                        GobalData.MainForm.OnAddScreen(null, null, null, IntPtr.Zero, true, false);
                    }
                    else if (GobalData.ScreenNodes[0].Children[0].Children.Count <= 0)
                    {
                        // Identical to the first branch; it is reached only when the single group
                        // has no children.
                        GroupView ga = (GroupView)(GobalData.MainForm.GetPopView("Group"));
                        ga.Config(null);
                        GobalData.MainForm.OnAddScreen(null, null, null, IntPtr.Zero, true, false);
                    }
                }

                // Program previews are loaded after the configuration and screens exist, because
                // OnLoadArea walks the program tree that LoadXml and OnAddScreen fill.
                OnLoadArea();
                 
                // OnInitTimeVideoInfo catches its own errors, so a failure in the time lists or in
                // the video check does not skip the steps after it.
                OnInitTimeVideoInfo();

                OnInitEditPanelCenertPoint();

                // Font names are gathered last and on their own thread, so the splash closes
                // without waiting for them.
                OnGetSystemFontFile();
            }
            catch (Exception ex)
            {
                // Only ex.Message is written, without the stack trace; the "s" format leaves a
                // string unchanged.
                logger.ErrorFormat("InitProc >> ERROR>{0:s}", ex.Message);
            }

            Splasher.Status = GobalData.allcatalog.GetString("Welcome to use this system ...");

            // Close is reached on both the success path and the exception path, because it sits
            // after the catch.
            Splasher.Close();
        }

        /// <summary>
        /// Weather is requested in "zh-Hans" for both Simplified and Traditional Chinese and in
        /// "en" for every other language.
        /// </summary>
        private static void OnGetWeather()
        {
            // Only the two Chinese language values leave this false. Every other enum value,
            // including any added later, requests English.
            bool isEnglish = false;
            if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese
                                || GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese)
            {
                isEnglish = false;
            }
            else
            {
                isEnglish = true;
            }

            // Weather is fetched on its own thread so the splash sequence does not wait on the
            // network.
            Thread thr = new Thread(() => GobalData.weatherThread.GetScreenNodeWeather(GobalData.ScreenNodes, isEnglish ? "en" : "zh-Hans"));//定义线程
            // The thread is not joined. Its lambda reads GobalData.ScreenNodes when the thread
            // runs, not when it is created, so it sees whatever LoadXml has put there if the load
            // finishes first. The language code is fixed when the lambda is built.
            thr.Start();//启动线程
        }

        /// <summary>
        /// When a matching key is found, the screen-parameter toolbar items are shown; with no key
        /// nothing changes.
        /// </summary>
        private static void OnCheckRockey()
        {
            //Memeriksa KEY
            RockeyHelper rockeyHelper = new RockeyHelper();

            // The literal is passed unchanged to OnFindRokey, which reports the number of matching
            // keys through rockeyCount.
            string uid = "6CCC9A33";

            // The count starts at zero, so if the finder leaves it unchanged the key is treated as
            // absent.
            int rockeyCount = 0;
            rockeyHelper.OnFindRokey(uid, ref rockeyCount);
            // Any count of one or more counts as present. A single matching key is enough.
            if (rockeyCount > 0)
            {
                //Tampilkan parameter dan tidak perlu memuat kata sandi secara otomatis
                GobalData.IsExistRockey = true;
                // These controls are changed from the background thread started in InitProc, not
                // from the UI thread.
                GobalData.MainForm.setScreenParamToolStripSeparator.Visible = true;
                GobalData.MainForm.setScreenParamToolStripButton.Visible = true;
            }
        }

        /// <summary>
        /// Centres the subtitle edit form, taken as 677 x 284, on the primary screen, e.g. 1920 x
        /// 1080 gives X = 621, Y = 398.
        /// </summary>
        private static void OnInitEditPanelCenertPoint()
        {
            int x = Screen.PrimaryScreen.Bounds.Width;
            int y = Screen.PrimaryScreen.Bounds.Height;

            // Integer division truncates toward zero. On a screen narrower than the form the
            // result is negative; for example, a width of 640 gives (640 - 677) / 2 = -18.
            GobalData.AppSoftConfigInfo.SubtitleShowEditFormX = (x - 677) / 2;
            GobalData.AppSoftConfigInfo.SubtitleShowEditFormY = (y - 284) / 2;
        }

        /// <summary>
        /// Builds previews for every program in the tree, pauses, then tells the native library to
        /// play the current screen. The Sleep below blocks whichever thread calls InitProc for 1.5
        /// seconds.
        /// </summary>
        private static void OnLoadArea()
        {
            //Pra-muat
            try
            {
                logger.Info("OnLoadArea begin");

                // The tree is walked as root, then level 1, then level 2. Deeper nodes are never
                // visited, and nodes at other levels are skipped.
                foreach (TreeNode tn in GobalData.MainForm.LeftView.treePanelView.programTreeView.Nodes)
                {
                    foreach (TreeNode tn1 in tn.Nodes)
                    {
                        // Only level-2 nodes, i.e. grandchildren of a root node, are treated as
                        // programs and previewed.
                        if (tn1.Level == 1)
                        {
                            foreach (TreeNode tn2 in tn1.Nodes)
                            {
                                if (tn2.Level == 2)
                                {
                                    GobalData.MainForm.LeftView.treePanelView.LoadAllPreviewOfProgram(tn2);
                                }
                            }
                        }
                    }
                }

                logger.Info("OnLoadArea LoadAllPreviewOfProgram end");

                logger.Info("OnLoadArea PostMessage PLAY_MESG begin");

                // The pause gives the previews time to settle before the current screen is told to
                // play.
                Thread.Sleep(1500);

                logger.Info("GobalData.MainForm.ScreenNode" + (GobalData.MainForm.ScreenNode == null ? " is null" : " ok"));

                // When no current screen is selected, playback is skipped, but LoadAreaFinish is
                // still set.
                if (GobalData.MainForm.ScreenNode != null)
                {
                    // PlayObj receives the shared ScreenHandle and the current screen's
                    // DisplayKey, with empty strings for the two remaining arguments.
                    LedScreen.PlayObj(GobalData.ScreenHandle, GobalData.MainForm.ScreenNode.DisplayKey, "", "");
                }

                // LoadAreaFinish is set on both the success and the error path, so code waiting on
                // it is released even if preview loading throws.
                GobalData.MainForm.LoadAreaFinish = true;

                logger.Info("OnLoadArea PostMessage PLAY_MESG end");
            }
            catch (Exception ex)
            {
                GobalData.MainForm.LoadAreaFinish = true;
                logger.ErrorFormat("OnLoadArea >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// The time lists load first. If OnInitTimePanel throws, the video conversion check is
        /// skipped, and both failures are logged under this method's name.
        /// </summary>
        private static void OnInitTimeVideoInfo()
        {
            try
            {
                //初始化一些时钟界面设置
                OnInitTimePanel();

                //查看转码有没有正确
                GobalData.OnCheckVideoConvert();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInitTimeVideoInfo >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// gọi dll
        /// </summary>
        private static void OnLoadDLL()
        {
            // Through the outer catch, a failure in ScreenLibInit, OnInitalDll, OnInitXser or
            // OnInitScreenHandle skips building every design form.
            try
            {
                logger.Info("ScreenLibInit begin");

                //khởi tạo lib
                LedScreen.ScreenLibInit();

                logger.Info("ScreenLibInit ok");

                // GobalData's own library setup runs after ScreenLibInit and before XSer receives
                // the main form handle.
                GobalData.OnInitalDll();

                OnInitXser();

                // busType is fixed at 0 here, so the screen handle is always initialised and the
                // DisplayKey == 0 skip below is never taken.
                int busType = 0;
                if (busType == 0)
                {
                    logger.Info("OnInitScreenHandle begin");

                    //Preview layar
                    GobalData.MainForm.TopView.OnInitScreenHandle();

                    logger.Info("OnInitScreenHandle end");
                }

                // Errors while building design forms are caught here so a bad screen node does not
                // stop the rest of OnLoadDLL's logging; the outer catch covers library
                // initialisation.
                try
                {
                    //Buat panel dan item desain berdasarkan layar
                    for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                    {
                        // Every child of ScreenNodes[0] is cast to GroupNode. Any other node type
                        // throws InvalidCastException, which the inner catch logs, and no further
                        // screens are built.
                        GroupNode groupNode = (GroupNode)GobalData.ScreenNodes[0].Children[i];
                        foreach (AbstractTreeNode inode in groupNode.Children)
                        {
                            // Only ScreenNode children of a group become design forms; other node
                            // types are passed over.
                            if (inode is ScreenNode)
                            {
                                ScreenNode screenNode = (ScreenNode)inode;

                                if (busType == 0 || busType == 2)
                                {
                                }
                                else
                                {
                                    if (screenNode.DisplayKey == 0)
                                    {
                                        continue;
                                    }
                                }


                                //4.1.5、初始化控件
                                GobalData.MainForm.TopView.OnInitDesignForm(screenNode);

                                //4.1.5.1 添加透明区域
                                if (screenNode.Bulletins != null && screenNode.Bulletins.Items.Count > 0)
                                {
                                    // Only the first bulletin of a screen is sent to the library;
                                    // any further items in the list are ignored here.
                                    BulletinType bulletin = screenNode.Bulletins.Items[0];
                                    // The rectangle is passed as left, top, right, bottom. For
                                    // example, x = 10 and w = 100 give 10 and 110. Transparency is
                                    // stored as a percentage and passed as a fraction, so 40
                                    // becomes 0.4.
                                    LedScreen.AddPicObj(screenNode.DisplayKey, "", bulletin.unique_identifier,
                                            bulletin.x, bulletin.y, bulletin.x + bulletin.w, bulletin.y + bulletin.h,
                                            (float)(bulletin.transparency / 100.0), bulletin.order, bulletin.name);

                                    // For effects 3..6 and 44..47, stored speeds 1..4 map to
                                    // 14..17; for example, effect 5 with speed 2 sends 15. Any
                                    // other effect, or a speed outside 1..4, is sent unchanged;
                                    // for example, effect 10 with speed 2 sends 2.
                                    int displayer_speed = bulletin.display_speed;
                                    //慢慢模式的快慢特殊处理
                                    if ((bulletin.display_effects >= 3 && bulletin.display_effects <= 6)
                                        || (bulletin.display_effects >= 44 && bulletin.display_effects <= 47))
                                    {
                                        if (bulletin.display_speed == 1)
                                        {
                                            displayer_speed = 14;
                                        }
                                        else if (bulletin.display_speed == 2)
                                        {
                                            displayer_speed = 15;
                                        }
                                        else if (bulletin.display_speed == 3)
                                        {
                                            displayer_speed = 16;
                                        }
                                        else if (bulletin.display_speed == 4)
                                        {
                                            displayer_speed = 17;
                                        }
                                    }
                                    //公告与透明区域设置相同
                                    LedAreaInfo.PlainTxtData txtStruct = UtiltsHelper.OnCreateBulletinTextStruct(bulletin);
                                    // The text settings struct is copied into an unmanaged block
                                    // of exactly its marshalled size. Its pointer is what
                                    // AddStringItem receives.
                                    int txtSize = Marshal.SizeOf(typeof(LedAreaInfo.PlainTxtData));
                                    IntPtr txtPtr = Marshal.AllocHGlobal(txtSize);
                                    // With fDeleteOld false, the fresh block is written without
                                    // first freeing any content already in it.
                                    Marshal.StructureToPtr(txtStruct, txtPtr, false);

                                    // The bulletin is registered twice under the same
                                    // unique_identifier: first as a picture area, then as a string
                                    // item carrying the content and the adjusted speed.
                                    LedScreen.AddStringItem(screenNode.DisplayKey, "", bulletin.unique_identifier, bulletin.content, txtPtr,
                                        bulletin.display_effects, displayer_speed, bulletin.stay_time, bulletin.bg_transparency);
                                }

                                //添加节目
                                foreach (AbstractTreeNode mnode in screenNode.Children)
                                {
                                    // Only ProgramInfoNode children become programs. Each is added
                                    // with AddProgram before its play mode is set, and both calls
                                    // are keyed by DisplayKey and unique_identifier.
                                    if (mnode is ProgramInfoNode)
                                    {
                                        ProgramInfoNode programNode = (ProgramInfoNode)mnode;
                                        LedScreen.AddProgram(screenNode.DisplayKey, programNode.Obj.unique_identifier);


                                        LedScreen.SetProgramPlayMode(screenNode.DisplayKey, programNode.Obj.unique_identifier, programNode.Obj.play_mode, programNode.Obj.play_time, programNode.Obj.play_second);

                                        #region 边框

                                        // Borders are added only when the screen has cross_flag
                                        // set to 1, and only for border nodes whose
                                        // association_panel matches this program's
                                        // unique_identifier.
                                        if (screenNode.Obj.cross_flag == 1)
                                        {
                                            for (int j = 0; j < programNode.Children.Count; j++)
                                            {
                                                // Only BroderNode children of a program are
                                                // considered for borders; other children are
                                                // skipped.
                                                if (programNode.Children[j] is BroderNode)
                                                {
                                                    BroderNode brNode = (BroderNode)programNode.Children[j];
                                                    //匹配的时候才添加
                                                    if (brNode.Obj.association_panel.Equals(programNode.Obj.unique_identifier))
                                                    {
                                                        foreach (BroderUnitType bur in brNode.Obj.broder_unit)
                                                        {
                                                            // Only the bare name is kept; for example,
                                                            // "frame.png" gives "frame". The cache path
                                                            // therefore has no extension.
                                                            string fileName = Path.GetFileNameWithoutExtension(bur.file_path);

                                                            // The converted border image is cached under
                                                            // image\border\convert with the border width
                                                            // appended, e.g. "frame" at width 8 becomes
                                                            // "frame_8", so each width gets its own file.
                                                            string imgfile = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + fileName + "_" + bur.border_w;//Keadaan setelah transformasi plot dengan ukuran sistem
                                                            string usePicFile = bur.file_path;

                                                            string usePicFile1 = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + fileName + "_" + bur.border_w;//Keadaan setelah transformasi dan pemotongan plot ukuran sistem

                                                            // usePicFile is replaced by the cache path, so the
                                                            // library is always given the converted file, never
                                                            // the source image.
                                                            usePicFile = usePicFile1;

                                                            // The converted file is built once and reused on
                                                            // later starts; a 64-pixel-wide image at the border
                                                            // width is saved to the cache path before it is
                                                            // handed to the library.
                                                            if (!File.Exists(usePicFile))
                                                            {
                                                                Image imgTest1 = FormPublicMethod.OnConvertPicture(bur.file_path, new Size(64, bur.border_w), 0);
                                                                // Backslashes are replaced with the platform
                                                                // separator. On Windows the path is unchanged.
                                                                imgTest1.Save(usePicFile.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                                                // The image is disposed right after saving, which
                                                                // releases the GDI+ object; the file on disk stays
                                                                // for later starts.
                                                                imgTest1.Dispose();
                                                                imgTest1 = null;
                                                            }

                                                            // Border speed is shifted by 8 so the library
                                                            // receives 9..12 for the stored 1..4, e.g. a stored
                                                            // 2 becomes 10.
                                                            LedScreen.AddBolderObj(screenNode.DisplayKey, programNode.Obj.unique_identifier, "", usePicFile, "", bur.display_effects, bur.display_speed + 8, 4, programNode.Obj.broder_enable);//Demi bur.display_speed  (1 Cepat 2 pertengahan 3 lambat 4 ultra lambat) +8 adalah (9 cepat 10 sedang 11 lambat 12 ultra lambat)
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        #endregion
                                    }
                                }
                            }
                        }
                    }


                    // The current screen is shown only when every screen was built without an
                    // exception. Otherwise the inner catch skips this call.
                    GobalData.MainForm.TopView.OnIsShowScreen(GobalData.MainForm.ScreenNode);
                }
                catch (Exception ex)
                {
                    // Errors are logged under the OnInitDesignForm name, whichever library call in
                    // the loop threw.
                    logger.ErrorFormat("GobalData.MainForm.TopView.OnInitDesignForm >> ERROR>{0:s}", ex.Message);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLoadDLL >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Starts the font lookup on a thread that is not joined; the caller receives no result and
        /// does not wait for it.
        /// </summary>
        private static void OnGetSystemFontFile()
        {
            Thread threadFont = new Thread(() => FormPublicMethod.OnGetSystemFontName());
            threadFont.Start();
        }

        /// <summary>
        /// The hour-minute-second format list from the preview library gets "8:59:59" appended as
        /// an extra entry.
        /// </summary>
        private static void OnInitTimePanel()
        {
            // The YMD and week lists are stored exactly as the preview library returns them.
            GobalData.YMDInfos = YBObjPreview.YB_Led_Get_TimePanel_YMD_List();

            GobalData.WeekInfos = YBObjPreview.YB_Led_Get_TimePanel_Week_List();

            string[] arr = YBObjPreview.YB_Led_Get_TimePanel_HMS_List();
            List<string> objs = new List<string>();
            // The library array is copied into a list so that one more format can be appended. A
            // null array would throw here, and OnInitTimeVideoInfo would catch it.
            for (int i = 0; i < arr.Length; i++)
            {
                objs.Add(arr[i]);
            }
            // The extra format always goes last; for example, three library formats become four
            // entries, with "8:59:59" fourth.
            objs.Add("8:59:59");
            GobalData.HMSInfos = objs.ToArray();
        }
        /// <summary>
        /// SyncApp receives the main form handle before InitResource registers the command
        /// callbacks, and the language is set last.
        /// </summary>
        private static void OnInitXser()
        {
            XSer.XSer_YQ.SyncApp(GobalData.MainForm.Handle);

            //Inisialisasi sumber daya XSer
            XSer.XSer_YQ.InitResource(GobalData.cmdUtils.g_CreateClient_TW, GobalData.cmdUtils.g_CloseClient_TW,
                        GobalData.cmdUtils.g_SendXSerPassThrough, GobalData.cmdUtils.g_SendData_TW, GobalData.cmdUtils.g_SendDataAndRev_TW, GobalData.cmdUtils.g_SendInfo_TW, GobalData.cmdUtils.g_GetScreenInfo_TW, GobalData.cmdUtils.g_RefreshY0MaxWidth);


            // The language enum is cast to int, so XSer receives the enum's underlying value.
            XSer.XSer_YQ.RefreshLanguage((int)GobalData.languageTypeEnum);
        }

        #region 初始化属性框
        /// <summary>
        /// A parameterless void delegate, so the six jobs can be held in one array and started in a
        /// loop.
        /// </summary>
        public delegate void Run();
        /// <summary>
        /// The six jobs build property views in parallel and WaitAll blocks until every page is
        /// registered.
        /// </summary>
        private static void OnInitPropteryView()
        {
            // Each job registers a fixed group of views, so the six groups are built at the same
            // time rather than one after another.
            Run[] runs = new Run[] { Job1, JobTime, JobPic, JobSensor, JobSensor1, JobVideo };

            Task[] tasks = new Task[runs.Length];
            for (int i = 0; i < runs.Length; ++i)
            {
                // The index is copied so each task calls its own job rather than the final value
                // of i.
                int x = i;
                // Each job runs on a thread-pool thread, so its views are constructed off the UI
                // thread.
                tasks[i] = Task.Factory.StartNew(() => runs[x]());
            }

            // If any job throws, WaitAll still waits for all of them and then rethrows the
            // failures wrapped in an AggregateException.
            Task.WaitAll(tasks); // Agar tugas sepenuhnya selesai
        }

        /// <summary>
        /// Registers the group, screen and program views without size limits. Then, for each of
        /// four area views, it sets the width and height minimums from AreaMinW and AreaMinH before
        /// adding the page.
        /// </summary>
        private static void Job1()
        {
            GroupView groupView = new GroupView();
            GobalData.AddPanelPage(groupView, "Group");

            ScreenView screen = new ScreenView();
            GobalData.AddPanelPage(screen, "Screen");

            ProgramView programView = new ProgramView();
            GobalData.AddPanelPage(programView, "Program");

            AnimationView animationView = new AnimationView(GobalData.MainForm.LeftView.treePanelView);
            animationView.numUpDownW.Minimum = GobalData.AreaMinW;
            animationView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(animationView, "Animation BG");

            DynamicView dynamicView = new DynamicView(GobalData.MainForm.LeftView.treePanelView);
            dynamicView.numUpDownW.Minimum = GobalData.AreaMinW;
            dynamicView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(dynamicView, "Dynamic");

            TTSView ttsView = new TTSView(GobalData.MainForm.LeftView.treePanelView);
            ttsView.numUpDownW.Minimum = GobalData.AreaMinW;
            ttsView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(ttsView, "TTS");

            NvrView nvrView = new NvrView(GobalData.MainForm.LeftView.treePanelView);
            nvrView.numUpDownW.Minimum = GobalData.AreaMinW;
            nvrView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(nvrView, "NVR");
        }

        /// <summary>
        /// Each view gets the shared tree panel and the area size minimums before it is registered
        /// under the name shown.
        /// </summary>
        private static void JobTime()
        {
            TimeView clockView = new TimeView(GobalData.MainForm.LeftView.treePanelView);
            clockView.numUpDownW.Minimum = GobalData.AreaMinW;
            clockView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(clockView, "Time");

            CountDownView countDownView = new CountDownView(GobalData.MainForm.LeftView.treePanelView);
            countDownView.numUpDownW.Minimum = GobalData.AreaMinW;
            countDownView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(countDownView, "Timer");

            DialView dialView = new DialView(GobalData.MainForm.LeftView.treePanelView);
            dialView.numUpDownW.Minimum = GobalData.AreaMinW;
            dialView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(dialView, "Dial");

            AtmosphericPressureSensorView pressureView = new AtmosphericPressureSensorView(GobalData.MainForm.LeftView.treePanelView);
            pressureView.numUpDownW.Minimum = GobalData.AreaMinW;
            pressureView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(pressureView, "Atmospheric pressure");

            SensorView sensorView = new SensorView(GobalData.MainForm.LeftView.treePanelView);
            sensorView.numUpDownW.Minimum = GobalData.AreaMinW;
            sensorView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(sensorView, "Sensor");

            JsonView jsonView = new JsonView(GobalData.MainForm.LeftView.treePanelView);
            jsonView.numUpDownW.Minimum = GobalData.AreaMinW;
            jsonView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(jsonView, "Network data");
        }

        /// <summary>
        /// Same pattern for the picture, subtitle, colourful subtitle, weather and database views.
        /// </summary>
        private static void JobPic()
        {
            PictureView1 pictureView = new PictureView1(GobalData.MainForm.LeftView.treePanelView);
            pictureView.numUpDownW.Minimum = GobalData.AreaMinW;
            pictureView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(pictureView, "Picture");

            SubtitleView subtitleView = new SubtitleView(GobalData.MainForm.LeftView.treePanelView);
            subtitleView.numUpDownW.Minimum = GobalData.AreaMinW;
            subtitleView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(subtitleView, "Subtitle");

            ColorfulSubtitleView colorfulSubtitleView = new ColorfulSubtitleView(GobalData.MainForm.LeftView.treePanelView);
            colorfulSubtitleView.numUpDownW.Minimum = GobalData.AreaMinW;
            colorfulSubtitleView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(colorfulSubtitleView, "Colorful words");

            WeatherView weatherView = new WeatherView(GobalData.MainForm.LeftView.treePanelView);
            weatherView.numUpDownW.Minimum = GobalData.AreaMinW;
            weatherView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(weatherView, "Weather");

            DatabaseView databaseView = new DatabaseView(GobalData.MainForm.LeftView.treePanelView);
            databaseView.numUpDownW.Minimum = GobalData.AreaMinW;
            databaseView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(databaseView, "Database");
        }

        /// <summary>
        /// Same pattern for six views, covering sensor types and the lunar view.
        /// </summary>
        private static void JobSensor()
        {
            HumiditySensorView humidityView = new HumiditySensorView(GobalData.MainForm.LeftView.treePanelView);
            humidityView.numUpDownW.Minimum = GobalData.AreaMinW;
            humidityView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(humidityView, "Humidity");

            LiquidSensorView liquidView = new LiquidSensorView(GobalData.MainForm.LeftView.treePanelView);
            liquidView.numUpDownW.Minimum = GobalData.AreaMinW;
            liquidView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(liquidView, "Liquid");

            RainfallSensorView rainfallView = new RainfallSensorView(GobalData.MainForm.LeftView.treePanelView);
            rainfallView.numUpDownW.Minimum = GobalData.AreaMinW;
            rainfallView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(rainfallView, "Rainfall");

            LunarView lunarView = new LunarView(GobalData.MainForm.LeftView.treePanelView);
            lunarView.numUpDownW.Minimum = GobalData.AreaMinW;
            lunarView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(lunarView, "Lunar");

            NoiseSensorView noiseView = new NoiseSensorView(GobalData.MainForm.LeftView.treePanelView);
            noiseView.numUpDownW.Minimum = GobalData.AreaMinW;
            noiseView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(noiseView, "Noise");

            TemperatureSensorView temperatureView = new TemperatureSensorView(GobalData.MainForm.LeftView.treePanelView);
            temperatureView.numUpDownW.Minimum = GobalData.AreaMinW;
            temperatureView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(temperatureView, "Temperature");
        }

        /// <summary>
        /// Same pattern for the water, particulate and wind views.
        /// </summary>
        private static void JobSensor1()
        {
            WaterSensorView waterpView = new WaterSensorView(GobalData.MainForm.LeftView.treePanelView);
            waterpView.numUpDownW.Minimum = GobalData.AreaMinW;
            waterpView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(waterpView, "Water");

            PM25SensorView pm25View = new PM25SensorView(GobalData.MainForm.LeftView.treePanelView);
            pm25View.numUpDownW.Minimum = GobalData.AreaMinW;
            pm25View.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(pm25View, "PM 2.5");

            PM10SensorView pm10View = new PM10SensorView(GobalData.MainForm.LeftView.treePanelView);
            pm10View.numUpDownW.Minimum = GobalData.AreaMinW;
            pm10View.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(pm10View, "PM 10");

            WindSpeedSensorView windSpeedView = new WindSpeedSensorView(GobalData.MainForm.LeftView.treePanelView);
            windSpeedView.numUpDownW.Minimum = GobalData.AreaMinW;
            windSpeedView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(windSpeedView, "Wind speed");

            WindDirectionSensorView windDirectView = new WindDirectionSensorView(GobalData.MainForm.LeftView.treePanelView);
            windDirectView.numUpDownW.Minimum = GobalData.AreaMinW;
            windDirectView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(windDirectView, "Wind direction");
        }

        /// <summary>
        /// Same pattern; besides the two video views, this job also registers the illumination,
        /// negative ion and TSP views.
        /// </summary>
        private static void JobVideo()
        {
            IlluminationSensorView illuminationView = new IlluminationSensorView(GobalData.MainForm.LeftView.treePanelView);
            illuminationView.numUpDownW.Minimum = GobalData.AreaMinW;
            illuminationView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(illuminationView, "Illumination");

            VideoView1 videoView = new VideoView1(GobalData.MainForm.LeftView.treePanelView);
            videoView.numUpDownW.Minimum = GobalData.AreaMinW;
            videoView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(videoView, "Video");

            InputVideoView cameraView = new InputVideoView(GobalData.MainForm.LeftView.treePanelView);
            cameraView.numUpDownW.Minimum = GobalData.AreaMinW;
            cameraView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(cameraView, "InputVideo");

            NegativeOxygenIonsSensorView negativeIonsView = new NegativeOxygenIonsSensorView(GobalData.MainForm.LeftView.treePanelView);
            negativeIonsView.numUpDownW.Minimum = GobalData.AreaMinW;
            negativeIonsView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(negativeIonsView, "Negative ions");

            TSPSensorView tspView = new TSPSensorView(GobalData.MainForm.LeftView.treePanelView);
            tspView.numUpDownW.Minimum = GobalData.AreaMinW;
            tspView.numUpDownH.Minimum = GobalData.AreaMinH;
            GobalData.AddPanelPage(tspView, "TSP");
        }
        #endregion

        public static void DisposeProc()
        {
        }

        /// <summary>
        /// The named mutex is keyed on the product name; if it is already held, WaitOne(0) fails at
        /// once and an exception reports that the program is running.
        /// </summary>
        public static void IsRunProc()
        {
            // The mutex is kept in a static field so it stays alive for the life of the process.
            Mutex run = new Mutex(false, Application.ProductName);
            runMutex = run;

            // The mutex is created without initial ownership, so only this zero-timeout WaitOne
            // can take it. runOne is true when the mutex could not be taken, i.e. another process
            // holds it.
            bool runOne = !run.WaitOne(0, false);

            if (runOne)
            {
                // The caller must catch this; the message is the product name followed by " is
                // Running!".
                throw new Exception(Application.ProductName + " is Running!");
            }
        }
    }
}
