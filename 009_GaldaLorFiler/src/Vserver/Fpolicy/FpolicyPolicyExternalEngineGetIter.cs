namespace GaldaLor.Filer.Vserver.Fpolicy {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Class Definition: fpolicy-policy-external-engine-get-iter<br/>
    /// </summary>
    /// <remarks>
    /// Lists information about all FPolicy external
    /// engine.
    /// 
    /// Description:
    /// Starting with Data ONTAP 8.2, fpolicy-external-engine-name
    /// is a unique key identifying each record in this table
    /// on which a query may be run.
    ///  
    /// Tables: fpolicy_policy_external_engine<br/>
    /// Permissions: vserver-fpolicy<br/>
    /// Required: "vserver"<br/>
    /// Input parameters:<br/>
    /// <br/>
    /// * desired-attributes (fpolicy-external-engine-info, optional)
    /// <br/>
    /// *  max-records (integer, optional) Specifies the maximum number 
    /// of records to return in this call.
    /// Default: 20
    /// <br/>
    /// *  query (fpolicy-external-engine-info, optional) Specifies the query
    /// to be used to filter the records in the table.
    /// This parameter specifies a storage element of
    /// type fpolicy-external-engine-info.  
    /// The contents of this element
    /// act as an AND'ed
    /// query filter.  
    /// Any element or sub element of this type that is NULL
    /// is ignored in the query.  
    /// <br/>
    /// *  tag (string, optional) Specifies a token used to iterate over a
    /// result set of records.  
    /// The caller should always use the value
    /// returned as "next-tag" from a previous
    /// use of this API or just
    /// leave it unspecified (NULL) if this is the first
    /// call.
    /// If NULL is returned as "next-tag",
    /// all records were returned.
    /// If no tag was provided in the input and the
    /// number of matching records was greater than
    /// max-records, this API returns an error instead of any
    /// portion of the result set.
    /// <br/>
    /// Output parameters:<br/>
    /// <br/>
    /// *  attributes-list (fpolicy-external-engine-info[], optional) Specifies
    /// a list of summary records,
    /// one record per
    /// record that matches the query.
    /// <br/>
    /// *  num-records (integer, optional) Specifies the
    /// actual number of records returned in the result set.
    /// <br/>
    /// *  next-tag (string, optional) Specifies a token to use on input to iterate
    /// over a result set
    /// of records across multiple iterations of this API.
    /// </remarks>
    [XmlRoot("fpolicy-policy-external-engine-get-iter")]
    public partial class FpolicyPolicyExternalEngineGetIter : NaApi<FpolicyPolicyExternalEngineGetIterResult> {
        private FpolicyExternalEngineInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FpolicyExternalEngineInfo QueryField;
        private string TagField;
        
        /// <summary>
        /// Gets or sets the "desired-attributes" element.<br/>
        /// </summary>
        [XmlElement("desired-attributes")]
        public FpolicyExternalEngineInfo DesiredAttributes {
            // Of the same type as Query. A null value leaves the element out of the request.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "max-records" element.<br/>
        /// <br/>
        /// max-records: (integer, optional) Specifies the maximum number of records to return in this
        /// call.
        /// Default: 20.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Upper bound per call, 20 by default. Reading 45 engines 20 at a time takes three
            // calls, returning 20, 20 and 5.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Sets MaxRecordsSpecified on every assignment, null included, so the element is
                // marked for writing.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets the "query" element.<br/>
        /// <br/>
        /// query: (fpolicy-external-engine-info, optional) Specifies the query to be used to filter the
        /// records in the table. This parameter specifies a storage element of type
        /// fpolicy-external-engine-info. The contents of this element act as an AND'ed query filter. Any
        /// element or sub element of this type that is NULL is ignored in the query.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("query")]
        public FpolicyExternalEngineInfo Query {
            // From Data ONTAP 8.2, fpolicy-external-engine-name uniquely identifies a record, so a
            // query with only that name set matches at most one engine. Set fields are AND'ed and
            // null ones are ignored.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "tag" element.<br/>
        /// <br/>
        /// tag: (string, optional) Specifies a token used to iterate over a result set of records.
        /// The caller should always use the value returned as "next-tag" from a previous use of this API
        /// or just leave it unspecified (NULL) if this is the first call. If NULL is returned as
        /// "next-tag", all records were returned. If no tag was provided in the input and the number of
        /// matching records was greater than max-records, this API returns an error instead of any
        /// portion of the result set.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("tag")]
        public string Tag {
            // Pass null first, then the NextTag of the previous result. Calling without a tag when
            // more than max-records engines match returns an error rather than a partial list.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    /// <summary>
    /// Output Result: fpolicy-policy-external-engine-get-iter<br/>
    /// </summary>
    [XmlRoot("results")]
    public partial class FpolicyPolicyExternalEngineGetIterResult : ApiResult {
        private FpolicyExternalEngineInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        
        /// <summary>
        /// Gets or sets the "attributes-list" element.<br/>
        /// <br/>
        /// attributes-list: (fpolicy-external-engine-info[], optional) Specifies a list of summary
        /// records, one record per record that matches the query.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlArray("attributes-list")]
        [XmlArrayItem("fpolicy-external-engine-info")]
        public FpolicyExternalEngineInfo[] AttributesList {
            // One entry per external engine that matches the query.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "next-tag" element.<br/>
        /// <br/>
        /// next-tag: (string, optional) Specifies a token to use on input to iterate over a result set of
        /// records across multiple iterations of this API.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("next-tag")]
        public string NextTag {
            // Null once every record has been returned. Keep calling with this value as Tag until
            // then.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "num-records" element.<br/>
        /// <br/>
        /// num-records: (integer, optional) Specifies the actual number of records returned in the result
        /// set.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("num-records")]
        public long? NumRecords {
            // Records in this response only, which may be fewer than max-records on the last page.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
