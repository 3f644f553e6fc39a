namespace Ledshow.Controller
{
    /// <summary>
    /// 控制器通讯协议代数(屏体 potocol_version)
    /// </summary>
    public enum Protocol_G2
    {
        Protocol_Second = 2,
    }
}
