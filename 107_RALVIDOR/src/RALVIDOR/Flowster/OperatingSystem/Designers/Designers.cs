// The activity designers the [Designer(typeof(...))] attributes name: WPF views, in their plainest form.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers
{
    public class CheckForUpdatesDesigner : ActivityDesigner { }

    public class EditWindowsServiceDesigner : ActivityDesigner { }

    public class GetMACAddressDesigner : ActivityDesigner { }

    public class InstallMissingUpdatesDesigner : ActivityDesigner { }

    public class ListWindowsServicesDesigner : ActivityDesigner { }

    public class WMIqueryDesigner : ActivityDesigner { }

    public class endProcessDesigner : ActivityDesigner { }

    public class runCodeDesigner : ActivityDesigner { }

    public class runProgramDesigner : ActivityDesigner { }

    public class serverBootOperationsDesigner : ActivityDesigner { }

    public class windowsServiceTasksDesigner : ActivityDesigner { }
}
