namespace GaldaLor.Filer.Net
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Create a vlan interface.
    ///<para>This API requires that the system already have VLANs enabled, and is subject
    ///to other restrictions such as available VLAN devices.</para>
    ///</summary>
    
    [XmlRoot("net-vlan-create")]
    public partial class NetVlanCreate: NaApi<NetVlanCreateResult>
    {
        private VlanInfo VlanInfoField;
        /// <summary>
        ///VLAN info structure which describes the interface and associated VLAN identifier.
        ///</summary>
        
        [XmlElement("vlan-info")]
        public VlanInfo VlanInfo
        {
            // All interface and VLAN identifier details travel inside this one vlan-info element.
            // The request carries nothing else.
            get { return VlanInfoField; }
            set { VlanInfoField = value; }
        }
    }
}
