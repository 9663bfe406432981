/*
 * Builds the iscsi-initiator-add-auth request from six strings and one nullable bool, radius.
 * Radius is written only after its setter raises RadiusSpecified. Each string is emitted as its
 * own element when not null. The class does not check which combination of auth type, names and
 * passwords is set. IscsiInitiatorAddAuthResult is the response type.
 */
using System;

namespace GaldaLor.Filer.Iscsi {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("iscsi-initiator-add-auth")]
  public partial class IscsiInitiatorAddAuth : NaApi<IscsiInitiatorAddAuthResult> {
    private global::System.String AuthTypeField;
    private global::System.String InitiatorField;
    /// <summary>
    /// OutboundPassword and Password are plain strings, written into the request XML as element
    /// text like the other fields.
    /// </summary>
    private global::System.String OutboundPasswordField;
    /// <summary>
    /// OutboundUserName and UserName are separate elements; setting one never fills the other.
    /// </summary>
    private global::System.String OutboundUserNameField;
    private global::System.String PasswordField;
    private global::System.Nullable<bool> RadiusField;
    /// <summary>
    /// Assigning Radius = false still sets this flag and writes &lt;radius&gt;false&lt;/radius&gt;.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RadiusSpecified;
    private global::System.String UserNameField;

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
    
    [System.Xml.Serialization.XmlElementAttribute("outbound-password")]
    public System.String OutboundPassword {
      get {
	return this.OutboundPasswordField;
      }
      set {
	this.OutboundPasswordField = value;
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
    
    [System.Xml.Serialization.XmlElementAttribute("password")]
    public System.String Password {
      get {
	return this.PasswordField;
      }
      set {
	this.PasswordField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("radius")]
    public System.Nullable<bool> Radius {
      get {
	return this.RadiusField;
      }
      set {
	this.RadiusField = value;
	this.RadiusSpecified = true;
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
    }
  }
}
