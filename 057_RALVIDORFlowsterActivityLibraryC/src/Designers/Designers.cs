using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoIronPort.Designers
{
    /// <summary>
    /// The designer the activity names with [Designer(typeof(...))], in its plainest form.
    /// </summary>
    public class RunBatchCommand : ActivityDesigner { }
}
