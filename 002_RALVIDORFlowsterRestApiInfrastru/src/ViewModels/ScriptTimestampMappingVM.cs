/*
 * Pairs one script id with one timestamp id as a single mapping.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ScriptTimestampMappingVM
    {
        public int ScriptId { get; set; }

        public int TimestampId { get; set; }
    }
}
