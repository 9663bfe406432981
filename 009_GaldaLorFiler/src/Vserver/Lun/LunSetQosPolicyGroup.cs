/*
 * Request that assigns the QoS policy group named by QosPolicyGroup to the LUN at Path. Its reply
 * carries no fields of its own.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
    [XmlRoot("lun-set-qos-policy-group")]
    public class LunSetQosPolicyGroup : NaApi<LunSetQosPolicyGroupResult>
    {
        [XmlElement("path")]
        public string Path { get; set; }
        
        [XmlElement("qos-policy-group")]
        public string QosPolicyGroup { get; set; }
        
    }

    [XmlRoot("results")]
    public class LunSetQosPolicyGroupResult : ApiResult {}
}
