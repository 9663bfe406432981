using System;

namespace GaldaLor.Filer.Cifs {
  [global::System.Xml.Serialization.XmlRootAttribute("cifs-share-ace-delete")]
  public partial class CifsShareAceDelete : NaApi<CifsShareAceDeleteResult> {
    private global::System.Nullable<bool> IsUnixgroupField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUnixgroupSpecified;
    private global::System.String ShareNameField;
    private global::System.String UnixGroupNameField;
    private global::System.String UserNameField;
    
    [global::System.Xml.Serialization.XmlElementAttribute("is-unixgroup")]
    public global::System.Nullable<bool> IsUnixgroup {
      get {
	return this.IsUnixgroupField;
      }
      set {
	this.IsUnixgroupField = value;
	// Any assignment, null included, sets IsUnixgroupSpecified, so is-unixgroup is sent once the
	// setter has run.
	this.IsUnixgroupSpecified = true;
      }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute("share-name")]
    public global::System.String ShareName {
      get {
	return this.ShareNameField;
      }
      set {
	this.ShareNameField = value;
      }
    }
    
    /// <summary>
    /// unix-group-name and user-name are independent strings; each is written only when it is not
    /// null.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute("unix-group-name")]
    public global::System.String UnixGroupName {
      get {
	return this.UnixGroupNameField;
      }
      set {
	this.UnixGroupNameField = value;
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
    }
  }
}
