using System;

namespace GaldaLor.Filer.Igroup {
  [global::System.Xml.Serialization.XmlRootAttribute("initiator-group-list-info")]
  public partial class InitiatorGroupListInfo : NaSerializable {
	 private global::System.String InitiatorGroupNameField;

	 /// <summary>
	 /// Sole member; each entry in an initiator's group list carries just the group name.
	 /// </summary>
	 [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-name")]
        public global::System.String InitiatorGroupName {
            get {
              return this.InitiatorGroupNameField;
            }
            set {
              this.InitiatorGroupNameField = value;
            }
        }  }
}
