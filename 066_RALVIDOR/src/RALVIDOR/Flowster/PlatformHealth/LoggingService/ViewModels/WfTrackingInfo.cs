using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels
{
    /// <summary>
    /// Tracking records and activity states the agent posts to api/Agent/UpdateTrackingItems.
    /// </summary>
    public class WfTrackingInfo
    {
        public int UserId { get; set; }
        public string Guid { get; set; }

        public List<KeyValuePair<string, DateTime>> Tracking { get; set; }
        public bool FromDesigner { get; set; }

        public List<(string, string, string)> ActivityStates { get; set; }
    }
}
