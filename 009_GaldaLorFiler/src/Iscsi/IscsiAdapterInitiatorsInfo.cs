/*
 * Maps an iscsi-adapter-initiators-info element: a name string and an array of
 * IscsiConnectedInitiatorInfo entries read from the iscsi-connected-initiators wrapper.
 */
using System;

namespace GaldaLor.Filer.Iscsi {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("iscsi-adapter-initiators-info")]
  public partial class IscsiAdapterInitiatorsInfo : NaSerializable {
	 private GaldaLor.Filer.Iscsi.IscsiConnectedInitiatorInfo[] IscsiConnectedInitiatorsField;
	 private global::System.String NameField;

	 /// <summary>
	 /// Each iscsi-connected-initiator-info child yields one entry, so three children give an array
	 /// of length 3. A missing wrapper leaves the property null.
	 /// </summary>
	 [System.Xml.Serialization.XmlArrayAttribute("iscsi-connected-initiators")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("iscsi-connected-initiator-info")]
        public GaldaLor.Filer.Iscsi.IscsiConnectedInitiatorInfo[] IscsiConnectedInitiators {
            get {
              return this.IscsiConnectedInitiatorsField;
            }
            set {
              this.IscsiConnectedInitiatorsField = value;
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
