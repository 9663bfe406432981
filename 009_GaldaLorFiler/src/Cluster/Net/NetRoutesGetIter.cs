/*
 * Builds a <net-routes-get-iter> request. Query and DesiredAttributes are both typed as
 * NetVsRoutesInfo, and the request also carries a record limit and a tag string. Its NaApi base
 * takes NetRoutesGetIterResult as the type argument.
 */
namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-routes-get-iter")]
    public partial class NetRoutesGetIter : GaldaLor.NaApi<NetRoutesGetIterResult> {
        private GaldaLor.Filer.Cluster.Net.NetVsRoutesInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// This flag is public and never written as an element, but XmlSerializer reads it to
        /// decide whether &lt;max-records&gt; is written. The MaxRecords setter turns it on, and
        /// only clearing it by hand drops the element again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Net.NetVsRoutesInfo QueryField;
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Net.NetVsRoutesInfo DesiredAttributes {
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
                // The flag is set even when the assigned value is null. For example, MaxRecords =
                // 50 yields <max-records>50</max-records>.
                this.MaxRecordsSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Net.NetVsRoutesInfo Query {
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
