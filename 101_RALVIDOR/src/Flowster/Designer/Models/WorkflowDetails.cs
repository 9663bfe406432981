using System.Collections.Generic;

namespace RALVIDOR.Flowster.Designer.Models
{
    /// <summary>
    /// A checked-out workflow as the designer opens it: the timestamp's id, file name and decrypted
    /// source, its place in the tree (category, display name, version), the run settings it takes
    /// from the server (Windows runtime groups, central storage path, language, roles, parameter
    /// groups), and what check-in sends back (cleaned source, screenshot).
    /// </summary>
    public class WorkflowDetails
    {
        public int ID { get; set; }
        public string Filename { get; set; }
        public string Source { get; set; }
        public string CleanedSource { get; set; }
        public string Version { get; set; }
        public string CategoryName { get; set; }
        public string DisplayName { get; set; }
        public string TimeStamp { get; set; }
        public List<int> WindowsExecutionGroups { get; set; }
        public string LanguageType { get; set; }
        public bool IsTestModeEnabled { get; set; }
        public string CentralStoragePath { get; set; }
        public string ExecutionGUID { get; set; }
        public List<string> Roles { get; set; }
        public List<string> ParameterGroups { get; set; }
        public byte[] WfScreenshot { get; set; }
    }
}
