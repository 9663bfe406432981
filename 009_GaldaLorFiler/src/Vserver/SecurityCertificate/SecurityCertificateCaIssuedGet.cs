namespace GaldaLor.Filer.Vserver.SecurityCertificate
{
	using System = global::System;
	//Gets certificates from issued certificates for the given Vserver.
	[System.Xml.Serialization.XmlRoot("security-certificate-ca-issued-get")]
	public partial class SecurityCertificateCaIssuedGet : NaApi<SecurityCertificateCaIssuedGetResult>
	{
		private string CaSerialNumberField;
		private string CertificateAuthorityField;
		private CertificateCaIssuedInfo DesiredAttributesField;
		private string SerialNumberField;
		///<summary>
		///Unique identifier of Certificate Authority.
		/// </summary>
		[System.Xml.Serialization.XmlElement("ca-serial-number")]
		public string CaSerialNumber
		{
			get { return CaSerialNumberField; }
			// This is the serial of the Certificate Authority. SerialNumber below is the
			// certificate's own serial, and the two must not be swapped.
			set { CaSerialNumberField = value; }
		}

		///<summary>
		///Certificate Authority for the Vserver.
		/// </summary>
		[System.Xml.Serialization.XmlElement("certificate-authority")]
		public string CertificateAuthority
		{
			get { return CertificateAuthorityField; }
			set { CertificateAuthorityField = value; }
		}

		///<summary>
		///Specifies the attributes that you want to be returned.
		/// </summary>
		[System.Xml.Serialization.XmlElement("desired-attributes")]
		public CertificateCaIssuedInfo DesiredAttributes
		{
			get { return DesiredAttributesField; }
			// This has the same type as the returned Attributes. Fill only the members wanted
			// back.
			set { DesiredAttributesField = value; }
		}

		///<summary>
		///Serial number of certificate
		/// </summary>
		[System.Xml.Serialization.XmlElement("serial-number")]
		public string SerialNumber
		{
			get { return SerialNumberField; }
			set { SerialNumberField = value; }
		}
	}

	[System.Xml.Serialization.XmlRoot("results")]
	public partial class SecurityCertificateCaIssuedGetResult : ApiResult
	{
		private CertificateCaIssuedInfo AttributesField;
		///<summary>
		///Attributes of Certificate
		/// </summary>
		[System.Xml.Serialization.XmlElement("attributes")]
		public CertificateCaIssuedInfo Attributes
		{
			get { return AttributesField; }
			// This is null when the reply has no attributes element.
			set { AttributesField = value; }
		}
	}

}
