using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;

namespace Alrerel.Xml
{
	
	[GeneratedCode("System.Xml", "4.8.3752.0"), DebuggerStepThrough, Serializable, DesignerCategory("code"), XmlType(Namespace = "http://Ledshow.Xml/Model/Xml"), XmlRoot(Namespace = "http://Ledshow.Xml/Model/Xml", IsNullable = true)]
	public class CountDownType
	{
		[XmlAttribute]
		public string unique_identifier
		{
			get
			{
				return this.unique_identifierField;
			}
			set
			{
				this.unique_identifierField = value;
			}
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		[XmlAttribute]
		public int x
		{
			get
			{
				return this.xField;
			}
			set
			{
				this.xField = value;
			}
		}

		[XmlAttribute]
		public int y
		{
			get
			{
				return this.yField;
			}
			set
			{
				this.yField = value;
			}
		}

		[XmlAttribute]
		public int h
		{
			get
			{
				return this.hField;
			}
			set
			{
				this.hField = value;
			}
		}

		[XmlAttribute]
		public int w
		{
			get
			{
				return this.wField;
			}
			set
			{
				this.wField = value;
			}
		}

		[XmlAttribute]
		public int z_order
		{
			get
			{
				return this.z_orderField;
			}
			set
			{
				this.z_orderField = value;
			}
		}

		[XmlAttribute]
		public int transparency
		{
			get
			{
				return this.transparencyField;
			}
			set
			{
				this.transparencyField = value;
			}
		}

		[XmlAttribute]
		public string bg_color
		{
			get
			{
				return this.bg_colorField;
			}
			set
			{
				this.bg_colorField = value;
			}
		}

		[XmlAttribute]
		public int add_enable
		{
			get
			{
				return this.add_enableField;
			}
			set
			{
				this.add_enableField = value;
			}
		}

		[XmlAttribute]
		public int unit_enable
		{
			get
			{
				return this.unit_enableField;
			}
			set
			{
				this.unit_enableField = value;
			}
		}

		[XmlAttribute]
		public int time_flag
		{
			get
			{
				return this.time_flagField;
			}
			set
			{
				this.time_flagField = value;
			}
		}

		[XmlAttribute]
		public int day_width
		{
			get
			{
				return this.day_widthField;
			}
			set
			{
				this.day_widthField = value;
			}
		}

		[XmlAttribute]
		public int day_enable
		{
			get
			{
				return this.day_enableField;
			}
			set
			{
				this.day_enableField = value;
			}
		}

		[XmlAttribute]
		public string day_text
		{
			get
			{
				return this.day_textField;
			}
			set
			{
				this.day_textField = value;
			}
		}

		[XmlAttribute]
		public int hour_width
		{
			get
			{
				return this.hour_widthField;
			}
			set
			{
				this.hour_widthField = value;
			}
		}

		[XmlAttribute]
		public int hour_enable
		{
			get
			{
				return this.hour_enableField;
			}
			set
			{
				this.hour_enableField = value;
			}
		}

		[XmlAttribute]
		public string hour_text
		{
			get
			{
				return this.hour_textField;
			}
			set
			{
				this.hour_textField = value;
			}
		}

		[XmlAttribute]
		public int min_width
		{
			get
			{
				return this.min_widthField;
			}
			set
			{
				this.min_widthField = value;
			}
		}

		[XmlAttribute]
		public int min_enable
		{
			get
			{
				return this.min_enableField;
			}
			set
			{
				this.min_enableField = value;
			}
		}

		[XmlAttribute]
		public string min_text
		{
			get
			{
				return this.min_textField;
			}
			set
			{
				this.min_textField = value;
			}
		}

		[XmlAttribute]
		public int sec_width
		{
			get
			{
				return this.sec_widthField;
			}
			set
			{
				this.sec_widthField = value;
			}
		}

		[XmlAttribute]
		public int sec_enable
		{
			get
			{
				return this.sec_enableField;
			}
			set
			{
				this.sec_enableField = value;
			}
		}

		[XmlAttribute]
		public string sec_text
		{
			get
			{
				return this.sec_textField;
			}
			set
			{
				this.sec_textField = value;
			}
		}

		[XmlAttribute]
		public string bg_pic
		{
			get
			{
				return this.bg_picField;
			}
			set
			{
				this.bg_picField = value;
			}
		}

		[XmlAttribute]
		public string target_date
		{
			get
			{
				return this.target_dateField;
			}
			set
			{
				this.target_dateField = value;
			}
		}

		[XmlAttribute]
		public string target_time
		{
			get
			{
				return this.target_timeField;
			}
			set
			{
				this.target_timeField = value;
			}
		}

		[XmlAttribute]
		public string font
		{
			get
			{
				return this.fontField;
			}
			set
			{
				this.fontField = value;
			}
		}

		[XmlAttribute]
		public int font_size
		{
			get
			{
				return this.font_sizeField;
			}
			set
			{
				this.font_sizeField = value;
			}
		}

		[XmlAttribute]
		public int font_bold
		{
			get
			{
				return this.font_boldField;
			}
			set
			{
				this.font_boldField = value;
			}
		}

		[XmlAttribute]
		public int font_italic
		{
			get
			{
				return this.font_italicField;
			}
			set
			{
				this.font_italicField = value;
			}
		}

		[XmlAttribute]
		public int font_underline
		{
			get
			{
				return this.font_underlineField;
			}
			set
			{
				this.font_underlineField = value;
			}
		}

		[XmlAttribute]
		public int font_align
		{
			get
			{
				return this.font_alignField;
			}
			set
			{
				this.font_alignField = value;
			}
		}

		[XmlAttribute]
		public int text_multiline
		{
			get
			{
				return this.text_multilineField;
			}
			set
			{
				this.text_multilineField = value;
			}
		}

		[XmlAttribute]
		public string font_color
		{
			get
			{
				return this.font_colorField;
			}
			set
			{
				this.font_colorField = value;
			}
		}

		[XmlAttribute]
		public int dispaly_fixed_text
		{
			get
			{
				return this.dispaly_fixed_textField;
			}
			set
			{
				this.dispaly_fixed_textField = value;
			}
		}

		[XmlAttribute]
		public string fixed_text
		{
			get
			{
				return this.fixed_textField;
			}
			set
			{
				this.fixed_textField = value;
			}
		}

		[XmlAttribute]
		public string fixed_text_color
		{
			get
			{
				return this.fixed_text_colorField;
			}
			set
			{
				this.fixed_text_colorField = value;
			}
		}

		[XmlAttribute]
		public string matrix_path
		{
			get
			{
				return this.matrix_pathField;
			}
			set
			{
				this.matrix_pathField = value;
			}
		}

		[XmlAttribute]
		public int link
		{
			get
			{
				return this.linkField;
			}
			set
			{
				this.linkField = value;
			}
		}

		[XmlAttribute]
		public int broder_enable
		{
			get
			{
				return this.broder_enableField;
			}
			set
			{
				this.broder_enableField = value;
			}
		}

		[XmlAttribute]
		public string broder_key
		{
			get
			{
				return this.broder_keyField;
			}
			set
			{
				this.broder_keyField = value;
			}
		}

		private static XmlSerializer Serializer
		{
			get
			{
				if (CountDownType.serializer == null)
				{
					CountDownType.serializer = new XmlSerializer(typeof(CountDownType));
				}
				return CountDownType.serializer;
			}
		}

		public virtual string Serialize(Encoding encoding)
		{
			StreamReader streamReader = null;
			MemoryStream memoryStream = null;
			try
			{
				memoryStream = new MemoryStream();
				XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
				xmlWriterSettings.Encoding = encoding;
				XmlWriter xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings);
				CountDownType.Serializer.Serialize(xmlWriter, this);
				memoryStream.Seek(0L, SeekOrigin.Begin);
				streamReader = new StreamReader(memoryStream, encoding);
				return streamReader.ReadToEnd();
			}
			finally
			{
				if (streamReader != null)
				{
					streamReader.Dispose();
				}
				if (memoryStream != null)
				{
					memoryStream.Dispose();
				}
			}
		}

