/*
 * Models an fpolicy-policy-info element. Three Nullable<bool> switches each have a private bool
 * and an XmlIgnore'd Specified property raised by their setter: allow-privileged-access,
 * is-mandatory and is-passthrough-read-enabled. The engine, policy, privileged user and vserver
 * are plain strings, and events is a string array written as a wrapper list. The class checks no
 * link between AllowPrivilegedAccess and PrivilegedUserName.
 */
namespace GaldaLor.Filer.Cluster.Fpolicy
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("fpolicy-policy-info")]
    public partial class FpolicyPolicyInfo : global::GaldaLor.NaSerializable
    {
        private global::System.Nullable<bool> AllowPrivilegedAccessField;

        private bool AllowPrivilegedAccessFieldField;

        private string EngineNameField;

        private string[] EventsField;

        private global::System.Nullable<bool> IsMandatoryField;

        private bool IsMandatoryFieldField;

        private global::System.Nullable<bool> IsPassthroughReadEnabledField;

        private bool IsPassthroughReadEnabledFieldField;

        private string PolicyNameField;

        private string PrivilegedUserNameField;

        private string VserverField;

        [System.Xml.Serialization.XmlElementAttribute("allow-privileged-access")]
        public global::System.Nullable<bool> AllowPrivilegedAccess
        {
            get
            {
                return this.AllowPrivilegedAccessField;
            }
            set
            {
                this.AllowPrivilegedAccessField = value;
                // Assigning false still raises the flag, so an explicit false is serialized rather
                // than treated as absent.
                this.AllowPrivilegedAccessSpecified = true;
            }
        }
        
        /// <summary>
        /// XmlSerializer writes allow-privileged-access only while this is true. It is not itself
        /// serialized because of XmlIgnore.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowPrivilegedAccessSpecified
        {
            get
            {
                return this.AllowPrivilegedAccessFieldField;
            }
            set
            {
                this.AllowPrivilegedAccessFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("engine-name")]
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
        
        /// <summary>
        /// Written as an events wrapper with one event-name child per string. A null array omits
        /// the wrapper, and an empty array writes an empty one.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("events")]
        [System.Xml.Serialization.XmlArrayItemAttribute("event-name")]
        public string[] Events
        {
            get
            {
                return this.EventsField;
            }
            set
            {
                this.EventsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-mandatory")]
        public global::System.Nullable<bool> IsMandatory
        {
            get
            {
                return this.IsMandatoryField;
            }
            set
            {
                this.IsMandatoryField = value;
                // Same flag rule: setting IsMandatory to any value makes is-mandatory appear in
                // the output.
                this.IsMandatorySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsMandatorySpecified
        {
            get
            {
                return this.IsMandatoryFieldField;
            }
            set
            {
                this.IsMandatoryFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-passthrough-read-enabled")]
        public global::System.Nullable<bool> IsPassthroughReadEnabled
        {
            get
            {
                return this.IsPassthroughReadEnabledField;
            }
            set
            {
                this.IsPassthroughReadEnabledField = value;
                // Independent third switch with its own flag.
                this.IsPassthroughReadEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPassthroughReadEnabledSpecified
        {
            get
            {
                return this.IsPassthroughReadEnabledFieldField;
            }
            set
            {
                this.IsPassthroughReadEnabledFieldField = value;
            }
        }
        
        /// <summary>
        /// Plain string members such as the policy name are omitted when null and written as given
        /// otherwise.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName
        {
            get
            {
                return this.PolicyNameField;
            }
            set
            {
                this.PolicyNameField = value;
            }
        }
        
        /// <summary>
        /// Stored as given, whether or not AllowPrivilegedAccess is set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("privileged-user-name")]
        public string PrivilegedUserName
        {
            get
            {
                return this.PrivilegedUserNameField;
            }
            set
            {
                this.PrivilegedUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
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
