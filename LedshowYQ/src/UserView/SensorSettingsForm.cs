/*
 * Dialog that shows five sensor switches from a YBAppSoftConfigSettings object and writes them
 * back. The caller must set Config before the form loads, because Load copies each Sensor_ flag
 * into its check box. Enter copies the boxes back only when at least one differs from the stored
 * value, and then sets SensorStateChanged. Enter and Cancel close the dialog through their
 * DialogResult values, so the caller checks DialogResult and SensorStateChanged afterwards.
 */
using LedshowYQ.Settings;
using System;
using System.Windows.Forms;

namespace LedshowYQ.UserView
{
    public class SensorSettingsForm : Form
    {
        private YBAppSoftConfigSettings _config;
        private CheckBox chkBox_Temperature;
        private CheckBox chkBox_Humidity;
        private CheckBox chkBox_Noise;
        private GroupBox groupBox1;
        private Button btnEnter;
        private Button btnCancel;
        private CheckBox chkBox_WaterSensor;
        /// <summary>
        /// This store is shared by each Revert and Localize pair in the constructor.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        /// <summary>
        /// This stays false unless Enter finds a change, and nothing resets it, so it reports
        /// whether any Enter on this instance changed the settings.
        /// </summary>
        private bool _sensorStateChanged = false;
        private CheckBox chkBox_LiquidSensor;
        private System.ComponentModel.IContainer components = null;
        public bool SensorStateChanged
        {
            get { return _sensorStateChanged; }
        }

        public YBAppSoftConfigSettings Config
        {
            get
            {
                return _config;
            }
            set
            {
                _config = value;
            }
        }



        public SensorSettingsForm()
        {
            InitializeComponent();

            //先进行缺省的语言初始化()
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            // Revert is called before each Localize, so the second pass starts from the reverted
            // control text rather than from the English result.
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);

            //再进行当前配置文件指定的语言初始化
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            // CurrentLanguage uses underscores, which are replaced by hyphens to form a culture
            // name (for example, zh_CN becomes zh-CN); the thread's UI culture stays set to it
            // after the constructor returns.
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
        }

