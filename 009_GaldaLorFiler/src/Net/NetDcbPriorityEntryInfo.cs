/*
 * Maps one "net-dcb-priority-entry-info" XML element onto an interface name plus an array of
 * InterfaceDcbPriorityEntryInfo records. The accessors are plain pass-throughs with no Specified
 * flags or checks, so the XmlSerializer alone decides what is written or read.
 */
namespace GaldaLor.Filer.Net
{
    using System = global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using global::System.Net.Security;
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
        /// The setter stores the array reference as passed, so later changes a caller makes to that
        /// array show up here too.
        /// </summary>
        private GaldaLor.Filer.Net.InterfaceDcbPriorityEntryInfo[] InterfaceDcbPriorityEntriesField;
        private string InterfaceNameField;
        
        /// <summary>
        ///I18N STRINGS
        ///</summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("interface-dcb-priority-entry-info")]
        [System.Xml.Serialization.XmlArrayAttribute("interface-dcb-priority-entries")]
        public GaldaLor.Filer.Net.InterfaceDcbPriorityEntryInfo[] InterfaceDcbPriorityEntries {
            // A null array leaves out the "interface-dcb-priority-entries" wrapper on output. When
            // reading, a missing wrapper leaves this property null rather than empty.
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
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
    }
}
