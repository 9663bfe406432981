/*
 * Maps one interface-list-entry-info XML element to an object whose only member is the interface
 * name.
 */
namespace GaldaLor.Filer.Vserver.Iscsi
{
    using global::System.Xml;
    using global::System.Xml.Serialization;


    /// <summary>
    /// This root name applies only when the object is serialized on its own; when nested, the
    /// parent's element name is used.
    /// </summary>
    [XmlRoot("interface-list-entry-info")]
    public class InterfaceListEntryInfo : NaSerializable
    {

        /// <summary>
        /// <para>[Required member of 'iscsi-interface-accesslist-entry-info'] interface name</para>
        /// </summary>
        [XmlElement("interface-name")]
        public string InterfaceName { get; set; }
    }
}
