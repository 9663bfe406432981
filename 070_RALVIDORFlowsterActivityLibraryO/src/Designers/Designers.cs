using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Orchestrator.MicrosoftSystemCenter.Designers
{
    /// <summary>
    /// The designers the activities name with [Designer(typeof(...))], in their plainest form.
    /// </summary>
    public class GetRunbookDesigner : ActivityDesigner { }

    public class GetRunbookInstancesDesigner : ActivityDesigner { }

    public class ListEventsDesigner : ActivityDesigner { }

    public class ListJobsDesigner : ActivityDesigner { }

    public class ListRunbookServersDesigner : ActivityDesigner { }

    public class StartRunbookDesigner : ActivityDesigner { }

    public class ListRunbooksDesigner : ActivityDesigner { }

    public class GetRunbookParametersDesigner : ActivityDesigner { }

    public class GetRunbookInstanceParametersDesigner : ActivityDesigner { }

    public class StopJobDesigner : ActivityDesigner { }
}
