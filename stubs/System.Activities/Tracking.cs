// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): tracking. The records the
// runtime emits (workflow instance states, activity states, fault propagation) and the custom records an
// activity tracks go to every TrackingParticipant among the instance's extensions (no profiles: all).
using System.Collections.Generic;
using System.Diagnostics;

namespace System.Activities.Tracking
{
    public abstract class TrackingRecord
    {
        protected TrackingRecord(Guid instanceId)
        {
            InstanceId = instanceId;
            EventTime = DateTime.UtcNow;
            Level = TraceLevel.Info;
        }

        public Guid InstanceId { get; internal set; }

        public long RecordNumber { get; internal set; }

        public DateTime EventTime { get; private set; }

        public TraceLevel Level { get; protected set; }

        public override string ToString()
        {
            return string.Format("{0} {{ InstanceId = {1}, RecordNumber = {2}, EventTime = {3} }}", GetType().Name, InstanceId, RecordNumber, EventTime);
        }
    }

    public class CustomTrackingRecord : TrackingRecord
    {
        public CustomTrackingRecord(string name) : this(name, TraceLevel.Info)
        {
        }

        public CustomTrackingRecord(string name, TraceLevel level) : this(Guid.Empty, name, level)
        {
        }

        public CustomTrackingRecord(Guid instanceId, string name, TraceLevel level) : base(instanceId)
        {
            Name = name;
            Level = level;
            Data = new Dictionary<string, object>();
        }

        public string Name { get; private set; }

        public ActivityInfo Activity { get; internal set; }

        public IDictionary<string, object> Data { get; private set; }
    }

    public sealed class ActivityInfo
    {
        internal ActivityInfo(ActivityInstance instance)
        {
            Name = instance.Activity.DisplayName;
            TypeName = instance.Activity.GetType().FullName;
        }

        public string Name { get; private set; }

        public string TypeName { get; private set; }
    }

    public class WorkflowInstanceRecord : TrackingRecord
    {
        internal WorkflowInstanceRecord(Guid instanceId, string state) : base(instanceId)
        {
            State = state;
        }

        public string State { get; private set; }
    }

    public sealed class ActivityStateRecord : TrackingRecord
    {
        internal ActivityStateRecord(Guid instanceId, ActivityInstance instance, string state) : base(instanceId)
        {
            Activity = new ActivityInfo(instance);
            State = state;
        }

        public ActivityInfo Activity { get; private set; }

        public string State { get; private set; }
    }

    public sealed class FaultPropagationRecord : TrackingRecord
    {
        internal FaultPropagationRecord(Guid instanceId, Exception fault) : base(instanceId)
        {
            Fault = fault;
            Level = TraceLevel.Error;
        }

        public Exception Fault { get; private set; }
    }

    public abstract class TrackingParticipant
    {
        protected TrackingParticipant()
        {
        }

        protected internal abstract void Track(TrackingRecord record, TimeSpan timeout);
    }
}