        private void Fm_SensorSettings_Load(object sender, EventArgs e)
        {
            chkBox_Temperature.Checked = _config.Sensor_Temperature;
            chkBox_Humidity.Checked = _config.Sensor_Humidity;
            chkBox_Noise.Checked = _config.Sensor_Noise;
            chkBox_WaterSensor.Checked = _config.Sensor_WaterSensor;
            chkBox_LiquidSensor.Checked = _config.Sensor_LiquidSensor;
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            bool temper = chkBox_Temperature.Checked;
            bool humidity = chkBox_Humidity.Checked;
            bool noise = chkBox_Noise.Checked;
            bool waterSensor = chkBox_WaterSensor.Checked;
            bool liquidSensor = chkBox_LiquidSensor.Checked;
            bool temperOld = _config.Sensor_Temperature;
            bool humidityOld = _config.Sensor_Humidity;
            bool noiseOld = _config.Sensor_Noise;
            bool waterSensorOld = _config.Sensor_WaterSensor;
            bool liquidSensorOld = _config.Sensor_LiquidSensor;
            // The config is written only when a box differs. For example, if all five are stored
            // false and only Noise is checked, all five values are written and the flag is set,
            // while unchanged boxes leave the config untouched.
            if (temper != temperOld || humidity != humidityOld ||
                noise != noiseOld || waterSensor != waterSensorOld ||
                liquidSensor != liquidSensorOld)
            {
                _config.Sensor_Temperature = temper;
                _config.Sensor_Humidity = humidity;
                _config.Sensor_Noise = noise;
                _config.Sensor_WaterSensor = waterSensor;
                _config.Sensor_LiquidSensor = liquidSensor;
                _sensorStateChanged = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null because InitializeComponent never creates it, so only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.chkBox_Temperature = new System.Windows.Forms.CheckBox();
            this.chkBox_Humidity = new System.Windows.Forms.CheckBox();
            this.chkBox_Noise = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkBox_WaterSensor = new System.Windows.Forms.CheckBox();
            this.chkBox_LiquidSensor = new System.Windows.Forms.CheckBox();
            this.btnEnter = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkBox_Temperature
            // 
            this.chkBox_Temperature.AutoSize = true;
            this.chkBox_Temperature.Location = new System.Drawing.Point(7, 28);
            this.chkBox_Temperature.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_Temperature.Name = "chkBox_Temperature";
            this.chkBox_Temperature.Size = new System.Drawing.Size(102, 21);
            this.chkBox_Temperature.TabIndex = 0;
            this.chkBox_Temperature.Text = "Temperature";
            this.chkBox_Temperature.UseVisualStyleBackColor = true;
            // 
            // chkBox_Humidity
            // 
            this.chkBox_Humidity.AutoSize = true;
            this.chkBox_Humidity.Location = new System.Drawing.Point(7, 61);
            this.chkBox_Humidity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_Humidity.Name = "chkBox_Humidity";
            this.chkBox_Humidity.Size = new System.Drawing.Size(78, 21);
            this.chkBox_Humidity.TabIndex = 1;
            this.chkBox_Humidity.Text = "Humidity";
            this.chkBox_Humidity.UseVisualStyleBackColor = true;
            // 
            // chkBox_Noise
            // 
            this.chkBox_Noise.AutoSize = true;
            this.chkBox_Noise.Location = new System.Drawing.Point(7, 93);
            this.chkBox_Noise.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_Noise.Name = "chkBox_Noise";
            this.chkBox_Noise.Size = new System.Drawing.Size(61, 21);
            this.chkBox_Noise.TabIndex = 2;
            this.chkBox_Noise.Text = "Noise";
            this.chkBox_Noise.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkBox_WaterSensor);
            this.groupBox1.Controls.Add(this.chkBox_Temperature);
            this.groupBox1.Controls.Add(this.chkBox_Noise);
            this.groupBox1.Controls.Add(this.chkBox_LiquidSensor);
            this.groupBox1.Controls.Add(this.chkBox_Humidity);
            this.groupBox1.Location = new System.Drawing.Point(9, 4);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(238, 129);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // chkBox_WaterSensor
            // 
            this.chkBox_WaterSensor.AutoSize = true;
            this.chkBox_WaterSensor.Location = new System.Drawing.Point(119, 28);
            this.chkBox_WaterSensor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_WaterSensor.Name = "chkBox_WaterSensor";
            this.chkBox_WaterSensor.Size = new System.Drawing.Size(62, 21);
            this.chkBox_WaterSensor.TabIndex = 0;
            this.chkBox_WaterSensor.Text = "Water";
            this.chkBox_WaterSensor.UseVisualStyleBackColor = true;
            // 
            // chkBox_LiquidSensor
            // 
            this.chkBox_LiquidSensor.AutoSize = true;
            this.chkBox_LiquidSensor.Location = new System.Drawing.Point(119, 61);
            this.chkBox_LiquidSensor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkBox_LiquidSensor.Name = "chkBox_LiquidSensor";
            this.chkBox_LiquidSensor.Size = new System.Drawing.Size(62, 21);
            this.chkBox_LiquidSensor.TabIndex = 1;
            this.chkBox_LiquidSensor.Text = "Liquid";
            this.chkBox_LiquidSensor.UseVisualStyleBackColor = true;
            // 
            // btnEnter
            // 
            this.btnEnter.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnEnter.Location = new System.Drawing.Point(65, 142);
            this.btnEnter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(87, 33);
            this.btnEnter.TabIndex = 4;
            this.btnEnter.Text = "Enter";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(160, 142);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 33);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FmSensorSettings
            // 
            this.AcceptButton = this.btnEnter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(261, 181);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmSensorSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sensors configuration";
            this.Load += new System.EventHandler(this.Fm_SensorSettings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }



        #endregion
    }
}
