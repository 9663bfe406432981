/*
 * Maps an iscsi-security-entry-info element onto five string properties. Each is a plain element,
 * omitted when null on writing and left null when absent on reading.
 */
using System;

namespace GaldaLor.Filer.Iscsi {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("iscsi-security-entry-info")]
  public partial class IscsiSecurityEntryInfo : NaSerializable {
	 private global::System.String AuthChapPolicyField;
	 private global::System.String AuthTypeField;
	 private global::System.String InitiatorField;
	 /// <summary>
	 /// Unlike IscsiInitiatorAddAuth, this type holds the user names but no password members, so
	 /// reading an entry back never yields the passwords that were sent.
	 /// </summary>
	 private global::System.String OutboundUserNameField;
	 private global::System.String UserNameField;

	 /// <summary>
	 /// Held as raw text; no set of allowed policy values is enforced here.
	 /// </summary>
	 [System.Xml.Serialization.XmlElementAttribute("auth-chap-policy")]
        public System.String AuthChapPolicy {
            get {
              return this.AuthChapPolicyField;
            }
            set {
              this.AuthChapPolicyField = value;
            }
        }

	 /// <summary>
	 /// It uses the same element name, auth-type, as IscsiInitiatorAddAuth, so a value read here
	 /// can be copied into that request unchanged.
	 /// </summary>
	 [System.Xml.Serialization.XmlElementAttribute("auth-type")]
        public System.String AuthType {
            get {
              return this.AuthTypeField;
            }
            set {
              this.AuthTypeField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("initiator")]
        public System.String Initiator {
            get {
              return this.InitiatorField;
            }
            set {
              this.InitiatorField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("outbound-user-name")]
        public System.String OutboundUserName {
            get {
              return this.OutboundUserNameField;
            }
            set {
              this.OutboundUserNameField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("user-name")]
        public System.String UserName {
            get {
              return this.UserNameField;
            }
            set {
              this.UserNameField = value;
            }
        }  }
}
