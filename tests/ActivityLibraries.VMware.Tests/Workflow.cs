using System;
using System.Activities;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Linq;

namespace ActivityLibraries.VMware.Tests
{
    /// <summary>
    /// Runs one activity through WorkflowInvoker (as the execution agent runs a workflow) and keeps
    /// its outputs and the data it tracked.
    /// </summary>
    internal sealed class Workflow : TrackingParticipant
    {
        private readonly List<KeyValuePair<string, object>> tracked = new List<KeyValuePair<string, object>>();

        public IDictionary<string, object> Outputs { get; private set; }

        public static Workflow Run(Activity activity, IDictionary<string, object> inputs = null)
        {
            Workflow run = new Workflow();
            WorkflowInvoker invoker = new WorkflowInvoker(activity);
            invoker.Extensions.Add(run);
            run.Outputs = invoker.Invoke(inputs ?? new Dictionary<string, object>(), TimeSpan.FromMinutes(1));
            return run;
        }

        public object this[string output]
        {
            get { return Outputs[output]; }
        }

        /// <summary>The data tracked under a title, in order.</summary>
        public List<string> Tracked(string title)
        {
            return tracked.Where(x => x.Key == title).Select(x => Convert.ToString(x.Value)).ToList();
        }

        /// <summary>Every tracked entry as "title: data".</summary>
        public string AllTracked
        {
            get { return string.Join("\n", tracked.Select(x => x.Key + ": " + x.Value)); }
        }

        protected override void Track(TrackingRecord record, TimeSpan timeout)
        {
            CustomTrackingRecord custom = record as CustomTrackingRecord;
            if (custom != null)
            {
                tracked.AddRange(custom.Data);
            }
        }
    }
}
