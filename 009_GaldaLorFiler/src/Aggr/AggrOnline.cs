namespace GaldaLor.Filer.Aggr {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Take an aggregate online.
    /// </summary>
    [XmlRoot("aggr-online")]
    public class AggrOnline : NaApi<AggrOnlineResult> {
        /// <summary>
        /// Name of the aggregate to be brought online
        /// 
        /// </summary>
        private string aggregate;

        /// <summary>
        /// Null omits the aggregate element from the request.
        /// </summary>
        [XmlElement("aggregate")]
        public string Aggregate {
            get {
                return this.aggregate;
            }
            set {
                this.aggregate = value;
            }
        }

        /// <summary>
        /// Specifies whether to bring a FlexCache aggregate online, even if the
        /// origin is down or if the aggregate contains the root volume.  This
        /// parameter is not valid on aggregates that are not FlexCache.
        /// 
        /// </summary>
        private bool? forceOnline;

        /// <summary>
        /// Written only once assigned. It is valid only for FlexCache aggregates, so leave it
        /// unassigned for any other aggregate.
        /// </summary>
        [XmlIgnore]
        public bool ForceOnlineSpecified;

        [XmlElement("force-online")]
        public bool? ForceOnline {
            get {
                return this.forceOnline;
            }
            set {
                this.forceOnline = value;
                ForceOnlineSpecified = true;
            }
        }

        /// <summary>
        /// Specifies that the UUID should be let the same before and after the aggregate
        /// transitions online.
        /// 
        /// </summary>
        private bool? keepSameUuid;

        /// <summary>
        /// Left unassigned, keep-same-uuid is not sent at all.
        /// </summary>
        [XmlIgnore]
        public bool KeepSameUuidSpecified;

        [XmlElement("keep-same-uuid")]
        public bool? KeepSameUuid {
            get {
                return this.keepSameUuid;
            }
            set {
                this.keepSameUuid = value;
                // The flag stays true even when null is assigned. Clear KeepSameUuidSpecified to
                // omit the element.
                KeepSameUuidSpecified = true;
            }
        }
    }
}
