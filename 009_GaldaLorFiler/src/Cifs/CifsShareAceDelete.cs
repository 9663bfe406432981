/*
 * Builds the cifs-share-ace-delete request body. XmlSerializer writes each property as a child
 * element named by its attribute. The type argument of NaApi names CifsShareAceDeleteResult as the
 * response type. The one nullable bool, IsUnixgroup, is written only once assigned, through its
 * Specified flag. The three strings carry no flag and are dropped when null.
 */
using System;

namespace GaldaLor.Filer.Cifs {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("cifs-share-ace-delete")]
  public partial class CifsShareAceDelete : NaApi<CifsShareAceDeleteResult> {
    private global::System.Nullable<bool> IsUnixgroupField;
    /// <summary>
    /// Raised by the IsUnixgroup setter; set it false to drop is-unixgroup from the output.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUnixgroupSpecified;
    private global::System.String ShareNameField;
    private global::System.String UnixGroupNameField;
    private global::System.String UserNameField;
    
    [System.Xml.Serialization.XmlElementAttribute("is-unixgroup")]
    public System.Nullable<bool> IsUnixgroup {
      get {
	return this.IsUnixgroupField;
      }
      set {
	this.IsUnixgroupField = value;
	this.IsUnixgroupSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("share-name")]
    public System.String ShareName {
      get {
	return this.ShareNameField;
      }
      set {
	this.ShareNameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("unix-group-name")]
    public System.String UnixGroupName {
      get {
	return this.UnixGroupNameField;
      }
      set {
	this.UnixGroupNameField = value;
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
