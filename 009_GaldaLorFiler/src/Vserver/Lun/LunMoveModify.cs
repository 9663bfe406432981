/*
 * Request under lun-move-modify that names a job by JobUuid and sets an optional LunIndex and a
 * MaxThroughput value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Lun {
    [XmlRoot("lun-move-modify")]
    public class LunMoveModify: NaApi<LunMoveModifyResult> {
        [XmlElement("job-uuid")]
        public string JobUuid { get; set; }

        private Nullable<Int64> _lunIndex;
        [XmlElement("lun-index")]
        public Nullable<Int64> LunIndex { get { return _lunIndex; } set { _lunIndex = value; LunIndexSpecified = true; } } public bool LunIndexSpecified = false;

        /// <summary>
        /// A non-nullable Decimal with no Specified flag, so max-throughput is written on every
        /// serialization, as 0 when never assigned.
        /// </summary>
        [XmlElement("max-throughput")]
        public Decimal MaxThroughput { get; set; }
    }

    [XmlRoot("results")]
    public class LunMoveModifyResult: ApiResult {
    }
}
