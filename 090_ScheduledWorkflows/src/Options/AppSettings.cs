/*
 * Holds plain application settings: GUID, RestApi and a legacy-cleanup switch.
 */
namespace ScheduledWorkflows.Options
{
    public class AppSettings
    {
        public string GUID { get; set; }
        public string RestApi { get; set; }
        public bool CleanupLegacyWorkflows { get; set; }
    }
}
