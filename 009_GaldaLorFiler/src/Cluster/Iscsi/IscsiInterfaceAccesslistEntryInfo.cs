/*
 * Models an iscsi-interface-accesslist-entry-info element with three plain strings: initiator,
 * interface-name and vserver. None has a Specified flag, so each appears only when non-null.
 */
namespace GaldaLor.Filer.Cluster.Iscsi
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("iscsi-interface-accesslist-entry-info")]
    public partial class IscsiInterfaceAccesslistEntryInfo : global::GaldaLor.NaSerializable
    {
        private string InitiatorField;

        private string InterfaceNameField;

        private string VserverField;

        /// <summary>
        /// Kept as text with no format check on the initiator name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("initiator")]
        public string Initiator
        {
            get
            {
                return this.InitiatorField;
            }
            set
            {
                this.InitiatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName
        {
            get
            {
                return this.InterfaceNameField;
            }
            set
            {
                this.InterfaceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
