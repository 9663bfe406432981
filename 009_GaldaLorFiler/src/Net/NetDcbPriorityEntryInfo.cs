namespace GaldaLor.Filer.Net
{
    using System.Xml;
    using System.Xml.Serialization;
    using System.Net.Security;
    /// <summary>
    ///I18N STRINGS
    /// <field name="InterfaceDcbPriorityEntries">
    ///<para>
    ///<para>I18N STRINGS</para>
    ///</para>
    ///</field>
    /// <field name="InterfaceName">
    ///<para>
    ///<para>I18N STRINGS</para>
    ///</para>
    ///</field>
    [System.Xml.Serialization.XmlRootAttribute("net-dcb-priority-entry-info")]
    public partial class NetDcbPriorityEntryInfo : NaSerializable {
        
        /// <summary>
        ///I18N STRINGS
        ///</summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("interface-dcb-priority-entry-info")]
        [System.Xml.Serialization.XmlArrayAttribute("interface-dcb-priority-entries")]
        public GaldaLor.Filer.Net.InterfaceDcbPriorityEntryInfo[] InterfaceDcbPriorityEntries {
            // Null when interface-dcb-priority-entries is absent, and a zero-length array when the
            // wrapper is empty.
            get {
                return this.InterfaceDcbPriorityEntriesField;
            }
            set {
                this.InterfaceDcbPriorityEntriesField = value;
            }
        }
        
        /// <summary>
        ///I18N STRINGS
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName {
            // The interface name is kept as the reply's text, with no format check.
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
    }
}
