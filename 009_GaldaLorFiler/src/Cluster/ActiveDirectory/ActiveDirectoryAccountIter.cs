using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ActiveDirectory
{
	/// <summary>
	/// <p>
	/// Retrieves a collection of Active Directory configuration accounts.
	/// </p>
	/// </summary>
	[XmlRoot("active-directory-account-get-iter")]
	public partial class ActiveDirectoryAccountGetIter : NaApi<ActiveDirectoryAccountGetIterResult>
	{
		private ActiveDirectoryAccountConfig DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private ActiveDirectoryAccountConfig QueryField;
		private string TagField;
		/// <summary>Specifies the attributes that should be returned in the output.
		/// </summary>
		[XmlElement("desired-attributes")]
		public ActiveDirectoryAccountConfig DesiredAttributes
		{
			get
			{
				// Takes the same config type as Query, used here to pick which attributes come
				// back.
				return DesiredAttributesField;
			}
			set
			{
				DesiredAttributesField = value;
			}
		}

		/// <summary>
		/// The number of records to retrieve.
		/// </summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get
			{
				return MaxRecordsField;
			}
			set
			{
				MaxRecordsField = value;
				// Assigning marks the limit as specified, so even null is sent.
				MaxRecordsSpecified = true;
			}
		}

		/// <summary>
		/// <p>Specifies the query parameters, if any.</p>
		/// </summary>
		[XmlElement("query")]
		public ActiveDirectoryAccountConfig Query
		{
			get
			{
				// Reuses the config type as a filter; a null query omits the element.
				return QueryField;
			}
			set
			{
				QueryField = value;
			}
		}

		/// <summary>Tag specifying the beginning of a retrieval sequence.
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{
			get
			{
				return TagField;
			}
			set
			{
				// Leave null on the first call, then pass the previous result's NextTag to fetch
				// the next batch.
				TagField = value;
			}
		}
	}

	[XmlRoot("results")]
	public partial class ActiveDirectoryAccountGetIterResult : ApiResult
	{
		private ActiveDirectoryAccountConfig[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;

		/// <summary>
		///  Contains information about Active Directory configuration accounts.
		/// </summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("active-directory-account-config")]
		public ActiveDirectoryAccountConfig[] AttributesList
		{
			get
			{
				return AttributesListField;
			}
			set
			{
				AttributesListField = value;
			}
		}

		/// <summary>
		///  The tag for the next invocation of this API.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
			get
			{
				return NextTagField;
			}
			set
			{
				// Feed this value into Tag of the following request to continue the retrieval.
				NextTagField = value;
			}
		}

		/// <summary>
		///  Number of records retrieved.
		/// </summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{
			get
			{
				return NumRecordsField;
			}
			set
			{
				// Unlike the request fields, this setter marks nothing as specified.
				NumRecordsField = value;
			}
		}

	}

}
