/*
 * Maps an ipspace-info element: a name string plus an interfaces wrapper whose interface-info
 * children each become one InterfaceInfo entry.
 */
using System;

namespace GaldaLor.Filer.Ipspace {
    using System = global::System;
    using GaldaLor.Filer.Ipspace;
  [System.Xml.Serialization.XmlRootAttribute("ipspace-info")]
  public partial class IpspaceInfo : NaSerializable {
	 private GaldaLor.Filer.Ipspace.InterfaceInfo[] InterfacesField;
	 private global::System.String NameField;

	 /// <summary>
	 /// The array is null when the interfaces element is absent, so callers iterating it should
	 /// check for null first.
	 /// </summary>
	 [System.Xml.Serialization.XmlArrayAttribute("interfaces")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("interface-info")]
        public GaldaLor.Filer.Ipspace.InterfaceInfo[] Interfaces {
            get {
              return this.InterfacesField;
            }
            set {
              this.InterfacesField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("name")]
        public System.String Name {
            get {
              return this.NameField;
            }
            set {
              this.NameField = value;
            }
        }  }
}
