/*
 * Carries one aggregate's status as read from or written to an "aggr-status-info" XML element,
 * with each property mapping one child element straight onto a private backing field, without
 * checks or conversion. Status, RAID and checksum values stay as the raw strings the XML holds,
 * and the plex entries arrive through a wrapper list element.
 */
namespace GaldaLor.Filer.Cluster.Aggr
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Aggregate status info.
    /// </summary>
    [XmlRoot("aggr-status-info")]
    public partial class AggrStatusInfo : GaldaLor.NaSerializable
    {
        /// <summary>
        /// Backing stores for the properties below; the string fields keep the element text
        /// unparsed, so whatever value the reply sends is kept as is.
        /// </summary>
        private string AggrCksumstyleField;
        /// <summary>
        /// Stays null when the reply has no "aggr-plex-list" element; otherwise holds one
        /// AggrPlexInfo per "aggr-plex-info" child, in document order.
        /// </summary>
        private GaldaLor.Filer.Cluster.Aggr.AggrPlexInfo[] AggrPlexListField;
        private string AggrRaidStatusField;
        private string AggrRaidTypeField;
        private string AggrWaflStatusField;
        private string AggregateField;
        private string AggregateUuidField;
        private string NodeField;
        /// <summary>
        /// Aggregate checksum status.
        /// </summary>
        [XmlElement("aggr-cksumstyle")]
        public string AggrCksumstyle
        {
            get
            {
                return this.AggrCksumstyleField;
            }
            // Stores the value unchanged; these string properties have no Specified flag, so the
            // element is written only when the value is non-null.
            set
            {
                this.AggrCksumstyleField = value;
            }
        }
        
        /// <summary>
        /// List of plexes in an aggregate.
        /// </summary>
        [XmlArray("aggr-plex-list")]
        [XmlArrayItem("aggr-plex-info")]
        public GaldaLor.Filer.Cluster.Aggr.AggrPlexInfo[] AggrPlexList
        {
            // Returns the stored array itself, not a copy, so changes a caller makes to its items
            // show up in this object.
            get
            {
                return this.AggrPlexListField;
            }
            set
            {
                this.AggrPlexListField = value;
            }
        }
        
        /// <summary>
        /// Aggregate raid status.
        /// </summary>
        [XmlElement("aggr-raid-status")]
        public string AggrRaidStatus
        {
            get
            {
                return this.AggrRaidStatusField;
            }
            set
            {
                this.AggrRaidStatusField = value;
            }
        }
        
        /// <summary>
        /// Aggregate raid type.
        /// </summary>
        [XmlElement("aggr-raid-type")]
        public string AggrRaidType
        {
            get
            {
                return this.AggrRaidTypeField;
            }
            set
            {
                this.AggrRaidTypeField = value;
            }
        }
        
        /// <summary>
        /// Aggregate WAFL status.
        /// </summary>
        [XmlElement("aggr-wafl-status")]
        public string AggrWaflStatus
        {
            get
            {
                return this.AggrWaflStatusField;
            }
            set
            {
                this.AggrWaflStatusField = value;
            }
        }
        
        /// <summary>
        /// Aggregate name.
        /// </summary>
        [XmlElement("aggregate")]
        public string Aggregate
        {
            get
            {
                return this.AggregateField;
            }
            set
            {
                this.AggregateField = value;
            }
        }
        
        /// <summary>
        /// Aggregate unique identifier
        /// </summary>
        [XmlElement("aggregate-uuid")]
        public string AggregateUuid
        {
            // Kept as plain text; nothing here checks that it is a well-formed UUID.
            get
            {
                return this.AggregateUuidField;
            }
            set
            {
                this.AggregateUuidField = value;
            }
        }
        
        /// <summary>
        /// Node name.
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }
    }
}
