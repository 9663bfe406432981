namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels
{
    /// <summary>
    /// A workflow waiting to be resumed, as handed to the execution agent by
    /// api/Agent/GetPendingResumeWorkflowTask (the agent reads the same shape).
    /// </summary>
    public class PendingResumeWorkflowVM
    {
        public string WfGuid { get; set; }
        public byte[] WorkflwoStartParameters { get; set; }
        public string BlockingBookmarkName { get; set; }
        public byte[] ResumeValue { get; set; }
        public string ResumeValueType { get; set; }

        public PendingResumeWorkflowVM()
        {

        }
        public PendingResumeWorkflowVM(string wfGuid, byte[] workflwoStartParameters, string blockingBookmarkName, byte[] resumeValue, string resumeValueType = null)
        {
            WfGuid = wfGuid;
            WorkflwoStartParameters = workflwoStartParameters;
            BlockingBookmarkName = blockingBookmarkName;
            ResumeValue = resumeValue;
            ResumeValueType = resumeValueType;
        }
    }
}
