/*
 * Request for volume-autobalance-get that names a volume and a storage service. It also carries a
 * desired-attributes template of the same VolumeAutobalanceInfo type that the result returns under
 * attributes.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRoot("volume-autobalance-get")]
    public class VolumeAutobalanceGet : NaApi<VolumeAutobalanceGetResult>
    {
        [XmlElement("desired-attributes")]
        public VolumeAutobalanceInfo DesiredAttributes { get; set; }

        [XmlElement("storage-service")]
        public String StorageService { get; set; }

        [XmlElement("volume-name")]
        public String VolumeName { get; set; }

    }

    [XmlRoot("results")]
    public class VolumeAutobalanceGetResult : ApiResult
    {
        /// <summary>
        /// Null when the response carries no attributes element.
        /// </summary>
        [XmlElement("attributes")]
        public VolumeAutobalanceInfo Attributes { get; set; }

    }

}
