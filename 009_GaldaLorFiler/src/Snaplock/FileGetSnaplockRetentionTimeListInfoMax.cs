namespace GaldaLor.Filer.Snaplock {
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>
/// Returns the max list entry count for the file's snaplock retention time
/// changes.This specifies the length of the list returned by ontapi query
/// 'file-get-snaplock-retention-time-list-info' on the file,
/// </summary>
[XmlRoot("file-get-snaplock-retention-time-list-info-max")]
public class FileGetSnaplockRetentionTimeListInfoMax: NaApi<FileGetSnaplockRetentionTimeListInfoMaxResult> {
}

/// <summary>
/// Result returned by ONTAPI API call file-get-snaplock-retention-time-list-info-max.
/// </summary>
[XmlRoot("results")]
public class FileGetSnaplockRetentionTimeListInfoMaxResult: ApiResult {
    /// <summary>Retention change entries count</summary>
  [XmlElement("max-list-entries")]
    public global::System.Nullable<decimal> MaxListEntries { get; set; }
} }
