using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    /// <summary>
    /// <b>iscsi-interface-accesslist-remove</b> is an API to remove the specified initiator from
    /// the access-list of the specified interface.  When no interface is specified, the 
    /// initiator is removed from the access-list for all interfaces.
    /// </summary>
    [XmlRoot("iscsi-interface-accesslist-remove")]
    public partial class IscsiInterfaceAccesslistRemove : NaApi<IscsiInterfaceAccesslistRemoveResult>
    {
        private string InitiatorField;
        private string InterfaceNameField;
        /// <summary>
        /// The name of the initiator being removed. 
        /// </summary>
        [XmlElement("initiator")]
        public string Initiator
        {
            get { return InitiatorField; }
            set { InitiatorField = value; }
        }

        /// <summary>
        /// Network interface to remove the initiator from.
        /// </summary>
        [XmlElement("interface-name")]
        public string InterfaceName
        {
            // Leaving this null omits the element, and the API then removes the initiator from the
            // access lists of all interfaces, not just one.
            get { return InterfaceNameField; }
            set { InterfaceNameField = value; }
        }
    }
}
