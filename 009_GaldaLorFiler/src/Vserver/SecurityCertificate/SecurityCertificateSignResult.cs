namespace GaldaLor.Filer.Vserver.SecurityCertificate
{
	using System = global::System;
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class SecurityCertificateSignResult : ApiResult
	{
		private string SignedCertField;
		///<summary>
		///Text of the digitally signed certificate (PEM format).
		/// </summary>
		[System.Xml.Serialization.XmlElement("signed-cert")]
		public string SignedCert
		{
			get { return SignedCertField; }
			// This holds PEM text. It is null when the reply has no signed-cert element.
			set { SignedCertField = value; }
		}
	}
}
