namespace GaldaLor.Filer.Vserver.Cifs
{
    using global::System.Xml.Serialization;
    using global::System.Xml.Schema;
    /// <summary>
	///The cifs-home-directory-get-iter API returns a list of CIFS home directory configurations in an Vserver. Configurations that have same home directory configuration, but different home directory user name patterns are grouped together.<br>
	///
	///Possible error:  16778 - This operation is not supported in the current release of Data ONTAP.
	///<p>Attributes: non-required, cached, read-only, privileged<p>Can be used as query: True<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("cifs-home-directory-get-iter")]
	public partial class CifsHomeDirectoryGetIter : NaApi<CifsHomeDirectoryGetIterResult>
	{
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Query and DesiredAttributes share the CifsHomeDirectory type. Fields set in Query filter
        /// the configurations, while DesiredAttributes only chooses which fields come back.
        /// </summary>
        private CifsHomeDirectory DesiredAttributesField;
        private long? MaxRecordsField;
        private CifsHomeDirectory QueryField;
        private string TagField;
		
		/// <summary>
		///The input element that contains the desired attributes.
		///</summary>
		[XmlElement("desired-attributes")]
		public CifsHomeDirectory DesiredAttributes
		{
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
		}
		
		/// <summary>
		///The input element that sets the maximum number of records retrieved by this call. If not provided, 256 records will be returned.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
            get { return this.MaxRecordsField; }
            // The setter also raises MaxRecordsSpecified, even when given null. Only then does
            // XmlSerializer emit max-records, so leaving it untouched means 256 records per call.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		
		/// <summary>
		///The input element that specifies the home directory configuration to be retrieved by this call.
		///</summary>
		[XmlElement("query")]
		public CifsHomeDirectory Query
		{
            get { return this.QueryField; }
            set { this.QueryField = value; }
		}
		
		/// <summary>
		///The input element that specifies the number of objects to return from the current position of an inprogress API iteration. This element must be zero at the initial call to 'xxx-get-iter' or if the API iteration is complete.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{
            get { return this.TagField; }
            // Empty on the first request. After that, copy NextTag from the last reply to keep
            // walking the same result set.
            set { this.TagField = value; }
		}

	}

	/// <summary>
	/// Same root name results as every other reply type. The request's type argument, not the
	/// element name, ties this class to the call.
	/// </summary>
	[XmlRoot("results")]
	public class CifsHomeDirectoryGetIterResult : ApiResult {
        
        private CifsHomeDirectory[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

		/// <summary>
		///The output element that contains the list of specified attributes of all home directory configurations on the Vserver that match the query.
		///</summary>
		[XmlArray("attributes-list")]
        [XmlArrayItem("cifs-home-directory")]
		public CifsHomeDirectory[] AttributesList
		{
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
		}
		
		/// <summary>
		///The output element that specifies the number of objects to return on the next call. To cancel an in-progress iteration, set 'tag' to '0'.
		///</summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
            // Hand this back as Tag to fetch the next page. For 300 configurations and the default
            // of 256, two calls return 256 and then 44.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
		}
		
		/// <summary>
		///The output element that specifies the total number of configurations in the table.
		///</summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{
            // A reply without num-records leaves this null, not 0.
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
		}
	}
}
