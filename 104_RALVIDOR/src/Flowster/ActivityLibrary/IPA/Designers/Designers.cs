// The activity designers the [Designer(typeof(...))] attributes name: WPF views, in their plainest form.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.IPA.Designers
{
    public class AddIPAObject : ActivityDesigner { }

    public class ConnectToIPA : ActivityDesigner { }

    public class DisconnectFromIPA : ActivityDesigner { }
}
