/*
 * Holds one shared string constant, TrackingOutput, whose value is "Output".
 */
namespace RALVIDOR.Flowster.Common.Utils
{
    public static class Constants
    {
        public const string TrackingOutput = "Output";    
    }
}
