/*
 * Holds a list of values and passes each one in order to the assigned executor, succeeding only if
 * every value is accepted.
 */
namespace UIA.Utils {
  using System.Collections.Generic;
  
  public class TaskBox<T> : ITask {
    private IList<T> values;
    private ITaskExecutor<T> executor;
    
    public IList<T> Values {
      get { return values; }
      private set {
        values = value;
      }
    }
    
    public ITaskExecutor<T> Executor {
      get { return executor; }
      set {
        executor = value;
      }
    }
    
    public TaskBox() {
      Values = new List<T>();
    }
    
    public bool Execute() {
      var res = true;
      foreach (var value in Values) {
        // Every value is still visited after a rejection, and one false result keeps the overall
        // result false. An empty list returns true.
        res = Executor.Accept(value) ? res : false;
      }
      return res;
    }
  }
}
