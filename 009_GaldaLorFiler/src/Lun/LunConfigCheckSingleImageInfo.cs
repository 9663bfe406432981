/*
 * Request with no parameters, sent as a bare lun-config-check-single-image-info element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("lun-config-check-single-image-info")]
    public class LunConfigCheckSingleImageInfo : NaApi<LunConfigCheckSingleImageInfoResult>
    {
    }
}
