/*
 * Maps an initiator-group-list-info element carrying one initiator-group-name string.
 * IscsiInitiatorListEntryInfo nests an array of these in its initiator-group-list.
 */
using System;

namespace GaldaLor.Filer.Igroup {
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("initiator-group-list-info")]
  public partial class InitiatorGroupListInfo : NaSerializable {
	 private global::System.String InitiatorGroupNameField;

	 [System.Xml.Serialization.XmlElementAttribute("initiator-group-name")]
        public System.String InitiatorGroupName {
            get {
              return this.InitiatorGroupNameField;
            }
            set {
              this.InitiatorGroupNameField = value;
            }
        }  }
}
