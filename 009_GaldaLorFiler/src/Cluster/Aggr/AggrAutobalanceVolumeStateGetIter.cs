/*
 * Defines the request document rooted at aggr-autobalance-volume-state-get-iter and the results
 * document that answers it. The request class names its result type through the NaApi generic
 * argument, so each request is tied to its result class at compile time. The query and
 * desired-attributes elements, and each item of the returned attributes-list, all use
 * AggrAutobalanceVolumeState, so one record shape serves as filter, field selection and answer.
 * Tag and next-tag are plain strings, while max-records and num-records are nullable longs.
 */
using GaldaLor.Filer.Cluster.Aggr;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr {
    /// <summary>
    /// Iterate over a list of aggregates and their autobalance state
    ///             
    /// </summary>
    [XmlRoot("aggr-autobalance-volume-state-get-iter")]
    public partial class AggrAutobalanceVolumeStateGetIter : NaApi<AggrAutobalanceVolumeStateGetIterResult>{
        /// <summary>
        /// Has the same type as Query and as each returned item. The two request elements are kept
        /// in separate fields and serialize under different element names.
        /// </summary>
        private AggrAutobalanceVolumeState DesiredAttributesField;
        private long? MaxRecordsField;
        private AggrAutobalanceVolumeState QueryField;
        private string TagField;


        /// <summary>
        /// Element desired-attributes ([Aggr.AggrAutobalanceVolumeState]) desiredAttributes
        /// </summary>
        [XmlElement("desired-attributes")]
        public AggrAutobalanceVolumeState DesiredAttributes { 
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }


        /// <summary>
        /// Element max-records (int) maxRecords
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords { 
            get { return this.MaxRecordsField; }
            set {
            	// Any assignment raises MaxRecordsSpecified, even null. XmlSerializer fills
            	// objects through public setters, so reading a document that contains max-records
            	// raises it too.
            	this.MaxRecordsField = value;
				this.MaxRecordsSpecified = true;
            }
        }
		/// <summary>
		/// Private and false until the setter runs. Nothing shown sets it back to false.
		/// </summary>
		bool MaxRecordsSpecified;


        /// <summary>
        /// Element query ([Aggr.AggrAutobalanceVolumeState]) query
        /// </summary>
        [XmlElement("query")]
        public AggrAutobalanceVolumeState Query { 
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }


        /// <summary>
        /// Element tag (string) tag
        /// </summary>
        [XmlElement("tag")]
        public string Tag { 
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class AggrAutobalanceVolumeStateGetIterResult : ApiResult {
        /// <summary>
        /// Wrapped in one attributes-list element with an aggr-autobalance-volume-state child per
        /// entry. It stays null when the reply has no attributes-list element.
        /// </summary>
        private AggrAutobalanceVolumeState[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Nullable and, unlike MaxRecords in the request, without a Specified flag. Null simply
        /// means num-records was absent from the reply.
        /// </summary>
        private long? NumRecordsField;


        /// <summary>
        /// Element attributes-list ([Aggr.AggrAutobalanceVolumeState]) attributesList
        /// </summary>
        [XmlArray("attributes-list"), XmlArrayItem("aggr-autobalance-volume-state")]
        public AggrAutobalanceVolumeState[] AttributesList { 
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }


        /// <summary>
        /// Element next-tag (string) nextTag
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag { 
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }


        /// <summary>
        /// Element num-records (int) numRecords
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords { 
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }
    }
}
