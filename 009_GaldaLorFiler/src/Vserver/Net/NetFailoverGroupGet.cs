/*
 * Describes a net-failover-group-get request whose reply deserializes into
 * NetFailoverGroupGetResult; its two optional child elements are written only when non-null, so an
 * instance with nothing assigned serializes to a bare root element.
 */
namespace GaldaLor.Filer.Vserver.Net
{
    using System = global::System;

    [System.Xml.Serialization.XmlRootAttribute("net-failover-group-get")]
    public partial class NetFailoverGroupGet : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Net.NetFailoverGroupGetResult>
    {
        /// <summary>
        /// Written as a nested desired-attributes element holding a NetFailoverGroupInfo, and left
        /// out entirely while this stays null.
        /// </summary>
        private GaldaLor.Filer.Vserver.Net.NetFailoverGroupInfo DesiredAttributesField;
        private string FailoverGroupField;
        [System.Xml.Serialization.XmlElement("desired-attributes")]
        public GaldaLor.Filer.Vserver.Net.NetFailoverGroupInfo DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("failover-group")]
        public string FailoverGroup
        {
            get
            {
                return this.FailoverGroupField;
            }
            set
            {
                this.FailoverGroupField = value;
            }
        }
    }
}
