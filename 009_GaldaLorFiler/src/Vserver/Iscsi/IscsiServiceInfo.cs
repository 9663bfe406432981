/*
 * Data record rooted at iscsi-service-info holding alias, node and vserver strings, an IsAvailable
 * flag and six int? settings. Each of the seven nullable members has a public Specified flag
 * raised by its setter, so XmlSerializer writes only the ones assigned and, on read, marks which
 * ones arrived. Strings carry no flag and are written only when non-null.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("iscsi-service-info")] 
    public partial class IscsiServiceInfo : NaSerializable
    { 
        private string AliasNameField;
        private bool? IsAvailableField;
        /// <summary>
        /// XmlSerializer uses this bool to decide whether is-available is emitted. A fresh instance
        /// has it false, so the element is skipped.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAvailableSpecified;
        private int? LoginTimeoutField;
        /// <summary>
        /// All six int? settings follow the same pattern. For example, assigning only LoginTimeout
        /// = 30 and TcpWindowSize = 65536 writes just login-timeout and tcp-window-size among the
        /// numeric elements.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LoginTimeoutSpecified;
        private int? MaxCmdsPerSessionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxCmdsPerSessionSpecified;
        private int? MaxConnPerSessionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxConnPerSessionSpecified;
        private int? MaxErrorRecoveryLevelField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxErrorRecoveryLevelSpecified;
        /// <summary>
        /// NodeName and AliasName are independent strings; nothing here derives one from the other
        /// or checks their format.
        /// </summary>
        private string NodeNameField;
        /// <summary>
        /// RetainTimeout and LoginTimeout are separate gated elements, so one may be sent without
        /// the other.
        /// </summary>
        private int? RetainTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RetainTimeoutSpecified;
        /// <summary>
        /// TcpWindowSize is int?, so a tcp-window-size value beyond the int range makes
        /// deserialization throw instead of truncating.
        /// </summary>
        private int? TcpWindowSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TcpWindowSizeSpecified;
        /// <summary>
        /// Vserver is written only when non-null and reads as null if the element is missing.
        /// </summary>
        private string VserverField;
        #region AliasName
        [XmlElementAttribute("alias-name")] 
        public string AliasName 
        {
            get
            {
                return this.AliasNameField;
            }
            set
            {
                this.AliasNameField = value;
            }
        }
        #endregion

        #region IsAvailable
        [XmlElementAttribute("is-available")] 
        public bool? IsAvailable 
        {
            get
            {
                return this.IsAvailableField;
            }
            set
            {
                this.IsAvailableField = value;
                // Setting IsAvailable = false still emits is-available with false, because the
                // flag records that an assignment happened, not the value.
                this.IsAvailableSpecified = true;
            }
        }
        #endregion

        #region LoginTimeout
        [XmlElementAttribute("login-timeout")] 
        public int? LoginTimeout 
        {
            get
            {
                return this.LoginTimeoutField;
            }
            set
            {
                this.LoginTimeoutField = value;
                this.LoginTimeoutSpecified = true;
            }
        }
        #endregion

        #region MaxCmdsPerSession
        [XmlElementAttribute("max-cmds-per-session")] 
        public int? MaxCmdsPerSession 
        {
            get
            {
                return this.MaxCmdsPerSessionField;
            }
            set
            {
                this.MaxCmdsPerSessionField = value;
                // To withhold max-cmds-per-session after assigning it, set
                // MaxCmdsPerSessionSpecified to false; setting the value to null keeps the flag
                // true.
                this.MaxCmdsPerSessionSpecified = true;
            }
        }
        #endregion

        #region MaxConnPerSession
        [XmlElementAttribute("max-conn-per-session")] 
        public int? MaxConnPerSession 
        {
            get
            {
                return this.MaxConnPerSessionField;
            }
            set
            {
                this.MaxConnPerSessionField = value;
                this.MaxConnPerSessionSpecified = true;
            }
        }
        #endregion

        #region MaxErrorRecoveryLevel
        [XmlElementAttribute("max-error-recovery-level")] 
        public int? MaxErrorRecoveryLevel 
        {
            get
            {
                return this.MaxErrorRecoveryLevelField;
            }
            set
            {
                this.MaxErrorRecoveryLevelField = value;
                // Like every setter here, this raises the flag without validating the level value.
                this.MaxErrorRecoveryLevelSpecified = true;
            }
        }
        #endregion

        #region NodeName
        [XmlElementAttribute("node-name")] 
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
        #endregion

        #region RetainTimeout
        [XmlElementAttribute("retain-timeout")] 
        public int? RetainTimeout 
        {
            get
            {
                return this.RetainTimeoutField;
            }
            set
            {
                this.RetainTimeoutField = value;
                this.RetainTimeoutSpecified = true;
            }
        }
        #endregion

        #region TcpWindowSize
        [XmlElementAttribute("tcp-window-size")] 
        public int? TcpWindowSize 
        {
            get
            {
                return this.TcpWindowSizeField;
            }
            set
            {
                this.TcpWindowSizeField = value;
                this.TcpWindowSizeSpecified = true;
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
