/*
 * Carries one pending resume request: the instance GUID string, the serialized start parameters,
 * the blocking bookmark name, and the resume value as bytes with its type name. The empty
 * constructor allows setting properties one by one; the other sets all five.
 */
namespace RALVIDOR.Flowster.ExecutionAgent.ViewModels
{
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
        public PendingResumeWorkflowVM(string wfGuid, byte[] workflwoStartParameters, string blockingBookmarkName, byte[] resumeValue, string resumeValueType)
        {
            WfGuid = wfGuid;
            WorkflwoStartParameters = workflwoStartParameters;
            BlockingBookmarkName = blockingBookmarkName;
            ResumeValue = resumeValue;
            ResumeValueType = resumeValueType;
        }
    }
}
