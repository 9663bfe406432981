/*
 * Defines a serializable record holding a constituent count and a result string. The count follows
 * the Specified pattern and is written only after its setter runs, while the string is left out
 * when null.
 */
using System.Xml.Serialization;
using GaldaLor;
using System.Xml;
namespace GaldaLor.Filer.Cluster.Perf {
    //===========================================================================
    // Custom data types defined for this wsdl
    /// <summary>
    /// &lt;aggregation-data&gt;
    /// </summary>
    [XmlRootAttribute("aggregation-data")]
    public partial class AggregationData :
        GaldaLor.NaSerializable {
        /// <summary>
        /// Assigning ConstituentCount raises ConstituentCountSpecified even for null, and reading a
        /// reply that contains constituent-count sets it the same way.
        /// </summary>
        private long? ConstituentCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ConstituentCountSpecified;
        /// <summary>
        /// Result is kept as a string rather than a number, so the text is held exactly as received
        /// and any parsing is left to the caller.
        /// </summary>
        private string ResultField;
  
        /// <summary>
        /// &lt;constituent-count&gt;
        /// </summary>
        [XmlElement("constituent-count")]
        public long? ConstituentCount {
            get { return this.ConstituentCountField; }
            set { this.ConstituentCountField = value; this.ConstituentCountSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;result&gt;
        /// </summary>
        [XmlElement("result")]
        public string Result {
            get { return this.ResultField; }
            set { this.ResultField = value; }
        }
    }
}
