using System;
using System.Activities;
using System.Activities.Hosting;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace ActivityLibraries.Tests
{
    public sealed class Upper : CodeActivity<string>
    {
        public InArgument<string> Text { get; set; }
        protected override string Execute(CodeActivityContext context) { context.Track(new CustomTrackingRecord("*") { }); return Text.Get(context).ToUpper(); }
    }

    public sealed class Twice : NativeActivity
    {
        [RequiredArgument] public InArgument<int> N { get; set; }
        public OutArgument<int> Out { get; set; }
        public InOutArgument<int> Counter { get; set; }
        protected override void Execute(NativeActivityContext context) { Out.Set(context, N.Get(context) * 2); Counter.Set(context, Counter.Get(context) + 1); }
    }

    public class Ext : IWorkflowInstanceExtension
    {
        public WorkflowInstanceProxy Proxy;
        public IEnumerable<object> GetAdditionalExtensions() { return null; }
        public void SetInstance(WorkflowInstanceProxy instance) { Proxy = instance; }
    }

    public sealed class Waiter : NativeActivity
    {
        public OutArgument<string> Got { get; set; }
        protected override bool CanInduceIdle { get { return true; } }
        protected override void CacheMetadata(NativeActivityMetadata metadata) { metadata.AddDefaultExtensionProvider(() => new Ext()); base.CacheMetadata(metadata); }
        protected override void Execute(NativeActivityContext context)
        {
            var bm = context.CreateBookmark("wait", (c, b, v) => { Got.Set(c, (string)v); });
            var ext = context.GetExtension<Ext>();
            new Thread(() => { Thread.Sleep(100); ext.Proxy.BeginResumeBookmark(bm, "hello", null, null); }).Start();
        }
    }

    public sealed class Boom : NativeActivity
    {
        protected override void Execute(NativeActivityContext context) { throw new InvalidOperationException("boom"); }
    }

    class Rec : TrackingParticipant
    {
        public List<CustomTrackingRecord> Records = new List<CustomTrackingRecord>();
        protected override void Track(TrackingRecord record, TimeSpan timeout) { var c = record as CustomTrackingRecord; if (c != null) Records.Add(c); }
    }

    public class SmokeTests
    {
        [Fact]
        public void Runs()
        {
            Assert.Equal("ABC", WorkflowInvoker.Invoke(new Upper { Text = "abc" }));
            var outs = WorkflowInvoker.Invoke(new Twice(), new Dictionary<string, object> { { "N", 21 }, { "Counter", 5 } });
            Assert.Equal(42, outs["Out"]);
            Assert.Equal(6, outs["Counter"]);
            Assert.Throws<InvalidWorkflowException>(() => WorkflowInvoker.Invoke(new Twice()));
            Assert.Equal("hello", WorkflowInvoker.Invoke(new Waiter())["Got"]);
            var ex = Assert.Throws<InvalidOperationException>(() => WorkflowInvoker.Invoke(new Boom()));
            Assert.Equal("boom", ex.Message);
            var inv = new WorkflowInvoker(new Upper { Text = "x" }); var rec = new Rec(); inv.Extensions.Add(rec); inv.Invoke();
            Assert.Single(rec.Records);
        }
    }
}
