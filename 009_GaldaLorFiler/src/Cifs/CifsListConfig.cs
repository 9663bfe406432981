/*
 * Parameterless request for cifs-list-config; its reply type is CifsListConfigResult.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cifs {
    [XmlRoot("cifs-list-config")]
    public class CifsListConfig : NaApi<CifsListConfigResult> {
    }
}
