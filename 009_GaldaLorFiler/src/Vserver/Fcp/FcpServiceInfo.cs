/*
 * Reports FCP service state for a vserver and node as an fcp-service-info element. IsAvailable is
 * a three-state bool? paired with IsAvailableSpecified. The two strings have no flag and are
 * written only when they are non-null.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fcp
{
    [XmlRoot("fcp-service-info")]
    public partial class FcpServiceInfo : NaSerializable
    {
        private bool? IsAvailableField;
        /// <summary>
        /// Raised by the IsAvailable setter. XmlSerializer writes is-available only while this flag
        /// is true, so a default instance sends no availability value at all.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAvailableSpecified;
        private string NodeNameField;
        private string VserverField;
        [XmlElement("is-available")]
        public bool? IsAvailable
        {
            get
            {
                return this.IsAvailableField;
            }
            set
            {
                this.IsAvailableField = value;
                this.IsAvailableSpecified = true;
            }
        }

        [XmlElement("node-name")]
        public string NodeName
        {
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }

        [XmlElement("vserver")]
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
