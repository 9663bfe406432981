/*
 * Redirect targets numbered 1 to 5, which leaves 0 without a name.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Redirect
{
    public enum RedirectLocation
    {
        Dashboard = 1, 
        Inbox = 2,
        Workflow = 3,
        ScheduledWorkflows = 4,
        History = 5
    }
}
