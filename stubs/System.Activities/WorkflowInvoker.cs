// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): WorkflowInvoker runs an
// activity tree to completion on the calling thread and returns the root's output arguments.
using System.Activities.Hosting;
using System.Collections.Generic;

namespace System.Activities
{
    public sealed class WorkflowInvoker
    {
        private readonly Activity workflow;

        public WorkflowInvoker(Activity workflow)
        {
            if (workflow == null)
            {
                throw new ArgumentNullException("workflow");
            }
            this.workflow = workflow;
            Extensions = new WorkflowInstanceExtensionManager();
        }

        public WorkflowInstanceExtensionManager Extensions { get; private set; }

        public static IDictionary<string, object> Invoke(Activity workflow)
        {
            return new WorkflowInvoker(workflow).Invoke();
        }

        public static IDictionary<string, object> Invoke(Activity workflow, TimeSpan timeout)
        {
            return new WorkflowInvoker(workflow).Invoke(timeout);
        }

        public static IDictionary<string, object> Invoke(Activity workflow, IDictionary<string, object> inputs)
        {
            return new WorkflowInvoker(workflow).Invoke(inputs);
        }

        public static IDictionary<string, object> Invoke(Activity workflow, IDictionary<string, object> inputs, TimeSpan timeout)
        {
            return new WorkflowInvoker(workflow).Invoke(inputs, timeout);
        }

        public static TResult Invoke<TResult>(Activity<TResult> workflow)
        {
            return Invoke(workflow, null, TimeSpan.MaxValue);
        }

        public static TResult Invoke<TResult>(Activity<TResult> workflow, IDictionary<string, object> inputs)
        {
            return Invoke(workflow, inputs, TimeSpan.MaxValue);
        }

        public static TResult Invoke<TResult>(Activity<TResult> workflow, IDictionary<string, object> inputs, TimeSpan timeout)
        {
            IDictionary<string, object> outputs = new WorkflowInvoker(workflow).Invoke(inputs, timeout);
            object result;
            return outputs.TryGetValue(Argument.ResultValue, out result) && result != null ? (TResult)result : default(TResult);
        }

        public IDictionary<string, object> Invoke()
        {
            return Invoke((IDictionary<string, object>)null, TimeSpan.MaxValue);
        }

        public IDictionary<string, object> Invoke(TimeSpan timeout)
        {
            return Invoke((IDictionary<string, object>)null, timeout);
        }

        public IDictionary<string, object> Invoke(IDictionary<string, object> inputs)
        {
            return Invoke(inputs, TimeSpan.MaxValue);
        }

        public IDictionary<string, object> Invoke(IDictionary<string, object> inputs, TimeSpan timeout)
        {
            return new ActivityExecutor(workflow).Invoke(inputs, timeout, Extensions);
        }
    }
}
