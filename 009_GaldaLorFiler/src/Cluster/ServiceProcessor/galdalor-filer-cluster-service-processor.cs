namespace GaldaLor.Filer.Cluster.ServiceProcessor {
  using global::System.Xml.Serialization;
  using GaldaLor;

  /// <summary>
  /// Removes an IP address from the list of admin-defined allowed addresses.
  ///
  /// <br><br>
  /// Input Parameters:
  /// <br><i>allowed-addresses</i> - IP address and mask to be removed from the
  /// allowed address list.
  /// <br><br>
  /// Output Elements:
  /// <br>Returns an element reporting success or failure of the call. If an error
  /// occurs, an Error object will be returned.
  /// </summary>
  [XmlRoot("service-processor-ssh-remove-allowed-addresses")]
  public partial class ServiceProcessorSshRemoveAllowedAddresses : NaApi<ServiceProcessorSshRemoveAllowedAddressesResult> {
    private string[] AllowedAddressesField;
    /// <summary>
    /// Each entry becomes its own ip-and-mask element inside allowed-addresses. One string carries
    /// both the address and its mask.
    /// </summary>
    [XmlArrayItem("ip-and-mask"), XmlArray("allowed-addresses")]
    public string[] AllowedAddresses {
      get { return this.AllowedAddressesField; }
      set { this.AllowedAddressesField = value; }
    }
  }

  /// <summary>
  /// Declares no elements of its own, so success or failure can only be read from members inherited
  /// from ApiResult.
  /// </summary>
  [XmlRoot("results")]
  public class ServiceProcessorSshRemoveAllowedAddressesResult : ApiResult {
  }

  /// <summary>
  /// Return the service processor image information for a specific node.
  /// If no node name is given, service processor image of cluster master node will be returned.
  /// The node is identified using the "node" argument.
  /// Note: HTTP protocol is not currently supported for this function.
  /// </summary>
  [XmlRoot("service-processor-image-get")]
  public partial class ServiceProcessorImageGet : NaApi<ServiceProcessorImageGetResult> {
    private ServiceProcessorImage DesiredAttributesField;
    private string FirmwareImageField;
    private string NodeField;
    /// <summary>
    /// Uses the same ServiceProcessorImage type as Attributes in the result, so the fields asked
    /// for map directly onto the fields returned.
    /// </summary>
    [XmlElement("desired-attributes")]
    public ServiceProcessorImage DesiredAttributes {
      get { return this.DesiredAttributesField; }
      set { this.DesiredAttributesField = value; }
    }

    [XmlElement("firmware-image")]
    public string FirmwareImage {
      get { return this.FirmwareImageField; }
      set { this.FirmwareImageField = value; }
    }

    /// <summary>
    /// When left null, the image of the cluster master node is returned instead of a named node's.
    /// </summary>
    [XmlElement("node")]
    public string Node {
      get { return this.NodeField; }
      set { this.NodeField = value; }
    }
  }

  [XmlRoot("results")]
  public partial class ServiceProcessorImageGetResult : ApiResult {
    private ServiceProcessorImage AttributesField;
    [XmlElement("attributes")]
    public ServiceProcessorImage Attributes {
      get { return this.AttributesField; }
      set { this.AttributesField = value; }
    }
  }

  /// <summary>
  /// This element contains information about the service-processor API service.
  ///
  /// Attributes:
  /// <ul>
  /// <li>Is-enabled
  /// (optional) - Whether the service is enabled or not.</li>
  /// <li>Port
  /// (optional) - Port number for the service.</li>
  /// </ul>
  /// </summary>
  [XmlRoot("service-processor-api-service")]
  public partial class ServiceProcessorApiService : NaSerializable {
    private bool? IsEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
    private int? PortField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortSpecified;
    [XmlElement("is-enabled")]
    public bool? IsEnabled {
      get { return this.IsEnabledField; }
      // Both IsEnabled and Port set their Specified flag on every assignment, including null.
      set { this.IsEnabledField = value; this.IsEnabledSpecified = true; }
    }

    [XmlElement("port")]
    public int? Port {
      get { return this.PortField; }
      set { this.PortField = value; this.PortSpecified = true; }
    }
  }
}
