namespace GaldaLor.Filer.Nfs {
    using System = global::System;
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>Fence off an export</summary>
[XmlRoot("nfs-exportfs-fence-enable")]
public class NfsExportfsFenceEnable: NaApi<NfsExportfsFenceEnableResult> {
    /// <summary>
    /// These backing fields let the setters raise the Specified flags that XmlSerializer checks
    /// before writing each element.
    /// </summary>
    private System.Nullable<bool> _allPathnames;
    private System.Nullable<bool> _persistent;

    /// <summary>
    /// Fence all pathnames from all hosts. This flag should be added to the
    /// input horizontally, with null list of fenced-hosts and fenced-paths. It
    /// implies that <literal>fenced-hosts</literal> and <literal>fenced-paths</literal> fields are None.
    /// </summary>
  [XmlElement("all-pathnames")]
    public System.Nullable<bool> AllPathnames {
        get { return _allPathnames; }
        // When this is true, leave FencedHosts and FencedPaths null. Otherwise both lists must be
        // filled.
        set { _allPathnames = value; AllPathnamesSpecified = true; }
    }
  /// <summary>
  /// The flag is read by name by XmlSerializer but is never written as an element.
  /// </summary>
  [XmlIgnore]
    public bool AllPathnamesSpecified { get; set; }

    /// <summary>
    /// List of hosts(IP addresses, IP subnets or host names) that are to be
    /// blocked from the filer. This list can not be null unless 'all-pathnames'
    /// element is set to 'true'.
    /// </summary>
  [XmlArray("fenced-hosts")]
  [XmlArrayItem("exports-hostname-info")]
    public ExportsHostnameInfo[] FencedHosts { get; set; }

    /// <summary>
    /// List of export pathnames(directory names on the filer) that are to be
    /// blocked from accepting filer requests. This list can not be null unless
    /// 'all-pathnames' element is set to 'true'.
    /// </summary>
  [XmlArray("fenced-paths")]
  [XmlArrayItem("pathname-info")]
    public GaldaLor.Filer.Snaplock.PathnameInfo[] FencedPaths { get; set; }

    /// <summary>
    /// Specify whether to have this fence request to persist across system
    /// reboots. If not specified, the default value is 'false'.
    /// </summary>
  [XmlElement("persistent")]
    public System.Nullable<bool> Persistent {
        get { return _persistent; }
        // Leaving Persistent unassigned omits the element, so the default of false applies and the
        // fence does not survive a reboot.
        set { _persistent = value; PersistentSpecified = true; }
    }
  [XmlIgnore]
    public bool PersistentSpecified { get; set; }
}

/// <summary>
/// Result returned by ONTAPI API call nfs-exportfs-fence-enable.
/// </summary>
[XmlRoot("results")]
public class NfsExportfsFenceEnableResult: ApiResult {
} }
