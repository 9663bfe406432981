// The designers of this library's activities named by their [Designer] attributes whose XAML views
// are not in the repository (DeletePodDesigner has its own): each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Designers
{
    public class ApplyManifestDesigner : ActivityDesigner
    {
    }

    public class CreatePodDesigner : ActivityDesigner
    {
    }

    public class GetLogsDesigner : ActivityDesigner
    {
    }

    public class ListPodsDesigner : ActivityDesigner
    {
    }

    public class ScalePodsDesigner : ActivityDesigner
    {
    }

    public class StartPodDesigner : ActivityDesigner
    {
    }

    public class StopPodDesigner : ActivityDesigner
    {
    }
}
