/*
 * Maps one security-key-manager-delete-iter-info record: a KeyManagerInfo under
 * security-key-manager-key, together with an optional error-code and an error-message string.
 */
namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("security-key-manager-delete-iter-info")]
	public partial class SecurityKeyManagerDeleteIterInfo : NaSerializable
	{
		private long? ErrorCodeField;
		/// <summary>
		/// error-code is written only while this is true. XmlSerializer sets it when the element is
		/// present, so a reader can tell a missing code from a value.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		private string ErrorMessageField;
		private GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerInfo SecurityKeyManagerKeyField;
		[XmlElement("error-code")]
		public long? ErrorCode
		{
			get
			{
				return this.ErrorCodeField;
			}
			set
			{
				this.ErrorCodeField = value;
				this.ErrorCodeSpecified = true;
			}
		}
		
		[XmlElement("error-message")]
		public string ErrorMessage
		{
			get
			{
				return this.ErrorMessageField;
			}
			set
			{
				this.ErrorMessageField = value;
			}
		}
		
		[XmlElement("security-key-manager-key")]
		public GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerInfo SecurityKeyManagerKey
		{
			get
			{
				return this.SecurityKeyManagerKeyField;
			}
			set
			{
				this.SecurityKeyManagerKeyField = value;
			}
		}
	}
}
