/*
 * Holds the reply to fcp-interface-get-iter as XmlSerializer reads it under the shared results
 * root: a page of FcpInterfaceInfo records, a next-tag string and a record count. Each is stored
 * as given, with no checks between them.
 */
namespace GaldaLor.Filer.Cluster.Fcp {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FcpInterfaceGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Fcp.FcpInterfaceInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// Items sit inside an attributes-list wrapper, one fcp-interface-info element each. A
        /// reply without the wrapper leaves this null rather than empty, so a null array is
        /// possible here.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("fcp-interface-info")]
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        public GaldaLor.Filer.Cluster.Fcp.FcpInterfaceInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
