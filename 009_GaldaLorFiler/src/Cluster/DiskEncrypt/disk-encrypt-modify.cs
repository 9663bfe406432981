/*
 * Defines the disk-encrypt-modify request, which sends disk-name, data-key-id and fips-key-id
 * strings and expects an empty result. It also defines a separate result shape listing per-item
 * successes and failures. DiskEncryptModifyIterResult reports counts through NumSucceeded and
 * NumFailed, each gated by a Specified flag, alongside next-tag.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.DiskEncrypt {
	[XmlRoot("results")]
	public partial class DiskEncryptModifyIterResult : ApiResult {
		/// <summary>
		/// FailureList and SuccessList use the same item element name and type, so only the
		/// wrapper, failure-list or success-list, tells an entry's outcome.
		/// </summary>
		private DiskEncryptModifyIterInfo[] FailureListField;
		private string NextTagField;
		private long? NumFailedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private long? NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private DiskEncryptModifyIterInfo[] SuccessListField;

		[XmlArray("failure-list")]
		[XmlArrayItem("disk-encrypt-modify-iter-info", typeof(DiskEncryptModifyIterInfo))]
		public DiskEncryptModifyIterInfo[] FailureList {
			get { return this.FailureListField; } 
			set { this.FailureListField = value; }
		}

		[XmlElement("next-tag", typeof(string))]
		public string NextTag {
			get { return this.NextTagField; } 
			set { this.NextTagField = value; }
		}

		[XmlElement("num-failed")]
		public long? NumFailed {
			get { return this.NumFailedField; } 
			// The serializer sets this through the setter when num-failed is present, which also
			// marks NumFailedSpecified true. When the element is absent, both stay at their
			// defaults of null and false.
			set { 
				this.NumFailedField = value; 
				this.NumFailedSpecified = true;
			} 
		}

		[XmlElement("num-succeeded")]
		public long? NumSucceeded {
			get { return this.NumSucceededField; } 
			set { 
				this.NumSucceededField = value; 
				this.NumSucceededSpecified = true;
			} 
		}

		[XmlArray("success-list")]
		[XmlArrayItem("disk-encrypt-modify-iter-info", typeof(DiskEncryptModifyIterInfo))]
		public DiskEncryptModifyIterInfo[] SuccessList {
			get { return this.SuccessListField; } 
			set { this.SuccessListField = value; }
		}
	}

	[XmlRoot("disk-encrypt-modify")]
	public partial class DiskEncryptModify : NaApi<DiskEncryptModifyResult> {
		/// <summary>
		/// Each key id is omitted when null, and this class requires none of them.
		/// </summary>
		private string DataKeyIdField;
		private string DiskNameField;
		private string FipsKeyIdField;

		[XmlElement("data-key-id", typeof(string))]
		public string DataKeyId {
			get { return this.DataKeyIdField; } 
			set { this.DataKeyIdField = value; }
		}

		[XmlElement("disk-name", typeof(string))]
		public string DiskName {
			get { return this.DiskNameField; } 
			set { this.DiskNameField = value; }
		}

		[XmlElement("fips-key-id", typeof(string))]
		public string FipsKeyId {
			get { return this.FipsKeyIdField; } 
			set { this.FipsKeyIdField = value; }
		}
	}

	[XmlRoot("results")]
	public class DiskEncryptModifyResult : ApiResult {

	}
	
}
