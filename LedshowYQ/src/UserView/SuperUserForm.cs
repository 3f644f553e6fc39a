using LedshowYQ.Settings;

namespace LedshowYQ.UserView
{
    /// <summary>
    /// 超级用户: the user management the main form's user menu opens. It is UserMangerForm (the
    /// user list, its add and delete, and the login switch of the program's settings), under the
    /// name the main form uses.
    /// </summary>
    public class SuperUserForm : UserMangerForm
    {
        public SuperUserForm(YBAppSoftConfigSettings appconfig, string configfile, string userinfofile)
            : base(appconfig, configfile, userinfofile)
        {
        }
    }
}
