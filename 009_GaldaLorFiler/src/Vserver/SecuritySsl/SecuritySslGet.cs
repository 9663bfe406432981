/*
 * Pairs a security-ssl-get request, which sends a VserverSslInfo template under
 * desired-attributes, with a reply that exposes VserverSslInfo under attributes.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.SecuritySsl;

namespace GaldaLor.Filer.Vserver.SecuritySsl
{
    [XmlRoot("security-ssl-get")]
    public partial class SecuritySslGet : NaApi<SecuritySslGetResult>
    {
        private VserverSslInfo DesiredAttributesField;
        /// <summary>
        /// Null leaves desired-attributes out of the request entirely.
        /// </summary>
        [XmlElement("desired-attributes")]
        public VserverSslInfo DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class SecuritySslGetResult : ApiResult
    {
        private VserverSslInfo AttributesField;
        /// <summary>
        /// Stays null if the reply has no attributes element.
        /// </summary>
        [XmlElement("attributes")]
        public VserverSslInfo Attributes
        {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
