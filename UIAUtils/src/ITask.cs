namespace UIA.Utils
{
    /// <summary>
    /// 任务接口
    /// </summary>
    public interface ITask
    {
        /// <summary>
        /// 执行任务
        /// </summary>
        /// <returns>false - 错误</returns>
        bool Execute();
    }
}
