namespace GaldaLor.Filer.Vserver.Cifs
{
    using global::System.Xml.Serialization;
    using global::System.Xml.Schema;
    using System;
    /// <summary>
	///Returns a list of permissions for a given share.<br>
	///
	///Possible error codes: 16601- Cannot use wild card for authentication module in the SVM, 16602- Invalid module name, 16603- Multiple entries for the module, 16604- Invalid index is entered, 16623- SVM ID mismatch, 16625- Index is not sequential, 16631-  Cannot set local users as owners or home directory owners on the root directory because CIFS home directories are stored in another SVM, 16860- Index is out of range.
	///<p>Attributes: non-required, cached, read-only, privileged<p>Can be used as query: True<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("cifs-share-access-control-get-iter")]
	public partial class CifsShareAccessControlGetIter : NaApi<CifsShareAccessControlGetIterResult>
	{
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// The four request fields mirror the other get-iter calls. Query selects which share
        /// access control entries come back, DesiredAttributes limits the fields returned for each
        /// one, and Tag with MaxRecords handles paging.
        /// </summary>
        private CifsShareAccessControl DesiredAttributesField;
        private long? MaxRecordsField;
        private CifsShareAccessControl QueryField;
        private string TagField;
		
		/// <summary>
		///The input element that contains the desired attributes.
		///</summary>
		[XmlElement("desired-attributes")]
		public CifsShareAccessControl DesiredAttributes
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
            // Assigning a value, even null, also sets MaxRecordsSpecified. XmlSerializer reads
            // that flag to decide whether max-records is written, so a request that never touches
            // this property leaves it out and the server default of 256 applies.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		
		/// <summary>
		///The input element that specifies the CIFS share access control lists to be retrieved by this call.
		///</summary>
		[XmlElement("query")]
		public CifsShareAccessControl Query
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
            // Leave null on the first call. On each later call, pass the NextTag from the previous
            // result so the server continues the same iteration.
            set { this.TagField = value; }
		}

	}

	/// <summary>
	/// Shares the root name results with every other response type here, so the element name alone
	/// cannot tell replies apart. The pairing is the type argument on the request class.
	/// </summary>
	[XmlRoot("results")]
	public class CifsShareAccessControlGetIterResult : ApiResult {
        
        private CifsShareAccessControl[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

		/// <summary>
		///The output element that contains the list of specified attributes for the CIFS share access control lists.
		///</summary>
		[XmlArray("attributes-list")]
        [XmlArrayItem("cifs-share-access-control")]
		public CifsShareAccessControl[] AttributesList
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
            get { return this.NextTagField; }
            // Feed this back as Tag on the next request to get the following page. With 600
            // matches and the default of 256 per call, the pages hold 256, 256 and 88 records.
            set { this.NextTagField = value; }
		}
		
		/// <summary>
		///The output element that specifies the total number of CIFS share access control lists attributes returned by this set.
		///</summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{
            // Nullable, so a reply without num-records reads as null rather than 0.
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
		}
	}
}
