namespace LedshowYQ
{
    /// <summary>
    /// Login flag of net_login: 2 for the 9816 test devices, 0 otherwise.
    /// </summary>
    public enum Dw_Login_Flag
    {
        login_normal_flag = 0,
        login_test_flag = 2
    }
}
