namespace Alrerel.Xml {
    
    
    /// <summary>
    /// Writes and reads the root documents of the project files (screen groups, bulletins,
    /// audios, tasks, conversions) with XmlSerializer, in the encoding ProgramType.SaveToFile uses.
    /// </summary>
    internal static class XmlFileHelper {
        
        internal static void Save(string fileName, object obj) {
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
            settings.Encoding = System.Text.Encoding.ASCII;
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(fileName, settings)) {
                new System.Xml.Serialization.XmlSerializer(obj.GetType()).Serialize(writer, obj);
            }
        }
        
        internal static T Load<T>(string fileName) {
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fileName)) {
                return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
