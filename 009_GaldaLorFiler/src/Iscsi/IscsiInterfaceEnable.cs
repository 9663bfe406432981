/*
 * Mirrors the disable request: the same single <interface-name> element, here under an
 * <iscsi-interface-enable> root, paired through the generic base with the memberless
 * IscsiInterfaceEnableResult.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Iscsi {
    /// <summary>
    /// Enable iSCSI service on an interface.
    /// </summary>
    [XmlRoot("iscsi-interface-enable")]
    public partial class IscsiInterfaceEnable : NaApi<IscsiInterfaceEnableResult> {
        
        
        /// <summary>
        /// Unset, this stays null and the request carries no &lt;interface-name&gt; element.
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
