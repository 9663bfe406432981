using System.Diagnostics;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// Trace output of the Administrator (IIS set-up, service calls, settings), written through the
    /// "Administrator" trace source; the configuration file picks its listeners and level.
    /// </summary>
    internal static class Logger
    {
        private static readonly TraceSource Source = new TraceSource("Administrator", SourceLevels.Information);

        public static void TraceEvent(TraceEventType eventType, int id, string message)
        {
            Source.TraceEvent(eventType, id, message);
        }
    }
}
