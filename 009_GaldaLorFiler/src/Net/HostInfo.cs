/*
 * Maps the host-info XML element for XmlSerializer. It holds a nested address-hints object, a host
 * name, and a service port whose presence is tracked separately.
 */
namespace GaldaLor.Filer.Net
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Stores host name and service number (type vdm_host_info)
    ///<para>Element List: </para><list type="bullet">
    /// <item>NetAddressInfo hints</item>
    /// <item>string host_name</item>
    /// <item>long service_port</item>
    /// </list>
    /// </summary>
    
    [XmlRoot("host-info")]
    public partial class HostInfo: NaSerializable
    {
        private NetAddressInfo HintsField;
        private string HostNameField;
        private long? ServicePortField;
        /// <summary>
        /// XmlSerializer reads this public flag to decide whether service-port is written, and sets
        /// it when the element is read. XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ServicePortSpecified;
        [XmlElement("hints")]
        public NetAddressInfo Hints
        {
            get { return HintsField; }
            set { HintsField = value; }
        }
        [XmlElement("host-name")]
        public string HostName
        {
            get { return HostNameField; }
            set { HostNameField = value; }
        }
        [XmlElement("service-port")]
        public long? ServicePort
        {
            get { return ServicePortField; }
            set
            {
                ServicePortField = value;
                // Any assignment sets the flag, null included, and nothing here clears it again.
                ServicePortSpecified = true;
            }
        }
    }
}
