namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Sets the operational state of an iSCSI interface to
    /// enabled.
    /// </summary>
    [XmlRoot("iscsi-interface-enable")]
    public partial class IscsiInterfaceEnable : NaApi<IscsiInterfaceEnableResult> {
        private string InterfaceNameField;
        
        /// <summary>
        /// Name of the interface to enable.
        /// </summary>
        [XmlElement("interface-name")]
        public string InterfaceName {
            // Changes only the operational state. While an interface is disabled it ignores its
            // own TPG association and follows the default TPG.
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
    }
    
    [XmlRoot("results")]
    public class IscsiInterfaceEnableResult : ApiResult {}
}
