namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Class Definition: iscsi-service-modify<br/>
    /// </summary>
    /// <remarks>
    /// Description: This API modifies the characteristics of the iSCSI service.<br/>
    /// Tables: iscsi_service (the contents of the record modified represent the changed model of the
    /// database)<br/>
    /// iscsi_snap_restore (the contents of the record modified represent the changed model of
    /// the database)<br/>
    /// <br/>
    /// Input parameters:<br/>
    /// <br/>
    /// * login-timeout (integer, optional, default: 1 (for security reasons).) Login timeout
    /// for the Internet SCSI Name (IQN).
    /// The allowable range is 1 to 60<br/>
    /// * max-cmds-per-session (integer, optional, default: 128.) Maximum commands per session.
    /// The allowable range is 1 to 256.
    /// <br/>
    /// * max-conn-per-session (integer, optional, default: 1.) Maximum connections per session.
    /// The allowable range is 1 to 16.
    /// <br/>
    /// * max-error-recovery-level (integer, optional, default: 0.) Maximum error recovery level.
    /// Revised - removed as of release 8.2<br/>
    /// * retain-timeout (integer, optional, default: 20.) Retention timeout.
    /// The allowable range is 0 to 180 seconds.
    /// Revised - removed as of release 8.2<br/>
    /// * tcp-window-size (integer, optional, default: 65535.) TCP window size.
    /// The allowable range is 65535 to 16776960.
    /// Revised - removed as of release 8.2.
    /// </remarks>
    [XmlRoot("iscsi-service-modify")]
    public partial class IscsiServiceModify : NaApi<IscsiServiceModifyResult> {
        private int? LoginTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LoginTimeoutSpecified;
        private int? MaxCmdsPerSessionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxCmdsPerSessionSpecified;
        private int? MaxConnPerSessionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxConnPerSessionSpecified;
        private long? MaxErrorRecoveryLevelField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxErrorRecoveryLevelSpecified;
        private long? RetainTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RetainTimeoutSpecified;
        private int? TcpWindowSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TcpWindowSizeSpecified;
        
        /// <summary>
        /// Gets or sets the "login-timeout" element.<br/>
        /// <br/>
        /// login-timeout: (integer, optional, default: 1 (for security reasons).) Login timeout for the
        /// Internet SCSI Name (IQN).
        /// The allowable range is 1 to 60.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("login-timeout")]
        public int? LoginTimeout {
            // Stays null until assigned, and the server then uses its default of 1. Valid values
            // run from 1 to 60.
            get {
                return this.LoginTimeoutField;
            }
            set {
                this.LoginTimeoutField = value;
                // Every assignment, null included, sets LoginTimeoutSpecified. Under the
                // XmlSerializer convention, a matching ...Specified member decides whether the
                // element is written.
                this.LoginTimeoutSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the "max-cmds-per-session" element.<br/>
        /// <br/>
        /// max-cmds-per-session: (integer, optional, default: 128.) Maximum commands per session.
        /// The allowable range is 1 to 256.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("max-cmds-per-session")]
        public int? MaxCmdsPerSession {
            // Accepted range is 1 to 256, with a default of 128.
            get {
                return this.MaxCmdsPerSessionField;
            }
            set {
                this.MaxCmdsPerSessionField = value;
                this.MaxCmdsPerSessionSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the "max-conn-per-session" element.<br/>
        /// <br/>
        /// max-conn-per-session: (integer, optional, default: 1.) Maximum connections per session.
        /// The allowable range is 1 to 16.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("max-conn-per-session")]
        public int? MaxConnPerSession {
            // Accepted range is 1 to 16 connections, with a default of 1.
            get {
                return this.MaxConnPerSessionField;
            }
            set {
                this.MaxConnPerSessionField = value;
                this.MaxConnPerSessionSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the "max-error-recovery-level" element.<br/>
        /// <br/>
        /// max-error-recovery-level: (integer, optional, default: 0.) Maximum error recovery level.
        /// Revised - removed as of release 8.2
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("max-error-recovery-level")]
        public long? MaxErrorRecoveryLevel {
            // This element was removed as of release 8.2, like retain-timeout and tcp-window-size.
            // Leave it unassigned so its Specified flag keeps its default of false. It is typed as
            // long, while the neighbouring counts are int.
            get {
                return this.MaxErrorRecoveryLevelField;
            }
            set {
                this.MaxErrorRecoveryLevelField = value;
                this.MaxErrorRecoveryLevelSpecified = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the "retain-timeout" element.<br/>
        /// <br/>
        /// retain-timeout: (integer, optional, default: 20.) Retention timeout.
        /// The allowable range is 0 to 180 seconds.
        /// Revised - removed as of release 8.2
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("retain-timeout")]
        public long? RetainTimeout {
            // Seconds, from 0 to 180, with a default of 20. Unlike login-timeout, zero is in
            // range.
            get {
                return this.RetainTimeoutField;
            }
            set {
                this.RetainTimeoutField = value;
                this.RetainTimeoutSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the "tcp-window-size" element.<br/>
        /// <br/>
        /// tcp-window-size: (integer, optional, default: 65535.) TCP window size.
        /// The allowable range is 65535 to 16776960.
        /// Revised - removed as of release 8.2.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("tcp-window-size")]
        public int? TcpWindowSize {
            // The upper bound is 256 times the lower one: 65535 × 256 = 16776960. Both bounds fit
            // in an int.
            get {
                return this.TcpWindowSizeField;
            }
            set {
                this.TcpWindowSizeField = value;
                this.TcpWindowSizeSpecified = true;
            }
        }
    }
    /// <summary>
    /// Output Result: iscsi-service-modify<br/>
    /// </summary>
    [XmlRoot("results")]
    public class IscsiServiceModifyResult : ApiResult {
    }
}
