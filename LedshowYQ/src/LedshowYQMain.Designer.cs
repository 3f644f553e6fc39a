namespace LedshowYQ
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using LedshowYQ.GlobalView;

	public partial class LedshowYQMain : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// Designer-style layout; each menu language item carries its index as a string Tag.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LedshowYQMain));
			this.MainMenuStrip = new System.Windows.Forms.MenuStrip();
			this.fileFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.programFileSaveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.importingScreenParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportingScreenParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.optionsSoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.lockProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.unLockProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			this.addProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.addTextAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addMarqueeAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addWeatherAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.addVideoAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.addTimeAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addDialAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addTimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addLunarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
			this.addTemperatureZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addHumidityZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AddNoisetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addWaterSensortoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addLiquidSensortoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
			this.addDatabaseZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setupSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setScreenParamtersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resetScreenParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.controllerIPConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mACAddressConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
			this.firmwareManageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sensorConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.wifiConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.serverConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vANSvrConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
			this.timingToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.adjustBrightnessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.volumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.turnOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.turnOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timeForSwitchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.advancedConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.convertVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
			this.bulletinManagetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cardLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.checkTheScreenStateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
			this.switchDiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sDCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uSBStorageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.eMMCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
			this.ioConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logoConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.screenDebugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setIPDisplayFlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.serverAdvancedConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.communicationPwdConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.setOutputTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setWorkModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
			this.multiScreenSyncDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.setTimezoneAddrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
			this.setAPNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.galleryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fontManageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
			this.setCardLanguageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.captureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
			this.setJtcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
			this.changeCardPwdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
			this.userManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bmobManageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
			this.quickTuningScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
			this.tLSConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.audioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
			this.liquidConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupComToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sendTheGroupScreenProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sendTheGroupSetScreenParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.groupSetIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
			this.groupVolumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupAdjustBrightnessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupCorrectionTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			this.groupTurnOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupTurnOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupTimeForSwitchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			this.groupQueryFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.firmwareMaintenanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoDetectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.simplifiedChineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.traditionalChineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.koreanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.japaneseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.frenchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.thaiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.arabicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.spanishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.portugueseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vietnameseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kazakhToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.croatianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.turkishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tradottoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.forceVideoTranscodingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lockScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rebootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resetPwdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resetPwdToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tTSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tTSTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sensorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkPlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pPT2PicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.serialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setSerialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setServerIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restartNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.isSendSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.createToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.plusAScreenToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
			this.openToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.saveAsToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.addProgramToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.bulletinToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.addVideoToolStripBtn = new System.Windows.Forms.ToolStripDropDownButton();
			this.highVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.videoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.inputVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addPictureToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.addSubtitleToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.calendarToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.timeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lunarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addWeatherToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.addDBToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.sensorToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.temperatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.humidityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.noiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.waterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.liquidToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.carbonDioxideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pm25ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pm10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.windSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.windDirectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.windPowerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.atmospPressureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.illuminationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.negativeOxygenIonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tSPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rainfallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.jsonToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.addColorfulSubToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.animationBGToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.dynamicToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.nvrToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.voiceToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.pptToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.deleteToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.volumeToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.brightnessToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.correctTimeToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.sendToUSBToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.sendProgramToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.stopProgramToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.groupSendProgramToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.setScreenParamToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.setScreenParamToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.miniToolStrip = new System.Windows.Forms.ToolStrip();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusTotalProgress = new System.Windows.Forms.ToolStripProgressBar();
			this.statusInfoLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.groupSendStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.wifiToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
			this.testPictureBox = new System.Windows.Forms.PictureBox();
			this.programToolbarGroupBox = new System.Windows.Forms.GroupBox();
			this.editToolStrip = new System.Windows.Forms.ToolStrip();
			this.copyProgramToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.pasteProgramToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
			this.upProgramToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.downProgramToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
			this.deleteProgramToolBtn = new System.Windows.Forms.ToolStripButton();
			this.BottomView = new LedshowYQ.GlobalView.BottomDockView();
			this.MiddleView = new LedshowYQ.GlobalView.MiddleDockView();
			this.TopView = new LedshowYQ.GlobalView.TopDockView();
			this.LeftView = new LedshowYQ.GlobalView.LeftDockView();
			this.testServerCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MainMenuStrip.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.testPictureBox)).BeginInit();
			this.programToolbarGroupBox.SuspendLayout();
			this.editToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainMenuStrip
			// 
			resources.ApplyResources(this.MainMenuStrip, "MainMenuStrip");
			this.MainMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.MainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fileFToolStripMenuItem,
									this.editEToolStripMenuItem,
									this.setupSToolStripMenuItem,
									this.advancedConfigurationToolStripMenuItem,
									this.groupComToolStripMenuItem,
									this.languageToolStripMenuItem,
									this.toolToolStripMenuItem,
									this.helpHToolStripMenuItem,
									this.testToolStripMenuItem});
			this.MainMenuStrip.Name = "MainMenuStrip";
			// 
			// fileFToolStripMenuItem
			// 
			this.fileFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.newToolStripMenuItem,
									this.openToolStripMenuItem,
									this.toolStripSeparator26,
									this.saveToolStripMenuItem,
									this.programFileSaveAsToolStripMenuItem,
									this.toolStripSeparator2,
									this.importToolStripMenuItem,
									this.exportToolStripMenuItem,
									this.toolStripSeparator4,
									this.importingScreenParameterToolStripMenuItem,
									this.exportingScreenParameterToolStripMenuItem,
									this.toolStripMenuItem1,
									this.optionsSoolStripMenuItem,
									this.toolStripSeparator13,
									this.quitToolStripMenuItem});
			this.fileFToolStripMenuItem.Name = "fileFToolStripMenuItem";
			resources.ApplyResources(this.fileFToolStripMenuItem, "fileFToolStripMenuItem");
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
			this.newToolStripMenuItem.Click += new System.EventHandler(this.OnNewToolStripMenuItemClick);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
			this.openToolStripMenuItem.Click += new System.EventHandler(this.OnOpenToolStripMenuItemClick);
			// 
			// toolStripSeparator26
			// 
			this.toolStripSeparator26.Name = "toolStripSeparator26";
			resources.ApplyResources(this.toolStripSeparator26, "toolStripSeparator26");
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.OnSavePorgramXml);
			// 
			// programFileSaveAsToolStripMenuItem
			// 
			this.programFileSaveAsToolStripMenuItem.Name = "programFileSaveAsToolStripMenuItem";
			resources.ApplyResources(this.programFileSaveAsToolStripMenuItem, "programFileSaveAsToolStripMenuItem");
			this.programFileSaveAsToolStripMenuItem.Click += new System.EventHandler(this.OnProgramFileSaveAsToolStripMenuItemClick);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// importToolStripMenuItem
			// 
			this.importToolStripMenuItem.Name = "importToolStripMenuItem";
			resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
			this.importToolStripMenuItem.Click += new System.EventHandler(this.OnImportToolStripMenuItemClick);
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
			this.exportToolStripMenuItem.Click += new System.EventHandler(this.OnExportToolStripMenuItemClick);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// importingScreenParameterToolStripMenuItem
			// 
			this.importingScreenParameterToolStripMenuItem.Name = "importingScreenParameterToolStripMenuItem";
			resources.ApplyResources(this.importingScreenParameterToolStripMenuItem, "importingScreenParameterToolStripMenuItem");
			this.importingScreenParameterToolStripMenuItem.Click += new System.EventHandler(this.OnImportingScreenParameterToolStripMenuItemClick);
			// 
			// exportingScreenParameterToolStripMenuItem
			// 
			this.exportingScreenParameterToolStripMenuItem.Name = "exportingScreenParameterToolStripMenuItem";
			resources.ApplyResources(this.exportingScreenParameterToolStripMenuItem, "exportingScreenParameterToolStripMenuItem");
			this.exportingScreenParameterToolStripMenuItem.Click += new System.EventHandler(this.OnExportingScreenParameterToolStripMenuItemClick);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// optionsSoolStripMenuItem
			// 
			this.optionsSoolStripMenuItem.Name = "optionsSoolStripMenuItem";
			resources.ApplyResources(this.optionsSoolStripMenuItem, "optionsSoolStripMenuItem");
			this.optionsSoolStripMenuItem.Click += new System.EventHandler(this.OnOptionsToolStripMenuItemClick);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
			// 
			// quitToolStripMenuItem
			// 
			this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
			resources.ApplyResources(this.quitToolStripMenuItem, "quitToolStripMenuItem");
			this.quitToolStripMenuItem.Click += new System.EventHandler(this.OnQuitToolStripMenuItemClick);
			// 
			// editEToolStripMenuItem
			// 
			this.editEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.copyToolStripMenuItem,
									this.pasteToolStripMenuItem,
									this.deleteToolStripMenuItem,
									this.toolStripSeparator6,
									this.lockProgramToolStripMenuItem,
									this.unLockProgramToolStripMenuItem,
									this.toolStripSeparator23,
									this.addProgramToolStripMenuItem,
									this.toolStripSeparator21,
									this.addTextAreaToolStripMenuItem,
									this.addMarqueeAreaToolStripMenuItem,
									this.addWeatherAreaToolStripMenuItem,
									this.toolStripSeparator5,
									this.addVideoAreaToolStripMenuItem,
									this.toolStripSeparator7,
									this.addTimeAreaToolStripMenuItem,
									this.addDialAreaToolStripMenuItem,
									this.addTimerToolStripMenuItem,
									this.addLunarToolStripMenuItem,
									this.toolStripSeparator22,
									this.addTemperatureZoneToolStripMenuItem,
									this.addHumidityZoneToolStripMenuItem,
									this.AddNoisetoolStripMenuItem,
									this.addWaterSensortoolStripMenuItem,
									this.addLiquidSensortoolStripMenuItem,
									this.toolStripSeparator32,
									this.addDatabaseZoneToolStripMenuItem});
			this.editEToolStripMenuItem.Name = "editEToolStripMenuItem";
			resources.ApplyResources(this.editEToolStripMenuItem, "editEToolStripMenuItem");
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.OnCopyProgramToolStripButtonClick);
			// 
			// pasteToolStripMenuItem
			// 
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
			this.pasteToolStripMenuItem.Click += new System.EventHandler(this.OnPasteProgramToolStripButtonClick);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.OnDeleteProgramtoolStripButtonClick);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// lockProgramToolStripMenuItem
			// 
			this.lockProgramToolStripMenuItem.Name = "lockProgramToolStripMenuItem";
			resources.ApplyResources(this.lockProgramToolStripMenuItem, "lockProgramToolStripMenuItem");
			this.lockProgramToolStripMenuItem.Click += new System.EventHandler(this.OnLockProgram);
			// 
			// unLockProgramToolStripMenuItem
			// 
			this.unLockProgramToolStripMenuItem.Name = "unLockProgramToolStripMenuItem";
			resources.ApplyResources(this.unLockProgramToolStripMenuItem, "unLockProgramToolStripMenuItem");
			this.unLockProgramToolStripMenuItem.Click += new System.EventHandler(this.OnUnLockProgram);
			// 
			// toolStripSeparator23
			// 
			this.toolStripSeparator23.Name = "toolStripSeparator23";
			resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
			// 
			// addProgramToolStripMenuItem
			// 
			this.addProgramToolStripMenuItem.Name = "addProgramToolStripMenuItem";
			resources.ApplyResources(this.addProgramToolStripMenuItem, "addProgramToolStripMenuItem");
			this.addProgramToolStripMenuItem.Click += new System.EventHandler(this.OnAddProgramClick);
			// 
			// toolStripSeparator21
			// 
			this.toolStripSeparator21.Name = "toolStripSeparator21";
			resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
			// 
			// addTextAreaToolStripMenuItem
			// 
			this.addTextAreaToolStripMenuItem.Name = "addTextAreaToolStripMenuItem";
			resources.ApplyResources(this.addTextAreaToolStripMenuItem, "addTextAreaToolStripMenuItem");
			this.addTextAreaToolStripMenuItem.Click += new System.EventHandler(this.OnAddPictureClick);
			// 
			// addMarqueeAreaToolStripMenuItem
			// 
			this.addMarqueeAreaToolStripMenuItem.Name = "addMarqueeAreaToolStripMenuItem";
			resources.ApplyResources(this.addMarqueeAreaToolStripMenuItem, "addMarqueeAreaToolStripMenuItem");
			this.addMarqueeAreaToolStripMenuItem.Click += new System.EventHandler(this.OnAddTextPanelClick);
			// 
			// addWeatherAreaToolStripMenuItem
			// 
			this.addWeatherAreaToolStripMenuItem.Name = "addWeatherAreaToolStripMenuItem";
			resources.ApplyResources(this.addWeatherAreaToolStripMenuItem, "addWeatherAreaToolStripMenuItem");
			this.addWeatherAreaToolStripMenuItem.Click += new System.EventHandler(this.OnAddWeatherClick);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// addVideoAreaToolStripMenuItem
			// 
			this.addVideoAreaToolStripMenuItem.Name = "addVideoAreaToolStripMenuItem";
			resources.ApplyResources(this.addVideoAreaToolStripMenuItem, "addVideoAreaToolStripMenuItem");
			this.addVideoAreaToolStripMenuItem.Click += new System.EventHandler(this.OnAddVideoClick);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// addTimeAreaToolStripMenuItem
			// 
			this.addTimeAreaToolStripMenuItem.Name = "addTimeAreaToolStripMenuItem";
			resources.ApplyResources(this.addTimeAreaToolStripMenuItem, "addTimeAreaToolStripMenuItem");
			this.addTimeAreaToolStripMenuItem.Click += new System.EventHandler(this.OnAddTimePanelClick);
			// 
			// addDialAreaToolStripMenuItem
			// 
			this.addDialAreaToolStripMenuItem.Name = "addDialAreaToolStripMenuItem";
			resources.ApplyResources(this.addDialAreaToolStripMenuItem, "addDialAreaToolStripMenuItem");
			this.addDialAreaToolStripMenuItem.Click += new System.EventHandler(this.OnAddClockPanelClick);
			// 
			// addTimerToolStripMenuItem
			// 
			this.addTimerToolStripMenuItem.Name = "addTimerToolStripMenuItem";
			resources.ApplyResources(this.addTimerToolStripMenuItem, "addTimerToolStripMenuItem");
			this.addTimerToolStripMenuItem.Click += new System.EventHandler(this.OnAddCountDownPanelClick);
			// 
			// addLunarToolStripMenuItem
			// 
			this.addLunarToolStripMenuItem.Name = "addLunarToolStripMenuItem";
			resources.ApplyResources(this.addLunarToolStripMenuItem, "addLunarToolStripMenuItem");
			this.addLunarToolStripMenuItem.Click += new System.EventHandler(this.OnAddLunarPanelClick);
			// 
			// toolStripSeparator22
			// 
			this.toolStripSeparator22.Name = "toolStripSeparator22";
			resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
			// 
			// addTemperatureZoneToolStripMenuItem
			// 
			this.addTemperatureZoneToolStripMenuItem.Name = "addTemperatureZoneToolStripMenuItem";
			resources.ApplyResources(this.addTemperatureZoneToolStripMenuItem, "addTemperatureZoneToolStripMenuItem");
			this.addTemperatureZoneToolStripMenuItem.Click += new System.EventHandler(this.OnAddTemperaturePanelClick);
			// 
			// addHumidityZoneToolStripMenuItem
			// 
			this.addHumidityZoneToolStripMenuItem.Name = "addHumidityZoneToolStripMenuItem";
			resources.ApplyResources(this.addHumidityZoneToolStripMenuItem, "addHumidityZoneToolStripMenuItem");
			this.addHumidityZoneToolStripMenuItem.Click += new System.EventHandler(this.OnAddHumidityClick);
			// 
			// AddNoisetoolStripMenuItem
			// 
			this.AddNoisetoolStripMenuItem.Name = "AddNoisetoolStripMenuItem";
			resources.ApplyResources(this.AddNoisetoolStripMenuItem, "AddNoisetoolStripMenuItem");
			this.AddNoisetoolStripMenuItem.Click += new System.EventHandler(this.OnAddNoiseClick);
			// 
			// addWaterSensortoolStripMenuItem
			// 
			this.addWaterSensortoolStripMenuItem.Name = "addWaterSensortoolStripMenuItem";
			resources.ApplyResources(this.addWaterSensortoolStripMenuItem, "addWaterSensortoolStripMenuItem");
			this.addWaterSensortoolStripMenuItem.Click += new System.EventHandler(this.AddWaterSensorClick);
			// 
			// addLiquidSensortoolStripMenuItem
			// 
			this.addLiquidSensortoolStripMenuItem.Name = "addLiquidSensortoolStripMenuItem";
			resources.ApplyResources(this.addLiquidSensortoolStripMenuItem, "addLiquidSensortoolStripMenuItem");
			this.addLiquidSensortoolStripMenuItem.Click += new System.EventHandler(this.OnAddLiquidSensorClick);
			// 
			// toolStripSeparator32
			// 
			this.toolStripSeparator32.Name = "toolStripSeparator32";
			resources.ApplyResources(this.toolStripSeparator32, "toolStripSeparator32");
			// 
			// addDatabaseZoneToolStripMenuItem
			// 
			this.addDatabaseZoneToolStripMenuItem.Name = "addDatabaseZoneToolStripMenuItem";
			resources.ApplyResources(this.addDatabaseZoneToolStripMenuItem, "addDatabaseZoneToolStripMenuItem");
			this.addDatabaseZoneToolStripMenuItem.Click += new System.EventHandler(this.OnAddDB);
			// 
			// setupSToolStripMenuItem
			// 
			this.setupSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.setScreenParamtersToolStripMenuItem,
									this.resetScreenParametersToolStripMenuItem,
									this.toolStripSeparator14,
									this.controllerIPConfigurationToolStripMenuItem,
									this.mACAddressConfigurationToolStripMenuItem,
									this.toolStripSeparator28,
									this.firmwareManageToolStripMenuItem,
									this.sensorConfigToolStripMenuItem,
									this.toolStripSeparator12,
									this.wifiConfigToolStripMenuItem,
									this.serverConfigToolStripMenuItem,
									this.vANSvrConfigurationToolStripMenuItem,
									this.toolStripSeparator29,
									this.timingToolStripMenuItem1,
									this.adjustBrightnessToolStripMenuItem,
									this.volumeToolStripMenuItem,
									this.toolStripSeparator18,
									this.turnOnToolStripMenuItem,
									this.turnOffToolStripMenuItem,
									this.timeForSwitchToolStripMenuItem});
			this.setupSToolStripMenuItem.Name = "setupSToolStripMenuItem";
			resources.ApplyResources(this.setupSToolStripMenuItem, "setupSToolStripMenuItem");
			// 
			// setScreenParamtersToolStripMenuItem
			// 
			this.setScreenParamtersToolStripMenuItem.Name = "setScreenParamtersToolStripMenuItem";
			resources.ApplyResources(this.setScreenParamtersToolStripMenuItem, "setScreenParamtersToolStripMenuItem");
			this.setScreenParamtersToolStripMenuItem.Click += new System.EventHandler(this.OnSetScreenParamtersToolStripMenuItemClick);
			// 
			// resetScreenParametersToolStripMenuItem
			// 
			this.resetScreenParametersToolStripMenuItem.Name = "resetScreenParametersToolStripMenuItem";
			resources.ApplyResources(this.resetScreenParametersToolStripMenuItem, "resetScreenParametersToolStripMenuItem");
			this.resetScreenParametersToolStripMenuItem.Click += new System.EventHandler(this.OnResetScreenParametersToolStripMenuItemClick);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
			// 
			// controllerIPConfigurationToolStripMenuItem
			// 
			this.controllerIPConfigurationToolStripMenuItem.Name = "controllerIPConfigurationToolStripMenuItem";
			resources.ApplyResources(this.controllerIPConfigurationToolStripMenuItem, "controllerIPConfigurationToolStripMenuItem");
			this.controllerIPConfigurationToolStripMenuItem.Click += new System.EventHandler(this.OnControllerIPConfigurationToolStripMenuItemClick);
			// 
			// mACAddressConfigurationToolStripMenuItem
			// 
			this.mACAddressConfigurationToolStripMenuItem.Name = "mACAddressConfigurationToolStripMenuItem";
			resources.ApplyResources(this.mACAddressConfigurationToolStripMenuItem, "mACAddressConfigurationToolStripMenuItem");
			this.mACAddressConfigurationToolStripMenuItem.Click += new System.EventHandler(this.OnMACAddressConfigurationToolStripMenuItemClick);
			// 
			// toolStripSeparator28
			// 
			this.toolStripSeparator28.Name = "toolStripSeparator28";
			resources.ApplyResources(this.toolStripSeparator28, "toolStripSeparator28");
			// 
			// firmwareManageToolStripMenuItem
			// 
			this.firmwareManageToolStripMenuItem.Name = "firmwareManageToolStripMenuItem";
			resources.ApplyResources(this.firmwareManageToolStripMenuItem, "firmwareManageToolStripMenuItem");
			this.firmwareManageToolStripMenuItem.Click += new System.EventHandler(this.OnFirmwareMaintenanceToolStripMenuItemClick);
			// 
			// sensorConfigToolStripMenuItem
			// 
			this.sensorConfigToolStripMenuItem.Name = "sensorConfigToolStripMenuItem";
			resources.ApplyResources(this.sensorConfigToolStripMenuItem, "sensorConfigToolStripMenuItem");
			this.sensorConfigToolStripMenuItem.Click += new System.EventHandler(this.OnRelayConfigToolStripMenuItemClick);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
			// 
			// wifiConfigToolStripMenuItem
			// 
			this.wifiConfigToolStripMenuItem.Name = "wifiConfigToolStripMenuItem";
			resources.ApplyResources(this.wifiConfigToolStripMenuItem, "wifiConfigToolStripMenuItem");
			this.wifiConfigToolStripMenuItem.Click += new System.EventHandler(this.OnWifiConfig);
			// 
			// serverConfigToolStripMenuItem
			// 
			this.serverConfigToolStripMenuItem.Name = "serverConfigToolStripMenuItem";
			resources.ApplyResources(this.serverConfigToolStripMenuItem, "serverConfigToolStripMenuItem");
			this.serverConfigToolStripMenuItem.Click += new System.EventHandler(this.OnNetServerConfigToolStripMenuItemClick);
			// 
			// vANSvrConfigurationToolStripMenuItem
			// 
			this.vANSvrConfigurationToolStripMenuItem.Name = "vANSvrConfigurationToolStripMenuItem";
			resources.ApplyResources(this.vANSvrConfigurationToolStripMenuItem, "vANSvrConfigurationToolStripMenuItem");
			// 
			// toolStripSeparator29
			// 
			this.toolStripSeparator29.Name = "toolStripSeparator29";
			resources.ApplyResources(this.toolStripSeparator29, "toolStripSeparator29");
			// 
			// timingToolStripMenuItem1
			// 
			this.timingToolStripMenuItem1.Name = "timingToolStripMenuItem1";
			resources.ApplyResources(this.timingToolStripMenuItem1, "timingToolStripMenuItem1");
			this.timingToolStripMenuItem1.Click += new System.EventHandler(this.OnTimingToolStripMenuItemClick);
			// 
			// adjustBrightnessToolStripMenuItem
			// 
			this.adjustBrightnessToolStripMenuItem.Name = "adjustBrightnessToolStripMenuItem";
			resources.ApplyResources(this.adjustBrightnessToolStripMenuItem, "adjustBrightnessToolStripMenuItem");
			this.adjustBrightnessToolStripMenuItem.Click += new System.EventHandler(this.OnToolStripButtonAdjustBrightnessClick);
			// 
			// volumeToolStripMenuItem
			// 
			this.volumeToolStripMenuItem.Name = "volumeToolStripMenuItem";
			resources.ApplyResources(this.volumeToolStripMenuItem, "volumeToolStripMenuItem");
			this.volumeToolStripMenuItem.Click += new System.EventHandler(this.OnToolStripButtonVolumeClick);
			// 
			// toolStripSeparator18
			// 
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
			// 
			// turnOnToolStripMenuItem
			// 
			this.turnOnToolStripMenuItem.Name = "turnOnToolStripMenuItem";
			resources.ApplyResources(this.turnOnToolStripMenuItem, "turnOnToolStripMenuItem");
			this.turnOnToolStripMenuItem.Click += new System.EventHandler(this.OnTurnOnToolStripMenuItemClick);
			// 
			// turnOffToolStripMenuItem
			// 
			this.turnOffToolStripMenuItem.Name = "turnOffToolStripMenuItem";
			resources.ApplyResources(this.turnOffToolStripMenuItem, "turnOffToolStripMenuItem");
			this.turnOffToolStripMenuItem.Click += new System.EventHandler(this.OnTurnOffToolStripMenuItemClick);
			// 
			// timeForSwitchToolStripMenuItem
			// 
			this.timeForSwitchToolStripMenuItem.Name = "timeForSwitchToolStripMenuItem";
			resources.ApplyResources(this.timeForSwitchToolStripMenuItem, "timeForSwitchToolStripMenuItem");
			this.timeForSwitchToolStripMenuItem.Click += new System.EventHandler(this.OnToolStripButtonScreenSwitchClick);
			// 
			// advancedConfigurationToolStripMenuItem
			// 
			this.advancedConfigurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.convertVideoToolStripMenuItem,
									this.toolStripSeparator43,
									this.toolStripMenuItem3,
									this.toolStripMenuItem2,
									this.toolStripSeparator44,
									this.bulletinManagetoolStripMenuItem,
									this.cardLogToolStripMenuItem,
									this.toolStripSeparator1,
									this.checkTheScreenStateToolStripMenuItem,
									this.checkDBToolStripMenuItem,
									this.toolStripSeparator35,
									this.switchDiskToolStripMenuItem,
									this.toolStripSeparator31,
									this.ioConfigToolStripMenuItem,
									this.logoConfigurationToolStripMenuItem,
									this.screenDebugToolStripMenuItem,
									this.setIPDisplayFlagToolStripMenuItem,
									this.serverAdvancedConfigToolStripMenuItem,
									this.communicationPwdConfigToolStripMenuItem,
									this.toolStripSeparator17,
									this.setOutputTypeToolStripMenuItem,
									this.setWorkModeToolStripMenuItem,
									this.toolStripSeparator27,
									this.multiScreenSyncDisplayToolStripMenuItem,
									this.toolStripSeparator15,
									this.setTimezoneAddrToolStripMenuItem,
									this.toolStripSeparator33,
									this.setAPNToolStripMenuItem,
									this.toolStripSeparator10,
									this.galleryToolStripMenuItem,
									this.fontManageToolStripMenuItem,
									this.toolStripSeparator30,
									this.setCardLanguageToolStripMenuItem,
									this.captureToolStripMenuItem,
									this.toolStripSeparator39,
									this.setJtcToolStripMenuItem,
									this.toolStripSeparator40,
									this.changeCardPwdToolStripMenuItem,
									this.toolStripSeparator34,
									this.userManagerToolStripMenuItem,
									this.bmobManageToolStripMenuItem,
									this.toolStripSeparator36,
									this.quickTuningScreenToolStripMenuItem,
									this.toolStripSeparator41,
									this.tLSConfigurationToolStripMenuItem,
									this.audioToolStripMenuItem,
									this.toolStripSeparator45,
									this.liquidConfigurationToolStripMenuItem});
			this.advancedConfigurationToolStripMenuItem.Name = "advancedConfigurationToolStripMenuItem";
			resources.ApplyResources(this.advancedConfigurationToolStripMenuItem, "advancedConfigurationToolStripMenuItem");
			// 
			// convertVideoToolStripMenuItem
			// 
			this.convertVideoToolStripMenuItem.CheckOnClick = true;
			this.convertVideoToolStripMenuItem.Name = "convertVideoToolStripMenuItem";
			resources.ApplyResources(this.convertVideoToolStripMenuItem, "convertVideoToolStripMenuItem");
			this.convertVideoToolStripMenuItem.Click += new System.EventHandler(this.OnConvertVideoMenuItemClick);
			// 
			// toolStripSeparator43
			// 
			this.toolStripSeparator43.Name = "toolStripSeparator43";
			resources.ApplyResources(this.toolStripSeparator43, "toolStripSeparator43");
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			this.toolStripMenuItem3.Click += new System.EventHandler(this.OnSetProxy);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			this.toolStripMenuItem2.Click += new System.EventHandler(this.OnSetSerialDebug);
			// 
			// toolStripSeparator44
			// 
			this.toolStripSeparator44.Name = "toolStripSeparator44";
			resources.ApplyResources(this.toolStripSeparator44, "toolStripSeparator44");
			// 
			// bulletinManagetoolStripMenuItem
			// 
			this.bulletinManagetoolStripMenuItem.Name = "bulletinManagetoolStripMenuItem";
			resources.ApplyResources(this.bulletinManagetoolStripMenuItem, "bulletinManagetoolStripMenuItem");
			this.bulletinManagetoolStripMenuItem.Click += new System.EventHandler(this.OnBulletinManageMenuItemClick);
			// 
			// cardLogToolStripMenuItem
			// 
			this.cardLogToolStripMenuItem.Name = "cardLogToolStripMenuItem";
			resources.ApplyResources(this.cardLogToolStripMenuItem, "cardLogToolStripMenuItem");
			this.cardLogToolStripMenuItem.Click += new System.EventHandler(this.OnGetCardLog);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// checkTheScreenStateToolStripMenuItem
			// 
			this.checkTheScreenStateToolStripMenuItem.Name = "checkTheScreenStateToolStripMenuItem";
			resources.ApplyResources(this.checkTheScreenStateToolStripMenuItem, "checkTheScreenStateToolStripMenuItem");
			this.checkTheScreenStateToolStripMenuItem.Click += new System.EventHandler(this.OnCheckTheScreenStateToolStripMenuItemClick);
			// 
			// checkDBToolStripMenuItem
			// 
			this.checkDBToolStripMenuItem.Name = "checkDBToolStripMenuItem";
			resources.ApplyResources(this.checkDBToolStripMenuItem, "checkDBToolStripMenuItem");
			this.checkDBToolStripMenuItem.Click += new System.EventHandler(this.OnCheckDB);
			// 
			// toolStripSeparator35
			// 
			this.toolStripSeparator35.Name = "toolStripSeparator35";
			resources.ApplyResources(this.toolStripSeparator35, "toolStripSeparator35");
			// 
			// switchDiskToolStripMenuItem
			// 
			this.switchDiskToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.sDCardToolStripMenuItem,
									this.uSBStorageToolStripMenuItem,
									this.eMMCToolStripMenuItem});
			this.switchDiskToolStripMenuItem.Name = "switchDiskToolStripMenuItem";
			resources.ApplyResources(this.switchDiskToolStripMenuItem, "switchDiskToolStripMenuItem");
			// 
			// sDCardToolStripMenuItem
			// 
			this.sDCardToolStripMenuItem.Name = "sDCardToolStripMenuItem";
			resources.ApplyResources(this.sDCardToolStripMenuItem, "sDCardToolStripMenuItem");
			this.sDCardToolStripMenuItem.Click += new System.EventHandler(this.OnPlayingSDToolStripMenuItemClick);
			// 
			// uSBStorageToolStripMenuItem
			// 
			this.uSBStorageToolStripMenuItem.Name = "uSBStorageToolStripMenuItem";
			resources.ApplyResources(this.uSBStorageToolStripMenuItem, "uSBStorageToolStripMenuItem");
			this.uSBStorageToolStripMenuItem.Click += new System.EventHandler(this.OnPlayingUSBToolStripMenuItemClick);
			// 
			// eMMCToolStripMenuItem
			// 
			this.eMMCToolStripMenuItem.Name = "eMMCToolStripMenuItem";
			resources.ApplyResources(this.eMMCToolStripMenuItem, "eMMCToolStripMenuItem");
			this.eMMCToolStripMenuItem.Click += new System.EventHandler(this.OnPlayingEMMCToolStripMenuItemClick);
			// 
			// toolStripSeparator31
			// 
			this.toolStripSeparator31.Name = "toolStripSeparator31";
			resources.ApplyResources(this.toolStripSeparator31, "toolStripSeparator31");
			// 
			// ioConfigToolStripMenuItem
			// 
			this.ioConfigToolStripMenuItem.Name = "ioConfigToolStripMenuItem";
			resources.ApplyResources(this.ioConfigToolStripMenuItem, "ioConfigToolStripMenuItem");
			this.ioConfigToolStripMenuItem.Click += new System.EventHandler(this.OnSetIO);
			// 
			// logoConfigurationToolStripMenuItem
			// 
			this.logoConfigurationToolStripMenuItem.Name = "logoConfigurationToolStripMenuItem";
			resources.ApplyResources(this.logoConfigurationToolStripMenuItem, "logoConfigurationToolStripMenuItem");
			this.logoConfigurationToolStripMenuItem.Click += new System.EventHandler(this.OnLogoSettingsToolStripMenuItemClick);
			// 
			// screenDebugToolStripMenuItem
			// 
			this.screenDebugToolStripMenuItem.Name = "screenDebugToolStripMenuItem";
			resources.ApplyResources(this.screenDebugToolStripMenuItem, "screenDebugToolStripMenuItem");
			this.screenDebugToolStripMenuItem.Click += new System.EventHandler(this.OnScreenDebug);
			// 
			// setIPDisplayFlagToolStripMenuItem
			// 
			this.setIPDisplayFlagToolStripMenuItem.Name = "setIPDisplayFlagToolStripMenuItem";
			resources.ApplyResources(this.setIPDisplayFlagToolStripMenuItem, "setIPDisplayFlagToolStripMenuItem");
			this.setIPDisplayFlagToolStripMenuItem.Click += new System.EventHandler(this.OnSetIPDisplayFlag);
			// 
			// serverAdvancedConfigToolStripMenuItem
			// 
			this.serverAdvancedConfigToolStripMenuItem.Name = "serverAdvancedConfigToolStripMenuItem";
			resources.ApplyResources(this.serverAdvancedConfigToolStripMenuItem, "serverAdvancedConfigToolStripMenuItem");
			this.serverAdvancedConfigToolStripMenuItem.Click += new System.EventHandler(this.OnOnlineSetServerInfo);
			// 
			// communicationPwdConfigToolStripMenuItem
			// 
			this.communicationPwdConfigToolStripMenuItem.Name = "communicationPwdConfigToolStripMenuItem";
			resources.ApplyResources(this.communicationPwdConfigToolStripMenuItem, "communicationPwdConfigToolStripMenuItem");
			this.communicationPwdConfigToolStripMenuItem.Click += new System.EventHandler(this.OnChangeCardPassword);
			// 
			// toolStripSeparator17
			// 
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
			// 
			// setOutputTypeToolStripMenuItem
			// 
			this.setOutputTypeToolStripMenuItem.Name = "setOutputTypeToolStripMenuItem";
			resources.ApplyResources(this.setOutputTypeToolStripMenuItem, "setOutputTypeToolStripMenuItem");
			this.setOutputTypeToolStripMenuItem.Click += new System.EventHandler(this.OnSetOutputType);
			// 
			// setWorkModeToolStripMenuItem
			// 
			this.setWorkModeToolStripMenuItem.Name = "setWorkModeToolStripMenuItem";
			resources.ApplyResources(this.setWorkModeToolStripMenuItem, "setWorkModeToolStripMenuItem");
			this.setWorkModeToolStripMenuItem.Click += new System.EventHandler(this.OnSetWorkmode);
			// 
			// toolStripSeparator27
			// 
			this.toolStripSeparator27.Name = "toolStripSeparator27";
			resources.ApplyResources(this.toolStripSeparator27, "toolStripSeparator27");
			// 
			// multiScreenSyncDisplayToolStripMenuItem
			// 
			this.multiScreenSyncDisplayToolStripMenuItem.Name = "multiScreenSyncDisplayToolStripMenuItem";
			resources.ApplyResources(this.multiScreenSyncDisplayToolStripMenuItem, "multiScreenSyncDisplayToolStripMenuItem");
			this.multiScreenSyncDisplayToolStripMenuItem.Click += new System.EventHandler(this.OnSetMultiScreenSyncDisplay);
			// 
			// toolStripSeparator15
			// 
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
			// 
			// setTimezoneAddrToolStripMenuItem
			// 
			this.setTimezoneAddrToolStripMenuItem.Name = "setTimezoneAddrToolStripMenuItem";
			resources.ApplyResources(this.setTimezoneAddrToolStripMenuItem, "setTimezoneAddrToolStripMenuItem");
			this.setTimezoneAddrToolStripMenuItem.Click += new System.EventHandler(this.OnSetTimezoneAddr);
			// 
			// toolStripSeparator33
			// 
			this.toolStripSeparator33.Name = "toolStripSeparator33";
			resources.ApplyResources(this.toolStripSeparator33, "toolStripSeparator33");
			// 
			// setAPNToolStripMenuItem
			// 
			this.setAPNToolStripMenuItem.Name = "setAPNToolStripMenuItem";
			resources.ApplyResources(this.setAPNToolStripMenuItem, "setAPNToolStripMenuItem");
			this.setAPNToolStripMenuItem.Click += new System.EventHandler(this.OnAPNProperty);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			// 
			// galleryToolStripMenuItem
			// 
			this.galleryToolStripMenuItem.Name = "galleryToolStripMenuItem";
			resources.ApplyResources(this.galleryToolStripMenuItem, "galleryToolStripMenuItem");
			this.galleryToolStripMenuItem.Click += new System.EventHandler(this.OnGalleryManage);
			// 
			// fontManageToolStripMenuItem
			// 
			this.fontManageToolStripMenuItem.Name = "fontManageToolStripMenuItem";
			resources.ApplyResources(this.fontManageToolStripMenuItem, "fontManageToolStripMenuItem");
			this.fontManageToolStripMenuItem.Click += new System.EventHandler(this.OnFontManage);
			// 
			// toolStripSeparator30
			// 
			this.toolStripSeparator30.Name = "toolStripSeparator30";
			resources.ApplyResources(this.toolStripSeparator30, "toolStripSeparator30");
			// 
			// setCardLanguageToolStripMenuItem
			// 
			this.setCardLanguageToolStripMenuItem.Name = "setCardLanguageToolStripMenuItem";
			resources.ApplyResources(this.setCardLanguageToolStripMenuItem, "setCardLanguageToolStripMenuItem");
			this.setCardLanguageToolStripMenuItem.Click += new System.EventHandler(this.OnSetCardLanguage);
			// 
			// captureToolStripMenuItem
			// 
			this.captureToolStripMenuItem.Name = "captureToolStripMenuItem";
			resources.ApplyResources(this.captureToolStripMenuItem, "captureToolStripMenuItem");
			this.captureToolStripMenuItem.Click += new System.EventHandler(this.OnCaptureToolStripMenuItemClick);
			// 
			// toolStripSeparator39
			// 
			this.toolStripSeparator39.Name = "toolStripSeparator39";
			resources.ApplyResources(this.toolStripSeparator39, "toolStripSeparator39");
			// 
			// setJtcToolStripMenuItem
			// 
			this.setJtcToolStripMenuItem.Name = "setJtcToolStripMenuItem";
			resources.ApplyResources(this.setJtcToolStripMenuItem, "setJtcToolStripMenuItem");
			this.setJtcToolStripMenuItem.Click += new System.EventHandler(this.OnSetJtc);
			// 
			// toolStripSeparator40
			// 
			this.toolStripSeparator40.Name = "toolStripSeparator40";
			resources.ApplyResources(this.toolStripSeparator40, "toolStripSeparator40");
			// 
			// changeCardPwdToolStripMenuItem
			// 
			this.changeCardPwdToolStripMenuItem.Name = "changeCardPwdToolStripMenuItem";
			resources.ApplyResources(this.changeCardPwdToolStripMenuItem, "changeCardPwdToolStripMenuItem");
			this.changeCardPwdToolStripMenuItem.Click += new System.EventHandler(this.OnChangeCardPassword);
			// 
			// toolStripSeparator34
			// 
			this.toolStripSeparator34.Name = "toolStripSeparator34";
			resources.ApplyResources(this.toolStripSeparator34, "toolStripSeparator34");
			// 
			// userManagerToolStripMenuItem
			// 
			this.userManagerToolStripMenuItem.Name = "userManagerToolStripMenuItem";
			resources.ApplyResources(this.userManagerToolStripMenuItem, "userManagerToolStripMenuItem");
			this.userManagerToolStripMenuItem.Click += new System.EventHandler(this.OnUserManagerToolStripMenuItemClick);
			// 
			// bmobManageToolStripMenuItem
			// 
			resources.ApplyResources(this.bmobManageToolStripMenuItem, "bmobManageToolStripMenuItem");
			this.bmobManageToolStripMenuItem.Name = "bmobManageToolStripMenuItem";
			// 
			// toolStripSeparator36
			// 
			this.toolStripSeparator36.Name = "toolStripSeparator36";
			resources.ApplyResources(this.toolStripSeparator36, "toolStripSeparator36");
			// 
			// quickTuningScreenToolStripMenuItem
			// 
			this.quickTuningScreenToolStripMenuItem.Name = "quickTuningScreenToolStripMenuItem";
			resources.ApplyResources(this.quickTuningScreenToolStripMenuItem, "quickTuningScreenToolStripMenuItem");
			this.quickTuningScreenToolStripMenuItem.Click += new System.EventHandler(this.OnQuickTuningScreen);
			// 
			// toolStripSeparator41
			// 
			this.toolStripSeparator41.Name = "toolStripSeparator41";
			resources.ApplyResources(this.toolStripSeparator41, "toolStripSeparator41");
			// 
			// tLSConfigurationToolStripMenuItem
			// 
			this.tLSConfigurationToolStripMenuItem.Name = "tLSConfigurationToolStripMenuItem";
			resources.ApplyResources(this.tLSConfigurationToolStripMenuItem, "tLSConfigurationToolStripMenuItem");
			this.tLSConfigurationToolStripMenuItem.Click += new System.EventHandler(this.OnSetTLS);
			// 
			// audioToolStripMenuItem
			// 
			this.audioToolStripMenuItem.Name = "audioToolStripMenuItem";
			resources.ApplyResources(this.audioToolStripMenuItem, "audioToolStripMenuItem");
			this.audioToolStripMenuItem.Click += new System.EventHandler(this.OnSetAudio);
			// 
			// toolStripSeparator45
			// 
			this.toolStripSeparator45.Name = "toolStripSeparator45";
			resources.ApplyResources(this.toolStripSeparator45, "toolStripSeparator45");
			// 
			// liquidConfigurationToolStripMenuItem
			// 
			this.liquidConfigurationToolStripMenuItem.Name = "liquidConfigurationToolStripMenuItem";
			resources.ApplyResources(this.liquidConfigurationToolStripMenuItem, "liquidConfigurationToolStripMenuItem");
			this.liquidConfigurationToolStripMenuItem.Click += new System.EventHandler(this.OnSetLiquidThreshold);
			// 
			// groupComToolStripMenuItem
			// 
			this.groupComToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.sendTheGroupScreenProgramToolStripMenuItem,
									this.sendTheGroupSetScreenParametersToolStripMenuItem,
									this.toolStripSeparator20,
									this.groupSetIPToolStripMenuItem,
									this.toolStripSeparator42,
									this.groupVolumeToolStripMenuItem,
									this.groupAdjustBrightnessToolStripMenuItem,
									this.groupCorrectionTimeToolStripMenuItem,
									this.toolStripSeparator19,
									this.groupTurnOnToolStripMenuItem,
									this.groupTurnOffToolStripMenuItem,
									this.groupTimeForSwitchToolStripMenuItem,
									this.toolStripSeparator24,
									this.groupQueryFirmwareToolStripMenuItem,
									this.firmwareMaintenanceToolStripMenuItem});
			this.groupComToolStripMenuItem.Name = "groupComToolStripMenuItem";
			resources.ApplyResources(this.groupComToolStripMenuItem, "groupComToolStripMenuItem");
			// 
			// sendTheGroupScreenProgramToolStripMenuItem
			// 
			this.sendTheGroupScreenProgramToolStripMenuItem.Name = "sendTheGroupScreenProgramToolStripMenuItem";
			resources.ApplyResources(this.sendTheGroupScreenProgramToolStripMenuItem, "sendTheGroupScreenProgramToolStripMenuItem");
			this.sendTheGroupScreenProgramToolStripMenuItem.Click += new System.EventHandler(this.OnGroupSendProgramToolStripMenuItemClick);
			// 
			// sendTheGroupSetScreenParametersToolStripMenuItem
			// 
			this.sendTheGroupSetScreenParametersToolStripMenuItem.Name = "sendTheGroupSetScreenParametersToolStripMenuItem";
			resources.ApplyResources(this.sendTheGroupSetScreenParametersToolStripMenuItem, "sendTheGroupSetScreenParametersToolStripMenuItem");
			this.sendTheGroupSetScreenParametersToolStripMenuItem.Click += new System.EventHandler(this.OnGroupManageSetScreenParamToolStripMenuItemClick);
			// 
			// toolStripSeparator20
			// 
			this.toolStripSeparator20.Name = "toolStripSeparator20";
			resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
			// 
			// groupSetIPToolStripMenuItem
			// 
			this.groupSetIPToolStripMenuItem.Name = "groupSetIPToolStripMenuItem";
			resources.ApplyResources(this.groupSetIPToolStripMenuItem, "groupSetIPToolStripMenuItem");
			this.groupSetIPToolStripMenuItem.Click += new System.EventHandler(this.OnGroupSetIPToolStripMenuItemClick);
			// 
			// toolStripSeparator42
			// 
			this.toolStripSeparator42.Name = "toolStripSeparator42";
			resources.ApplyResources(this.toolStripSeparator42, "toolStripSeparator42");
			// 
			// groupVolumeToolStripMenuItem
			// 
			this.groupVolumeToolStripMenuItem.Name = "groupVolumeToolStripMenuItem";
			resources.ApplyResources(this.groupVolumeToolStripMenuItem, "groupVolumeToolStripMenuItem");
			this.groupVolumeToolStripMenuItem.Click += new System.EventHandler(this.OnGroupVolumeToolStripMenuItemClick);
			// 
			// groupAdjustBrightnessToolStripMenuItem
			// 
			this.groupAdjustBrightnessToolStripMenuItem.Name = "groupAdjustBrightnessToolStripMenuItem";
			resources.ApplyResources(this.groupAdjustBrightnessToolStripMenuItem, "groupAdjustBrightnessToolStripMenuItem");
			this.groupAdjustBrightnessToolStripMenuItem.Click += new System.EventHandler(this.OnGroupBrightnessToolStripMenuItemClick);
			// 
			// groupCorrectionTimeToolStripMenuItem
			// 
			this.groupCorrectionTimeToolStripMenuItem.Name = "groupCorrectionTimeToolStripMenuItem";
			resources.ApplyResources(this.groupCorrectionTimeToolStripMenuItem, "groupCorrectionTimeToolStripMenuItem");
			this.groupCorrectionTimeToolStripMenuItem.Click += new System.EventHandler(this.OnGroupCorrectionTimeToolStripMenuItemClick);
			// 
			// toolStripSeparator19
			// 
			this.toolStripSeparator19.Name = "toolStripSeparator19";
			resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
			// 
			// groupTurnOnToolStripMenuItem
			// 
			this.groupTurnOnToolStripMenuItem.Name = "groupTurnOnToolStripMenuItem";
			resources.ApplyResources(this.groupTurnOnToolStripMenuItem, "groupTurnOnToolStripMenuItem");
			this.groupTurnOnToolStripMenuItem.Click += new System.EventHandler(this.OnGroupTurnOnToolStripMenuItemClick);
			// 
			// groupTurnOffToolStripMenuItem
			// 
			this.groupTurnOffToolStripMenuItem.Name = "groupTurnOffToolStripMenuItem";
			resources.ApplyResources(this.groupTurnOffToolStripMenuItem, "groupTurnOffToolStripMenuItem");
			this.groupTurnOffToolStripMenuItem.Click += new System.EventHandler(this.OnGroupTurnOffToolStripMenuItemClick);
			// 
			// groupTimeForSwitchToolStripMenuItem
			// 
			this.groupTimeForSwitchToolStripMenuItem.Name = "groupTimeForSwitchToolStripMenuItem";
			resources.ApplyResources(this.groupTimeForSwitchToolStripMenuItem, "groupTimeForSwitchToolStripMenuItem");
			this.groupTimeForSwitchToolStripMenuItem.Click += new System.EventHandler(this.OnGroupScreenSwitchToolStripMenuItemClick);
			// 
			// toolStripSeparator24
			// 
			this.toolStripSeparator24.Name = "toolStripSeparator24";
			resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
			// 
			// groupQueryFirmwareToolStripMenuItem
			// 
			this.groupQueryFirmwareToolStripMenuItem.Name = "groupQueryFirmwareToolStripMenuItem";
			resources.ApplyResources(this.groupQueryFirmwareToolStripMenuItem, "groupQueryFirmwareToolStripMenuItem");
			this.groupQueryFirmwareToolStripMenuItem.Click += new System.EventHandler(this.OnGroupQueryFirmware);
			// 
			// firmwareMaintenanceToolStripMenuItem
			// 
			this.firmwareMaintenanceToolStripMenuItem.Name = "firmwareMaintenanceToolStripMenuItem";
			resources.ApplyResources(this.firmwareMaintenanceToolStripMenuItem, "firmwareMaintenanceToolStripMenuItem");
			this.firmwareMaintenanceToolStripMenuItem.Click += new System.EventHandler(this.OnGroupFirmwareMaintenanceToolStripMenuItemClick);
			// 
			// languageToolStripMenuItem
			// 
			this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.autoDetectToolStripMenuItem,
									this.englishToolStripMenuItem,
									this.simplifiedChineseToolStripMenuItem,
									this.traditionalChineseToolStripMenuItem,
									this.koreanToolStripMenuItem,
									this.japaneseToolStripMenuItem,
									this.frenchToolStripMenuItem,
									this.russianToolStripMenuItem,
									this.thaiToolStripMenuItem,
									this.arabicToolStripMenuItem,
									this.germanToolStripMenuItem,
									this.spanishToolStripMenuItem,
									this.portugueseToolStripMenuItem,
									this.vietnameseToolStripMenuItem,
									this.kazakhToolStripMenuItem,
									this.croatianToolStripMenuItem,
									this.turkishToolStripMenuItem,
									this.tradottoToolStripMenuItem});
			this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
			resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
			// 
			// autoDetectToolStripMenuItem
			// 
			this.autoDetectToolStripMenuItem.Name = "autoDetectToolStripMenuItem";
			resources.ApplyResources(this.autoDetectToolStripMenuItem, "autoDetectToolStripMenuItem");
			this.autoDetectToolStripMenuItem.Tag = "0";
			this.autoDetectToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// englishToolStripMenuItem
			// 
			this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
			resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
			this.englishToolStripMenuItem.Tag = "1";
			this.englishToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// simplifiedChineseToolStripMenuItem
			// 
			this.simplifiedChineseToolStripMenuItem.Name = "simplifiedChineseToolStripMenuItem";
			resources.ApplyResources(this.simplifiedChineseToolStripMenuItem, "simplifiedChineseToolStripMenuItem");
			this.simplifiedChineseToolStripMenuItem.Tag = "2";
			this.simplifiedChineseToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// traditionalChineseToolStripMenuItem
			// 
			this.traditionalChineseToolStripMenuItem.Name = "traditionalChineseToolStripMenuItem";
			resources.ApplyResources(this.traditionalChineseToolStripMenuItem, "traditionalChineseToolStripMenuItem");
			this.traditionalChineseToolStripMenuItem.Tag = "3";
			this.traditionalChineseToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// koreanToolStripMenuItem
			// 
			this.koreanToolStripMenuItem.Name = "koreanToolStripMenuItem";
			resources.ApplyResources(this.koreanToolStripMenuItem, "koreanToolStripMenuItem");
			this.koreanToolStripMenuItem.Tag = "4";
			this.koreanToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// japaneseToolStripMenuItem
			// 
			this.japaneseToolStripMenuItem.Name = "japaneseToolStripMenuItem";
			resources.ApplyResources(this.japaneseToolStripMenuItem, "japaneseToolStripMenuItem");
			this.japaneseToolStripMenuItem.Tag = "5";
			this.japaneseToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// frenchToolStripMenuItem
			// 
			this.frenchToolStripMenuItem.Name = "frenchToolStripMenuItem";
			resources.ApplyResources(this.frenchToolStripMenuItem, "frenchToolStripMenuItem");
			this.frenchToolStripMenuItem.Tag = "6";
			this.frenchToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// russianToolStripMenuItem
			// 
			this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
			resources.ApplyResources(this.russianToolStripMenuItem, "russianToolStripMenuItem");
			this.russianToolStripMenuItem.Tag = "7";
			this.russianToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// thaiToolStripMenuItem
			// 
			this.thaiToolStripMenuItem.Name = "thaiToolStripMenuItem";
			resources.ApplyResources(this.thaiToolStripMenuItem, "thaiToolStripMenuItem");
			this.thaiToolStripMenuItem.Tag = "8";
			this.thaiToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// arabicToolStripMenuItem
			// 
			this.arabicToolStripMenuItem.Name = "arabicToolStripMenuItem";
			resources.ApplyResources(this.arabicToolStripMenuItem, "arabicToolStripMenuItem");
			this.arabicToolStripMenuItem.Tag = "9";
			this.arabicToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// germanToolStripMenuItem
			// 
			this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
			resources.ApplyResources(this.germanToolStripMenuItem, "germanToolStripMenuItem");
			this.germanToolStripMenuItem.Tag = "10";
			this.germanToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// spanishToolStripMenuItem
			// 
			this.spanishToolStripMenuItem.Name = "spanishToolStripMenuItem";
			resources.ApplyResources(this.spanishToolStripMenuItem, "spanishToolStripMenuItem");
			this.spanishToolStripMenuItem.Tag = "11";
			this.spanishToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// portugueseToolStripMenuItem
			// 
			this.portugueseToolStripMenuItem.Name = "portugueseToolStripMenuItem";
			resources.ApplyResources(this.portugueseToolStripMenuItem, "portugueseToolStripMenuItem");
			this.portugueseToolStripMenuItem.Tag = "12";
			this.portugueseToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// vietnameseToolStripMenuItem
			// 
			this.vietnameseToolStripMenuItem.Name = "vietnameseToolStripMenuItem";
			resources.ApplyResources(this.vietnameseToolStripMenuItem, "vietnameseToolStripMenuItem");
			this.vietnameseToolStripMenuItem.Tag = "13";
			this.vietnameseToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// kazakhToolStripMenuItem
			// 
			this.kazakhToolStripMenuItem.Name = "kazakhToolStripMenuItem";
			resources.ApplyResources(this.kazakhToolStripMenuItem, "kazakhToolStripMenuItem");
			this.kazakhToolStripMenuItem.Tag = "14";
			this.kazakhToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// croatianToolStripMenuItem
			// 
			this.croatianToolStripMenuItem.Name = "croatianToolStripMenuItem";
			resources.ApplyResources(this.croatianToolStripMenuItem, "croatianToolStripMenuItem");
			this.croatianToolStripMenuItem.Tag = "15";
			this.croatianToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// turkishToolStripMenuItem
			// 
			this.turkishToolStripMenuItem.Name = "turkishToolStripMenuItem";
			resources.ApplyResources(this.turkishToolStripMenuItem, "turkishToolStripMenuItem");
			this.turkishToolStripMenuItem.Tag = "16";
			this.turkishToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// tradottoToolStripMenuItem
			// 
			this.tradottoToolStripMenuItem.Name = "tradottoToolStripMenuItem";
			resources.ApplyResources(this.tradottoToolStripMenuItem, "tradottoToolStripMenuItem");
			this.tradottoToolStripMenuItem.Tag = "17";
			this.tradottoToolStripMenuItem.Click += new System.EventHandler(this.OnCheckItemLanguageItemClick);
			// 
			// toolToolStripMenuItem
			// 
			this.toolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.forceVideoTranscodingToolStripMenuItem});
			this.toolToolStripMenuItem.Name = "toolToolStripMenuItem";
			resources.ApplyResources(this.toolToolStripMenuItem, "toolToolStripMenuItem");
			// 
			// forceVideoTranscodingToolStripMenuItem
			// 
			this.forceVideoTranscodingToolStripMenuItem.Name = "forceVideoTranscodingToolStripMenuItem";
			resources.ApplyResources(this.forceVideoTranscodingToolStripMenuItem, "forceVideoTranscodingToolStripMenuItem");
			this.forceVideoTranscodingToolStripMenuItem.Click += new System.EventHandler(this.OnForceVideoCodecChecked);
			// 
			// helpHToolStripMenuItem
			// 
			this.helpHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.userManualToolStripMenuItem,
									this.aboutToolStripMenuItem,
									this.updateToolStripMenuItem,
									this.toolStripSeparator16,
									this.helpToolStripMenuItem});
			this.helpHToolStripMenuItem.Name = "helpHToolStripMenuItem";
			resources.ApplyResources(this.helpHToolStripMenuItem, "helpHToolStripMenuItem");
			// 
			// userManualToolStripMenuItem
			// 
			this.userManualToolStripMenuItem.Name = "userManualToolStripMenuItem";
			resources.ApplyResources(this.userManualToolStripMenuItem, "userManualToolStripMenuItem");
			this.userManualToolStripMenuItem.Click += new System.EventHandler(this.OnUserManualToolStripMenuItemClick);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.OnAboutToolStripMenuItemClick);
			// 
			// updateToolStripMenuItem
			// 
			this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
			resources.ApplyResources(this.updateToolStripMenuItem, "updateToolStripMenuItem");
			// 
			// toolStripSeparator16
			// 
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
			// 
			// testToolStripMenuItem
			// 
			this.testToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.lockScreenToolStripMenuItem,
									this.rebootToolStripMenuItem,
									this.clearMToolStripMenuItem,
									this.setFontToolStripMenuItem,
									this.resetPwdToolStripMenuItem,
									this.resetPwdToolStripMenuItem1,
									this.tTSToolStripMenuItem,
									this.tTSTestToolStripMenuItem,
									this.sensorToolStripMenuItem,
									this.checkPlayToolStripMenuItem,
									this.pPT2PicToolStripMenuItem,
									this.serialToolStripMenuItem,
									this.setSerialToolStripMenuItem,
									this.setServerIPToolStripMenuItem,
									this.restartNetworkToolStripMenuItem,
									this.isSendSaveToolStripMenuItem,
									this.testServerCodeToolStripMenuItem});
			this.testToolStripMenuItem.Name = "testToolStripMenuItem";
			resources.ApplyResources(this.testToolStripMenuItem, "testToolStripMenuItem");
			// 
			// lockScreenToolStripMenuItem
			// 
			this.lockScreenToolStripMenuItem.Name = "lockScreenToolStripMenuItem";
			resources.ApplyResources(this.lockScreenToolStripMenuItem, "lockScreenToolStripMenuItem");
			this.lockScreenToolStripMenuItem.Click += new System.EventHandler(this.OnLockScreen);
			// 
			// rebootToolStripMenuItem
			// 
			this.rebootToolStripMenuItem.Name = "rebootToolStripMenuItem";
			resources.ApplyResources(this.rebootToolStripMenuItem, "rebootToolStripMenuItem");
			this.rebootToolStripMenuItem.Click += new System.EventHandler(this.OnReboot);
			// 
			// clearMToolStripMenuItem
			// 
			this.clearMToolStripMenuItem.Name = "clearMToolStripMenuItem";
			resources.ApplyResources(this.clearMToolStripMenuItem, "clearMToolStripMenuItem");
			this.clearMToolStripMenuItem.Click += new System.EventHandler(this.OnClearM);
			// 
			// setFontToolStripMenuItem
			// 
			this.setFontToolStripMenuItem.Name = "setFontToolStripMenuItem";
			resources.ApplyResources(this.setFontToolStripMenuItem, "setFontToolStripMenuItem");
			this.setFontToolStripMenuItem.Click += new System.EventHandler(this.setFontToolStripMenuItem_Click);
			// 
			// resetPwdToolStripMenuItem
			// 
			this.resetPwdToolStripMenuItem.Name = "resetPwdToolStripMenuItem";
			resources.ApplyResources(this.resetPwdToolStripMenuItem, "resetPwdToolStripMenuItem");
			this.resetPwdToolStripMenuItem.Click += new System.EventHandler(this.changePwdToolStripMenuItem_Click);
			// 
			// resetPwdToolStripMenuItem1
			// 
			this.resetPwdToolStripMenuItem1.Name = "resetPwdToolStripMenuItem1";
			resources.ApplyResources(this.resetPwdToolStripMenuItem1, "resetPwdToolStripMenuItem1");
			this.resetPwdToolStripMenuItem1.Click += new System.EventHandler(this.resetPwdToolStripMenuItem1_Click);
			// 
			// tTSToolStripMenuItem
			// 
			this.tTSToolStripMenuItem.Name = "tTSToolStripMenuItem";
			resources.ApplyResources(this.tTSToolStripMenuItem, "tTSToolStripMenuItem");
			this.tTSToolStripMenuItem.Click += new System.EventHandler(this.tTSToolStripMenuItem_Click);
			// 
			// tTSTestToolStripMenuItem
			// 
			this.tTSTestToolStripMenuItem.Name = "tTSTestToolStripMenuItem";
			resources.ApplyResources(this.tTSTestToolStripMenuItem, "tTSTestToolStripMenuItem");
			this.tTSTestToolStripMenuItem.Click += new System.EventHandler(this.tTSTestToolStripMenuItem_Click);
			// 
			// sensorToolStripMenuItem
			// 
			this.sensorToolStripMenuItem.Name = "sensorToolStripMenuItem";
			resources.ApplyResources(this.sensorToolStripMenuItem, "sensorToolStripMenuItem");
			this.sensorToolStripMenuItem.Click += new System.EventHandler(this.OnSensorTest);
			// 
			// checkPlayToolStripMenuItem
			// 
			this.checkPlayToolStripMenuItem.Name = "checkPlayToolStripMenuItem";
			resources.ApplyResources(this.checkPlayToolStripMenuItem, "checkPlayToolStripMenuItem");
			this.checkPlayToolStripMenuItem.Click += new System.EventHandler(this.OnGetPlayFileTest);
			// 
			// pPT2PicToolStripMenuItem
			// 
			this.pPT2PicToolStripMenuItem.Name = "pPT2PicToolStripMenuItem";
			resources.ApplyResources(this.pPT2PicToolStripMenuItem, "pPT2PicToolStripMenuItem");
			// 
			// serialToolStripMenuItem
			// 
			this.serialToolStripMenuItem.Name = "serialToolStripMenuItem";
			resources.ApplyResources(this.serialToolStripMenuItem, "serialToolStripMenuItem");
			this.serialToolStripMenuItem.Click += new System.EventHandler(this.OnSerialTest);
			// 
			// setSerialToolStripMenuItem
			// 
			this.setSerialToolStripMenuItem.Name = "setSerialToolStripMenuItem";
			resources.ApplyResources(this.setSerialToolStripMenuItem, "setSerialToolStripMenuItem");
			this.setSerialToolStripMenuItem.Click += new System.EventHandler(this.setSerialToolStripMenuItem_Click);
			// 
			// setServerIPToolStripMenuItem
			// 
			this.setServerIPToolStripMenuItem.Name = "setServerIPToolStripMenuItem";
			resources.ApplyResources(this.setServerIPToolStripMenuItem, "setServerIPToolStripMenuItem");
			this.setServerIPToolStripMenuItem.Click += new System.EventHandler(this.setServerIPToolStripMenuItem_Click);
			// 
			// restartNetworkToolStripMenuItem
			// 
			this.restartNetworkToolStripMenuItem.Name = "restartNetworkToolStripMenuItem";
			resources.ApplyResources(this.restartNetworkToolStripMenuItem, "restartNetworkToolStripMenuItem");
			this.restartNetworkToolStripMenuItem.Click += new System.EventHandler(this.OnRestartNetwork);
			// 
			// isSendSaveToolStripMenuItem
			// 
			this.isSendSaveToolStripMenuItem.CheckOnClick = true;
			this.isSendSaveToolStripMenuItem.Name = "isSendSaveToolStripMenuItem";
			resources.ApplyResources(this.isSendSaveToolStripMenuItem, "isSendSaveToolStripMenuItem");
			this.isSendSaveToolStripMenuItem.Click += new System.EventHandler(this.OnSetIsSaveSendProgram);
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.createToolStripBtn,
									this.plusAScreenToolStripBtn,
									this.toolStripSeparator25,
									this.openToolStripBtn,
									this.saveAsToolStripBtn,
									this.toolStripSeparator8,
									this.addProgramToolStripBtn,
									this.bulletinToolStripButton,
									this.toolStripSeparator9,
									this.addVideoToolStripBtn,
									this.addPictureToolStripBtn,
									this.addSubtitleToolStripBtn,
									this.calendarToolStripDropDownButton,
									this.addWeatherToolStripBtn,
									this.addDBToolStripBtn,
									this.sensorToolStripDropDownButton,
									this.jsonToolStripButton,
									this.addColorfulSubToolStripButton,
									this.animationBGToolStripButton,
									this.dynamicToolStripButton,
									this.nvrToolStripButton,
									this.voiceToolStripButton,
									this.pptToolStripButton,
									this.deleteToolStripBtn,
									this.toolStripSeparator11,
									this.volumeToolStripBtn,
									this.brightnessToolStripBtn,
									this.correctTimeToolStripBtn,
									this.toolStripSeparator3,
									this.sendToUSBToolStripBtn,
									this.sendProgramToolStripBtn,
									this.stopProgramToolStripBtn,
									this.groupSendProgramToolStripBtn,
									this.setScreenParamToolStripSeparator,
									this.setScreenParamToolStripButton});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// createToolStripBtn
			// 
			resources.ApplyResources(this.createToolStripBtn, "createToolStripBtn");
			this.createToolStripBtn.Name = "createToolStripBtn";
			this.createToolStripBtn.Click += new System.EventHandler(this.OnNewToolStripMenuItemClick);
			// 
			// plusAScreenToolStripBtn
			// 
			resources.ApplyResources(this.plusAScreenToolStripBtn, "plusAScreenToolStripBtn");
			this.plusAScreenToolStripBtn.Name = "plusAScreenToolStripBtn";
			this.plusAScreenToolStripBtn.Click += new System.EventHandler(this.OnAddScreenBtn);
			// 
			// toolStripSeparator25
			// 
			this.toolStripSeparator25.Name = "toolStripSeparator25";
			resources.ApplyResources(this.toolStripSeparator25, "toolStripSeparator25");
			// 
			// openToolStripBtn
			// 
			resources.ApplyResources(this.openToolStripBtn, "openToolStripBtn");
			this.openToolStripBtn.Name = "openToolStripBtn";
			this.openToolStripBtn.Click += new System.EventHandler(this.OnOpenSaveAsProjectClick);
			// 
			// saveAsToolStripBtn
			// 
			resources.ApplyResources(this.saveAsToolStripBtn, "saveAsToolStripBtn");
			this.saveAsToolStripBtn.Name = "saveAsToolStripBtn";
			this.saveAsToolStripBtn.Click += new System.EventHandler(this.OnProgramFileSaveAsToolStripMenuItemClick);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// addProgramToolStripBtn
			// 
			resources.ApplyResources(this.addProgramToolStripBtn, "addProgramToolStripBtn");
			this.addProgramToolStripBtn.Name = "addProgramToolStripBtn";
			this.addProgramToolStripBtn.Click += new System.EventHandler(this.OnAddProgramClick);
			// 
			// bulletinToolStripButton
			// 
			resources.ApplyResources(this.bulletinToolStripButton, "bulletinToolStripButton");
			this.bulletinToolStripButton.Name = "bulletinToolStripButton";
			this.bulletinToolStripButton.Click += new System.EventHandler(this.OnAddButtetinClick);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
			// 
			// addVideoToolStripBtn
			// 
			this.addVideoToolStripBtn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.highVideoToolStripMenuItem,
									this.videoToolStripMenuItem,
									this.inputVideoToolStripMenuItem});
			resources.ApplyResources(this.addVideoToolStripBtn, "addVideoToolStripBtn");
			this.addVideoToolStripBtn.Name = "addVideoToolStripBtn";
			// 
			// highVideoToolStripMenuItem
			// 
			this.highVideoToolStripMenuItem.Name = "highVideoToolStripMenuItem";
			resources.ApplyResources(this.highVideoToolStripMenuItem, "highVideoToolStripMenuItem");
			this.highVideoToolStripMenuItem.Click += new System.EventHandler(this.OnAddHighVideoClick);
			// 
			// videoToolStripMenuItem
			// 
			this.videoToolStripMenuItem.Name = "videoToolStripMenuItem";
			resources.ApplyResources(this.videoToolStripMenuItem, "videoToolStripMenuItem");
			this.videoToolStripMenuItem.Click += new System.EventHandler(this.OnAddVideoClick);
			// 
			// inputVideoToolStripMenuItem
			// 
			this.inputVideoToolStripMenuItem.Name = "inputVideoToolStripMenuItem";
			resources.ApplyResources(this.inputVideoToolStripMenuItem, "inputVideoToolStripMenuItem");
			this.inputVideoToolStripMenuItem.Click += new System.EventHandler(this.OnAddInputVideo);
			// 
			// addPictureToolStripBtn
			// 
			resources.ApplyResources(this.addPictureToolStripBtn, "addPictureToolStripBtn");
			this.addPictureToolStripBtn.Name = "addPictureToolStripBtn";
			this.addPictureToolStripBtn.Click += new System.EventHandler(this.OnAddPictureClick);
			// 
			// addSubtitleToolStripBtn
			// 
			resources.ApplyResources(this.addSubtitleToolStripBtn, "addSubtitleToolStripBtn");
			this.addSubtitleToolStripBtn.Name = "addSubtitleToolStripBtn";
			this.addSubtitleToolStripBtn.Click += new System.EventHandler(this.OnAddTextPanelClick);
			// 
			// calendarToolStripDropDownButton
			// 
			this.calendarToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.timeToolStripMenuItem,
									this.dialToolStripMenuItem,
									this.lunarToolStripMenuItem,
									this.timerToolStripMenuItem});
			resources.ApplyResources(this.calendarToolStripDropDownButton, "calendarToolStripDropDownButton");
			this.calendarToolStripDropDownButton.Name = "calendarToolStripDropDownButton";
			// 
			// timeToolStripMenuItem
			// 
			this.timeToolStripMenuItem.Name = "timeToolStripMenuItem";
			resources.ApplyResources(this.timeToolStripMenuItem, "timeToolStripMenuItem");
			this.timeToolStripMenuItem.Click += new System.EventHandler(this.OnAddTimePanelClick);
			// 
			// dialToolStripMenuItem
			// 
			this.dialToolStripMenuItem.Name = "dialToolStripMenuItem";
			resources.ApplyResources(this.dialToolStripMenuItem, "dialToolStripMenuItem");
			this.dialToolStripMenuItem.Click += new System.EventHandler(this.OnAddClockPanelClick);
			// 
			// lunarToolStripMenuItem
			// 
			this.lunarToolStripMenuItem.Name = "lunarToolStripMenuItem";
			resources.ApplyResources(this.lunarToolStripMenuItem, "lunarToolStripMenuItem");
			this.lunarToolStripMenuItem.Click += new System.EventHandler(this.OnAddLunarPanelClick);
			// 
			// timerToolStripMenuItem
			// 
			this.timerToolStripMenuItem.Name = "timerToolStripMenuItem";
			resources.ApplyResources(this.timerToolStripMenuItem, "timerToolStripMenuItem");
			this.timerToolStripMenuItem.Click += new System.EventHandler(this.OnAddCountDownPanelClick);
			// 
			// addWeatherToolStripBtn
			// 
			resources.ApplyResources(this.addWeatherToolStripBtn, "addWeatherToolStripBtn");
			this.addWeatherToolStripBtn.Name = "addWeatherToolStripBtn";
			this.addWeatherToolStripBtn.Click += new System.EventHandler(this.OnAddWeatherClick);
			// 
			// addDBToolStripBtn
			// 
			resources.ApplyResources(this.addDBToolStripBtn, "addDBToolStripBtn");
			this.addDBToolStripBtn.Name = "addDBToolStripBtn";
			this.addDBToolStripBtn.Click += new System.EventHandler(this.OnAddDB);
			// 
			// sensorToolStripDropDownButton
			// 
			this.sensorToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.temperatureToolStripMenuItem,
									this.humidityToolStripMenuItem,
									this.noiseToolStripMenuItem,
									this.waterToolStripMenuItem,
									this.liquidToolStripMenuItem,
									this.carbonDioxideToolStripMenuItem,
									this.pm25ToolStripMenuItem,
									this.pm10ToolStripMenuItem,
									this.windSpeedToolStripMenuItem,
									this.windDirectionToolStripMenuItem,
									this.windPowerToolStripMenuItem,
									this.atmospPressureToolStripMenuItem,
									this.illuminationToolStripMenuItem,
									this.negativeOxygenIonsToolStripMenuItem,
									this.tSPToolStripMenuItem,
									this.rainfallToolStripMenuItem});
			resources.ApplyResources(this.sensorToolStripDropDownButton, "sensorToolStripDropDownButton");
			this.sensorToolStripDropDownButton.Name = "sensorToolStripDropDownButton";
			// 
			// temperatureToolStripMenuItem
			// 
			this.temperatureToolStripMenuItem.Name = "temperatureToolStripMenuItem";
			resources.ApplyResources(this.temperatureToolStripMenuItem, "temperatureToolStripMenuItem");
			this.temperatureToolStripMenuItem.Click += new System.EventHandler(this.OnAddTemperaturePanelClick);
			// 
			// humidityToolStripMenuItem
			// 
			this.humidityToolStripMenuItem.Name = "humidityToolStripMenuItem";
			resources.ApplyResources(this.humidityToolStripMenuItem, "humidityToolStripMenuItem");
			this.humidityToolStripMenuItem.Click += new System.EventHandler(this.OnAddHumidityClick);
			// 
			// noiseToolStripMenuItem
			// 
			this.noiseToolStripMenuItem.Name = "noiseToolStripMenuItem";
			resources.ApplyResources(this.noiseToolStripMenuItem, "noiseToolStripMenuItem");
			this.noiseToolStripMenuItem.Click += new System.EventHandler(this.OnAddNoiseClick);
			// 
			// waterToolStripMenuItem
			// 
			this.waterToolStripMenuItem.Name = "waterToolStripMenuItem";
			resources.ApplyResources(this.waterToolStripMenuItem, "waterToolStripMenuItem");
			this.waterToolStripMenuItem.Click += new System.EventHandler(this.AddWaterSensorClick);
			// 
			// liquidToolStripMenuItem
			// 
			this.liquidToolStripMenuItem.Name = "liquidToolStripMenuItem";
			resources.ApplyResources(this.liquidToolStripMenuItem, "liquidToolStripMenuItem");
			this.liquidToolStripMenuItem.Click += new System.EventHandler(this.OnAddLiquidSensorClick);
			// 
			// carbonDioxideToolStripMenuItem
			// 
			this.carbonDioxideToolStripMenuItem.Name = "carbonDioxideToolStripMenuItem";
			resources.ApplyResources(this.carbonDioxideToolStripMenuItem, "carbonDioxideToolStripMenuItem");
			this.carbonDioxideToolStripMenuItem.Click += new System.EventHandler(this.OnAddCarbonDioxideSensorClick);
			// 
			// pm25ToolStripMenuItem
			// 
			this.pm25ToolStripMenuItem.Name = "pm25ToolStripMenuItem";
			resources.ApplyResources(this.pm25ToolStripMenuItem, "pm25ToolStripMenuItem");
			this.pm25ToolStripMenuItem.Click += new System.EventHandler(this.OnAddPM25SensorClick);
			// 
			// pm10ToolStripMenuItem
			// 
			this.pm10ToolStripMenuItem.Name = "pm10ToolStripMenuItem";
			resources.ApplyResources(this.pm10ToolStripMenuItem, "pm10ToolStripMenuItem");
			this.pm10ToolStripMenuItem.Click += new System.EventHandler(this.OnAddPM10SensorClick);
			// 
			// windSpeedToolStripMenuItem
			// 
			this.windSpeedToolStripMenuItem.Name = "windSpeedToolStripMenuItem";
			resources.ApplyResources(this.windSpeedToolStripMenuItem, "windSpeedToolStripMenuItem");
			this.windSpeedToolStripMenuItem.Click += new System.EventHandler(this.OnAddWindSpeedSensorClick);
			// 
			// windDirectionToolStripMenuItem
			// 
			this.windDirectionToolStripMenuItem.Name = "windDirectionToolStripMenuItem";
			resources.ApplyResources(this.windDirectionToolStripMenuItem, "windDirectionToolStripMenuItem");
			this.windDirectionToolStripMenuItem.Click += new System.EventHandler(this.OnAddWindDirectionSensorClick);
			// 
			// windPowerToolStripMenuItem
			// 
			this.windPowerToolStripMenuItem.Name = "windPowerToolStripMenuItem";
			resources.ApplyResources(this.windPowerToolStripMenuItem, "windPowerToolStripMenuItem");
			this.windPowerToolStripMenuItem.Click += new System.EventHandler(this.OnAddWindPowerSensorClick);
			// 
			// atmospPressureToolStripMenuItem
			// 
			this.atmospPressureToolStripMenuItem.Name = "atmospPressureToolStripMenuItem";
			resources.ApplyResources(this.atmospPressureToolStripMenuItem, "atmospPressureToolStripMenuItem");
			this.atmospPressureToolStripMenuItem.Click += new System.EventHandler(this.OnAddAtmosphericPressureSensorClick);
			// 
			// illuminationToolStripMenuItem
			// 
			this.illuminationToolStripMenuItem.Name = "illuminationToolStripMenuItem";
			resources.ApplyResources(this.illuminationToolStripMenuItem, "illuminationToolStripMenuItem");
			this.illuminationToolStripMenuItem.Click += new System.EventHandler(this.OnAddLightSensorClick);
			// 
			// negativeOxygenIonsToolStripMenuItem
			// 
			this.negativeOxygenIonsToolStripMenuItem.Name = "negativeOxygenIonsToolStripMenuItem";
			resources.ApplyResources(this.negativeOxygenIonsToolStripMenuItem, "negativeOxygenIonsToolStripMenuItem");
			this.negativeOxygenIonsToolStripMenuItem.Click += new System.EventHandler(this.OnAddNegativeOxygenIonsSensorClick);
			// 
			// tSPToolStripMenuItem
			// 
			this.tSPToolStripMenuItem.Name = "tSPToolStripMenuItem";
			resources.ApplyResources(this.tSPToolStripMenuItem, "tSPToolStripMenuItem");
			this.tSPToolStripMenuItem.Click += new System.EventHandler(this.OnAddTSPSensorClick);
			// 
			// rainfallToolStripMenuItem
			// 
			this.rainfallToolStripMenuItem.Name = "rainfallToolStripMenuItem";
			resources.ApplyResources(this.rainfallToolStripMenuItem, "rainfallToolStripMenuItem");
			this.rainfallToolStripMenuItem.Click += new System.EventHandler(this.OnAddRainfalllSensorClick);
			// 
			// jsonToolStripButton
			// 
			resources.ApplyResources(this.jsonToolStripButton, "jsonToolStripButton");
			this.jsonToolStripButton.Name = "jsonToolStripButton";
			this.jsonToolStripButton.Click += new System.EventHandler(this.OnAddJson);
			// 
			// addColorfulSubToolStripButton
			// 
			resources.ApplyResources(this.addColorfulSubToolStripButton, "addColorfulSubToolStripButton");
			this.addColorfulSubToolStripButton.Name = "addColorfulSubToolStripButton";
			this.addColorfulSubToolStripButton.Click += new System.EventHandler(this.OnAddColorful);
			// 
			// animationBGToolStripButton
			// 
			resources.ApplyResources(this.animationBGToolStripButton, "animationBGToolStripButton");
			this.animationBGToolStripButton.Name = "animationBGToolStripButton";
			this.animationBGToolStripButton.Click += new System.EventHandler(this.OnAddAnimationBG);
			// 
			// dynamicToolStripButton
			// 
			resources.ApplyResources(this.dynamicToolStripButton, "dynamicToolStripButton");
			this.dynamicToolStripButton.Name = "dynamicToolStripButton";
			this.dynamicToolStripButton.Click += new System.EventHandler(this.OnAddDynamic);
			// 
			// nvrToolStripButton
			// 
			resources.ApplyResources(this.nvrToolStripButton, "nvrToolStripButton");
			this.nvrToolStripButton.Name = "nvrToolStripButton";
			this.nvrToolStripButton.Click += new System.EventHandler(this.OnAddNvr);
			// 
			// voiceToolStripButton
			// 
			resources.ApplyResources(this.voiceToolStripButton, "voiceToolStripButton");
			this.voiceToolStripButton.Name = "voiceToolStripButton";
			this.voiceToolStripButton.Click += new System.EventHandler(this.OnAddTTS);
			// 
			// pptToolStripButton
			// 
			resources.ApplyResources(this.pptToolStripButton, "pptToolStripButton");
			this.pptToolStripButton.Name = "pptToolStripButton";
			this.pptToolStripButton.Click += new System.EventHandler(this.OnAddPPT);
			// 
			// deleteToolStripBtn
			// 
			resources.ApplyResources(this.deleteToolStripBtn, "deleteToolStripBtn");
			this.deleteToolStripBtn.Name = "deleteToolStripBtn";
			this.deleteToolStripBtn.Click += new System.EventHandler(this.OnNodeDeleteToolStripButtonClick);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
			// 
			// volumeToolStripBtn
			// 
			resources.ApplyResources(this.volumeToolStripBtn, "volumeToolStripBtn");
			this.volumeToolStripBtn.Name = "volumeToolStripBtn";
			this.volumeToolStripBtn.Click += new System.EventHandler(this.OnToolStripButtonVolumeClick);
			// 
			// brightnessToolStripBtn
			// 
			resources.ApplyResources(this.brightnessToolStripBtn, "brightnessToolStripBtn");
			this.brightnessToolStripBtn.Name = "brightnessToolStripBtn";
			this.brightnessToolStripBtn.Click += new System.EventHandler(this.OnToolStripButtonAdjustBrightnessClick);
			// 
			// correctTimeToolStripBtn
			// 
			resources.ApplyResources(this.correctTimeToolStripBtn, "correctTimeToolStripBtn");
			this.correctTimeToolStripBtn.Name = "correctTimeToolStripBtn";
			this.correctTimeToolStripBtn.Click += new System.EventHandler(this.OnTimingToolStripMenuItemClick);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// sendToUSBToolStripBtn
			// 
			resources.ApplyResources(this.sendToUSBToolStripBtn, "sendToUSBToolStripBtn");
			this.sendToUSBToolStripBtn.Name = "sendToUSBToolStripBtn";
			this.sendToUSBToolStripBtn.Click += new System.EventHandler(this.OnToolStripButtonSendToUSBClick);
			// 
			// sendProgramToolStripBtn
			// 
			resources.ApplyResources(this.sendProgramToolStripBtn, "sendProgramToolStripBtn");
			this.sendProgramToolStripBtn.Name = "sendProgramToolStripBtn";
			this.sendProgramToolStripBtn.Click += new System.EventHandler(this.OnSendProgram);
			// 
			// stopProgramToolStripBtn
			// 
			resources.ApplyResources(this.stopProgramToolStripBtn, "stopProgramToolStripBtn");
			this.stopProgramToolStripBtn.Name = "stopProgramToolStripBtn";
			this.stopProgramToolStripBtn.Click += new System.EventHandler(this.OnToolStripBtnStopClick);
			// 
			// groupSendProgramToolStripBtn
			// 
			resources.ApplyResources(this.groupSendProgramToolStripBtn, "groupSendProgramToolStripBtn");
			this.groupSendProgramToolStripBtn.Name = "groupSendProgramToolStripBtn";
			this.groupSendProgramToolStripBtn.Click += new System.EventHandler(this.OnGroupSendProgram);
			// 
			// setScreenParamToolStripSeparator
			// 
			this.setScreenParamToolStripSeparator.Name = "setScreenParamToolStripSeparator";
			resources.ApplyResources(this.setScreenParamToolStripSeparator, "setScreenParamToolStripSeparator");
			// 
			// setScreenParamToolStripButton
			// 
			resources.ApplyResources(this.setScreenParamToolStripButton, "setScreenParamToolStripButton");
			this.setScreenParamToolStripButton.Name = "setScreenParamToolStripButton";
			this.setScreenParamToolStripButton.Click += new System.EventHandler(this.OnSetScreenParam);
			// 
			// miniToolStrip
			// 
			resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
			this.miniToolStrip.CanOverflow = false;
			this.miniToolStrip.GripMargin = new System.Windows.Forms.Padding(1);
			this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.miniToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.miniToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
			this.miniToolStrip.Name = "miniToolStrip";
			this.miniToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.miniToolStrip.Stretch = true;
			// 
			// statusStrip1
			// 
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.statusTotalProgress,
									this.statusInfoLabel,
									this.groupSendStatusLabel,
									this.wifiToolStripStatusLabel});
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.SizingGrip = false;
			// 
			// statusTotalProgress
			// 
			resources.ApplyResources(this.statusTotalProgress, "statusTotalProgress");
			this.statusTotalProgress.Name = "statusTotalProgress";
			this.statusTotalProgress.Padding = new System.Windows.Forms.Padding(1);
			// 
			// statusInfoLabel
			// 
			resources.ApplyResources(this.statusInfoLabel, "statusInfoLabel");
			this.statusInfoLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.statusInfoLabel.Name = "statusInfoLabel";
			// 
			// groupSendStatusLabel
			// 
			resources.ApplyResources(this.groupSendStatusLabel, "groupSendStatusLabel");
			this.groupSendStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.groupSendStatusLabel.Name = "groupSendStatusLabel";
			this.groupSendStatusLabel.Click += new System.EventHandler(this.OnShowGroupSendStatus);
			// 
			// wifiToolStripStatusLabel
			// 
			this.wifiToolStripStatusLabel.Name = "wifiToolStripStatusLabel";
			resources.ApplyResources(this.wifiToolStripStatusLabel, "wifiToolStripStatusLabel");
			this.wifiToolStripStatusLabel.Click += new System.EventHandler(this.OnPCNetworkClick);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Name = "toolStripButton1";
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			// 
			// imageListSmall
			// 
			this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
			this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListSmall.Images.SetKeyName(0, "sys.ico");
			this.imageListSmall.Images.SetKeyName(1, "check (2).png");
			this.imageListSmall.Images.SetKeyName(2, "network_green.png");
			this.imageListSmall.Images.SetKeyName(3, "wifi 绿色_副本.png");
			this.imageListSmall.Images.SetKeyName(4, "network1.png");
			this.imageListSmall.Images.SetKeyName(5, "wifi_16px.png");
			// 
			// testPictureBox
			// 
			resources.ApplyResources(this.testPictureBox, "testPictureBox");
			this.testPictureBox.BackColor = System.Drawing.Color.Transparent;
			this.testPictureBox.Name = "testPictureBox";
			this.testPictureBox.TabStop = false;
			// 
			// programToolbarGroupBox
			// 
			this.programToolbarGroupBox.Controls.Add(this.editToolStrip);
			resources.ApplyResources(this.programToolbarGroupBox, "programToolbarGroupBox");
			this.programToolbarGroupBox.Name = "programToolbarGroupBox";
			this.programToolbarGroupBox.TabStop = false;
			// 
			// editToolStrip
			// 
			resources.ApplyResources(this.editToolStrip, "editToolStrip");
			this.editToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.editToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.copyProgramToolStripButton,
									this.pasteProgramToolStripButton,
									this.toolStripSeparator38,
									this.upProgramToolStripButton,
									this.downProgramToolStripButton,
									this.toolStripSeparator37,
									this.deleteProgramToolBtn});
			this.editToolStrip.Name = "editToolStrip";
			this.editToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// copyProgramToolStripButton
			// 
			this.copyProgramToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.copyProgramToolStripButton, "copyProgramToolStripButton");
			this.copyProgramToolStripButton.Name = "copyProgramToolStripButton";
			this.copyProgramToolStripButton.Click += new System.EventHandler(this.OnCopyProgramToolStripButtonClick);
			// 
			// pasteProgramToolStripButton
			// 
			this.pasteProgramToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.pasteProgramToolStripButton, "pasteProgramToolStripButton");
			this.pasteProgramToolStripButton.Name = "pasteProgramToolStripButton";
			this.pasteProgramToolStripButton.Click += new System.EventHandler(this.OnPasterProgramClick);
			// 
			// toolStripSeparator38
			// 
			this.toolStripSeparator38.Name = "toolStripSeparator38";
			resources.ApplyResources(this.toolStripSeparator38, "toolStripSeparator38");
			// 
			// upProgramToolStripButton
			// 
			this.upProgramToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.upProgramToolStripButton, "upProgramToolStripButton");
			this.upProgramToolStripButton.Name = "upProgramToolStripButton";
			this.upProgramToolStripButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMoveUp);
			// 
			// downProgramToolStripButton
			// 
			this.downProgramToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.downProgramToolStripButton, "downProgramToolStripButton");
			this.downProgramToolStripButton.Name = "downProgramToolStripButton";
			this.downProgramToolStripButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMoveDown);
			// 
			// toolStripSeparator37
			// 
			this.toolStripSeparator37.Name = "toolStripSeparator37";
			resources.ApplyResources(this.toolStripSeparator37, "toolStripSeparator37");
			// 
			// deleteProgramToolBtn
			// 
			this.deleteProgramToolBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.deleteProgramToolBtn, "deleteProgramToolBtn");
			this.deleteProgramToolBtn.Name = "deleteProgramToolBtn";
			this.deleteProgramToolBtn.Click += new System.EventHandler(this.OnDeleteProgramtoolStripButtonClick);
			// 
			// BottomView
			// 
			resources.ApplyResources(this.BottomView, "BottomView");
			this.BottomView.BackColor = System.Drawing.Color.Transparent;
			this.BottomView.Name = "BottomView";
			// 
			// MiddleView
			// 
			this.MiddleView.AlphaValue = 0;
			resources.ApplyResources(this.MiddleView, "MiddleView");
			this.MiddleView.BackColor = System.Drawing.Color.Transparent;
			this.MiddleView.Name = "MiddleView";
			this.MiddleView.ShowView = null;
			// 
			// TopView
			// 
			resources.ApplyResources(this.TopView, "TopView");
			this.TopView.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.TopView.Name = "TopView";
			// 
			// LeftView
			// 
			resources.ApplyResources(this.LeftView, "LeftView");
			this.LeftView.Name = "LeftView";
			// 
			// testServerCodeToolStripMenuItem
			// 
			this.testServerCodeToolStripMenuItem.Name = "testServerCodeToolStripMenuItem";
			resources.ApplyResources(this.testServerCodeToolStripMenuItem, "testServerCodeToolStripMenuItem");
			this.testServerCodeToolStripMenuItem.Click += new System.EventHandler(this.OnTestCustomServerCode);
			// 
			// LedshowYQMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.BottomView);
			this.Controls.Add(this.programToolbarGroupBox);
			this.Controls.Add(this.testPictureBox);
			this.Controls.Add(this.MiddleView);
			this.Controls.Add(this.TopView);
			this.Controls.Add(this.LeftView);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.MainMenuStrip);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.Name = "LedshowYQMain";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
			this.Resize += new System.EventHandler(this.OnResize);
			this.MainMenuStrip.ResumeLayout(false);
			this.MainMenuStrip.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.testPictureBox)).EndInit();
			this.programToolbarGroupBox.ResumeLayout(false);
			this.editToolStrip.ResumeLayout(false);
			this.editToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
