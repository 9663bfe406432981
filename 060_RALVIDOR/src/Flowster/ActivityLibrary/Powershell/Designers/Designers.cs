// The activity designers the [Designer(typeof(...))] attributes name: WPF views, in their plainest form.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Designers
{
    public class PSscriptDesigner : ActivityDesigner { }

    public class PSscriptExternalDesigner : ActivityDesigner { }

    public class PowershellDSCDesigner : ActivityDesigner { }
}
