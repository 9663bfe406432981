/*
 * Command-line argument kinds, numbered 0 to 6 in the order they are declared.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    public enum CommandLineArgument
    {
        CheckoutMode = 0,
        WorkflowTimestampID = 1,
        CheckOut = 2,
        CheckoutReadOnly = 3,
        IsNewWorkflow = 4,
        Guid = 5,
        CheckoutID = 6
    }
}
