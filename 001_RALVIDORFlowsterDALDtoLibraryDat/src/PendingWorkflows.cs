using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class PendingWorkflows
    {
        public int Id { get; set; }
        public string BlockingBookmarkName { get; set; }
        public bool? FromDesigner { get; set; }
        public DateTime? HandledAt { get; set; }
        public bool? Lock { get; set; }
        public bool? RequiresResume { get; set; }
        public byte[] ResumeValue { get; set; }
        public int? RuntimeBindingId { get; set; }
        public int? RuntimeGroupId { get; set; }
        public string Status { get; set; }
        public DateTime? SubmittedAt { get; set; }
        public string WfGuid { get; set; }
        public int? WfId { get; set; }
        public byte[] WorkflwoStartParameters { get; set; }
    }
}
