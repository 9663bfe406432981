/*
 * Workflow instance extension that keeps the proxy the runtime hands over and lets activities
 * resume bookmarks on that instance, with either a file path or any object as the resume value.
 */
using System;
using System.Activities;
using System.Activities.Hosting;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Classes
{
    public class BookmarksExtension : IWorkflowInstanceExtension
    {
        WorkflowInstanceProxy _proxy;

        public IEnumerable<object> GetAdditionalExtensions()
        {
            return null;
        }
        public void SetInstance(WorkflowInstanceProxy instance)
        {
            _proxy = instance;
        }

        public WorkflowInstanceProxy GetInstance()
        {
            return _proxy;
        }

        public void ResumeBookmark(Bookmark bookmark, string file)
        {
            // Resumption is only started: the empty callback and null state make the call return
            // at once, and the outcome is never collected here.
            _proxy.BeginResumeBookmark(bookmark, file, (AsyncCallback)((IAsyncResult asyncResult) => { }), null);

        }
        public void ResumeBookmark(Bookmark bookmark, object source)
        {
            _proxy.BeginResumeBookmark(bookmark, source, (AsyncCallback)((IAsyncResult asyncResult) => { }), null);

        }
    }
}
