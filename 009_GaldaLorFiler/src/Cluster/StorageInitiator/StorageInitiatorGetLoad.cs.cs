/*
 * Defines a request for storage initiator load on one node and port, and the reply that carries
 * the load back as an array. Also defines an XML record for storage error details. The request's
 * generic base names its result type, binding it to the class its response is deserialized into.
 * All values are plain properties filled or read by XmlSerializer, and nothing here validates
 * them.
 */
namespace GaldaLor.Filer.Cluster.StorageInitiator
{
  using GaldaLor;
  using global::System.Xml.Serialization;
  
  
  /// <summary>
  /// Get storage initiator load for a given node and port.
  /// </summary>
  [XmlRoot("storage-initiator-get-load")]
  public partial class StorageInitiatorGetLoad : NaApi<StorageInitiatorGetLoadResult> {
    /// <summary>
    /// Node and Port have no Specified flags, so a null value leaves that element out of the
    /// request.
    /// </summary>
    private string NodeField;
    private string PortField;
    /// <summary>
    /// Name of the node on which a port is sought.
    /// </summary>
    [XmlElement("node")]
    public string Node {
      get {
        return this.NodeField;
      }
      set {
        this.NodeField = value;
      }
    }
    
    /// <summary>
    /// Port name.
    /// </summary>
    [XmlElement("port")]
    public string Port {
      get {
        return this.PortField;
      }
      set {
        this.PortField = value;
      }
    }
  }
  
  /// <summary>
  /// StorageInitiatorGetLoad result object.
  /// </summary>
  [XmlRoot("results")]
  public partial class StorageInitiatorGetLoadResult : ApiResult {
    /// <summary>
    /// LoadInfo maps to a load-info wrapper with one storage-initiator-load-info child per entry.
    /// An absent wrapper leaves the array null, so check for null before iterating.
    /// </summary>
    private StorageInitiatorLoadInfo[] LoadInfoField;
    /// <summary>
    /// An array of storage initiator load objects.
    /// </summary>
    [XmlArray("load-info")]
    [XmlArrayItem("storage-initiator-load-info")]
    public StorageInitiatorLoadInfo[] LoadInfo {
      get {
        return this.LoadInfoField;
      }
      set {
        this.LoadInfoField = value;
      }
    }
  }
  
  /// <summary>
  /// StorageInitiator error info
  /// </summary>
  [XmlRoot("storage-error-info")]
  public partial class StorageErrorInfo : NaSerializable {
    private string ArrayNameField;
    private string DiskNameField;
    private string DiskUidField;
    /// <summary>
    /// ErrorId and ErrorType are nullable but have no Specified companions, unlike the counters in
    /// the other records, so no flag gates whether they are written.
    /// </summary>
    private long? ErrorIdField;
    private string ErrorTextField;
    private int? ErrorTypeField;
    private string LunSerialNumberField;
    private string NodeField;
    /// <summary>
    /// These error properties carry no summaries, and the element names in the attributes are their
    /// only mapping to the XML.
    /// </summary>
    [XmlElement("array-name")]
    public string ArrayName {
      get {
        return this.ArrayNameField;
      }
      set {
        this.ArrayNameField = value;
      }
    }
    
    [XmlElement("disk-name")]
    public string DiskName {
      get {
        return this.DiskNameField;
      }
      set {
        this.DiskNameField = value;
      }
    }
    
    [XmlElement("disk-uid")]
    public string DiskUid {
      get {
        return this.DiskUidField;
      }
      set {
        this.DiskUidField = value;
      }
    }
    
    [XmlElement("error-id")]
    public long? ErrorId {
      get {
        return this.ErrorIdField;
      }
      set {
        this.ErrorIdField = value;
      }
    }
    
    [XmlElement("error-text")]
    public string ErrorText {
      get {
        return this.ErrorTextField;
      }
      set {
        this.ErrorTextField = value;
      }
    }
    
    [XmlElement("error-type")]
    public int? ErrorType {
      get {
        return this.ErrorTypeField;
      }
      set {
        this.ErrorTypeField = value;
      }
    }
    
    [XmlElement("lun-serial-number")]
    public string LunSerialNumber {
      get {
        return this.LunSerialNumberField;
      }
      set {
        this.LunSerialNumberField = value;
      }
    }
    
    [XmlElement("node")]
    public string Node {
      get {
        return this.NodeField;
      }
      set {
        this.NodeField = value;
      }
    }
  }
}
