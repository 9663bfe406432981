/*
 * Data record rooted at fpolicy-external-engine-info, holding identity and certificate strings,
 * two server address lists and a set of numeric limits. Ten nullable numbers each have a public
 * Specified flag that their setter raises, so XmlSerializer writes those elements only once they
 * are assigned or read from input. SessionTimeout is a plain long and is always written. Strings
 * and arrays are written only when non-null. The type derives from NaSerializable rather than
 * NaApi and names no result type.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    [XmlRoot("fpolicy-external-engine-info")] 
    public partial class FpolicyExternalEngineInfo : NaSerializable
    { 
        /// <summary>
        /// The three certificate strings, the name, type, SSL option and vserver strings have no
        /// Specified flags; a null value is simply omitted when written.
        /// </summary>
        private string CertificateCaField;
        private string CertificateCommonNameField;
        private string CertificateSerialField;
        private string EngineNameField;
        private string ExternEngineTypeField;
        private long? KeepAliveIntervalField;
        /// <summary>
        /// XmlSerializer pairs each public bool named after a member plus "Specified" with that
        /// member. When the flag is false the element is skipped on write, and on read the flag is
        /// set true if the element was present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KeepAliveIntervalSpecified;
        private long? MaxConnectionRetriesField;
        /// <summary>
        /// After deserialization, a false flag tells the caller the element was absent from the
        /// response, as distinct from present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxConnectionRetriesSpecified;
        private long? MaxServerRequestsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxServerRequestsSpecified;
        /// <summary>
        /// PortNumber is int? while the other numeric limits are long?, so a port-number outside
        /// the int range makes deserialization throw.
        /// </summary>
        private int? PortNumberField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortNumberSpecified;
        /// <summary>
        /// Written as a primary-servers wrapper with one ip-address child per string; a null array
        /// leaves the wrapper out entirely.
        /// </summary>
        private string[] PrimaryServersField;
        private long? RecvBufferSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RecvBufferSizeSpecified;
        private long? RequestAbortTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestAbortTimeoutSpecified;
        private long? RequestCancelTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestCancelTimeoutSpecified;
        /// <summary>
        /// Uses the same ip-address item name as PrimaryServers but sits under its own
        /// secondary-servers wrapper, so the two lists stay separate in the XML.
        /// </summary>
        private string[] SecondaryServersField;
        private long? SendBufferSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SendBufferSizeSpecified;
        private long? ServerProgressTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ServerProgressTimeoutSpecified;
        /// <summary>
        /// SessionTimeout is not nullable and has no Specified flag, so session-timeout is always
        /// written, defaulting to 0. When read from XML without that element it also stays 0.
        /// </summary>
        private long SessionTimeoutField;
        private string SslOptionField;
        private long? StatusRequestIntervalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StatusRequestIntervalSpecified;
        /// <summary>
        /// Vserver is a plain string with no flag; if the XML it is read from has no vserver
        /// element, it stays null.
        /// </summary>
        private string VserverField;
        #region CertificateCa
        [XmlElementAttribute("certificate-ca")] 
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
        #endregion

        #region CertificateCommonName
        [XmlElementAttribute("certificate-common-name")] 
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
        #endregion

        #region CertificateSerial
        [XmlElementAttribute("certificate-serial")] 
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
        #endregion

        #region EngineName
        [XmlElementAttribute("engine-name")] 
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
        #endregion

        #region ExternEngineType
        [XmlElementAttribute("extern-engine-type")] 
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
        #endregion

        #region KeepAliveInterval
        [XmlElementAttribute("keep-alive-interval")] 
        public long? KeepAliveInterval 
        {
            get
            {
                return this.KeepAliveIntervalField;
            }
            set
            {
                this.KeepAliveIntervalField = value;
                // Assigning any value, including null, sets the flag. To stop sending
                // keep-alive-interval, set KeepAliveIntervalSpecified back to false.
                this.KeepAliveIntervalSpecified = true;
            }
        }
        #endregion

        #region MaxConnectionRetries
        [XmlElementAttribute("max-connection-retries")] 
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
        #endregion

        #region MaxServerRequests
        [XmlElementAttribute("max-server-requests")] 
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
        #endregion

        #region PortNumber
        /// <summary>
        /// For example, setting only EngineName and PortNumber = 9 makes this class's members write
        /// engine-name, port-number, and session-timeout with 0, and nothing else.
        /// </summary>
        [XmlElementAttribute("port-number")] 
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
        #endregion

        #region PrimaryServers
        [XmlArrayAttribute("primary-servers")] 
        [XmlArrayItemAttribute("ip-address")] 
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
        #endregion

        #region RecvBufferSize
        /// <summary>
        /// Buffer sizes are long? with flags, so leaving RecvBufferSize unset while setting
        /// SendBufferSize sends only send-buffer-size.
        /// </summary>
        [XmlElementAttribute("recv-buffer-size")] 
        public long? RecvBufferSize 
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
        #endregion

        #region RequestAbortTimeout
        /// <summary>
        /// The abort, cancel and progress timeouts are independent elements. Each is sent only when
        /// its own flag is true, and nothing checks that they agree with one another.
        /// </summary>
        [XmlElementAttribute("request-abort-timeout")] 
        public long? RequestAbortTimeout 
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
        #endregion

        #region RequestCancelTimeout
        [XmlElementAttribute("request-cancel-timeout")] 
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
        #endregion

        #region SecondaryServers
        [XmlArrayAttribute("secondary-servers")] 
        [XmlArrayItemAttribute("ip-address")] 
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
        #endregion

        #region SendBufferSize
        [XmlElementAttribute("send-buffer-size")] 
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
        #endregion

        #region ServerProgressTimeout
        [XmlElementAttribute("server-progress-timeout")] 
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
        #endregion

        #region SessionTimeout
        [XmlElementAttribute("session-timeout")] 
        public long SessionTimeout 
        {
            get
            {
                return this.SessionTimeoutField;
            }
            set
            {
                // No flag is touched here; the value is serialized whether or not this setter ever
                // ran.
                this.SessionTimeoutField = value;
            }
        }
        #endregion

        #region SslOption
        [XmlElementAttribute("ssl-option")] 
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
        #endregion

        #region StatusRequestInterval
        [XmlElementAttribute("status-request-interval")] 
        public long? StatusRequestInterval 
        {
            get
            {
                return this.StatusRequestIntervalField;
            }
            set
            {
                this.StatusRequestIntervalField = value;
                // This class raises the flag but never lowers it; only a caller, or XmlSerializer
                // assigning it, changes it otherwise.
                this.StatusRequestIntervalSpecified = true;
            }
        }
        #endregion

        #region Vserver
        [XmlElementAttribute("vserver")] 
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
        #endregion
    }
}
