/*
 * Request to create a CIFS BranchCache configuration, written as cifs-branchcache-create and typed
 * to CifsBranchcacheCreateResult. It carries a hash store path and size limit, an operating mode,
 * a server key, a list of versions, and whether to return the created record.
 */
namespace GaldaLor.Filer.Vserver.Cifs {
using global::System.Xml.Serialization;

/// <summary>
/// Create an CifsBranchcache.
///
/// </summary>
[XmlRoot("cifs-branchcache-create")]
public class CifsBranchcacheCreate : GaldaLor.NaApi<CifsBranchcacheCreateResult> {
    
    /// <summary>
    /// HashStoreMaxSize is a plain decimal with no Specified flag, so XmlSerializer always writes
    /// it. If it is left unset, it is sent as 0.
    /// </summary>
    [XmlElement("hash-store-max-size")]
    public decimal HashStoreMaxSize {
        get {
            return this.HashStoreMaxSizeField;
        }
        set {
            this.HashStoreMaxSizeField = value;
        }
    }
    private decimal HashStoreMaxSizeField;
    
    [XmlElement("hash-store-path")]
    public string HashStorePath {
        get {
            return this.HashStorePathField;
        }
        set {
            this.HashStorePathField = value;
        }
    }
    private string HashStorePathField;
    
    /// <summary>
    /// OperatingMode is a free string, so no value is checked against a fixed set here.
    /// </summary>
    [XmlElement("operating-mode")]
    public string OperatingMode {
        get {
            return this.OperatingModeField;
        }
        set {
            this.OperatingModeField = value;
        }
    }
    private string OperatingModeField;
    
    /// <summary>
    /// ReturnRecord is written only once it is assigned, because its setter raises
    /// ReturnRecordSpecified.
    /// </summary>
    [XmlElement("return-record")]
    public bool? ReturnRecord {
        get {
            return this.ReturnRecordField;
        }
        set {
            this.ReturnRecordField = value;
            this.ReturnRecordSpecified = true;
        }
    }
    private bool? ReturnRecordField;
    [XmlIgnore]
    public bool ReturnRecordSpecified;
    
    [XmlElement("server-key")]
    public string ServerKey {
        get {
            return this.ServerKeyField;
        }
        set {
            this.ServerKeyField = value;
        }
    }
    private string ServerKeyField;
    
    /// <summary>
    /// Each version is one cifs-bc-version-control item under versions. The strings are passed as
    /// given and not checked here.
    /// </summary>
    [XmlArray("versions")]
    [XmlArrayItem("cifs-bc-version-control")]
    public string[] Versions {
        get {
            return this.VersionsField;
        }
        set {
            this.VersionsField = value;
        }
    }
    private string[] VersionsField;
}
}
