/*
 * Request body for ntp-server-validate, carrying a single server-name string and answered by the
 * empty NtpServerValidateResult.
 */
namespace GaldaLor.Filer.Cluster.NtpServer
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("ntp-server-validate")]
	public partial class NtpServerValidate : NaApi<GaldaLor.Filer.Cluster.NtpServer.NtpServerValidateResult>
	{
		private string ServerNameField;
		[XmlElement("server-name")]
		public string ServerName
		{
			get
			{
				return this.ServerNameField;
			}
			set
			{
				this.ServerNameField = value;
			}
		}
	}
}
