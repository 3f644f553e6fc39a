/*
 * A borderless pop-up whose slider sets the transparency of one content item on the main form. A
 * caller first calls Config with the item's current alpha and the item itself, then shows the
 * form. Each slider step goes to OnPictureAlphaScroll and then OnPictureAlpha, which uses a chain
 * of type tests to pick the item type and calls its OnAlphaChange with the slider value. The
 * isConfig flag, shared by these three methods, keeps the value Config writes from being sent back
 * to the item. Releasing the mouse on the slider or clicking anywhere else closes the form.
 */
using LedshowYQ.PopView;
using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LedshowYQ.UtilsView
{
    /// <summary>
    /// 影片透明度
    /// </summary>
    public class AlphaForm :Form
    {
        /// <summary>
        /// The content item whose transparency is being edited; Config sets it, and the slider has
        /// no effect while it is null.
        /// </summary>
        private UserControl ShowView;
        /// <summary>
        /// One static logger for the class; every handler logs only the exception message, not the
        /// stack trace.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(AlphaForm));
        /// <summary>
        /// Set while Config writes the slider, so the control's own value events are not taken as
        /// user changes and do not push alpha back to the view.
        /// </summary>
        private bool isConfig;
        /// <summary>
        /// Background image for the pop-up, stretched over the whole client area; it is added to
        /// Controls last, so it sits behind the slider and the label.
        /// </summary>
        private PictureBox pictureBox;
        private Label alphaLabel;
        /// <summary>
        /// The designer sets Minimum to 20, so the slider never sends an alpha below 20; dragged
        /// fully left, the item still gets 20.
        /// </summary>
        private CCWin.SkinControl.SkinTrackBar picSkinTrackBar;
        /// <summary>
        /// Holds each control's original texts so Localizer.Revert can restore them; it is created
        /// as a field initializer, so it exists before the constructor's first Revert.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        /// <summary>
        /// StartPosition is Manual, so the caller must set Location before showing the form or it
        /// opens at the default origin.
        /// </summary>
        public AlphaForm()
        {
            // Must run before the localizer calls, because those walk controls that exist only
            // after this.
            InitializeComponent();
            // Localizing first under "en" and then under the current language, with Revert before
            // each pass, resets texts to their stored originals so the second pass translates from
            // a known base. CurrentLanguage uses '_' (for example zh_CN), while CultureInfo needs
            // '-'.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // Sets the UI culture for the whole calling thread, not just this form, so later
            // resource lookups on that thread also use the current language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
        }

        /// <summary>
        /// 配置信息
        /// </summary>
        public void Config(int alpha,UserControl showView)
        {
            try
            {
                // Must be set before Value is assigned, because assigning Value may raise slider
                // events that reach the handlers.
                isConfig = true;
                ShowView = showView;
                // If the slider rejects the value, for example one below its Minimum of 20, the
                // exception skips the label update and goes to the catch.
                picSkinTrackBar.Value = alpha;
                alphaLabel.Text = alpha.ToString();
                // Reached only when every step above succeeded; the catch clears the flag on the
                // other path.
                isConfig = false;
            }
            catch (Exception ex)
            {
                // Cleared here too so a failed Config does not leave the slider ignored for good.
                isConfig = false;
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Wired to the slider's Scroll event in InitializeComponent.
        /// </summary>
        private void OnPictureAlphaScroll(object sender, EventArgs e)
        {
            try
            {
                if (isConfig)
                {
                    return;
                }
                // Set before the dispatch, so the number shows even when no item is attached and
                // OnPictureAlpha does nothing.
                alphaLabel.Text = picSkinTrackBar.Value.ToString();
                // Applies the change on every scroll step, not only on release, so the item
                // updates live.
                OnPictureAlpha(null, null); 

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPictureAlphaScroll >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Sends the slider value to whichever known view type ShowView is. A view type not in this
        /// list only gets the label and MiddleView.AlphaValue updated.
        /// </summary>
        private void OnPictureAlpha(object sender, EventArgs e)
        {
            // The sender and e arguments are not read, which lets OnPictureAlphaScroll call this
            // with two nulls.
            try
            {
                // Repeats the guard for any caller that does not come through the scroll handler.
                if (isConfig)
                {
                    return;
                }
                // With no item attached, nothing happens here: neither the label nor
                // MiddleView.AlphaValue is changed.
                if (ShowView != null)
                {
                    // The tests run in order and the first match wins. If one listed type derived
                    // from another, the earlier test would take it. A new item type needs its own
                    // branch here, or its alpha never changes.
                    if (ShowView is PictureView1)
                    {
                        PictureView1 pictureView1 = (PictureView1)ShowView;
                        pictureView1.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is SubtitleView)
                    {
                        SubtitleView subtitleView = (SubtitleView)ShowView;
                        subtitleView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is WeatherView)
                    {
                        WeatherView weatherView = (WeatherView)ShowView;
                        weatherView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is DatabaseView)
                    {
                        DatabaseView databaseView = (DatabaseView)ShowView;
                        databaseView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is CountDownView)
                    {
                        CountDownView countDownView = (CountDownView)ShowView;
                        countDownView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is DialView)
                    {
                        DialView dialView = (DialView)ShowView;
                        dialView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is LunarView)
                    {
                        LunarView lunarView = (LunarView)ShowView;
                        lunarView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is TimeView)
                    {
                        TimeView timeView = (TimeView)ShowView;
                        timeView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is AtmosphericPressureSensorView)
                    {
                        AtmosphericPressureSensorView atmosphericPressureSensorView = (AtmosphericPressureSensorView)ShowView;
                        atmosphericPressureSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is NoiseSensorView)
                    {
                        NoiseSensorView noiseSensorView = (NoiseSensorView)ShowView;
                        noiseSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is HumiditySensorView)
                    {
                        HumiditySensorView humiditySensorView = (HumiditySensorView)ShowView;
                        humiditySensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is IlluminationSensorView)
                    {
                        IlluminationSensorView illuminationSensorView = (IlluminationSensorView)ShowView;
                        illuminationSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is TemperatureSensorView)
                    {
                        TemperatureSensorView temperatureSensorView = (TemperatureSensorView)ShowView;
                        temperatureSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is LiquidSensorView)
                    {
                        LiquidSensorView liquidSensorView = (LiquidSensorView)ShowView;
                        liquidSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is RainfallSensorView)
                    {
                        RainfallSensorView rainfallSensorView = (RainfallSensorView)ShowView;
                        rainfallSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is PM10SensorView)
                    {
                        PM10SensorView pM10SensorView = (PM10SensorView)ShowView;
                        pM10SensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is PM25SensorView)
                    {
                        PM25SensorView pM25SensorView = (PM25SensorView)ShowView;
                        pM25SensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is WaterSensorView)
                    {
                        WaterSensorView waterSensorView = (WaterSensorView)ShowView;
                        waterSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is WindDirectionSensorView)
                    {
                        WindDirectionSensorView windDirectionSensorView = (WindDirectionSensorView)ShowView;
                        windDirectionSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is WindSpeedSensorView)
                    {
                        WindSpeedSensorView windSpeedSensorView = (WindSpeedSensorView)ShowView;
                        windSpeedSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is NegativeOxygenIonsSensorView)
                    {
                        NegativeOxygenIonsSensorView negativeOxygenIonsSensorView = (NegativeOxygenIonsSensorView)ShowView;
                        negativeOxygenIonsSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is TSPSensorView)
                    {
                        TSPSensorView tspSensorView = (TSPSensorView)ShowView;
                        tspSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is WindPowerSensorView)
                    {
                        WindPowerSensorView windPowerSensorView = (WindPowerSensorView)ShowView;
                        windPowerSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is CarbonDioxideSensorView)
                    {
                        CarbonDioxideSensorView carbonDioxideSensorView = (CarbonDioxideSensorView)ShowView;
                        carbonDioxideSensorView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is AnimationView)
                    {
                        AnimationView animationView = (AnimationView)ShowView;
                        animationView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is DynamicView)
                    {
                        DynamicView dynamicView = (DynamicView)ShowView;
                        dynamicView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is JsonView)
                    {
                        JsonView jsonView = (JsonView)ShowView;
                        jsonView.OnAlphaChange(picSkinTrackBar.Value);
                    }
                    else if (ShowView is BulletinView)
                    {
                        BulletinView bulletinView = (BulletinView)ShowView;
                        bulletinView.OnAlphaChange(picSkinTrackBar.Value);
                    }

                    // Runs for any non-null ShowView, including types that matched no branch
                    // above.
                    alphaLabel.Text = picSkinTrackBar.Value.ToString();
                    // Also records the value on the main middle view, so the last alpha chosen is
                    // kept after this pop-up closes.
                    GobalData.MainForm.MiddleView.AlphaValue = picSkinTrackBar.Value;
                 }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPictureAlpha >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Releasing the mouse on the slider ends the edit and closes the pop-up.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Closing from here ends the edit with whatever value the last Scroll event sent;
                // MouseUp itself sends nothing.
                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnMouseUp >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Clicking anywhere outside closes the pop-up and gives focus back to the main form, so it
        /// acts like a drop-down.
        /// </summary>
        private void OnDeactivate(object sender, EventArgs e)
        {
            // Closing first and then calling Focus and Activate on the main form keeps keyboard
            // focus from landing on another window once the pop-up is gone.
            Close();
            GobalData.MainForm.Focus();
            GobalData.MainForm.Activate();
        }

        /// <summary>
        /// Designer container for non-visual components; none is created in InitializeComponent, so
        /// it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The disposing flag is true only for an explicit Dispose call, not for finalization,
            // so managed components are released only then.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always runs, whether or not the container existed, so the form's own handle and
            // controls are released.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlphaForm));
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.alphaLabel = new System.Windows.Forms.Label();
            this.picSkinTrackBar = new CCWin.SkinControl.SkinTrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSkinTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(113, 32);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 2;
            this.pictureBox.TabStop = false;
            // 
            // alphaLabel
            // 
            this.alphaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.alphaLabel.BackColor = System.Drawing.Color.White;
            this.alphaLabel.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.alphaLabel.Location = new System.Drawing.Point(86, 6);
            this.alphaLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.alphaLabel.Name = "alphaLabel";
            this.alphaLabel.Size = new System.Drawing.Size(28, 18);
            this.alphaLabel.TabIndex = 3;
            this.alphaLabel.Text = "label1";
            // 
            // picSkinTrackBar
            // 
            this.picSkinTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picSkinTrackBar.AutoSize = false;
            this.picSkinTrackBar.BackColor = System.Drawing.Color.White;
            this.picSkinTrackBar.Bar = ((System.Drawing.Image)(resources.GetObject("picSkinTrackBar.Bar")));
            this.picSkinTrackBar.BarStyle = CCWin.SkinControl.HSLTrackBarStyle.Oblique;
            this.picSkinTrackBar.Location = new System.Drawing.Point(2, 2);
            this.picSkinTrackBar.Margin = new System.Windows.Forms.Padding(2);
            this.picSkinTrackBar.Minimum = 20;
            this.picSkinTrackBar.Name = "picSkinTrackBar";
            this.picSkinTrackBar.Size = new System.Drawing.Size(88, 21);
            this.picSkinTrackBar.TabIndex = 4;
            this.picSkinTrackBar.Track = ((System.Drawing.Image)(resources.GetObject("picSkinTrackBar.Track")));
            this.picSkinTrackBar.Value = 20;
            this.picSkinTrackBar.Scroll += new System.EventHandler(this.OnPictureAlphaScroll);
            this.picSkinTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // AlphaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(113, 32);
            this.Controls.Add(this.picSkinTrackBar);
            this.Controls.Add(this.alphaLabel);
            this.Controls.Add(this.pictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlphaForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "AlphaForm";
            this.Deactivate += new System.EventHandler(this.OnDeactivate);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSkinTrackBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
