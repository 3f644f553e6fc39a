namespace Alrerel.Xml {
    
    
    /// <summary>
    /// Reads one program file with its areas.
    /// </summary>
    public static class ProgramHelper {
        
        public static ProgramType Load(string fileName) {
            return ProgramType.LoadFromFile(fileName);
        }
    }
}
