// Stand-in for Spire.Doc (a paid document engine that no registry serves). Only the members that
// AlrerelUtils' DocHelper calls. There is no renderer or converter: SaveToImages gives no pages and
// SaveToFile writes the loaded content unchanged.
using System.Drawing;
using System.IO;
using Spire.Doc.Documents;

namespace Spire.Doc
{
    public enum FileFormat
    {
        Doc,
        Docx
    }

    public class Document
    {
        byte[] content = new byte[0];

        public void LoadFromFile(string fileName, FileFormat fileFormat)
        {
            content = File.ReadAllBytes(fileName);
        }

        public void LoadHTML(TextReader reader, XHTMLValidationType validationType)
        {
            content = System.Text.Encoding.UTF8.GetBytes(reader.ReadToEnd());
        }

        public Image[] SaveToImages(ImageType type)
        {
            return new Image[0];
        }

        public void SaveToFile(string fileName, FileFormat fileFormat)
        {
            File.WriteAllBytes(fileName, content);
        }
    }
}

namespace Spire.Doc.Documents
{
    public enum ImageType
    {
        Metafile
    }

    public enum XHTMLValidationType
    {
        None
    }
}
