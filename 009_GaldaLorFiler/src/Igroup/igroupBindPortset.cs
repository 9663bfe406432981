/*
 * Sends the igroup-bind-portset request, which names an initiator group and a portset in two
 * string elements, and maps the reply to a results type with no members of its own. Both names are
 * written unchanged. Either one left null is omitted from the request rather than sent empty.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Igroup {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("igroup-bind-portset", Namespace="", IsNullable=false)]
    public partial class IgroupBindPortset : NaApi<IgroupBindPortsetResult> {
        private string InitiatorGroupNameField;
        private string PortsetNameField;
        [System.Xml.Serialization.XmlElement("initiator-group-name", typeof(string))]
        public string InitiatorGroupName
        {
            get { return InitiatorGroupNameField; }
            set { InitiatorGroupNameField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("portset-name", typeof(string))]
        public string PortsetName
        {
            get { return PortsetNameField; }
            set { PortsetNameField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class IgroupBindPortsetResult : ApiResult {
    }
}
