/*
 * Maps an iscsi-initiator-list-entry-info element onto alias and node name strings, an isid string
 * and two nullable ints. It also holds a nested array of InitiatorGroupListInfo from the Igroup
 * namespace, which the using directive brings in. None of the members has a Specified flag.
 */
using System;

namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    using GaldaLor.Filer.Igroup;
  [System.Xml.Serialization.XmlRootAttribute("iscsi-initiator-list-entry-info")]
  public partial class IscsiInitiatorListEntryInfo : NaSerializable {
	 private global::System.String InitiatorAliasnameField;
	 private GaldaLor.Filer.Igroup.InitiatorGroupListInfo[] InitiatorGroupListField;
	 private global::System.String InitiatorNodenameField;
	 /// <summary>
	 /// Isid is held as a string, so its text is kept exactly as the element gives it, without
	 /// numeric parsing.
	 /// </summary>
	 private global::System.String IsidField;
	 /// <summary>
	 /// TargetSessionId and TpgroupTag are nullable ints. A response value outside the int range
	 /// makes deserialization fail rather than being truncated.
	 /// </summary>
	 private global::System.Nullable<int> TargetSessionIdField;
	 private global::System.Nullable<int> TpgroupTagField;

	 [System.Xml.Serialization.XmlElementAttribute("initiator-aliasname")]
        public System.String InitiatorAliasname {
            get {
              return this.InitiatorAliasnameField;
            }
            set {
              this.InitiatorAliasnameField = value;
            }
        }

	 /// <summary>
	 /// Each initiator-group-list-info child becomes one InitiatorGroupListInfo carrying a single
	 /// group name. An initiator in two groups yields an array of length 2.
	 /// </summary>
	 [System.Xml.Serialization.XmlArrayAttribute("initiator-group-list")]
	 [System.Xml.Serialization.XmlArrayItemAttribute("initiator-group-list-info")]
        public GaldaLor.Filer.Igroup.InitiatorGroupListInfo[] InitiatorGroupList {
            get {
              return this.InitiatorGroupListField;
            }
            set {
              this.InitiatorGroupListField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("initiator-nodename")]
        public System.String InitiatorNodename {
            get {
              return this.InitiatorNodenameField;
            }
            set {
              this.InitiatorNodenameField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("isid")]
        public System.String Isid {
            get {
              return this.IsidField;
            }
            set {
              this.IsidField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("target-session-id")]
        public System.Nullable<int> TargetSessionId {
            get {
              return this.TargetSessionIdField;
            }
            set {
              this.TargetSessionIdField = value;
            }
        }

	 [System.Xml.Serialization.XmlElementAttribute("tpgroup-tag")]
        public System.Nullable<int> TpgroupTag {
            get {
              return this.TpgroupTagField;
            }
            set {
              this.TpgroupTagField = value;
            }
        }  }
}
