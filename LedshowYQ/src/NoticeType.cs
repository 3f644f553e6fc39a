namespace LedshowYQ
{
    /// <summary>
    /// Kind of a notice shown in the main form's message list.
    /// </summary>
    public enum NoticeType
    {
        NoticeTypeNormal,
        NoticeTypeVideoConvertSuccess
    }
}
