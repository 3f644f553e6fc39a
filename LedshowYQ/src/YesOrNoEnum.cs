namespace LedshowYQ
{
    /// <summary>
    /// A yes/no flag stored as an int.
    /// </summary>
    public enum YesOrNoEnum
    {
        NO = 0,
        YES = 1
    }
}
