/*
 * Plain XML-mapped record holding three optional values of a command list entry; its strings and
 * the nullable CmdSubId stay null when their elements are absent from the received XML.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Iscsi {
    [XmlRoot("iscsi-sesssion-cmd-list-entry-info")]
    public class IscsiSesssionCmdListEntryInfo : NaSerializable {
        [XmlElement("cmd-state")]
        public string CmdState {
            get;
            set;
        }

        [XmlElement("cmd-sub-id")]
        public Nullable<long> CmdSubId {
            get;
            set;
        }

        [XmlElement("cmd-type")]
        public string CmdType {
            get;
            set;
        }

    }
}
