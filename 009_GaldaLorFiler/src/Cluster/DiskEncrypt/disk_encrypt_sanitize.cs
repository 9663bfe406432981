using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.DiskEncrypt {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("disk-encrypt-sanitize")]
	public partial class DiskEncryptSanitize : GaldaLor.NaApi<DiskEncryptSanitizeResult> {
		private string DiskNameField;
		/// <summary>
		/// The only input of this request. Left null, the disk-name element is omitted and the
		/// request names no disk at all.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("disk-name")]
		public string DiskName {
			get {
				return this.DiskNameField;
			}
			set {
				this.DiskNameField = value;
			}
		}
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DiskEncryptSanitize() { }
		#endregion
	}

	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class DiskEncryptSanitizeResult : GaldaLor.ApiResult {
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DiskEncryptSanitizeResult() { }
		#endregion
	}
}
