using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.Common.Communication
{
    /// <summary>
    /// A checked-out workflow as the Administrator hands it to the Designer over the checkout pipe
    /// (binary-serialized), and as the Designer sends it back when it is checked in: its source and
    /// the lists the Designer offers while editing it.
    /// </summary>
    [Serializable]
    public class WorkflowDetails
    {
        public int ID { get; set; }
        public string Filename { get; set; }
        public string Source { get; set; }
        public string CleanedSource { get; set; }
        public byte[] WfScreenshot { get; set; }
        public string Version { get; set; }
        public string CategoryName { get; set; }
        public string DisplayName { get; set; }
        public string TimeStamp { get; set; }
        public List<int> LinuxExecutionGroups { get; set; }
        public List<int> WindowsExecutionGroups { get; set; }
        public string LanguageType { get; set; }
        public List<string> ParameterGroups { get; set; }
        public bool IsTestModeEnabled { get; set; }
        public List<string> Roles { get; set; }
        public string CentralStoragePath { get; set; }
        public string ExecutionGUID { get; set; }
        public List<WfSnippet> WfSnippets { get; set; }
    }
}
