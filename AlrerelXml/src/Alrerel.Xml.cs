   namespace Alrerel.Xml {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://Ledshow.Xml/Model/Xml")]
    [System.Xml.Serialization.XmlRootAttribute("program", Namespace="http://Ledshow.Xml/Model/Xml", IsNullable=true)]
    public class ProgramType {
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<object> itemsField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string unique_identifierField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_imageField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string bg_colorField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int hField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int wField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string deviceTypeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int orderField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string pathField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int lockedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int is_checkedField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int play_modeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int play_timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int play_secondField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string play_agingField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string aging_start_timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string aging_stop_timeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string play_peroidField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int priorityField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string period_ontimeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string period_offtimeField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string week_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string program_shareField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int play_weekField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string week_mondayField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string week_tuesdayField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string week_wednesdayField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string week_thursdayField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string week_fridayField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string week_saturdayField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string week_sundayField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string bgmusic_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private int broder_enableField;
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private string broder_keyField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unique_identifier {
            get {
                return this.unique_identifierField;
            }
            set {
                this.unique_identifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bg_image {
            get {
                return this.bg_imageField;
            }
            set {
                this.bg_imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bg_color {
            get {
                return this.bg_colorField;
            }
            set {
                this.bg_colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int h {
            get {
                return this.hField;
            }
            set {
                this.hField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int w {
            get {
                return this.wField;
            }
            set {
                this.wField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeviceType {
            get {
                return this.deviceTypeField;
            }
            set {
                this.deviceTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int locked {
            get {
                return this.lockedField;
            }
            set {
                this.lockedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int is_checked {
            get {
                return this.is_checkedField;
            }
            set {
                this.is_checkedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int play_mode {
            get {
                return this.play_modeField;
            }
            set {
                this.play_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int play_time {
            get {
                return this.play_timeField;
            }
            set {
                this.play_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int play_second {
            get {
                return this.play_secondField;
            }
            set {
                this.play_secondField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string play_aging {
            get {
                return this.play_agingField;
            }
            set {
                this.play_agingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string aging_start_time {
            get {
                return this.aging_start_timeField;
            }
            set {
                this.aging_start_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string aging_stop_time {
            get {
                return this.aging_stop_timeField;
            }
            set {
                this.aging_stop_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string play_peroid {
            get {
                return this.play_peroidField;
            }
            set {
                this.play_peroidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string period_ontime {
            get {
                return this.period_ontimeField;
            }
            set {
                this.period_ontimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string period_offtime {
            get {
                return this.period_offtimeField;
            }
            set {
                this.period_offtimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string week_enable {
            get {
                return this.week_enableField;
            }
            set {
                this.week_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string program_share {
            get {
                return this.program_shareField;
            }
            set {
                this.program_shareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int play_week {
            get {
                return this.play_weekField;
            }
            set {
                this.play_weekField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string week_monday {
            get {
                return this.week_mondayField;
            }
            set {
                this.week_mondayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string week_tuesday {
            get {
                return this.week_tuesdayField;
            }
            set {
                this.week_tuesdayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string week_wednesday {
            get {
                return this.week_wednesdayField;
            }
            set {
                this.week_wednesdayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string week_thursday {
            get {
                return this.week_thursdayField;
            }
            set {
                this.week_thursdayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string week_friday {
            get {
                return this.week_fridayField;
            }
            set {
                this.week_fridayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string week_saturday {
            get {
                return this.week_saturdayField;
            }
            set {
                this.week_saturdayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string week_sunday {
            get {
                return this.week_sundayField;
            }
            set {
                this.week_sundayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string bgmusic_enable {
            get {
                return this.bgmusic_enableField;
            }
            set {
                this.bgmusic_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int broder_enable {
            get {
                return this.broder_enableField;
            }
            set {
                this.broder_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string broder_key {
            get {
                return this.broder_keyField;
            }
            set {
                this.broder_keyField = value;
            }
        }
        
        public override string ToString() {
            return path;
        }
        
        public ProgramType() {
            this.itemsField = new System.Collections.Generic.List<object>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("clockpanel", typeof(ClockType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("nvrPanel", typeof(NvrType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("jsonPanel", typeof(JsonType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("weather", typeof(WeatherType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("audio", typeof(AudioType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("broderPanel", typeof(BroderType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("colortext", typeof(ColorTextType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("countdownpanel", typeof(CountDownType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("databasePanel", typeof(DatabaseType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("dynamicPanel", typeof(DynamicType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("animationbgPanel", typeof(AnimationType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("picture", typeof(PictureType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("pptPanel", typeof(PPTType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("sensorPanel", typeof(SensorType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("timepanel", typeof(TimeType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ttsPanel", typeof(TTSType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("video", typeof(VideoType), Order=0)]
        public System.Collections.Generic.List<object> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        public virtual string Serialize(System.Text.Encoding encoding) {
            System.IO.StreamReader srdr = null;
            System.IO.MemoryStream ms = null;
            try {
                ms = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings xwSettings = new System.Xml.XmlWriterSettings();
                xwSettings.Encoding = encoding;
                System.Xml.XmlWriter xw = System.Xml.XmlWriter.Create(ms, xwSettings);
                Serializer.Serialize(xw, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                srdr = new System.IO.StreamReader(ms, encoding);
                return srdr.ReadToEnd();
            }
            finally {
                if ((srdr != null)) {
                    srdr.Dispose();
                }
                if ((ms != null)) {
                    ms.Dispose();
                }
            }
        }
        
        public virtual string Serialize() {
            return Serialize(System.Text.Encoding.ASCII);
        }
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(ProgramType));
                }
                return serializer;
            }
        }
        
        public static bool Deserialize(string xml, out ProgramType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(xml);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
            }
            return false;
        }
        
        public static bool Deserialize(string xml, out ProgramType obj) {
            System.Exception exception = null;
            return Deserialize(xml, out obj, out exception);
        }
        
        public static ProgramType Deserialize(string xml) {
            System.IO.StringReader stringReader = null;
            try {
                stringReader = new System.IO.StringReader(xml);
                return ((ProgramType)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public virtual bool SaveToFile(string fileName, System.Text.Encoding encoding, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName, encoding);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
            }
            return false;
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            return SaveToFile(fileName, System.Text.Encoding.ASCII, out exception);
        }
        
        public virtual void SaveToFile(string fileName) {
            SaveToFile(fileName, System.Text.Encoding.ASCII);
        }
        
        public virtual void SaveToFile(string fileName, System.Text.Encoding encoding) {
            System.IO.StreamWriter sw = null;
            try {
                string xml = Serialize(encoding);
                sw = new System.IO.StreamWriter(fileName, false, encoding);
                sw.WriteLine(xml);
                sw.Close();
            }
            finally {
                if ((sw != null)) {
                    sw.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, System.Text.Encoding encoding, out ProgramType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName, encoding);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
            }
            return false;
        }
        
        public static bool LoadFromFile(string fileName, out ProgramType obj, out System.Exception exception) {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8, out obj, out exception);
        }
        
        public static bool LoadFromFile(string fileName, out ProgramType obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static ProgramType LoadFromFile(string fileName) {
            return LoadFromFile(fileName, System.Text.Encoding.UTF8);
        }
        
        public static ProgramType LoadFromFile(string fileName, System.Text.Encoding encoding) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file, encoding);
                string xml = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xml);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
    }
}
