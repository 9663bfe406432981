using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    ///<summary>
    /// Modifies a policy.
    /// Once the policy is modified to complete, all file access begins being
    /// events message-based notification to the configured engine.
    ///
    /// If allow-privileged-access is enabled then the CIFS server will connect to
    /// the external application server with the privileged domain user provided
    /// with the privileged-user-name option.
    ///
    /// At the scope of "admin" file policies can be added,
    /// modified, deleted and viewed from any node in the cluster even if the
    /// user is not a Vserver context user.
    ///
    ///<p>Possible Errors:</p>
    ///<ul>
    ///  <li>
    ///EAPIERROR - An API error has occurred.
    ///  </li><br>
    ///  <li>
    ///EINVAL - The state of the given policy is enabled.
    ///To use this API Policy must be in the disabled state.
    ///  </li><br>
    ///</ul>
    ///
    /// <p>This API supports the following rules:</p>
    /// <ul>
    ///  <li>
    /// Available in contexts ::vserver
    ///  </li><br>
    ///  <li>
    /// Available in contexts ::system
    ///  </li><br>
    ///  <li>
    /// Changes persisted to the effected configuration records
    ///  </li><br>
    ///</ul>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
    ///</summary>
    ///
    ///<jira>BURT885623</jira>
    ///
    [XmlRoot("fpolicy-policy-modify")]
    public partial class FpolicyPolicyModify : GaldaLor.NaApi<FpolicyPolicyModifyResult>
    {
        private bool? AllowPrivilegedAccessField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowPrivilegedAccessSpecified;
        private string EngineNameField;
        private string[] EventsField;
        private bool? IsMandatoryField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMandatorySpecified;
        private bool? IsPassthroughReadEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPassthroughReadEnabledSpecified;
        private string PolicyNameField;
        private string PrivilegedUserNameField;
        #region properties

        /// <summary>
        /// <para>
        /// If allow-privileged-access is enabled then the CIFS server will connect to
        /// the external application server with the privileged domain user provided
        /// with the privileged-user-name option.
        /// </para>
        /// Attributes: modifiable required-input.
        ///
        ///
        ///<p>Range: [true, false]
        ///</p>
        /// </summary>
        [XmlElement("allow-privileged-access")]
        public bool? AllowPrivilegedAccess
        {
            // Required input, and assigning it raises AllowPrivilegedAccessSpecified (null
            // included), so assign it on every modify, even to keep the current value. True makes
            // PrivilegedUserName the domain user the CIFS server connects as.
            get { return this.AllowPrivilegedAccessField; }
            set { this.AllowPrivilegedAccessField = value; this.AllowPrivilegedAccessSpecified = true;}
        }
        /// <summary>
        /// <para>
        /// Name of the engine associated with the policy. The engine
        /// is specified when using the API fpolicy-engine-create.
        /// </para>
        /// Attributes: modifiable required-input.
        ///
        ///
        ///<p>Range: [..], ""
        ///</p>
        /// </summary>
        [XmlElement("engine-name")]
        public string EngineName
        {
            get { return this.EngineNameField; }
            // Must name an engine already created with fpolicy-engine-create.
            set { this.EngineNameField = value; }
        }
        /// <summary>
        /// <para>
        /// Name of the events that are monitored on the SVM to determine
        /// if a policy should generate notifications.
        /// A maximum of 10 events can be configured per policy.
        /// These events should be associated with the type of engine.
        /// With native Data ONTAP engine the available event names
        /// are obtained by using fpolicy-event-properties-get-iter API.
        /// E-mail cannot be used as an event
        /// name because it is reserved for sending notifications,
        /// and attempts to use "email" as an event name
        /// will result in an error.
        /// </para>
        /// Attributes: modifiable required-input.
        ///
        ///
        /// </summary>
        [XmlArrayItem("event-name")]
        [XmlArray("events")]
        public string[] Events
        {
            get { return this.EventsField; }
            // Serialized as one events wrapper with an event-name element per entry. At most 10
            // entries, each suited to the engine type. "email" is reserved and rejected.
            set { this.EventsField = value; }
        }
        /// <summary>
        /// <para>
        /// Indicates the policy priority.  If it is "mandatory",
        /// denial of a file operation is allowed.
        /// The value "true" denotes "mandatory" and the value
        /// "false" denotes "non-mandatory".
        /// </para>
        /// Attributes: modifiable required-input.
        ///
        ///
        ///<p>Range: [true, false]
        ///</p>
        /// </summary>
        [XmlElement("is-mandatory")]
        public bool? IsMandatory
        {
            get { return this.IsMandatoryField; }
            // True means mandatory, which lets the policy deny a file operation; false means
            // non-mandatory. Any assignment, null included, raises IsMandatorySpecified.
            set { this.IsMandatoryField = value; this.IsMandatorySpecified = true;}
        }
        /// <summary>
        /// <para>
        /// Indicates whether to enable pass-through-read file opens
        /// for this policy.
        /// Enabling pass-through-read will allow the FPolicy server
        /// to read large files in chunks to create the archive.
        /// This decreases archive
        /// time and avoids timeouts during archival.
        /// </para>
        /// Attributes: modifiable required-input.
        ///
        ///
        ///<p>Range: [TRUE, FALSE]
        ///</p>
        /// </summary>
        [XmlElement("is-passthrough-read-enabled")]
        public bool? IsPassthroughReadEnabled
        {
            get { return this.IsPassthroughReadEnabledField; }
            // Any assignment raises IsPassthroughReadEnabledSpecified. True lets the FPolicy
            // server read large files in chunks, shortening archiving and avoiding timeouts.
            set { this.IsPassthroughReadEnabledField = value; this.IsPassthroughReadEnabledSpecified = true;}
        }
        /// <summary>
        /// <para>
        /// Name of the policy to be modified.
        /// The policy name is used to refer to the policy for all
        /// CLIs and API's that are associated with an existing
        /// policy.
        ///
        /// Policy name can be up to 255 characters long and must contain
        /// a string with any combination of the characters [0-9], [a-z],
        /// "_", "-" or ".". Policy name must start with an alphabet or an
        /// underscore ("_").
        /// </para>
        /// Attributes: required-input key.
        ///
        ///
        ///<p>Range: [..], ""
        ///</p>
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName
        {
            get { return this.PolicyNameField; }
            // Key of the policy. It takes up to 255 characters from [0-9], [a-z], '_', '-' and
            // '.', starting with a letter or '_'. The policy must be disabled first, or the call
            // fails with EINVAL.
            set { this.PolicyNameField = value; }
        }
        /// <summary>
        /// <para>
        /// Name of the domain user that the CIFS server uses to connect to
        /// the FPolicy server if "allow-privileged-access" is enabled.
        /// </para>
        /// Attributes: modifiable.
        ///
        ///
        ///<p>Range: [..]
        ///</p>
        /// </summary>
        [XmlElement("privileged-user-name")]
        public string PrivilegedUserName
        {
            get { return this.PrivilegedUserNameField; }
            // Used only when AllowPrivilegedAccess is true.
            set { this.PrivilegedUserNameField = value; }
        }
        #endregion properties
    }

    /// <summary>
    /// Declares no elements; a successful modify returns nothing to read.
    /// </summary>
    [XmlRoot("results")]
    public class FpolicyPolicyModifyResult: ApiResult
    {
        #region properties
        #endregion properties
    }
}
