using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vfiler {
  /// <summary>
  /// Creates a VFiler unit on systems running Data ONTAP operating in
  /// 7-Mode.
  /// </summary>
  [XmlRoot("vfiler-create")]
  public partial class VfilerCreate : NaApi<VfilerCreateResult> {
    private string[] IpAddressesField;
    private string IpspaceField;
    private string[] StorageUnitsField;
    private string VfilerField;
    /// <summary>
    /// List of IP addresses.
    /// </summary>
    [XmlArrayItem("ip-address", IsNullable=false)]
    [XmlArray("ip-addresses")]
    public string[] IpAddresses {
      // Each address becomes one ip-address child. A null array leaves out the ip-addresses
      // wrapper.
      get {
        return this.IpAddressesField;
      }
      set {
        this.IpAddressesField = value;
      }
    }
    /// <summary>
    /// IPSpace of the new vfiler unit.
    /// </summary>
    [XmlElement("ipspace")]
    public string Ipspace {
      get {
        return this.IpspaceField;
      }
      set {
        this.IpspaceField = value;
      }
    }
    /// <summary>
    /// List of resource names (flexvols or qtrees) to be used by the
    /// vfiler.
    /// </summary>
    [XmlArrayItem("storage-unit", IsNullable=false)]
    [XmlArray("storage-units")]
    public string[] StorageUnits {
      // Each flexvol or qtree name becomes one storage-unit child.
      get {
        return this.StorageUnitsField;
      }
      set {
        this.StorageUnitsField = value;
      }
    }
    /// <summary>
    /// Name of the VFiler unit.
    /// </summary>
    [XmlElement("vfiler")]
    public string Vfiler {
      // This is the name of the unit being created. The request applies only to 7-Mode systems.
      get {
        return this.VfilerField;
      }
      set {
        this.VfilerField = value;
      }
    }
  }
  /// <summary>
  /// Creates a VFiler unit on systems running Data ONTAP operating in
  /// 7-Mode.
  /// </summary>
  [XmlRoot("results")]
  public class VfilerCreateResult : ApiResult {
  }
}
