using System;
using System.Activities;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Linq;

namespace ActivityLibraries.System.Tests
{
    /// <summary>
    /// Runs one activity through WorkflowInvoker (as the execution agent runs a workflow, with the
    /// extensions it adds) and keeps its outputs and the data it tracked.
    /// </summary>
    internal sealed class Workflow : TrackingParticipant
    {
        private readonly List<KeyValuePair<string, object>> tracked = new List<KeyValuePair<string, object>>();

        public IDictionary<string, object> Outputs { get; private set; }

        public static Workflow Run(Activity activity, params object[] extensions)
        {
            Workflow run = new Workflow();
            WorkflowInvoker invoker = new WorkflowInvoker(activity);
            invoker.Extensions.Add(run);
            foreach (object extension in extensions)
                invoker.Extensions.Add(extension);
            run.Outputs = invoker.Invoke(new Dictionary<string, object>(), TimeSpan.FromMinutes(2));
            return run;
        }

        public object this[string output]
        {
            get { return Outputs[output]; }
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
                tracked.AddRange(custom.Data);
        }
    }
}
