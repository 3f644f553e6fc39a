namespace Alrerel.Utils.Helper
{
    /// <summary>
    /// 设备信息类
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public int DeviceType { get; set; }

        /// <summary>
        /// 控制器类型
        /// </summary>
        public int ControllerType { get; set; }
        /// <summary>
        /// The display text is DeviceName alone, and it is null when unset.
        /// </summary>
        public override string ToString()
        {
            return DeviceName;
        }
    }
}
