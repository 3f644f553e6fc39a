using System.Runtime.InteropServices;

namespace Alrerel.Utils
{
    /// <summary>
    /// 加密锁
    /// </summary>
    public class RockeyHelper
    {
        /// <summary>
        /// 检测对应Vendorid加密锁数量
        /// </summary>
        /// <param name="strVendorID">厂商字符串</param>
        /// <param name="iCount">返回加密锁数量</param>
        /// <returns>0：检测到加密锁</returns>
        [DllImport("Rockey3.dll")]
        public static extern uint RY3_Find(string strVendorID, ref int iCount);

        /// <summary>
        ///  检测加密锁
        /// </summary>
        /// <param name="vendorID">厂家</param>
        /// <param name="count">加密锁数量</param>
        /// <returns></returns>
        public bool OnFindRokey(string vendorID, ref int count)
        {
            // The count is zeroed first so a failed lookup reports 0 unless the native call wrote
            // a value. Only a status of 0 from RY3_Find counts as a key found.
            count = 0;
            var result = RY3_Find(vendorID, ref count);
            if (result != 0U)
            {
                return false;
            }
            return true;
        }
    }
}
