using System;

namespace GaldaLor.Filer.Iscsi {
  [global::System.Xml.Serialization.XmlRootAttribute("iscsi-security-entry-info")]
  public partial class IscsiSecurityEntryInfo : NaSerializable {
	 private global::System.String AuthChapPolicyField;
	 private global::System.String AuthTypeField;
	 private global::System.String InitiatorField;
	 private global::System.String OutboundUserNameField;
	 private global::System.String UserNameField;

	 /// <summary>
	 /// All members are strings mapped one to one onto elements; the serializer never calls a
	 /// setter for an element that is absent.
	 /// </summary>
	 [global::System.Xml.Serialization.XmlElementAttribute("auth-chap-policy")]
        public global::System.String AuthChapPolicy {
            get {
              return this.AuthChapPolicyField;
            }
            set {
              this.AuthChapPolicyField = value;
            }
        }

	 [global::System.Xml.Serialization.XmlElementAttribute("auth-type")]
        public global::System.String AuthType {
            get {
              return this.AuthTypeField;
            }
            set {
              this.AuthTypeField = value;
            }
        }

	 [global::System.Xml.Serialization.XmlElementAttribute("initiator")]
        public global::System.String Initiator {
            get {
              return this.InitiatorField;
            }
            set {
              this.InitiatorField = value;
            }
        }

	 /// <summary>
	 /// outbound-user-name and user-name are separate elements; filling one never fills the other.
	 /// </summary>
	 [global::System.Xml.Serialization.XmlElementAttribute("outbound-user-name")]
        public global::System.String OutboundUserName {
            get {
              return this.OutboundUserNameField;
            }
            set {
              this.OutboundUserNameField = value;
            }
        }

	 [global::System.Xml.Serialization.XmlElementAttribute("user-name")]
        public global::System.String UserName {
            get {
              return this.UserNameField;
            }
            set {
              this.UserNameField = value;
            }
        }  }
}
