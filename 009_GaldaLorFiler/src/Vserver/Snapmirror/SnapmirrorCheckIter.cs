/*
 * Request serialized as snapmirror-check-iter. It carries a SnapmirrorInfo query, a
 * check-file-list of snapmirror-file-path strings, source and target snapshot names, a tag, and
 * six optional numeric or boolean settings. Each of those six settings has a public Specified
 * field that XmlSerializer checks before writing the element. Each setter raises its own flag, so
 * settings that are never assigned stay out of the request. The reply type is
 * SnapmirrorCheckIterResult.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Snapmirror;

namespace GaldaLor.Filer.Vserver.Snapmirror
{
	/// <remarks/>
	[XmlRoot("snapmirror-check-iter")]
	public partial class SnapmirrorCheckIter : NaApi<SnapmirrorCheckIterResult>
	{
		/// <summary>
		/// Written as a check-file-list wrapper holding one snapmirror-file-path element per
		/// string. A null array omits the wrapper entirely.
		/// </summary>
		private string[] CheckFileListField;
		private bool? ContinueOnFailureField;
		/// <summary>
		/// The six Specified fields below default to false, so a freshly built request sends none
		/// of these optional elements.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private long? MaxFailureCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private long? MaxTransferRateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
		/// <summary>
		/// Query has no Specified flag; the only way to leave it out is to keep it null.
		/// </summary>
		private SnapmirrorInfo QueryField;
		private bool? ReturnFailureListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private bool? ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		private string SourceSnapshotField;
		private string TagField;
		/// <summary>
		/// Source and target snapshot names are independent strings, and nothing here requires them
		/// to be set together.
		/// </summary>
		private string TargetSnapshotField;

		/// <remarks/>
		[XmlArrayItem("snapmirror-file-path")]
		[XmlArray("check-file-list")]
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

		/// <remarks/>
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
				// Raised even when null is assigned. Resetting ContinueOnFailureSpecified to false
				// is the only way to drop the element after a set.
				this.ContinueOnFailureSpecified = true;
			}
		}

		/// <remarks/>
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
				this.MaxFailureCountSpecified = true;
			}
		}

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
		[XmlElement("query")]
		public SnapmirrorInfo Query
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

		/// <remarks/>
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
				// ReturnFailureList and ReturnSuccessList have separate flags, so either element,
				// both or neither can be sent.
				this.ReturnFailureListSpecified = true;
			}
		}

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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
