// Stand-in for Aspose.Words (a paid document engine that no registry serves). Only the members that
// AlrerelUtils' DocHelper calls. There is no layout engine: a loaded document has no pages, so
// nothing is rendered.
using System.IO;
using Aspose.Words.Saving;

namespace Aspose.Words
{
    public enum SaveFormat
    {
        Unknown,
        Png,
        Jpeg,
        Tiff,
        Bmp
    }

    public class Document
    {
        public Document(string fileName)
        {
            // a file that can't be read fails here, as it does with the real engine
            File.ReadAllBytes(fileName);
        }

        public int PageCount
        {
            get { return 0; }
        }

        public void UpdatePageLayout()
        {
        }

        public void Save(string fileName, ImageSaveOptions saveOptions)
        {
        }
    }
}

namespace Aspose.Words.Saving
{
    public class ImageSaveOptions
    {
        public ImageSaveOptions(SaveFormat saveFormat)
        {
            SaveFormat = saveFormat;
        }

        public SaveFormat SaveFormat { get; private set; }
        public float HorizontalResolution { get; set; }
        public float VerticalResolution { get; set; }
        public int PageIndex { get; set; }
        public float Resolution { get; set; }
        public bool PrettyFormat { get; set; }
    }
}
