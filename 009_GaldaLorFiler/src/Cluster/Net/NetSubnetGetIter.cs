/*
 * Builds a <net-subnet-get-iter> request. Query and DesiredAttributes are both typed as
 * NetSubnetInfo, and the request also carries an optional record limit and a tag. Its NaApi base
 * takes NetSubnetGetIterResult as the type argument.
 */
namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-subnet-get-iter")]
    public partial class NetSubnetGetIter : GaldaLor.NaApi<NetSubnetGetIterResult> {
        private GaldaLor.Filer.Cluster.Net.NetSubnetInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Decides whether &lt;max-records&gt; is written at all. XmlSerializer finds this flag by
        /// its name, and XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Net.NetSubnetInfo QueryField;
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Net.NetSubnetInfo DesiredAttributes {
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
            set {
                this.MaxRecordsField = value;
                // Any assignment, null included, marks the limit as present. Leaving the property
                // untouched keeps the flag false and the element absent.
                this.MaxRecordsSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Net.NetSubnetInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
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
