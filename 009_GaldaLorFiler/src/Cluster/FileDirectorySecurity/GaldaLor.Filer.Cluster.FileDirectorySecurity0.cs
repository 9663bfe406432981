namespace GaldaLor.Filer.Cluster.FileDirectorySecurity
{
	using global::System.Linq;
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// Gets the list of NTFS SACL paths for the given Vserver
	/// </summary>
	[XmlRoot("file-directory-security-ntfs-sacl-get-iter")]
	public partial class FileDirectorySecurityNtfsSaclGetIter : NaApi<FileDirectorySecurityNtfsSaclGetIterResult>
	{
		private long? maxRecords;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		///<summary>
		/// Default value for this API. If nothing specified in the
		/// desired-attributes, vserver and security-descriptor fields will
		/// be taken by default
		///</summary>
		[XmlElement("desired-attributes")]
		public FileDirectorySecurityNtfsSacl DesiredAttributes
		{ get; set; }

		///<summary>
		/// Sets the maximum number of records to return in a single
		/// iteration. The default is 20, the maximum is 256, and the
		/// minimum is 1.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			// Reads the field that MaxRecordsSpecified decides to send or leave out.
			get { return this.maxRecords;}
			// Setting flags max-records even for null, and values outside 1 to 256 are not
			// rejected here. Unset, the server returns 20 per call.
			set { this.maxRecords = value; MaxRecordsSpecified = true;}
		}

		///<summary>
		/// Query.
		///</summary>
		[XmlElement("query")]
		public FileDirectorySecurityNtfsSacl Query
		{ get; set; }

		///<summary>
		/// Tag value to be used for hashing the record set in this invocation.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{ get; set; }
	} // FileDirectorySecurityNtfsSaclGetIter

	/// <summary>
	/// Without DesiredAttributes, only the vserver and security-descriptor fields are filled in
	/// each entry. Pass NextTag back as Tag; for example, 260 paths at 256 per call arrive as 256
	/// then 4.
	/// </summary>
	[XmlRoot("results")]
	public class FileDirectorySecurityNtfsSaclGetIterResult : ApiResult
	{
		///<summary>
		/// Gets the list of paths for given Vserver name
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("file-directory-security-ntfs-sacl")]
		public FileDirectorySecurityNtfsSacl[] AttributesList
		{ get; set; }

		///<summary>
		/// Specifies the position within the loop, where the
		/// current query is interrupted. This tag can be used as the
		/// 'next-tag'
		/// element in the next API call, to continue to retrieve records
		/// from that
		/// point onwards. When set to empty, this indicates that all the
		/// matching
		/// records have been retrieved.
		///</summary>
		[XmlElement("next-tag")]
		public string NextTag
		{ get; set; }

		///<summary>
		/// Indicates the total number of records that are matching the given
		/// query
		///</summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{ get; set; }

	} // FileDirectorySecurityNtfsSaclGetIterResult
}
