/*
 * Describes one NTP server as an ntp-server-info record, with a name, a version and two optional
 * booleans for preferred and public-default status. NtpServerCreateResult returns this type.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.NtpServer {
    [XmlRoot("ntp-server-info")]
    public class NtpServerInfo : NaSerializable {
        [XmlElement("is-preferred")]
        public Nullable<bool> IsPreferred { get; set; }

        [XmlIgnore]
        public bool IsPreferredSpecified {
            get { return IsPreferred != null; }
            set { IsPreferred = value ? IsPreferred ?? false : (bool?)null; }
        }

        [XmlElement("is-public-default")]
        public Nullable<bool> IsPublicDefault { get; set; }

        [XmlIgnore]
        public bool IsPublicDefaultSpecified {
            get { return IsPublicDefault != null; }
            // Clearing this flag sets IsPublicDefault to null. Setting it true keeps the current
            // bool, or uses false if there is none.
            set { IsPublicDefault = value ? IsPublicDefault ?? false : (bool?)null; }
        }

        [XmlElement("server-name")]
        public string ServerName { get; set; }

        [XmlElement("version")]
        public string Version { get; set; }
    }
}
