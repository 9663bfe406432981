// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): tracking. Custom records
// an activity tracks go to every TrackingParticipant among the instance's extensions.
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

        public IDictionary<string, object> Data { get; private set; }
    }

    public abstract class TrackingParticipant
    {
        protected TrackingParticipant()
        {
        }

        protected internal abstract void Track(TrackingRecord record, TimeSpan timeout);
    }
}
