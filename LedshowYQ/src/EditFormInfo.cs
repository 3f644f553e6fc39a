/*
 * Plain managed bundle of an edit area's width, height, file path and int settings.
 */
namespace LedshowYQ
{
    public struct EditFormInfo
    {
        public int  AreaW;
        public int  AreaH;
        public string FilePath;
        public int Muti;
        public int ItemIndex;
        public int NewLayout;
        public int ColorSize;
    }
}
