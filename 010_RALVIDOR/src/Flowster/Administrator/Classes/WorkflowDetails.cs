using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// A checked-out workflow as the Administrator hands it to the designer it starts, over the
    /// checkout pipe (binary-serialized), and as that designer sends it back on check-in: its
    /// source and screenshot, and the lists the designer offers while editing it.
    /// </summary>
    [Serializable]
    public class WorkflowDetails
    {
        public int ID { get; set; }
        public string Filename { get; set; }
        public string Source { get; set; }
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
