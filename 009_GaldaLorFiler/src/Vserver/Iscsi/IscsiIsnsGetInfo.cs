/*
 * Request with no parameters of its own, whose reply reports whether iSNS is enabled, the entity
 * id, the iSNS IP address as text, and the timing and outcome of the latest update. Only the two
 * timestamps in the reply use the Specified pattern.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Iscsi {
    [XmlRoot("iscsi-isns-get-info")]
    public class IscsiIsnsGetInfo: NaApi<IscsiIsnsGetInfoResult> {
    }

    [XmlRoot("results")]
    public class IscsiIsnsGetInfoResult: ApiResult {
        [XmlElement("is-isns-enabled")]
        public Nullable<bool> IsIsnsEnabled { get; set; }

        [XmlElement("isns-entity-id")]
        public string IsnsEntityId { get; set; }

        [XmlElement("isns-ip-addr")]
        public string IsnsIpAddr { get; set; }

        /// <summary>
        /// When this result type is serialized, the two timestamps appear only after assignment.
        /// Deserializing a reply runs these setters for each element present, which also raises the
        /// flags.
        /// </summary>
        private Nullable<Int64> _lastSuccessfulUpdate;
        [XmlElement("last-successful-update")]
        public Nullable<Int64> LastSuccessfulUpdate { get { return _lastSuccessfulUpdate; } set { _lastSuccessfulUpdate = value; LastSuccessfulUpdateSpecified = true; } } public bool LastSuccessfulUpdateSpecified = false;

        private Nullable<Int64> _lastUpdateAttempt;
        [XmlElement("last-update-attempt")]
        public Nullable<Int64> LastUpdateAttempt { get { return _lastUpdateAttempt; } set { _lastUpdateAttempt = value; LastUpdateAttemptSpecified = true; } } public bool LastUpdateAttemptSpecified = false;

        [XmlElement("last-update-result")]
        public string LastUpdateResult { get; set; }
    }
}
