using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Threading;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    // Members handleIdleOperation (Runtime.2.cs) uses and no piece holds.
    public partial class Runtime
    {
        // Open while no snippet is refreshing its tracking; Data holds the earliest time of the
        // next refresh (null: any time).
        private readonly IdleGate eeea = new IdleGate();

        // The waiting bookmark that PersistableIdle recorded; the Unloaded handler waits for it.
        private string _idleSparedActivity;

        // Hands a snippet's restore point to the agent API, which keeps the durable instances.
        private void QueueRestorationPoint(SystemInstancesTable restorePoint)
        {
            Communication.CallAsync<bool>("/api/Agent/SetDurableInstance", MethodEnum.POST, restorePoint);
        }

        private sealed class IdleGate : EventWaitHandle
        {
            public IdleGate() : base(true, EventResetMode.ManualReset) { }

            public object Data { get; set; }
        }
    }

    /// <summary>
    /// The value a snippet's waiting bookmark is resumed with.
    /// </summary>
    [Serializable]
    public class returnVariablefrom
    {
        public int Id { get; set; }
        public string DesignDisplayFiendlyName { get; set; }
        public string valueName { get; set; }
        public object value { get; set; }
    }

    /// <summary>
    /// A bookmark of the instance could not be resumed.
    /// </summary>
    [Serializable]
    public class BookmarkResumptionException : Exception
    {
        public BookmarkResumptionException(string message) : base(message) { }
    }
}
