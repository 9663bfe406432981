// Stands in for VMware.Vim (PowerCLI's vSphere SDK assembly, not served here).
namespace VMware.Vim
{
    internal class Placeholder { }
}
