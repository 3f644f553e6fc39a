namespace LedshowYQ.GlobalView
{
    /// <summary>
    /// 密码验证: the general password the device commands ask for. Config("") shows the normal
    /// panel of PasswordCommunicationForm: the guest password 168 closes with result 0, the
    /// admin password 888 with 1 (GobalData.USER_PASSWORD_GUEST / _ADMIN), both set
    /// m_bModalClose; Cancel leaves it false.
    /// </summary>
    public class PasswordForm : PasswordCommunicationForm
    {
    }
}
