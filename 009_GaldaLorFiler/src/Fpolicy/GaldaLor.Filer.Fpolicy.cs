/*
 * Defines two requests keyed by a policy name, their results, and the list item the second request
 * sends. FpolicyGetPolicyOptions sends only the name and gets back FpolicyGetPolicyOptionsResult,
 * which XmlSerializer fills from the "results" element with nullable flags, integer timeouts and a
 * server array. FpolicyExtensions sends a command, policy name, set name and an ExtensionListInfo
 * array, and its result adds nothing to the base. The result class has one Specified flag, and it
 * gates only "is-ads-monitored"; the other members have no such gate.
 */
namespace GaldaLor.Filer.Fpolicy {
    [global::System.Xml.Serialization.XmlRootAttribute("fpolicy-get-policy-options")]
    public partial class FpolicyGetPolicyOptions : global::GaldaLor.NaApi<FpolicyGetPolicyOptionsResult> {
        /// <summary>
        /// This is the only input of the options request; a null name writes no "policy-name"
        /// element.
        /// </summary>
        private string PolicyNameField;
        [global::System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FpolicyGetPolicyOptionsResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Each nullable field stays null when its element is absent from the reply, so a caller
        /// can tell a missing answer from false or zero.
        /// </summary>
        private global::System.Nullable<bool> IsAdsMonitoredField;
        /// <summary>
        /// XmlSerializer checks this public flag before writing "is-ads-monitored" and skips the
        /// element while the flag is false; XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdsMonitoredSpecified;
        private global::System.Nullable<bool> IsCifsDisconnectCheckEnabledField;
        private global::System.Nullable<bool> IsCifsSetattrEnabledField;
        private global::System.Nullable<bool> IsRequiredField;
        private global::System.Nullable<int> ReqcancelTimeoutField;
        private SecondaryServerInfo[] SecondaryServersField;
        private global::System.Nullable<int> ServerprogressTimeoutField;
        [global::System.Xml.Serialization.XmlElementAttribute("is-ads-monitored")]
        public global::System.Nullable<bool> IsAdsMonitored {
            get {
                return this.IsAdsMonitoredField;
            }
            // Assigning any value, null included, sets the flag. The setter never clears it, so
            // taking the element back out means writing false to IsAdsMonitoredSpecified directly.
            set {
                this.IsAdsMonitoredField = value;
                this.IsAdsMonitoredSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("is-cifs-disconnect-check-enabled")]
        public global::System.Nullable<bool> IsCifsDisconnectCheckEnabled {
            get {
                return this.IsCifsDisconnectCheckEnabledField;
            }
            set {
                this.IsCifsDisconnectCheckEnabledField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("is-cifs-setattr-enabled")]
        public global::System.Nullable<bool> IsCifsSetattrEnabled {
            get {
                return this.IsCifsSetattrEnabledField;
            }
            set {
                this.IsCifsSetattrEnabledField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("is-required")]
        public global::System.Nullable<bool> IsRequired {
            get {
                return this.IsRequiredField;
            }
            set {
                this.IsRequiredField = value;
            }
        }

        /// <summary>
        /// Parsed as a 32-bit integer; element text such as "abc", or a value above 2147483647,
        /// makes deserialization fail.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("reqcancel-timeout")]
        public global::System.Nullable<int> ReqcancelTimeout {
            get {
                return this.ReqcancelTimeoutField;
            }
            set {
                this.ReqcancelTimeoutField = value;
            }
        }

        /// <summary>
        /// The wrapper and item names nest as
        /// &lt;secondary-servers&gt;&lt;secondary-server-info&gt;…&lt;/secondary-server-info&gt;&lt;/secondary-servers&gt;.
        /// With no wrapper in the reply the property stays null, while an empty wrapper gives an
        /// empty array.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("secondary-servers")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("secondary-server-info")]
        public SecondaryServerInfo[] SecondaryServers {
            get {
                return this.SecondaryServersField;
            }
            set {
                this.SecondaryServersField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("serverprogress-timeout")]
        public global::System.Nullable<int> ServerprogressTimeout {
            get {
                return this.ServerprogressTimeoutField;
            }
            set {
                this.ServerprogressTimeoutField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("fpolicy-extensions")]
    public partial class FpolicyExtensions : global::GaldaLor.NaApi<FpolicyExtensionsResult> {
        /// <summary>
        /// These are the four request inputs; XmlSerializer leaves out any that are null, so a
        /// caller sends only the ones it sets.
        /// </summary>
        private string CommandField;
        private ExtensionListInfo[] ExtensionsField;
        private string PolicyNameField;
        private string SetNameField;
        /// <summary>
        /// Command is sent as a bare string; its allowed values are not checked on this side.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("command")]
        public string Command {
            get {
                return this.CommandField;
            }
            set {
                this.CommandField = value;
            }
        }

        /// <summary>
        /// Two entries serialize as
        /// &lt;extensions&gt;&lt;extension-list-info&gt;&lt;name-spec&gt;a&lt;/name-spec&gt;&lt;/extension-list-info&gt;&lt;extension-list-info&gt;&lt;name-spec&gt;b&lt;/name-spec&gt;&lt;/extension-list-info&gt;&lt;/extensions&gt;.
        /// An empty array still writes an empty &lt;extensions/&gt; wrapper.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("extensions")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("extension-list-info")]
        public ExtensionListInfo[] Extensions {
            get {
                return this.ExtensionsField;
            }
            set {
                this.ExtensionsField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("set-name")]
        public string SetName {
            get {
                return this.SetNameField;
            }
            set {
                this.SetNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FpolicyExtensionsResult : global::GaldaLor.ApiResult {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("extension-list-info")]
    public partial class ExtensionListInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Each entry holds one string, written as the item's only child "name-spec"; a null value
        /// writes the item without that child.
        /// </summary>
        private string NameSpecField;
        [global::System.Xml.Serialization.XmlElementAttribute("name-spec")]
        public string NameSpec {
            get {
                return this.NameSpecField;
            }
            set {
                this.NameSpecField = value;
            }
        }
    }
}
