// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): the hosting surface that
// extensions see (the instance proxy they resume bookmarks through) and the host's extension list.
using System.Collections.Generic;
using System.Linq;

namespace System.Activities.Hosting
{
    public interface IWorkflowInstanceExtension
    {
        IEnumerable<object> GetAdditionalExtensions();

        void SetInstance(WorkflowInstanceProxy instance);
    }

    public sealed class WorkflowInstanceProxy
    {
        private readonly ActivityExecutor executor;

        internal WorkflowInstanceProxy(ActivityExecutor executor)
        {
            this.executor = executor;
        }

        public Guid Id
        {
            get { return executor.InstanceId; }
        }

        public Activity WorkflowDefinition
        {
            get { return executor.Root; }
        }

        public IAsyncResult BeginResumeBookmark(Bookmark bookmark, object value, AsyncCallback callback, object state)
        {
            return executor.BeginResumeBookmark(bookmark, value, callback, state);
        }

        public IAsyncResult BeginResumeBookmark(Bookmark bookmark, object value, TimeSpan timeout, AsyncCallback callback, object state)
        {
            return executor.BeginResumeBookmark(bookmark, value, callback, state);
        }

        public BookmarkResumptionResult EndResumeBookmark(IAsyncResult result)
        {
            ActivityExecutor.ResumeAsyncResult resume = result as ActivityExecutor.ResumeAsyncResult;
            if (resume == null)
            {
                throw new ArgumentException("The IAsyncResult was not returned by BeginResumeBookmark.", "result");
            }
            resume.AsyncWaitHandle.WaitOne();
            return resume.Result;
        }
    }

    public class WorkflowInstanceExtensionManager
    {
        private readonly List<object> singletons = new List<object>();
        private readonly List<Func<object>> providers = new List<Func<object>>();

        public WorkflowInstanceExtensionManager()
        {
        }

        public virtual void Add(object singletonExtension)
        {
            if (singletonExtension == null)
            {
                throw new ArgumentNullException("singletonExtension");
            }
            singletons.Add(singletonExtension);
        }

        public virtual void Add<T>(Func<T> extensionCreationFunction) where T : class
        {
            if (extensionCreationFunction == null)
            {
                throw new ArgumentNullException("extensionCreationFunction");
            }
            providers.Add(() => extensionCreationFunction());
        }

        // The extensions of one workflow instance: the singletons, then one new object per provider.
        internal IEnumerable<object> CreateExtensions()
        {
            return singletons.Concat(providers.Select(x => x())).Where(x => x != null).ToList();
        }
    }
}
