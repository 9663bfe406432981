namespace GaldaLor.Filer.Iscsi
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Get interface information.
    ///</summary>
    
    [XmlRoot("iscsi-interface-list-info")]
    public partial class IscsiInterfaceListInfo: NaApi<IscsiInterfaceListInfoResult>
    {
        private string InterfaceNameField;
        /// <summary>
        ///Name of the network interface to retrieve for. Leave blank to retrieve for all network interfaces.
        ///
        ///NOTE: If ACLs are enabled on the filer, the invoking user must have ddi rights to the specified interface.
        /// 
        ///</summary>
        
        [XmlElement("interface-name")]
        public string InterfaceName
        {
            // Null omits the interface-name element entirely. No check is made here on an empty or
            // unknown name.
            get { return InterfaceNameField; }
            set { InterfaceNameField = value; }
        }
    }
}
