/*
 * Request serialized as <iscsi-interface-disable> carrying one interface name. Its base type's
 * generic argument names IscsiInterfaceDisableResult, which has no members, as the reply type.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Iscsi {
    /// <summary>
    /// Disable iSCSI service on an interface.
    /// </summary>
    [XmlRoot("iscsi-interface-disable")]
    public partial class IscsiInterfaceDisable : NaApi<IscsiInterfaceDisableResult> {
        
        
        /// <summary>
        /// A null name leaves &lt;interface-name&gt; out of the request, because plain XmlElement
        /// strings are skipped when null.
        /// </summary>
        private string InterfaceNameField;
        
        /// <remarks/>
        [XmlElement("interface-name")]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
    }
}
