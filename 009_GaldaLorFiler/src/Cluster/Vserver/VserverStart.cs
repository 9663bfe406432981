/*
 * Defines the vserver-start request and its empty result. The only optional value is a nullable
 * Force flag, which is written only after it has been assigned.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Vserver
{
    [XmlRoot("vserver-start")]
    public class VserverStart : NaApi<VserverStartResult> {
        [XmlElement("force")]
        public bool? Force {
            get { return force; }
            // Setting Force to false still sets ForceSpecified, so an explicit false is sent
            // rather than omitted.
            set { force = value; ForceSpecified = true; }
        }
        private bool? force;
        public bool ForceSpecified { get; set; }

        [XmlElement("vserver-name")]
        public string VserverName { get; set; }
    }

    [XmlRoot("results")]
    public class VserverStartResult : ApiResult {
    }
}
