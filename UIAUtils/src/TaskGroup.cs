/*
 * Runs a list of tasks one after another on the calling thread and reports whether all succeeded.
 */
using System.Collections.Generic;

namespace UIA.Utils
{
    /// <summary>
    /// 任务组
    /// </summary>
    public class TaskGroup : ITask
    {
        /// <summary>
        /// 任务列表
        /// </summary>
        public IList<ITask> Tasks { get; private set; }

        public TaskGroup()
        {
            this.Tasks = new List<ITask>();
        }

        /// <summary>
        /// 执行所有
        /// </summary>
        /// <returns>false - 如果有任务失败</returns>
        public bool Execute()
        {
            // An empty list returns true.
            bool success = true;
            foreach (var task in Tasks)
            {
                // The non-short-circuit &= still runs later tasks after a failure; results true,
                // false, true give false.
                success &= task.Execute();
            }
            return success;
        }
    }
}
