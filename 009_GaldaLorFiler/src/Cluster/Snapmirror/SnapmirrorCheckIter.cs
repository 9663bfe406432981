/*
 * Request body for snapmirror-check-iter, answered by SnapmirrorCheckIterResult. It combines an
 * iteration query (query, tag and max-records) with check options: a list of file paths, source
 * and target snapshot names, failure handling, a transfer rate, and whether success and failure
 * lists are requested. Six nullable options are paired with Specified flags raised by their
 * setters, so only the assigned ones reach the XML.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("snapmirror-check-iter")]
	public partial class SnapmirrorCheckIter : NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCheckIterResult>
	{
		/// <summary>
		/// Written as check-file-list with one snapmirror-file-path child per string; a null array
		/// writes nothing.
		/// </summary>
		private string[] CheckFileListField;
		private bool? ContinueOnFailureField;
		/// <summary>
		/// All six Specified fields in this class follow one rule: false leaves the element out,
		/// and the matching setter sets the flag to true on any assignment.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private long? MaxFailureCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private long? MaxTransferRateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo QueryField;
		private bool? ReturnFailureListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private bool? ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		private string SourceSnapshotField;
		private string TagField;
		private string TargetSnapshotField;
		[XmlArray("check-file-list")]
		[XmlArrayItem("snapmirror-file-path")]
		public string[] CheckFileList
		{
			get
			{
				return this.CheckFileListField;
			}
			set
			{
				this.CheckFileListField = value;
			}
		}
		
		[XmlElement("continue-on-failure")]
		public bool? ContinueOnFailure
		{
			get
			{
				return this.ContinueOnFailureField;
			}
			set
			{
				this.ContinueOnFailureField = value;
				// Setting ContinueOnFailure = false still sends continue-on-failure with false,
				// because the flag tracks assignment, not value.
				this.ContinueOnFailureSpecified = true;
			}
		}
		
		[XmlElement("max-failure-count")]
		public long? MaxFailureCount
		{
			get
			{
				return this.MaxFailureCountField;
			}
			set
			{
				this.MaxFailureCountField = value;
				// max-failure-count and max-transfer-rate are long values, and a value such as 0
				// is still sent once it has been assigned.
				this.MaxFailureCountSpecified = true;
			}
		}
		
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get
			{
				return this.MaxRecordsField;
			}
			set
			{
				this.MaxRecordsField = value;
				this.MaxRecordsSpecified = true;
			}
		}
		
		[XmlElement("max-transfer-rate")]
		public long? MaxTransferRate
		{
			get
			{
				return this.MaxTransferRateField;
			}
			set
			{
				this.MaxTransferRateField = value;
				this.MaxTransferRateSpecified = true;
			}
		}
		
		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo Query
		{
			get
			{
				return this.QueryField;
			}
			set
			{
				this.QueryField = value;
			}
		}
		
		[XmlElement("return-failure-list")]
		public bool? ReturnFailureList
		{
			get
			{
				return this.ReturnFailureListField;
			}
			set
			{
				this.ReturnFailureListField = value;
				// return-failure-list and return-success-list are set independently of each other.
				// In the reply, failure-list and success-list are separate members of
				// SnapmirrorCheckIterResult.
				this.ReturnFailureListSpecified = true;
			}
		}
		
		[XmlElement("return-success-list")]
		public bool? ReturnSuccessList
		{
			get
			{
				return this.ReturnSuccessListField;
			}
			set
			{
				this.ReturnSuccessListField = value;
				this.ReturnSuccessListSpecified = true;
			}
		}
		
		[XmlElement("source-snapshot")]
		public string SourceSnapshot
		{
			get
			{
				return this.SourceSnapshotField;
			}
			set
			{
				this.SourceSnapshotField = value;
			}
		}
		
		[XmlElement("tag")]
		public string Tag
		{
			get
			{
				return this.TagField;
			}
			set
			{
				this.TagField = value;
			}
		}

		/// <summary>
		/// source-snapshot, tag and target-snapshot are plain strings and are left out while null.
		/// </summary>
		[XmlElement("target-snapshot")]
		public string TargetSnapshot
		{
			get
			{
				return this.TargetSnapshotField;
			}
			set
			{
				this.TargetSnapshotField = value;
			}
		}
	}
}
