/*
 * Reply carrying vendor details as nine optional strings covering names, support contacts and
 * URLs; each stays null when its element is absent from the results XML.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.System
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="results")]
    [Serializable()]
    public class SystemGetVendorInfoResult: GaldaLor.ApiResult
    {
        [XmlElement("autosupport-email")]
        public string AutosupportEmail { get; set; }

        [XmlElement("autosupport-url")]
        public string AutosupportUrl { get; set; }

        [XmlElement("complete-name")]
        public string CompleteName { get; set; }

        [XmlElement("customer-support-contact")]
        public string CustomerSupportContact { get; set; }

        [XmlElement("customer-support-name")]
        public string CustomerSupportName { get; set; }

        [XmlElement("information-url")]
        public string InformationUrl { get; set; }

        /// <summary>
        /// Kept as a string, so the prefix is passed through unparsed.
        /// </summary>
        [XmlElement("ontap-oid-prefix")]
        public string OntapOidPrefix { get; set; }

        [XmlElement("product-url")]
        public string ProductUrl { get; set; }

        [XmlElement("short-name")]
        public string ShortName { get; set; }
    }
}
