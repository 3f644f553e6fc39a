namespace Alrerel.Xml {
    
    
    /// <summary>
    /// Reads the screen file: the root group with its groups, screens and program entries.
    /// </summary>
    public static class GroupHelper {
        
        public static RootGroup Load(string fileName) {
            return XmlFileHelper.Load<RootGroup>(fileName);
        }
    }
}
