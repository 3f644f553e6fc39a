/*
 * Holds a shared collection of tasks and runs them concurrently on the thread pool. Callers add
 * ITask items to Tasks, then call Execute, which hands each item to Parallel.ForEach with no fixed
 * order.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace UIA.Utils
{
    /// <summary>
    /// 执行进度
    /// </summary>
    /// <param name="current"></param>
    /// <param name="success"></param>
    /// <param name="part"></param>
    /// <param name="total"></param>
    public delegate void ProgressEvent(ITask current,bool success, int part, int total);
    
    /// <summary>
    /// 任务工厂
    /// </summary>
    public class TaskFactory
    {
        /// <summary>
        /// 任务组
        /// </summary>
        public BlockingCollection<ITask> Tasks { get; private set; }

        public TaskFactory()
        {
            this.Tasks = new BlockingCollection<ITask>();
        }

        /// <summary>
        /// 处理
        /// </summary>
        public void Execute()
        {
            Parallel.ForEach<ITask>(this.Tasks, task =>
            {
                bool success = false;
                // Any exception a task throws is caught and dropped, so one failing task does not
                // end the loop for the others.
                try
                {
                    // Null entries are skipped, leaving success false.
                    if (task != null)
                    {
                        success = task.Execute();
                    }
                }
                catch
                {
                }
            });
        }

    }
}
