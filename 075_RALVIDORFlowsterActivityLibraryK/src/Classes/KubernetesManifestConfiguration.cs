namespace RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Classes
{
    /// <summary>ApplyManifest's configuration: the manifest's YAML and whether kubectl only renders it (client dry run).</summary>
    public class KubernetesManifestConfiguration
    {
        public string ManifestYaml { get; set; }
        public bool DryRun { get; set; }
    }
}
