using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Destroys the specified subnet. You cannot destroy a subnet that has IP
  /// address range objects added to it.
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetSubnetDestroyResult" />
  ///
  ///<summary>
  [XmlRoot("net-subnet-destroy")]
  public partial class NetSubnetDestroy: NaApi<NetSubnetDestroyResult> {
    private bool? ForceUpdateLifAssociationsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceUpdateLifAssociationsSpecified;
    private string IpspaceField;
    private string SubnetNameField;
    /// <summary>
    ///  <p>
    /// The argument to this flag, when true, will cause the net subnet destroy operation
    /// to update LIF-subnet associations.
    ///  </p>
    /// 
    ///  <p>
    /// To make association updates successful, please pass this argument to the API.
    /// If it is not passed and there exist LIF-subnet associations, the API will fail
    /// with a relevant error message.
    ///  </p>
    /// </summary>
    [XmlElement("force-update-lif-associations")]
    public bool? ForceUpdateLifAssociations {
      // If this is not sent while LIFs are still associated with the subnet, the destroy fails.
      // Passing true updates those associations instead.
      get {
        return ForceUpdateLifAssociationsField;
      }
      set {
        ForceUpdateLifAssociationsField = value;
        // Follows the XmlSerializer XxxSpecified pattern. Any assignment, including null, marks
        // the element as present, and nothing here resets that.
        ForceUpdateLifAssociationsSpecified = true;
      }
    }
    /// <summary>
    ///  <p>
    /// IPspace of interest. IPspace names can be obtained by invoking the
    /// "net-ipspaces-get-iter" API.
    /// </p>
    /// </summary>
    [XmlElement("ipspace")]
    public string Ipspace {
      get {
        return IpspaceField;
      }
      set {
        IpspaceField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Subnet name to be deleted.
    /// </p>
    /// </summary>
    [XmlElement("subnet-name")]
    public string SubnetName {
      get {
        // The subnet must have no IP address range objects added to it, or the destroy is refused.
        return SubnetNameField;
      }
      set {
        SubnetNameField = value;
      }
    }
  }
}
