/*
 * Reply to snapmirror-check-iter, read from results: separate failure-list and success-list arrays
 * of SnapmirrorCheckIterInfo, counts of failed and succeeded items, and next-tag.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public partial class SnapmirrorCheckIterResult : ApiResult
	{
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCheckIterInfo[] FailureListField;
		private string NextTagField;
		private long? NumFailedField;
		/// <summary>
		/// XmlSerializer sets this to true when num-failed is present, so a missing count can be
		/// told apart from a count of zero.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private long? NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCheckIterInfo[] SuccessListField;
		/// <summary>
		/// Each snapmirror-check-iter-info child of failure-list becomes one entry. With no
		/// failure-list element, the array stays null rather than empty.
		/// </summary>
		[XmlArray("failure-list")]
		[XmlArrayItem("snapmirror-check-iter-info")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCheckIterInfo[] FailureList
		{
			get
			{
				return this.FailureListField;
			}
			set
			{
				this.FailureListField = value;
			}
		}
		
		[XmlElement("next-tag")]
		public string NextTag
		{
			get
			{
				return this.NextTagField;
			}
			set
			{
				this.NextTagField = value;
			}
		}
		
		[XmlElement("num-failed")]
		public long? NumFailed
		{
			get
			{
				return this.NumFailedField;
			}
			set
			{
				this.NumFailedField = value;
				this.NumFailedSpecified = true;
			}
		}
		
		[XmlElement("num-succeeded")]
		public long? NumSucceeded
		{
			get
			{
				return this.NumSucceededField;
			}
			set
			{
				this.NumSucceededField = value;
				this.NumSucceededSpecified = true;
			}
		}
		
		/// <summary>
		/// success-list uses the same item element name as failure-list, so only the wrapper name
		/// tells the two apart.
		/// </summary>
		[XmlArray("success-list")]
		[XmlArrayItem("snapmirror-check-iter-info")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCheckIterInfo[] SuccessList
		{
			get
			{
				return this.SuccessListField;
			}
			set
			{
				this.SuccessListField = value;
			}
		}
	}
}
