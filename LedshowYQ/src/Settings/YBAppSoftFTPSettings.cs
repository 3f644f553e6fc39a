using LedshowCommand;

namespace LedshowYQ.Settings
{
    /// <summary>
    /// 控制系统通信设置类
    /// </summary>
    public class YBAppSoftFTPSettings
    {
        /// <summary>
        /// FTP服务器IP地址
        /// </summary>
        public string FTP_svrIp = "192.168.5.101";
        /// <summary>
        /// 子网掩码
        /// </summary>
        public string SubNetMask = "255.255.255.0";
        /// <summary>
        /// 网关
        /// </summary>
        public string GateWay = "192.168.5.1";
        /// <summary>
        /// TCP端口
        /// </summary>
        public int TCP_port = 5005;
        /// <summary>
        /// UDP端口
        /// </summary>
        public int Udp_port = 5007;
        /// <summary>
        /// SFTP、FTP端口
        /// </summary>
        public int FTP_port = 21;
        /// <summary>
        /// SFTP、FTP账号
        /// </summary>
        public string FTP_user = "guest";
        /// <summary>
        /// SFTP、FTP密码
        /// </summary>
        public string FTP_pwd = "guest";
        /// <summary>
        /// SFTP、FTP发送文件时断开重置的次数
        /// </summary>
        public int FTP_reconn_count = 3;

        /// <summary>
        /// IP设定模式：0-> 固定IP设定模式；1 -> 自动获得IP模式
        /// </summary>
        public int IP_mode = 1;
    }
}
