/*
 * Holds one fpolicy-external-engine-info element for the XmlSerializer: certificate details,
 * server address lists, buffer sizes, timeouts and retry limits. Every member is a field-backed
 * property with no checks on its value. Each nullable numeric property has a paired Specified flag
 * that its setter raises, and XmlSerializer writes the element only while that flag is true.
 * Strings and arrays are omitted when null. SessionTimeout is the only non-nullable numeric
 * member, so it is always written.
 */
using GaldaLor;
using System;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Fpolicy
{
    /// <summary>
    /// The external_engine configuration member information for an FPolicy configuration.
    /// </summary>
    [XmlRoot("fpolicy-external-engine-info")]
    public partial class FpolicyExternalEngineInfo : NaSerializable
    {
        /// <summary>
        /// Ten flags, one for each nullable property; XmlIgnore keeps them out of the XML. They
        /// start false, so a new object writes none of those elements until the matching property
        /// is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KeepAliveIntervalSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxConnectionRetriesSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxServerRequestsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortNumberSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RecvBufferSizeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestAbortTimeoutSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestCancelTimeoutSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SendBufferSizeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ServerProgressTimeoutSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StatusRequestIntervalSpecified;
        /// <summary>
        /// The three certificate fields are kept as plain strings; nothing here parses or validates
        /// their contents.
        /// </summary>
        private string CertificateCaField;

        [XmlElement("certificate-ca")]
        public string CertificateCa
        {
            get
            {
                return this.CertificateCaField;
            }
            set
            {
                this.CertificateCaField = value;
            }
        }

        private string CertificateCommonNameField;

        [XmlElement("certificate-common-name")]
        public string CertificateCommonName
        {
            get
            {
                return this.CertificateCommonNameField;
            }
            set
            {
                this.CertificateCommonNameField = value;
            }
        }

        private string CertificateSerialField;

        [XmlElement("certificate-serial")]
        public string CertificateSerial
        {
            get
            {
                return this.CertificateSerialField;
            }
            set
            {
                this.CertificateSerialField = value;
            }
        }

        private string EngineNameField;

        [XmlElement("engine-name")]
        public string EngineName
        {
            get
            {
                return this.EngineNameField;
            }
            set
            {
                this.EngineNameField = value;
            }
        }

        private string ExternEngineTypeField;

        [XmlElement("extern-engine-type")]
        public string ExternEngineType
        {
            get
            {
                return this.ExternEngineTypeField;
            }
            set
            {
                this.ExternEngineTypeField = value;
            }
        }

        /// <summary>
        /// Nullable so that "not configured" differs from 0; any assignment, including null, raises
        /// KeepAliveIntervalSpecified.
        /// </summary>
        private Nullable<long> KeepAliveIntervalField;

        [XmlElement("keep-alive-interval")]
        public Nullable<long> KeepAliveInterval
        {
            get
            {
                return this.KeepAliveIntervalField;
            }
            set
            {
                this.KeepAliveIntervalField = value;
                this.KeepAliveIntervalSpecified = true;
            }
        }

        /// <summary>
        /// Follows the same flag pattern: for example, assigning 3 writes max-connection-retries
        /// with the value 3.
        /// </summary>
        private Nullable<long> MaxConnectionRetriesField;

        [XmlElement("max-connection-retries")]
        public Nullable<long> MaxConnectionRetries
        {
            get
            {
                return this.MaxConnectionRetriesField;
            }
            set
            {
                this.MaxConnectionRetriesField = value;
                this.MaxConnectionRetriesSpecified = true;
            }
        }

        private Nullable<long> MaxServerRequestsField;

        [XmlElement("max-server-requests")]
        public Nullable<long> MaxServerRequests
        {
            get
            {
                return this.MaxServerRequestsField;
            }
            set
            {
                this.MaxServerRequestsField = value;
                this.MaxServerRequestsSpecified = true;
            }
        }

        /// <summary>
        /// Unlike the long-valued options, this is an int. Nothing limits it to the TCP port range:
        /// 70000 is accepted and written as is, while element text beyond the int range makes
        /// deserialization throw.
        /// </summary>
        private Nullable<int> PortNumberField;

        [XmlElement("port-number")]
        public Nullable<int> PortNumber
        {
            get
            {
                return this.PortNumberField;
            }
            set
            {
                this.PortNumberField = value;
                this.PortNumberSpecified = true;
            }
        }

        /// <summary>
        /// Written as a primary-servers wrapper holding one ip-address element per string. A null
        /// array omits the wrapper, while an empty array writes the wrapper with no items.
        /// </summary>
        private string[] PrimaryServersField;

        [XmlArray("primary-servers")]
        [XmlArrayItem("ip-address")]
        public string[] PrimaryServers
        {
            get
            {
                return this.PrimaryServersField;
            }
            set
            {
                this.PrimaryServersField = value;
            }
        }

        /// <summary>
        /// The buffer sizes are plain longs; no unit conversion or bounds check happens here.
        /// </summary>
        private Nullable<long> RecvBufferSizeField;

        [XmlElement("recv-buffer-size")]
        public Nullable<long> RecvBufferSize
        {
            get
            {
                return this.RecvBufferSizeField;
            }
            set
            {
                this.RecvBufferSizeField = value;
                this.RecvBufferSizeSpecified = true;
            }
        }

        /// <summary>
        /// The timeout options share one pattern: nullable long, flag raised on assignment, value
        /// passed through unchanged.
        /// </summary>
        private Nullable<long> RequestAbortTimeoutField;

        [XmlElement("request-abort-timeout")]
        public Nullable<long> RequestAbortTimeout
        {
            get
            {
                return this.RequestAbortTimeoutField;
            }
            set
            {
                this.RequestAbortTimeoutField = value;
                this.RequestAbortTimeoutSpecified = true;
            }
        }

        private Nullable<long> RequestCancelTimeoutField;

        [XmlElement("request-cancel-timeout")]
        public Nullable<long> RequestCancelTimeout
        {
            get
            {
                return this.RequestCancelTimeoutField;
            }
            set
            {
                this.RequestCancelTimeoutField = value;
                this.RequestCancelTimeoutSpecified = true;
            }
        }

        /// <summary>
        /// Uses the same wrapper-and-item layout as PrimaryServers; the two lists are independent,
        /// and nothing checks for overlap or duplicates.
        /// </summary>
        private string[] SecondaryServersField;

        [XmlArray("secondary-servers")]
        [XmlArrayItem("ip-address")]
        public string[] SecondaryServers
        {
            get
            {
                return this.SecondaryServersField;
            }
            set
            {
                this.SecondaryServersField = value;
            }
        }

        private Nullable<long> SendBufferSizeField;

        [XmlElement("send-buffer-size")]
        public Nullable<long> SendBufferSize
        {
            get
            {
                return this.SendBufferSizeField;
            }
            set
            {
                this.SendBufferSizeField = value;
                this.SendBufferSizeSpecified = true;
            }
        }

        private Nullable<long> ServerProgressTimeoutField;

        [XmlElement("server-progress-timeout")]
        public Nullable<long> ServerProgressTimeout
        {
            get
            {
                return this.ServerProgressTimeoutField;
            }
            set
            {
                this.ServerProgressTimeoutField = value;
                this.ServerProgressTimeoutSpecified = true;
            }
        }

        /// <summary>
        /// The only non-nullable numeric member and the only one without a flag, so session-timeout
        /// is always written, as 0 when never set.
        /// </summary>
        private long SessionTimeoutField;

        [XmlElement("session-timeout")]
        public long SessionTimeout
        {
            get
            {
                return this.SessionTimeoutField;
            }
            set
            {
                this.SessionTimeoutField = value;
            }
        }

        /// <summary>
        /// The SSL option is kept as raw text and is not matched against any set of modes here.
        /// </summary>
        private string SslOptionField;

        [XmlElement("ssl-option")]
        public string SslOption
        {
            get
            {
                return this.SslOptionField;
            }
            set
            {
                this.SslOptionField = value;
            }
        }

        /// <summary>
        /// The last flagged option; assigning it, even to null, sets StatusRequestIntervalSpecified
        /// to true.
        /// </summary>
        private Nullable<long> StatusRequestIntervalField;

        [XmlElement("status-request-interval")]
        public Nullable<long> StatusRequestInterval
        {
            get
            {
                return this.StatusRequestIntervalField;
            }
            set
            {
                this.StatusRequestIntervalField = value;
                this.StatusRequestIntervalSpecified = true;
            }
        }

        /// <summary>
        /// A null vserver leaves the element out.
        /// </summary>
        private string VserverField;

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
