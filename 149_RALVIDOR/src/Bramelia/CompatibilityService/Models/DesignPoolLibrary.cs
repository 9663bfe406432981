/*
 * Serializable record of a library's name, version and file path; KnownType lists Assembly for
 * data-contract serializers.
 */
using System.Reflection;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.CompatibilityService.Models
{
    [System.Serializable]
    [KnownType(typeof(Assembly))]
    public class DesignPoolLibrary
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public string Filepath { get; set; }
    }

}
