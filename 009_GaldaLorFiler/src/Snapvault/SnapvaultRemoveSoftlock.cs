/*
 * Request serialized as snapvault-remove-softlock, carrying softlock-name, volume and snapshot
 * strings, each omitted when null; its reply type is SnapvaultRemoveSoftlockResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="snapvault-remove-softlock")]
    [Serializable()]
    public class SnapvaultRemoveSoftlock : GaldaLor.NaApi<GaldaLor.Filer.Snapvault.SnapvaultRemoveSoftlockResult>
    {
        [XmlElement("snapshot")]
        public string Snapshot { get; set; }

        [XmlElement("softlock-name")]
        public string SoftlockName { get; set; }

        [XmlElement("volume")]
        public string Volume { get; set; }
    }
}
