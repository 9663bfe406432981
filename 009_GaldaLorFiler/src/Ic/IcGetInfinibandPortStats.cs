using System.Xml.Serialization;


namespace GaldaLor.Filer.Ic {
    /// <summary>
    /// Return the IB counters for both ports if there are IB adapter installed.
    /// </summary>
    [XmlRoot("ic-get-infiniband-port-stats")]
    public partial class IcGetInfinibandPortStats : NaApi<IcGetInfinibandPortStatsResult> {
    }
}
