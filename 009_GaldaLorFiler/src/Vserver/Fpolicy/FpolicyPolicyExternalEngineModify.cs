/*
 * Carries the settings for an external engine modify call, paired with an empty
 * FpolicyPolicyExternalEngineModifyResult. It holds certificate details, engine name and type, an
 * SSL option, and primary and secondary server address lists. It also holds a port, buffer sizes,
 * retry and request limits, and several intervals and timeouts. Every numeric member except
 * SessionTimeout is nullable and paired with a Specified flag that its setter raises, so only
 * values actually assigned reach the XML. Strings and arrays are sent whenever they are non-null.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    /// <summary>
    /// This API modifies an external engine.
    /// </summary>
    [XmlRoot("fpolicy-policy-external-engine-modify")]
    public partial class FpolicyPolicyExternalEngineModify : NaApi<FpolicyPolicyExternalEngineModifyResult>
    {
        /// <summary>
        /// The three certificate strings have no flags; each is written only while it is non-null.
        /// </summary>
        private string CertificateCaField;
        private string CertificateCommonNameField;
        private string CertificateSerialField;
        private string EngineNameField;
        private string ExternEngineTypeField;
        private long? KeepAliveIntervalField;
        /// <summary>
        /// Ten Specified flags follow this pattern. XmlIgnore keeps the flag out of the XML,
        /// XmlSerializer reads it to decide whether the matching element is written, and the
        /// matching property setter raises it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KeepAliveIntervalSpecified;
        private long? MaxConnectionRetriesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxConnectionRetriesSpecified;
        private long? MaxServerRequestsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxServerRequestsSpecified;
        /// <summary>
        /// PortNumber is int?, so it accepts at most 2,147,483,647; the other numeric settings are
        /// long or long?.
        /// </summary>
        private int? PortNumberField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortNumberSpecified;
        /// <summary>
        /// The primary and secondary server lists are string arrays. Both serialize their items as
        /// ip-address elements, inside the primary-servers and secondary-servers wrappers
        /// respectively.
        /// </summary>
        private string[] PrimaryServersField;
        private long? RecvBufferSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RecvBufferSizeSpecified;
        private long? RequestAbortTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestAbortTimeoutSpecified;
        private long? RequestCancelTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestCancelTimeoutSpecified;
        private string[] SecondaryServersField;
        private long? SendBufferSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SendBufferSizeSpecified;
        private long? ServerProgressTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ServerProgressTimeoutSpecified;
        /// <summary>
        /// SessionTimeout is a plain long with no Specified flag, so XmlSerializer always writes
        /// session-timeout; an instance that never sets it sends 0.
        /// </summary>
        private long SessionTimeoutField;
        private string SslOptionField;
        private long? StatusRequestIntervalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StatusRequestIntervalSpecified;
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

        [XmlElement("engine-name")]
        public string EngineName
        {
            get
            {
                return this.EngineNameField;
            }
            set
            {
                // EngineName is sent as engine-name only when it is non-null; this class does not
                // require it.
                this.EngineNameField = value;
            }
        }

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

        [XmlElement("keep-alive-interval")]
        public long? KeepAliveInterval
        {
            get
            {
                return this.KeepAliveIntervalField;
            }
            set
            {
                // Example: setting only EngineName = "e" and KeepAliveInterval = 30 raises
                // KeepAliveIntervalSpecified alone. The request then carries engine-name,
                // keep-alive-interval and session-timeout with 0, and none of the other nine
                // flagged settings.
                this.KeepAliveIntervalField = value;
                this.KeepAliveIntervalSpecified = true;
            }
        }

        [XmlElement("max-connection-retries")]
        public long? MaxConnectionRetries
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

        [XmlElement("max-server-requests")]
        public long? MaxServerRequests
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

        [XmlElement("port-number")]
        public int? PortNumber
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
        /// For example, two addresses yield primary-servers with two ip-address children in array
        /// order. A null array leaves the wrapper out entirely, while an empty one writes an empty
        /// wrapper.
        /// </summary>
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

        [XmlElement("recv-buffer-size")]
        public long? RecvBufferSize
        {
            get
            {
                return this.RecvBufferSizeField;
            }
            set
            {
                // Assigning null still raises RecvBufferSizeSpecified. The same holds for every
                // flagged setter in this class, so clear the flag directly to stop an element
                // being written.
                this.RecvBufferSizeField = value;
                this.RecvBufferSizeSpecified = true;
            }
        }

        [XmlElement("request-abort-timeout")]
        public long? RequestAbortTimeout
        {
            get
            {
                return this.RequestAbortTimeoutField;
            }
            set
            {
                // RequestAbortTimeout, RequestCancelTimeout and ServerProgressTimeout each have
                // their own flag, so any one of them can be sent without the others.
                this.RequestAbortTimeoutField = value;
                this.RequestAbortTimeoutSpecified = true;
            }
        }

        [XmlElement("request-cancel-timeout")]
        public long? RequestCancelTimeout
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
        /// Uses the same ip-address item name as PrimaryServers; only the wrapper element tells the
        /// two lists apart in the XML.
        /// </summary>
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

        [XmlElement("send-buffer-size")]
        public long? SendBufferSize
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

        [XmlElement("server-progress-timeout")]
        public long? ServerProgressTimeout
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

        [XmlElement("session-timeout")]
        public long SessionTimeout
        {
            get
            {
                return this.SessionTimeoutField;
            }
            set
            {
                // No flag is touched here, since session-timeout is written regardless.
                this.SessionTimeoutField = value;
            }
        }

        [XmlElement("ssl-option")]
        public string SslOption
        {
            get
            {
                return this.SslOptionField;
            }
            set
            {
                // SslOption is a free string; this class checks none of the values set here.
                this.SslOptionField = value;
            }
        }

        [XmlElement("status-request-interval")]
        public long? StatusRequestInterval
        {
            get
            {
                return this.StatusRequestIntervalField;
            }
            set
            {
                // StatusRequestInterval is the last flagged member, and its setter works like the
                // rest.
                this.StatusRequestIntervalField = value;
                this.StatusRequestIntervalSpecified = true;
            }
        }
    }
}
