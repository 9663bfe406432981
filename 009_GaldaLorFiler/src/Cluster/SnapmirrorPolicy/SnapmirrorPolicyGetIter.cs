namespace GaldaLor.Filer.Cluster.SnapmirrorPolicy {
    using global::System;
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Xml;
    using GaldaLor;
    
    
    /// <summary>
    ///Get a list of snapmirror policies.
    ///</summary>
    [XmlRoot("snapmirror-policy-get-iter")]
    public partial class SnapmirrorPolicyGetIter : NaApi<SnapmirrorPolicyGetIterResult> {
        private SnapmirrorPolicyInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private SnapmirrorPolicyInfo QueryField;
        private string TagField;
        [XmlElement("desired-attributes")]
        public SnapmirrorPolicyInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        ///The number of records to retrieve per call.
        ///</summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Paging example: for 250 policies with MaxRecords set to 100, the first call sends no
            // Tag. Each later call sends the previous reply's NextTag, and the pages hold 100, 100
            // and 50 records.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Setting this marks max-records as specified, so a null value is still sent.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        ///Execute APIs using the attributes values specified in the query.
        ///</summary>
        [XmlElement("query")]
        public SnapmirrorPolicyInfo Query {
            // This uses the same type as DesiredAttributes. When it is null no query element is
            // sent.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }

        /// <summary>
        ///This parameter specifies the context at which the call should begin the retrieval process. The user should 
        ///initially exclude this parameter. For calls that reach the maximum number of records, the user should 
        ///retrieve the next-tag before the next call and use it in this parameter.
        ///</summary>
        [XmlElement("tag")]
        public string Tag {
            // Leave this null on the first call so that no tag element is written.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    /// <summary>
    ///Result of the API 'snapmirror-policy-get-iter'.
    ///</summary>
    [XmlRoot("results")]
    public partial class SnapmirrorPolicyGetIterResult : ApiResult {
        private SnapmirrorPolicyInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// This is null when the reply has no attributes-list wrapper. Check for null before
        /// iterating.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("snapmirror-policy-info")]
        public SnapmirrorPolicyInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }

        /// <summary>
        ///This element is the context at which the call should begin the retrieval process. This element should be returned in the subsequent calls.
        ///</summary>
        [XmlElement("next-tag")]
        public string NextTag {
            // Copy this into Tag for the next call. Keep paging while replies carry a next-tag.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }

        /// <summary>
        ///Total number of records potentially satisfying the query in the input.
        ///</summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
