/*
 * Defines two requests that send no inputs, the results they expect, and one list item type.
 * IscsiInitiatorListInfoResult unwraps an array of entries. IscsiInitiatorGetDefaultAuthResult
 * carries four strings naming the default auth settings, and InterfaceListEntryInfo holds a single
 * interface name.
 */
namespace GaldaLor.Filer.Iscsi {
    [global::System.Xml.Serialization.XmlRootAttribute("iscsi-initiator-list-info")]
    public partial class IscsiInitiatorListInfo : global::GaldaLor.NaApi<IscsiInitiatorListInfoResult> {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class IscsiInitiatorListInfoResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Stays null when the reply has no "iscsi-initiator-list-entries" wrapper and becomes an
        /// empty array when the wrapper is present but empty, so check for null before iterating.
        /// </summary>
        private IscsiInitiatorListEntryInfo[] IscsiInitiatorListEntriesField;
        /// <summary>
        /// Items are read only from "iscsi-initiator-list-entry-info" children; other child
        /// elements inside the wrapper are not collected.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("iscsi-initiator-list-entries")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("iscsi-initiator-list-entry-info")]
        public IscsiInitiatorListEntryInfo[] IscsiInitiatorListEntries {
            get {
                return this.IscsiInitiatorListEntriesField;
            }
            set {
                this.IscsiInitiatorListEntriesField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("iscsi-initiator-get-default-auth")]
    public partial class IscsiInitiatorGetDefaultAuth : global::GaldaLor.NaApi<IscsiInitiatorGetDefaultAuthResult> {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class IscsiInitiatorGetDefaultAuthResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// All four values come back as plain strings. No policy or type value is parsed or checked
        /// here, and any element missing from the reply leaves its property null.
        /// </summary>
        private string AuthChapPolicyField;
        private string AuthTypeField;
        private string OutboundUserNameField;
        private string UserNameField;
        [global::System.Xml.Serialization.XmlElementAttribute("auth-chap-policy")]
        public string AuthChapPolicy {
            get {
                return this.AuthChapPolicyField;
            }
            set {
                this.AuthChapPolicyField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("auth-type")]
        public string AuthType {
            get {
                return this.AuthTypeField;
            }
            set {
                this.AuthTypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("outbound-user-name")]
        public string OutboundUserName {
            get {
                return this.OutboundUserNameField;
            }
            set {
                this.OutboundUserNameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("user-name")]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("interface-list-entry-info")]
    public partial class InterfaceListEntryInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Each entry holds one string, under the root name "interface-list-entry-info" when the
        /// record is serialized on its own.
        /// </summary>
        private string InterfaceNameField;
        [global::System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
    }
}
