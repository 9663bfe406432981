/*
 * Holds one NIS domain setting for a vserver, mapped by XmlSerializer to a nis-domain-config-info
 * element. Null string or array members are left out of the XML, and IsActive is written only
 * while IsActiveSpecified is true.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.Nis;

namespace GaldaLor.Filer.Vserver.Nis
{
    [XmlRoot("nis-domain-config-info")]
    public partial class NisDomainConfigInfo : NaSerializable
    {
        private bool? IsActiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsActiveSpecified;
        private string NisDomainField;
        private string[] NisServersField;
        private string VserverField;
        [XmlElement("is-active")]
        public bool? IsActive
        {
            get { return this.IsActiveField; }
            // Any assignment, null included, raises the flag, so dropping the element means
            // setting IsActiveSpecified back to false by hand.
            set { this.IsActiveField = value; this.IsActiveSpecified = true; }
        }

        [XmlElement("nis-domain")]
        public string NisDomain
        {
            get { return this.NisDomainField; }
            set { this.NisDomainField = value; }
        }

        /// <summary>
        /// Serializes as a nis-servers element wrapping one ip-address child per entry.
        /// </summary>
        [XmlArray("nis-servers")]
        [XmlArrayItem("ip-address")]
        public string[] NisServers
        {
            get { return this.NisServersField; }
            set { this.NisServersField = value; }
        }

        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
