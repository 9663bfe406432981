using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Vserver {
	/// <summary>
	/// Results for vserver-motd-get API.
	/// </summary>
	[XmlRoot("results")]
	public partial class VserverMotdGetResult : ApiResult {
		private VserverMotdInfo AttributesField;
	
		/// <summary>
		/// Returns the login-banner and the motd-message configured
		///  for
		/// a given Vserver.
		/// </summary>
		[XmlElement("attributes")]
		public VserverMotdInfo Attributes {
			// Holds the login banner and motd message, trimmed to any requested attributes.
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}
	}
}