		public virtual string Serialize()
		{
			return this.Serialize(Encoding.ASCII);
		}

		public static bool Deserialize(string xml, out CountDownType obj, out Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				obj = CountDownType.Deserialize(xml);
				return true;
			}
			catch (Exception ex)
			{
				exception = ex;
				return false;
			}
		}

		public static bool Deserialize(string xml, out CountDownType obj)
		{
			Exception ex;
			return CountDownType.Deserialize(xml, out obj, out ex);
		}

		public static CountDownType Deserialize(string xml)
		{
			StringReader stringReader = null;
			try
			{
				stringReader = new StringReader(xml);
				return (CountDownType)CountDownType.Serializer.Deserialize(XmlReader.Create(stringReader));
			}
			finally
			{
				if (stringReader != null)
				{
					stringReader.Dispose();
				}
			}
		}

		public virtual bool SaveToFile(string fileName, Encoding encoding, out Exception exception)
		{
			exception = null;
			try
			{
				this.SaveToFile(fileName, encoding);
				return true;
			}
			catch (Exception ex)
			{
				exception = ex;
				return false;
			}
		}

		public virtual bool SaveToFile(string fileName, out Exception exception)
		{
			return this.SaveToFile(fileName, Encoding.ASCII, out exception);
		}

		public virtual void SaveToFile(string fileName)
		{
			this.SaveToFile(fileName, Encoding.ASCII);
		}

