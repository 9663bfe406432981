using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.LicenseV2
{

    
    /// <summary>
	/// The following type describes the result of querying for license
	/// status.
	/// </summary>
	[XmlRoot("license-v2-status-info")]
	public partial class LicenseV2StatusInfo : NaSerializable
    {
		private string DescriptionField;
		private int ExpirationTimeField;
		private string MethodField;
		private string PackageField;

		/// <summary XmlName="description">
		/// The user friendly description of this license.
		/// Added in Ontap 8.2.1
		/// </summary>
		[XmlElement("description")]
		public string Description {
			get {
				return DescriptionField ;
			}
			set { 
				DescriptionField = value; 
			} 
		}

		/// <summary XmlName="expiration-time">
		/// Time when license would expire in hours.
		/// Added in Ontap 9.0
		/// </summary>
		[XmlElement("expiration-time")]
		public int ExpirationTime {
			// Hours until expiry. The type is non-nullable with no specified flag, so a reply
			// without this element reads as 0, the same as an explicit 0.
			get {
				return ExpirationTimeField ;
			}
			set { 
				ExpirationTimeField = value; 
			} 
		}

		/// <summary XmlName="method">
		/// The method of licensing.
		/// </summary>
		[XmlElement("method")]
		public string Method {
			get {
				return MethodField ;
			}
			set { 
				MethodField = value; 
			} 
		}

		/// <summary XmlName="package">
		/// The standard string code for the license.
		/// </summary>
		[XmlElement("package")]
		public string Package {
			get {
				return PackageField ;
			}
			set { 
				PackageField = value; 
			} 
		}

	}
}
