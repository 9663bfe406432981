using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Disk {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("disk-fail")]
	public partial class DiskFail : GaldaLor.NaApi<DiskFailResult> {
		private string DiskField;
		private bool? IsImmediateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsImmediateSpecified;
		/// <summary>
		/// Names the disk to fail. A null name leaves the disk element out of the request, because
		/// XmlSerializer skips null strings.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("disk")]
		public string Disk {
			get {
				return this.DiskField;
			}
			set {
				this.DiskField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("is-immediate")]
		public bool? IsImmediate {
			get {
				return this.IsImmediateField;
			}
			set {
				this.IsImmediateField = value;
			// Assigning, null included, sets IsImmediateSpecified.
			this.IsImmediateSpecified = true;
			}
		}
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DiskFail() { }
		#endregion
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class DiskFailResult : GaldaLor.ApiResult {
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DiskFailResult() { }
		#endregion
	}
}
