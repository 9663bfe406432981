/*
 * Builds the fpolicy-volume-list-set request from two strings, a list type and a policy name. It
 * also carries an array of FpolicyVolumesListInfo entries sent inside a volumes wrapper.
 * FpolicyVolumeListSetResult is the response type.
 */
using System;

namespace GaldaLor.Filer.Fpolicy {
    using System = global::System;
    using GaldaLor.Filer.Fpolicy;
  [System.Xml.Serialization.XmlRootAttribute("fpolicy-volume-list-set")]
  public partial class FpolicyVolumeListSet : NaApi<FpolicyVolumeListSetResult> {
    private global::System.String ListTypeField;
    private global::System.String PolicyNameField;
    private GaldaLor.Filer.Fpolicy.FpolicyVolumesListInfo[] VolumesField;

    [System.Xml.Serialization.XmlElementAttribute("list-type")]
    public System.String ListType {
      get {
	return this.ListTypeField;
      }
      set {
	this.ListTypeField = value;
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("policy-name")]
    public System.String PolicyName {
      get {
	return this.PolicyNameField;
      }
      set {
	this.PolicyNameField = value;
      }
    }

    /// <summary>
    /// A null array omits the volumes element entirely, while an empty array writes an empty
    /// volumes element. The two produce different requests.
    /// </summary>
    [System.Xml.Serialization.XmlArrayAttribute("volumes")]
    [System.Xml.Serialization.XmlArrayItemAttribute("fpolicy-volumes-list-info")]
    public GaldaLor.Filer.Fpolicy.FpolicyVolumesListInfo[] Volumes {
      get {
	return this.VolumesField;
      }
      set {
	this.VolumesField = value;
      }
    }
  }
}
