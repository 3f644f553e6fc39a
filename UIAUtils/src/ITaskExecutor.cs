/*
 * Defines a callback that handles one value and reports success or failure.
 */
namespace UIA.Utils {
  using System;
  
  public interface ITaskExecutor<T> {
    Boolean Accept(T value);
  }
}
