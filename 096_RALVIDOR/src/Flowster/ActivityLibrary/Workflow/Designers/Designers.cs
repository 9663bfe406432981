using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers
{
    // The plainest form of the designers the activities name in [Designer(typeof(...))].
    public class ApprovalDesigner : ActivityDesigner { }
    public class ConditionalForEachDesigner : ActivityDesigner { }
    public class ConditionalForEachV421Designer : ActivityDesigner { }
    public class ConvertDateTimeToFileTimeDesigner : ActivityDesigner { }
    public class CustomForEachDesigner : ActivityDesigner { }
    public class CustomForEachTryDesigner : ActivityDesigner { }
    public class CustomWhileDesigner : ActivityDesigner { }
    public class DelayByDateDesigner : ActivityDesigner { }
    public class AssignDesigner : ActivityDesigner { }
    public class ConvertFileTimeToDateTimeDesigner : ActivityDesigner { }
    public class CustomAssignDesigner : ActivityDesigner { }
    public class StartFlowsterWorkflowDesigner : ActivityDesigner { }
    public class ConnectToFlowsterDesigner : ActivityDesigner { }
    public class DisconnectFromFlowsterDesigner : ActivityDesigner { }
    public class EditWorkflowStatusDesigner : ActivityDesigner { }
    public class GetFileRepositoryContentDesigner : ActivityDesigner { }
    public class GetWorkflowExecutionStatusDesigner : ActivityDesigner { }
    public class GetWorkflowParametersDesigner : ActivityDesigner { }
    public class GetWorkflowTrackDataDesigner : ActivityDesigner { }
    public class IfDesigner : ActivityDesigner { }
    public class JoinListToStringDesigner : ActivityDesigner { }
    public class LogTrackDataDesigner : ActivityDesigner { }
    public class PersistWorkflowStateDesigner : ActivityDesigner { }
    public class PersistWorkflowUntilEventDesigner : ActivityDesigner { }
    public class SelectiveExecutionDesigner : ActivityDesigner { }
    public class StartSnippetWorkflowDesigner : ActivityDesigner { }
    public class WaitForMoreInputDesigner : ActivityDesigner { }
    public class WorkflowStepDesigner : ActivityDesigner { }
    public class WriteDesigner : ActivityDesigner { }
}
