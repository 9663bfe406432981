using System.Xml.Serialization;


namespace GaldaLor.Filer.Ic {
    /// <summary>
    /// Shows the IC (cluster) configuration.
    /// </summary>
    [XmlRoot("ic-config-show")]
    public partial class IcConfigShow : NaApi<IcConfigShowResult> {
    }
}
