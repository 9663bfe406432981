/*
 * Request to start moving LUNs, given as LunPathPair entries, with an optional throughput cap and
 * promote-late switch. The reply returns a job UUID.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
    [XmlRoot("lun-move-start")]
    public partial class LunMoveStart : NaApi<LunMoveStartResult>
    {
        private decimal? MaxThroughputField;
        /// <summary>
        /// max-throughput is sent only after MaxThroughput has been assigned, because its setter
        /// raises this flag and XmlSerializer checks it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxThroughputSpecified;
        private bool? PromoteLateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PromoteLateSpecified;
        [XmlElement("max-throughput")]
        public decimal? MaxThroughput
        {
            get { return MaxThroughputField; }
            set
            {
                MaxThroughputField = value;
                MaxThroughputSpecified = true;
            }
        }
        
        /// <summary>
        /// XmlArray wraps the pairs in a paths element with one lun-path-pair child each. A null
        /// array leaves paths out entirely.
        /// </summary>
        [XmlArray("paths")]
        [XmlArrayItem("lun-path-pair")]
        public LunPathPair[] Paths { get; set; }
        
        [XmlElement("promote-late")]
        public bool? PromoteLate
        {
            get { return PromoteLateField; }
            set
            {
                PromoteLateField = value;
                PromoteLateSpecified = true;
            }
        }
        
        [XmlElement("reference-path")]
        public string ReferencePath { get; set; }
        
    }

    [XmlRoot("results")]
    public class LunMoveStartResult : ApiResult
    {
        [XmlElement("job-uuid")]
        public string JobUuid { get; set; }
        
    }
}
