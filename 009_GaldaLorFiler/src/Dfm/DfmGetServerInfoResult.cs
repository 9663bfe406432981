/*
 * Reply holding a server name, a protocol string, an optional integer port and a nullable
 * cross-link flag.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Dfm
{
    [XmlRoot("results")]
    public partial class DfmGetServerInfoResult : ApiResult
    {
        private string DfmServerField;
        private Nullable<bool> IsDfmCrossLinkedField;
        private Nullable<int> PortField;
        /// <summary>
        /// Only Port has a presence flag. IsDfmCrossLinked is a nullable bool without one, so a
        /// missing element simply leaves it null instead of false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortSpecified;
        private string ProtocolField;
        [XmlElement("dfm-server")]
        public string DfmServer
        {
            get { return this.DfmServerField; }
            set { this.DfmServerField = value; }
        }

        [XmlElement("is-dfm-cross-linked")]
        public Nullable<bool> IsDfmCrossLinked
        {
            get { return this.IsDfmCrossLinkedField; }
            set { this.IsDfmCrossLinkedField = value; }
        }

        [XmlElement("port")]
        public Nullable<int> Port
        {
            get { return this.PortField; }
            set { this.PortField = value; PortSpecified = true;}
        }

        [XmlElement("protocol")]
        public string Protocol
        {
            get { return this.ProtocolField; }
            set { this.ProtocolField = value; }
        }
    }
}
