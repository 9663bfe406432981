/*
 * Links a parameter within a timestamp to its dependencies, which are held as a single string.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ParameterDependencyVM
    {
        public int TimestampId { get; set; }
        public int ParameterId { get; set; }
        public string Dependencies { get; set; }
    }
}
