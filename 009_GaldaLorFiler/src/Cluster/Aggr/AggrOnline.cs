/*
 * Request body for aggr-online that names an aggregate and a plex and has an optional force-online
 * switch; its type argument binds it to AggrOnlineResult.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    using GaldaLor;
    using GaldaLor.Filer.Cluster.Aggr;
    
    [XmlRoot("aggr-online")]
    public class AggrOnline : NaApi<AggrOnlineResult> {
        [XmlElement("aggregate")]
        public string Aggregate { get; set; }

        private bool? forceOnlineField;

        [XmlElement("force-online")]
        public bool? ForceOnline {
            get { return forceOnlineField; }
            // Any assignment, false or null included, sets ForceOnlineSpecified, so the flag
            // records that a value was given, not that it is true.
            set {
                forceOnlineField = value;
                ForceOnlineSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool ForceOnlineSpecified;

        [XmlElement("plex")]
        public string Plex { get; set; }
    }
}
