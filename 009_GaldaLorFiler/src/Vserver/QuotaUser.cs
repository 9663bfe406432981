/*
 * Maps the quota-user record for XmlSerializer as three strings: an id, a name and a type. It
 * derives from NaSerializable and is not tied to any request.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Quota
{

	[XmlRoot("quota-user")]
	public partial class QuotaUser : NaSerializable {
		/// <summary>
		/// The id is kept as a string, so no numeric parsing happens when it is read or written.
		/// </summary>
		private string QuotaUserIdField;
		private string QuotaUserNameField;
		private string QuotaUserTypeField;

		[XmlElement("quota-user-id")]
		public string QuotaUserId {
			get {
				return this.QuotaUserIdField;
			}
			set {
				this.QuotaUserIdField = value;
			}
		}
		
		[XmlElement("quota-user-name")]
		public string QuotaUserName {
			get {
				return this.QuotaUserNameField;
			}
			set {
				this.QuotaUserNameField = value;
			}
		}
		
		[XmlElement("quota-user-type")]
		public string QuotaUserType {
			get {
				return this.QuotaUserTypeField;
			}
			set {
				this.QuotaUserTypeField = value;
			}
		}
		
		public QuotaUser() {
		}
	}
}
}
