/*
 * Workflow designer node kinds from 0 to 8; Sequence and its If and While forms take 1 to 3.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner
{
    public enum FlowType
    {
        Activity = 0,
        Sequence = 1,
        SequenceIf = 2,
        SequenceWhile = 3,
        FlowStartNode = 4,
        Flowchart = 5,
        FlowStep = 6,
        FlowDecision = 7,
        FlowSwitch = 8
    }
}
