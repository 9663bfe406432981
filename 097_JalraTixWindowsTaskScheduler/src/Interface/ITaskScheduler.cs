/*
 * Internal contract that exposes a single Configure method.
 */
namespace JalraTix.WindowsTaskScheduler.Interface
{
    internal interface ITaskScheduler
    {

    void Configure();
  }
  }
