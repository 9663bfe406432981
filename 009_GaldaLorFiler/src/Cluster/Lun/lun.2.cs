/*
 * Defines LUN-map request and result shapes. One is an iterative query taking LunMapInfo values
 * for its desired attributes and query; the other is a call that takes one initiator string and
 * returns LunMapInfo records. Both results are read from a <results> root and carry their records
 * as LunMapInfo arrays, but under different wrapper elements. MaxRecords is the only flagged
 * optional value among the requests; every other request member is a reference that XmlSerializer
 * omits when null.
 */
using System.Xml.Serialization;
using GaldaLor;
using System.Xml;
namespace GaldaLor.Filer.Cluster.Lun {
    //===========================================================================
    // Custom APIs defined for this wsdl
    /// <summary>
    /// &lt;lun-map-get-iter&gt;
    /// </summary>
    [XmlRootAttribute("lun-map-get-iter")]
    public partial class LunMapGetIter :
        NaApi<LunMapGetIterResult> {
        /// <summary>
        /// Query and DesiredAttributes share LunMapInfo, the same type the results return as items.
        /// A record taken from AttributesList therefore has the shape these members accept.
        /// </summary>
        private LunMapInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private LunMapInfo QueryField;
        private string TagField;
  
        /// <summary>
        /// &lt;desired-attributes&gt;
        /// </summary>
        [XmlElement("desired-attributes")]
        public LunMapInfo DesiredAttributes {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
  
        /// <summary>
        /// &lt;max-records&gt;
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return this.MaxRecordsField; }
            // Setting MaxRecords raises MaxRecordsSpecified; if the setter is never called, the
            // max-records element is not sent at all.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;query&gt;
        /// </summary>
        [XmlElement("query")]
        public LunMapInfo Query {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }
  
        /// <summary>
        /// &lt;tag&gt;
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }
  
    /// <summary>
    /// Result for &lt;lun-map-get-iter&gt;
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class LunMapGetIterResult :
        ApiResult {
        /// <summary>
        /// Each entry is read from a &lt;lun-map-info&gt; child of &lt;attributes-list&gt;. If the
        /// reply has no wrapper, the array stays null.
        /// </summary>
        private LunMapInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// This count has no Specified companion, so reading it tells only whether a value arrived,
        /// as null or a number.
        /// </summary>
        private long? NumRecordsField;
  
        /// <summary>
        /// &lt;attributes-list&gt;
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("lun-map-info")]
        public LunMapInfo[] AttributesList {
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }
  
        /// <summary>
        /// &lt;next-tag&gt;
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }
  
        /// <summary>
        /// &lt;num-records&gt;
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }
    }
  
    /// <summary>
    /// &lt;lun-initiator-list-map-info&gt;
    /// </summary>
    [XmlRootAttribute("lun-initiator-list-map-info")]
    public partial class LunInitiatorListMapInfo :
        NaApi<LunInitiatorListMapInfoResult> {
        /// <summary>
        /// The initiator is the request's only input. When it is null,
        /// &lt;lun-initiator-list-map-info&gt; is written with no children.
        /// </summary>
        private string InitiatorField;
  
        /// <summary>
        /// &lt;initiator&gt;
        /// </summary>
        [XmlElement("initiator")]
        public string Initiator {
            get { return this.InitiatorField; }
            set { this.InitiatorField = value; }
        }
    }
  
    /// <summary>
    /// Result for &lt;lun-initiator-list-map-info&gt;
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class LunInitiatorListMapInfoResult :
        ApiResult {
        /// <summary>
        /// Items use the same &lt;lun-map-info&gt; element as LunMapGetIterResult, but sit inside a
        /// &lt;lun-maps&gt; wrapper instead of &lt;attributes-list&gt;. A reply shaped for one of
        /// the two result classes would therefore not fill the other's array.
        /// </summary>
        private LunMapInfo[] LunMapsField;
  
        /// <summary>
        /// &lt;lun-maps&gt;
        /// </summary>
        [XmlArray("lun-maps")]
        [XmlArrayItem("lun-map-info")]
        public LunMapInfo[] LunMaps {
            get { return this.LunMapsField; }
            set { this.LunMapsField = value; }
        }
    }
}
