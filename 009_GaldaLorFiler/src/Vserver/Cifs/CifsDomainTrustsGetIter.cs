namespace GaldaLor.Filer.Vserver.Cifs
{
    using global::System.Xml.Serialization;
    using global::System.Xml.Schema;
    /// <summary>
	///Returns the list of trusted domains on all healthy disconnected pre-win200 servers seen by the SVM.<br>
	///
	///Possible error: 16638 - Failed to look up domain
	///<p>Attributes: non-required, cached, read-only, privileged<p>Can be used as query: True<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("cifs-domain-trusts-get-iter")]
	public partial class CifsDomainTrustsGetIter : NaApi<CifsDomainTrustsGetIterResult>
	{
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// Follows the common get-iter shape: a query filter, a field mask, a page size and a
        /// continuation tag.
        /// </summary>
        private CifsDomainTrusts DesiredAttributesField;
        private long? MaxRecordsField;
        private CifsDomainTrusts QueryField;
        private string TagField;
		
		/// <summary>
		///The input element that contains the desired attributes.
		///</summary>
		[XmlElement("desired-attributes")]
		public CifsDomainTrusts DesiredAttributes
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
            // Assigning also sets MaxRecordsSpecified, so XmlSerializer writes max-records only
            // once the property has been set. Otherwise the server returns up to 256 per call.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		
		/// <summary>
		///The input element that specifies the Vserver records to be retrieved by this call.
		///</summary>
		[XmlElement("query")]
		public CifsDomainTrusts Query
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
            // Null on the first call. Then pass the previous NextTag back here to carry on the
            // iteration.
            set { this.TagField = value; }
		}

	}

	/// <summary>
	/// Every reply class here uses the root results. The type argument on the request identifies
	/// which one applies.
	/// </summary>
	[XmlRoot("results")]
	public class CifsDomainTrustsGetIterResult : ApiResult {
        
        private CifsDomainTrusts[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

		/// <summary>
		///The output element that contains the list of specified attributes of all CIFS servers of a Vserver that match the query.
		///</summary>
		[XmlArray("attributes-list")]
        [XmlArrayItem("cifs-domain-trusts")]
		public CifsDomainTrusts[] AttributesList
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
            // Returned for use as the next Tag. With 520 trusts at 256 per call, the pages hold
            // 256, 256 and 8.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
		}
		
		/// <summary>
		///The output element that specifies the total number of domain trusts in the table.
		///</summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{
            // Stays null when the reply omits num-records.
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
		}
	}
}
