// ReSharper disable ClassNeverInstantiated.Global
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Fcp
{
    [XmlRoot(ElementName = "fcp-service-info")]
    public partial class FcpServiceInfo : NaSerializable
    {
        /// <summary>
        /// IsAvailable follows the Specified pattern, because its setter raises
        /// IsAvailableSpecified. After reading, a false flag means is-available was absent, while a
        /// true flag with a false value means the element was sent as false.
        /// </summary>
        private bool? IsAvailableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAvailableSpecified;
        [XmlElement(ElementName = "is-available")]
        public bool? IsAvailable
        {
            get { return IsAvailableField; }
            set
            {
                IsAvailableField = value;
                IsAvailableSpecified = true;
            }
        }

        [XmlElement(ElementName = "node-name")]
        public string NodeName { get; set; }

        [XmlElement(ElementName = "vserver")]
        public string Vserver { get; set; }
    }
}
