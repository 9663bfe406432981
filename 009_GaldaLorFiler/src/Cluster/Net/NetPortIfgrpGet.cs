namespace GaldaLor.Filer.Cluster.Net
{
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Returns information about a single interface group (ifgrp) identified
    /// by interface group name and node name.
    /// </summary>
    [XmlRootAttribute("net-port-ifgrp-get")]
    public partial class NetPortIfgrpGet : NaApi<GaldaLor.Filer.Cluster.Net.NetPortIfgrpGetResult>
    {
        private GaldaLor.Filer.Cluster.Net.NetIfgrpInfo DesiredAttributesField;
        private global::System.String IfgrpNameField;
        private global::System.String NodeField;
        /// <summary>
        /// The attributes that are to appear in the
        /// response.
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Cluster.Net.NetIfgrpInfo DesiredAttributes
        {
            // DesiredAttributes is a NetIfgrpInfo template naming the fields the reply should fill
            // into Attributes.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        /// <summary>
        /// Name of the interface group.
        /// </summary>
        [XmlElement("ifgrp-name")]
        public System.String IfgrpName
        {
            // IfgrpName and Node together pick one group, so set both.
            get { return this.IfgrpNameField; }
            set { this.IfgrpNameField = value; }
        }

        /// <summary>
        /// Specifies the node information.
        /// </summary>
        [XmlElement("node")]
        public System.String Node
        {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }

        public NetPortIfgrpGet()
        {
        }
    }

    /// <summary>
    /// Results for "net-port-ifgrp-get".
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NetPortIfgrpGetResult : ApiResult
    {
        private GaldaLor.Filer.Cluster.Net.NetIfgrpInfo AttributesField;
        /// <summary>
        /// Attributes of an interface group.
        /// </summary>
        [XmlElement("attributes")]
        public GaldaLor.Filer.Cluster.Net.NetIfgrpInfo Attributes
        {
            // If the reply has no attributes element, XmlSerializer leaves this null.
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer.
        /// </summary>
        public NetPortIfgrpGetResult()
        {
        }
    }
}
