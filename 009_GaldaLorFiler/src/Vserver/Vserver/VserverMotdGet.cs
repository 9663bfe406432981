using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Vserver {
	/// <summary>
	/// Returns the login-banner and the motd-message configured
	///  for a given Vserver.
	/// <b>Security Controls:</b> Only users with "basic-auth"
	/// authenticaton are allowed to invoke this API.<br>
	/// </summary>
	[XmlRoot("vserver-motd-get")]
	public partial class VserverMotdGet : NaApi<VserverMotdGetResult> {
		private VserverMotdInfo DesiredAttributesField;
	
		/// <summary>
		/// If specified, the API will return only the specified attributes
		///  of the
		/// object being returned.
		/// </summary>
		[XmlElement("desired-attributes")]
		public VserverMotdInfo DesiredAttributes {
			// Fill fields here to limit what comes back, or leave it null to get all of them. The
			// call requires basic-auth authentication.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
	}
}
