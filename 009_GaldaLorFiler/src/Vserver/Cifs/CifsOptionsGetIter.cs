namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Class Definition: cifs-options-get-iter<br/>
    /// </summary>
    /// <remarks>
    /// Delivers CIFS options for the specified Vserver
    /// (home.) There is one record for each Vserver.<br/>
    /// Input Parameters:<br/>
    /// <br/>
    /// * desired-attributes (cifs-options, optional)
    /// * max-records (integer, optional) Specifies the maximum number of records to return in
    /// this call.
    /// Default: 20
    /// * query (cifs-options, optional) Specifies the query to be used to filter the records in the
    /// table.
    /// This parameter specifies a storage element of type cifs-options.  The
    /// fields of
    /// this element act as an AND'ed query filter.  
    /// Any element or sub element of this
    /// type that is NULL is ignored in the
    /// query.
    /// * tag (string, optional) Specifies a token used to iterate over a result set of records.
    ///
    /// The caller should always use the value returned as "next-tag" from a 
    /// previous
    /// use of this API or just leave it unspecified (NULL) if this is the first
    /// call.
    /// If NULL is returned as "next-tag",
    /// all records were returned.
    /// If no tag was provided in the input and the number of matching records 
    /// was greater than
    /// max-records,
    /// this API returns an error instead of any portion of the 
    /// result set.
    /// <br/>
    /// Output Parameters:<br/>
    /// <br/>
    /// * attributes-list (cifs-options[], optional) Specifies a list of summary records,
    /// one
    /// record per
    /// record that matches the query.
    /// * num-records (integer, optional) Specifies the actual number of records returned
    /// in the result set.
    /// * next-tag (string, optional) Specifies a token to use on input to iterate over a
    /// result set of records across multiple iterations of this API.
    /// </remarks>
    [XmlRoot("cifs-options-get-iter")]
    public partial class CifsOptionsGetIter : NaApi<CifsOptionsGetIterResult> {
        private CifsOptions DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsOptions QueryField;
        private string TagField;
        
        /// <summary>
        /// Gets or sets the "desired-attributes" element.<br/>
        /// </summary>
        [XmlElement("desired-attributes")]
        public CifsOptions DesiredAttributes {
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
            // Upper bound per call, 20 by default. Since there is one record per Vserver, 45
            // Vservers come back as pages of 20, 20 and 5.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment sets MaxRecordsSpecified, so the element is marked for writing.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the "query" element.<br/>
        /// <br/>
        /// query: (cifs-options, optional) Specifies the query to be used to filter the records in the
        /// table. This parameter specifies a storage element of type cifs-options. The fields of this
        /// element act as an AND'ed query filter. Any element or sub element of this type that is NULL is
        /// ignored in the query.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("query")]
        public CifsOptions Query {
            // Set fields are AND'ed and null ones are ignored. A query that fixes the Vserver
            // matches at most one record.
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
            // Leave null on the first call, then pass the previous NextTag. Without a tag, more
            // matching Vservers than max-records yields an error rather than part of the set.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    /// <summary>
    /// Output Result: cifs-options-get-iter<br/>
    /// </summary>
    [XmlRoot("results")]
    public partial class CifsOptionsGetIterResult : ApiResult {
        private CifsOptions[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        
        /// <summary>
        /// Gets or sets the "attributes-list" element.<br/>
        /// <br/>
        /// attributes-list: (cifs-options[], optional) Specifies a list of summary records, one record per
        /// record that matches the query.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-options")]
        public CifsOptions[] AttributesList {
            // One entry per matching Vserver, since each Vserver has exactly one options record.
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
            // Null once all records have been returned. Otherwise, pass it back as Tag.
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
            // Counts the records in this response only.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
