using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers
{
    /// <summary>
    /// The designers the activities name with [Designer(typeof(...))], in their plainest form.
    /// </summary>
    public class GetPAMRolesDesigner : ActivityDesigner { }

    public class ConnectToPAMDesigner : ActivityDesigner { }

    public class GetPendingPAMRequestsDesigner : ActivityDesigner { }

    public class GetPAMRequestsDesigner : ActivityDesigner { }

    public class ApprovePAMRequestDesigner : ActivityDesigner { }

    public class ClosePAMRequestDesigner : ActivityDesigner { }

    public class GetPAMSessionInfoDesigner : ActivityDesigner { }

    public class CreatePAMRequestDesigner : ActivityDesigner { }
}
