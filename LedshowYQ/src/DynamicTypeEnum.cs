namespace LedshowYQ
{
    /// <summary>
    /// Run mode of a dynamic area.
    /// </summary>
    public enum DynamicTypeEnum
    {
        REST_MODE = 1
    }
}
