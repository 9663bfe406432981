/*
 * Request to create an NTP server entry by name and version, with optional preferred and
 * return-record switches. The result carries a single NtpServerInfo under the result element. Both
 * switches use Specified flags, so they are left out unless set. Forcing a flag true on a null
 * value sends false.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.NtpServer {
    [XmlRoot("ntp-server-create")]
    public class NtpServerCreate : NaApi<NtpServerCreateResult> {
        [XmlElement("is-preferred")]
        public Nullable<bool> IsPreferred { get; set; }

        [XmlIgnore]
        public bool IsPreferredSpecified {
            get { return IsPreferred != null; }
            set { IsPreferred = value ? IsPreferred ?? false : (bool?)null; }
        }

        [XmlElement("return-record")]
        public Nullable<bool> ReturnRecord { get; set; }

        [XmlIgnore]
        public bool ReturnRecordSpecified {
            get { return ReturnRecord != null; }
            set { ReturnRecord = value ? ReturnRecord ?? false : (bool?)null; }
        }

        [XmlElement("server-name")]
        public string ServerName { get; set; }

        [XmlElement("version")]
        public string Version { get; set; }
    }

    [XmlRoot("results")]
    public class NtpServerCreateResult : ApiResult {
        [XmlElement("result")]
        public NtpServerInfo Result { get; set; }
    }
}
