using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers
{
    // The designers the activities name with [Designer(typeof(...))], in their plainest form.
    public class AddSCCM : ActivityDesigner { }

    public class DeleteSCCM : ActivityDesigner { }
}

namespace RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers
{
    // Designers of another library that the SCCM activities name; that library isn't in the
    // repository, so they stand here in their plainest form.
    public class InfoDesigner : ActivityDesigner { }

    public class ConnectDesigner : ActivityDesigner { }

    public class DisconnectDesigner : ActivityDesigner { }
}
