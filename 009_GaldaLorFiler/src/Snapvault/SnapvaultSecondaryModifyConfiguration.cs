/*
 * Request serialized as snapvault-secondary-modify-configuration that wraps one nested
 * SnapvaultConfigurationInfo under a configuration element; a null object is left out of the XML.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "snapvault-secondary-modify-configuration")]
    [Serializable]
    public class SnapvaultSecondaryModifyConfiguration : GaldaLor.NaApi<GaldaLor.Filer.Snapvault.SnapvaultSecondaryModifyConfigurationResult>
    {
        [XmlElement("configuration")]
        public GaldaLor.Filer.Snapvault.SnapvaultConfigurationInfo Configuration { get; set; }
    }
}
