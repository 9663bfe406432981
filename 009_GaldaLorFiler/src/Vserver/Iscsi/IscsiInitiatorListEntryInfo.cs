/*
 * Data record for one iSCSI initiator entry, serialized as iscsi-initiator-list-entry-info. It
 * holds alias and node names, session identifiers, target portal group details, the vserver and a
 * list of initiator groups. No member has a Specified flag.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Iscsi {
    [XmlRoot("iscsi-initiator-list-entry-info")]
    public class IscsiInitiatorListEntryInfo: NaSerializable {
        [XmlElement("initiator-aliasname")]
        public string InitiatorAliasname { get; set; }

        /// <summary>
        /// Igroup is resolved by searching outward from GaldaLor.Filer.Vserver.Iscsi; items are
        /// wrapped in initiator-group-list with one initiator-group-list-info child each.
        /// </summary>
        [XmlArrayItem("initiator-group-list-info", Type = typeof (Igroup.InitiatorGroupListInfo))]
        [XmlArray("initiator-group-list")]
        public Igroup.InitiatorGroupListInfo[] InitiatorGroupList { get; set; }

        [XmlElement("initiator-nodename")]
        public string InitiatorNodename { get; set; }

        [XmlElement("isid")]
        public string Isid { get; set; }

        /// <summary>
        /// TargetSessionId and TpgroupTag are 32-bit int, unlike the Int64 counters used elsewhere
        /// in these types.
        /// </summary>
        [XmlElement("target-session-id")]
        public Nullable<int> TargetSessionId { get; set; }

        [XmlElement("tpgroup-name")]
        public string TpgroupName { get; set; }

        [XmlElement("tpgroup-tag")]
        public Nullable<int> TpgroupTag { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
