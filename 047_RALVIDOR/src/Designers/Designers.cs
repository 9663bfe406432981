// The designers of this library's activities, named by their [Designer] attributes (053 Ansible
// uses them too). Their XAML views are not in the repository: each is the plain activity designer
// (the WPF Designer shows the activity's properties in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.SSH.Designers
{
    public class LinuxInstallDesigner : ActivityDesigner
    {
    }

    public class LinuxInfoDesigner : ActivityDesigner
    {
    }

    public class RunBashScriptDesigner : ActivityDesigner
    {
    }

    public class ServerBootOperationsDesigner : ActivityDesigner
    {
    }

    public class ServerGroupAddDesigner : ActivityDesigner
    {
    }

    public class LinuxUnzipDesigner : ActivityDesigner
    {
    }

    public class LinuxDisconnectDesigner : ActivityDesigner
    {
    }
}
