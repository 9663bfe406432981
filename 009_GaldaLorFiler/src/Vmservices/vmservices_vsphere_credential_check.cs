using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vmservices {
  /// <summary>
  /// Tests the existing vCenter user authentication for vMware vCenter Web Services.
  /// </summary>
  [XmlRoot("vmservices-vsphere-credential-check")]
  public class VmservicesVsphereCredentialCheck : NaApi<VmservicesVsphereCredentialCheckResult> {
  }
  /// <summary>
  /// Tests the existing vCenter user authentication for vMware vCenter Web Services.
  /// </summary>
  [XmlRoot("results")]
  public class VmservicesVsphereCredentialCheckResult : ApiResult {
  }
}
