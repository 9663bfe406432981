/*
 * Builds a <qos-policy-group-get-iter> request. QosPolicyGroupInfo types both Query and
 * DesiredAttributes, and the request also carries an optional record limit and a tag string. Its
 * NaApi base takes QosPolicyGroupGetIterResult as the type argument.
 */
namespace GaldaLor.Filer.Cluster.Qos {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("qos-policy-group-get-iter")]
    public partial class QosPolicyGroupGetIter : GaldaLor.NaApi<QosPolicyGroupGetIterResult> {
        private GaldaLor.Filer.Cluster.Qos.QosPolicyGroupInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Controls the &lt;max-records&gt; element through XmlSerializer's Specified naming
        /// convention. It starts false, so a new request sends no limit.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Qos.QosPolicyGroupInfo QueryField;
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Qos.QosPolicyGroupInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            // Setting MaxRecords = 100 stores 100 and flips the flag, producing
            // <max-records>100</max-records>. Assigning null still flips it.
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Qos.QosPolicyGroupInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// A reply's NextTag string can be copied here as is. A null value leaves &lt;tag&gt; out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
