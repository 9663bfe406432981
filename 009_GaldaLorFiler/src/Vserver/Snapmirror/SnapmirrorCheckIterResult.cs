/*
 * Reply for snapmirror-check-iter, read from a results element. Failed items and succeeded items
 * arrive as two separate SnapmirrorCheckIterInfo arrays, each under its own wrapper. The reply
 * also carries num-failed and num-succeeded counts and a next-tag string.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Snapmirror;

namespace GaldaLor.Filer.Vserver.Snapmirror
{
	/// <remarks/>
	[XmlRoot("results")]
	public partial class SnapmirrorCheckIterResult : ApiResult
	{
		private SnapmirrorCheckIterInfo[] FailureListField;
		private string NextTagField;
		private long? NumFailedField;
		/// <summary>
		/// NumFailedSpecified and NumSucceededSpecified become true when the matching count element
		/// is read, and stay false when it is absent.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private long? NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		/// <summary>
		/// Either list is null when its wrapper is absent from the reply, whatever the counts say.
		/// </summary>
		private SnapmirrorCheckIterInfo[] SuccessListField;

		/// <remarks/>
		[XmlArray("failure-list")]
		[XmlArrayItem("snapmirror-check-iter-info")]
		public SnapmirrorCheckIterInfo[] FailureList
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
		[XmlArray("success-list")]
		[XmlArrayItem("snapmirror-check-iter-info")]
		public SnapmirrorCheckIterInfo[] SuccessList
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
