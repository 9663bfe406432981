// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Solrovio.Designers
{
    public class ConnectDesigner : ActivityDesigner
    {
    }

    public class DisconnectDesigner : ActivityDesigner
    {
    }

    public class InfoDesigner : ActivityDesigner
    {
    }

    public class DeleteSolrovio : ActivityDesigner
    {
    }

    public class AddSolrovio : ActivityDesigner
    {
    }
}
