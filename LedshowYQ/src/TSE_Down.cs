/*
 * Write-only: the value goes straight to statusTotalProgress.Value, which throws outside its
 * Minimum–Maximum range.
 */
namespace LedshowYQ
{
    /// <summary>
    /// USB 导出进度：写入的值显示在主界面状态栏的进度条上(在界面线程写入)
    /// </summary>
    public static class TSE_Down
    {
        public static int ProgressBarContent
        {
            set { GobalData.MainForm.statusTotalProgress.Value = value; }
        }
    }
}
