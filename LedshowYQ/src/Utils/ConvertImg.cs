/*
 * Provides two data holders with no logic: ConvertImg pairs a string id with a System.Drawing
 * Image, and DTO pairs a csguid with a file name.
 */
namespace LedshowYQ.Utils
{
    using System.Drawing;
    public class ConvertImg
    {
        public ConvertImg()
        {
        }
        /// <summary>
        /// Keeps the caller's Image reference itself, so disposing that image elsewhere also
        /// affects this holder.
        /// </summary>
        public ConvertImg(string pid, Image img)
        {
            _pid = pid;
            _img = img;
        }
        private string _pid;
        public string pid { get { return _pid; } set { _pid = value; } }
        private Image _img;
        /// <summary>
        /// img对象
        /// </summary>
        public Image img { get { return _img; } set { _img = value; } }
    }
    public class DTO
    {
        private string _csguid;
        public string csguid { get { return _csguid; } set { _csguid = value; } }
        private string _fileName;
        public string FileName { get { return _fileName; } set { _fileName = value; } }
    }
}
