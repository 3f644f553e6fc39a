/*
 * Holds one picture-conversion entry: the YBPPicInfo being converted, its display key, and an
 * integer that records whether conversion succeeded.
 */
namespace LedshowYQ.Utils
{
    using YBObjectPreview;
    public class ConvertInfo
    {
        private YBPPicInfo _info;
        /// <summary>
        /// 图片转换对象信息
        /// </summary>
        public YBPPicInfo Info { get { return _info; } set { _info = value; } }

        private string _convertKey;
        /// <summary>
        /// Info对象属性（www、hhh）值合并起来的显示到界面上的键
        /// 例如：256x64
        /// </summary>
        public string ConvertKey { get { return _convertKey; } set { _convertKey = value; } }

        /// <summary>
        /// Stored as an int; values other than 0 and 1 are not rejected here.
        /// </summary>
        private int _isConvert;
        /// <summary>
        /// 图片是否已经转换
        /// 0:失败；1:成功
        /// </summary>
        public int IsConvert { get { return _isConvert; } set { _isConvert = value; } }

    }
}
