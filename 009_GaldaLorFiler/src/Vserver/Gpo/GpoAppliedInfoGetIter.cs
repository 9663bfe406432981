namespace GaldaLor.Filer.Vserver.Gpo {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Class Definition: gpo-applied-info-get-iter<br/>
    /// </summary>
    /// <remarks>
    /// Get info about applied Group Policy Objects in v-server<br/>
    /// Tables: gp_applied_policies (gp_policy_name, object_name)<br/>
    /// Permissions: vserver-cifs<br/>
    /// Input parameters:<br/>
    /// <br/>
    /// * max-records (integer, optional) Specifies the maximum number of records to return in
    /// this call.
    /// Default: 20<br/>
    /// <br/>
    /// * query (gpo-applied-info, optional) Specifies the query to be used to filter the records in
    /// the table. This
    /// parameter specifies a storage element of type gpo-applied-info.
    /// The fields of
    /// this element act as an AND'ed query filter.
    /// Any element or sub element of this type that is NULL is ignored in the
    /// query.<br/>
    /// * tag (string, optional) Specifies a token used to iterate over a result set of records.
    ///
    /// The caller should always use the value returned as "next-tag" from a previous
    /// use of this API or just leave it unspecified (NULL) if this is the first call.
    /// If NULL is returned as "next-tag",
    /// all records were returned.
    /// If no tag was provided in the input and the number of matching records was greater
    /// than max-records,
    /// this API returns an error instead of any portion of the result set.<br/>
    /// <br/>
    /// Output parameters:<br/>
    /// <br/>
    /// * attributes-list (gpo-applied-info[], optional) Specifies a list of summary records,
    /// one record per record that matches the query.
    /// <br/>
    /// * num-records (integer, optional) Specifies the actual number of records returned
    /// in the result set.
    /// <br/>
    /// * next-tag (string, optional) Specifies a token to use on input to iterate over a result set
    /// of
    /// records across multiple iterations of this API.
    /// </remarks>
    [XmlRoot("gpo-applied-info-get-iter")]
    public partial class GpoAppliedInfoGetIter : NaApi<GpoAppliedInfoGetIterResult> {
        private GpoAppliedInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GpoAppliedInfo QueryField;
        private string TagField;
        
        /// <summary>
        /// Gets or sets the "desired-attributes" element.<br/>
        /// </summary>
        [XmlElement("desired-attributes")]
        public GpoAppliedInfo DesiredAttributes {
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
            // At most this many records come back per call, 20 by default. With 45 matching
            // records and the default, successive pages hold 20, 20 and 5 records.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment sets MaxRecordsSpecified, which decides whether max-records is
                // written under the XmlSerializer convention.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the "query" element.<br/>
        /// <br/>
        /// query: (gpo-applied-info, optional) Specifies the query to be used to filter the records in the
        /// table. This parameter specifies a storage element of type gpo-applied-info. The fields of this
        /// element act as an AND'ed query filter. Any element or sub element of this type that is NULL is
        /// ignored in the query.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("query")]
        public GpoAppliedInfo Query {
            // Fields that are set are AND'ed together. Null fields and sub-elements are ignored,
            // so a query object with nothing set matches every record.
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
            // Leave null on the first call and pass the previous NextTag on each later call.
            // Without a tag, more matches than max-records makes the call fail instead of
            // returning part of the set.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    /// <summary>
    /// Output Result: gpo-applied-info-get-iter<br/>
    /// </summary>
    [XmlRoot("results")]
    public partial class GpoAppliedInfoGetIterResult : ApiResult {
        private GpoAppliedInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        
        /// <summary>
        /// Gets or sets the "attributes-list" element.<br/>
        /// <br/>
        /// attributes-list: (gpo-applied-info[], optional) Specifies a list of summary records, one record
        /// per record that matches the query.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlArray("attributes-list")]
        [XmlArrayItem("gpo-applied-info")]
        public GpoAppliedInfo[] AttributesList {
            // One entry per record matching the query. Stays null when the response carries no
            // attributes-list element.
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
            // Null means all records have been returned. Otherwise, feed it back as Tag on the
            // next call.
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
            // Counts only the records in this response, not the total that match the query.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
