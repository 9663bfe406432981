using System;

namespace RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Classes
{
    /// <summary>
    /// The filters of one SMB Mirror, set in SMBMirrorFiltersDialog. Patterns are wildcard lists
    /// separated by ';', ',' or '|'; attributes are FileAttributes names separated by commas.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class SMBMirrorFilters
    {
        public string FilePattern { get; set; }
        public string ExcludeFilePattern { get; set; }
        public string IncludeAttributes { get; set; }
        public string ExcludeAttributes { get; set; }
        public int? OlderThanDays { get; set; }
        public int? NewerThanDays { get; set; }
        public double? LargerThanMB { get; set; }
        public double? SmallerThanMB { get; set; }
    }

    /// <summary>One relative file path as found on the source and target sides.</summary>
    public class FileComparisonResult
    {
        public string FilePath { get; set; }
        public bool ExistsInSource { get; set; }
        public bool ExistsInTarget { get; set; }
        public long SourceSize { get; set; }
        public long TargetSize { get; set; }
        public DateTime SourceModified { get; set; }
        public DateTime TargetModified { get; set; }
        public bool NeedsSync { get; set; }
        public string Action { get; set; }
    }
}
