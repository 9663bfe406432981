/*
 * Maps the ic-config-details XML element to an object for XmlSerializer. It holds three repeated
 * lists and one text value. Each property only reads and writes its backing field, so no value is
 * checked or changed on the way in or out.
 */
namespace GaldaLor.Filer.Ic
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///provide details interconnect configuration (type vdm_ic_config_details)
    ///<para>Element List: </para><list type="bullet">
    /// <item>IcRlibIfInfo[] ic_rlib_if</item>
    /// <item>IcSystemIdInfo[] ic_system_id</item>
    /// <item>string interconnect_type</item>
    /// <item>InterfaceConfigInfo[] interface_config</item>
    /// </list>
    /// </summary>
    
    [XmlRoot("ic-config-details")]
    public partial class IcConfigDetails: NaSerializable
    {
        private IcRlibIfInfo[] IcRlibIfField;
        private IcSystemIdInfo[] IcSystemIdField;
        private string InterconnectTypeField;
        private GaldaLor.Filer.Net.InterfaceConfigInfo[] InterfaceConfigField;
        /// <summary>
        /// Each array is read from a wrapper element named by XmlArray, whose children carry the
        /// XmlArrayItem name; for example, ic-rlib-if contains ic-rlib-if-info entries.
        /// </summary>
        [XmlArray("ic-rlib-if")]
        [XmlArrayItem("ic-rlib-if-info")]
        public IcRlibIfInfo[] IcRlibIf
        {
            get { return IcRlibIfField; }
            set { IcRlibIfField = value; }
        }
        [XmlArray("ic-system-id")]
        [XmlArrayItem("ic-system-id-info")]
        public IcSystemIdInfo[] IcSystemId
        {
            get { return IcSystemIdField; }
            set { IcSystemIdField = value; }
        }
        [XmlElement("interconnect-type")]
        public string InterconnectType
        {
            get { return InterconnectTypeField; }
            set { InterconnectTypeField = value; }
        }
        /// <summary>
        /// The item type comes from the Net namespace, so it is written out in full here.
        /// </summary>
        [XmlArray("interface-config")]
        [XmlArrayItem("interface-config-info")]
        public GaldaLor.Filer.Net.InterfaceConfigInfo[] InterfaceConfig
        {
            get { return InterfaceConfigField; }
            set { InterfaceConfigField = value; }
        }
    }
}