		public virtual void SaveToFile(string fileName, Encoding encoding)
		{
			StreamWriter streamWriter = null;
			try
			{
				string xml = this.Serialize(encoding);
				streamWriter = new StreamWriter(fileName, false, encoding ?? Encoding.ASCII);
				streamWriter.WriteLine(xml);
				streamWriter.Close();
			}
			finally
			{
				if (streamWriter != null)
				{
					streamWriter.Dispose();
				}
			}
		}

		public static bool LoadFromFile(string fileName, Encoding encoding, out CountDownType obj, out Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				obj = CountDownType.LoadFromFile(fileName, encoding);
				return true;
			}
			catch (Exception ex)
			{
				exception = ex;
				return false;
			}
		}

		public static bool LoadFromFile(string fileName, out CountDownType obj, out Exception exception)
		{
			return CountDownType.LoadFromFile(fileName, Encoding.UTF8, out obj, out exception);
		}

		public static bool LoadFromFile(string fileName, out CountDownType obj)
		{
			Exception ex;
			return CountDownType.LoadFromFile(fileName, out obj, out ex);
		}

		public static CountDownType LoadFromFile(string fileName)
		{
			return CountDownType.LoadFromFile(fileName, Encoding.UTF8);
		}

		public static CountDownType LoadFromFile(string fileName, Encoding encoding)
		{
			FileStream fileStream = null;
			StreamReader streamReader = null;
			try
			{
				fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				streamReader = new StreamReader(fileStream, encoding);
				string xml = streamReader.ReadToEnd();
				streamReader.Close();
				fileStream.Close();
				return CountDownType.Deserialize(xml);
			}
			finally
			{
				if (fileStream != null)
				{
					fileStream.Dispose();
				}
				if (streamReader != null)
				{
					streamReader.Dispose();
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string unique_identifierField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string nameField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int xField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int yField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int hField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int wField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int z_orderField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int transparencyField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string bg_colorField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int add_enableField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int unit_enableField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int time_flagField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int day_widthField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int day_enableField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string day_textField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int hour_widthField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int hour_enableField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string hour_textField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int min_widthField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int min_enableField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string min_textField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int sec_widthField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int sec_enableField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string sec_textField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string bg_picField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string target_dateField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string target_timeField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string fontField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int font_sizeField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int font_boldField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int font_italicField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int font_underlineField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int font_alignField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int text_multilineField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string font_colorField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int dispaly_fixed_textField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string fixed_textField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string fixed_text_colorField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string matrix_pathField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int linkField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private int broder_enableField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private string broder_keyField;

		private static XmlSerializer serializer;
	}
}
