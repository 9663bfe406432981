// The editor of ApplyManifest's manifest configuration (an encrypted KubernetesManifestConfiguration
// JSON), named by its [Editor] attribute; its dialog is not in the repository: the plain dialog editor.
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.Kubernetes.ParameterEditors
{
    public class KubernetesManifestConfigurationEditor : DialogPropertyValueEditor
    {
    }
}
