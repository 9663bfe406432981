/*
 * Pairs a word with a type string and has no logic of its own.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Languages
{
    public class FlowsterLanguage
    {
        public string Word { get; set; }
        public string Type { get; set; }
    }
}
