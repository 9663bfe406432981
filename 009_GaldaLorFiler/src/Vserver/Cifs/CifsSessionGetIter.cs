namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Class Definition: cifs-session-get-iter<br/>
    /// </summary>
    /// <remarks>
    /// Returns CIFS sessions on Vserver (same object namespace).
    /// To query for sessions on the Vserver, call with no specific
    /// key values to retrieve a list of sessions. To get specific
    /// information about a particular session, call the api with
    /// all the keys that specify that particular session.<br/>
    /// Tables: cifs_server (node, vserver)<br/>
    /// <br/>
    /// Input Parameters:<br/>
    /// <br/>
    /// * max-records (integer, optional) Specifies the maximum number of records to return in
    /// this call.
    /// Default: 20<br/>
    /// * query (cifs-session, optional) Specifies the query to be used to filter the records in
    /// the table.
    /// This parameter specifies a storage element of type cifs-session.
    /// The
    /// fields of
    /// this element act as an AND'ed query filter.  
    /// Any element or sub element
    /// of
    /// this type that is NULL is ignored in the
    /// query.<br/>
    /// * tag (string, optional) Specifies a token used to iterate over a result set of records.
    ///
    /// The caller should always use the value returned as "next-tag" from a previous
    /// use of this API or just leave it unspecified (NULL) if this is the first call.
    /// If NULL is returned as "next-tag",
    /// all records were returned.
    /// If no tag was provided in the input and the number of matching records was greater
    /// than max-records, this API returns an error instead of any portion of the result set.
    /// <br/>
    /// Output Parameters:<br/>
    /// * attributes-list (cifs-session[], optional) Specifies a list of summary records,
    /// one record
    /// per record that matches the query.
    /// <br/>
    /// * num-records (integer, optional) Specifies the actual number of records returned in the
    /// result set.
    /// <br/>
    /// * next-tag (string, optional) Specifies a token to use on input to iterate over a result
    /// set of records across multiple iterations of this API.
    /// 
    /// </remarks>
    [XmlRoot("cifs-session-get-iter")]
    public partial class CifsSessionGetIter : NaApi<CifsSessionGetIterResult> {
        private CifsSession DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsSession QueryField;
        private string TagField;
        
        /// <summary>
        /// Gets or sets the "desired-attributes" element.<br/>
        /// </summary>
        [XmlElement("desired-attributes")]
        public CifsSession DesiredAttributes {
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
            // Upper bound per call, 20 by default. With 45 sessions, pages hold 20, 20 and 5
            // records.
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
        /// query: (cifs-session, optional) Specifies the query to be used to filter the records in the
        /// table. This parameter specifies a storage element of type cifs-session. The fields of this
        /// element act as an AND'ed query filter. Any element or sub element of this type that is NULL is
        /// ignored in the query.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("query")]
        public CifsSession Query {
            // With no key values set, every session on the Vserver is listed. Setting all the keys
            // of one session narrows the result to that session. Set fields are AND'ed and null
            // ones are ignored.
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
            // matches than max-records yields an error instead of part of the set.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    /// <summary>
    /// Output Result: cifs-session-get-iter<br/>
    /// </summary>
    [XmlRoot("results")]
    public partial class CifsSessionGetIterResult : ApiResult {
        private CifsSession[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        
        /// <summary>
        /// Gets or sets the "attributes-list" element.<br/>
        /// <br/>
        /// attributes-list: (cifs-session[], optional) Specifies a list of summary records, one record per
        /// record that matches the query.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-session")]
        public CifsSession[] AttributesList {
            // One entry per session that matches the query.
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
            // Null once all sessions have been returned. Otherwise, pass it back as Tag.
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
            // Records in this response only, not the total number of sessions.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
