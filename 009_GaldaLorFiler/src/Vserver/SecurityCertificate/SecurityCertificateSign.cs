using System;

namespace GaldaLor.Filer.Vserver.SecurityCertificate
{
	using System = global::System;
	//Request a digitally signed certificate from the indicated Certificate Authority.
	[System.Xml.Serialization.XmlRoot("security-certificate-sign")]
	public partial class SecurityCertificateSign : NaApi<SecurityCertificateSignResult>
	{
		private string CaSerialNumberField;
		private string CertificateAuthorityField;
		private string CsrField;
		private string DestinationField;
		private Nullable<long> ExpireDaysField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpireDaysSpecified;
		private string FilepasswordField;
		private string FormatField;
		private string HashFunctionField;
		private string PasswordField;
		private string PrivateKeyField;
		private string UsernameField;
		private string VserverField;
		///<summary>
		///The serial number of the Certificate Authority, by default the
		///id of the Cluster Certificate is used. Retrieve from issued
		///certificate table.
		/// </summary>
		[System.Xml.Serialization.XmlElement("ca-serial-number")]
		public string CaSerialNumber
		{
			get { return CaSerialNumberField; }
			// When this is null, the element is omitted and the Cluster Certificate's id is used.
			// Otherwise take the serial from the issued certificate table, as returned by
			// SecurityCertificateCaIssuedGet.
			set { CaSerialNumberField = value; }
		}

		///<summary>
		///Certificate Authority of the certificate to be signed.
		/// </summary>
		[System.Xml.Serialization.XmlElement("certificate-authority")]
		public string CertificateAuthority
		{
			get { return CertificateAuthorityField; }
			set { CertificateAuthorityField = value; }
		}

		///<summary>
		///CSR to be signed.
		/// </summary>
		[System.Xml.Serialization.XmlElement("csr")]
		public string Csr
		{
			get { return CsrField; }
			// The CSR text is sent as element content. XmlSerializer escapes it, so PEM markers
			// and line breaks need no extra encoding.
			set { CsrField = value; }
		}

		///<summary>
		///When the format of the returned certificate is PKCS12 this
		///parameter must be provided.
		/// </summary>
		[System.Xml.Serialization.XmlElement("destination")]
		public string Destination
		{
			get { return DestinationField; }
			// This is required when Format is PKCS12. Nothing here enforces that, so set both
			// together.
			set { DestinationField = value; }
		}

		///<summary>
		///Expiry date of the certificate in days. Default: 7
		/// </summary>
		[System.Xml.Serialization.XmlElement("expire-days")]
		public Nullable<long> ExpireDays
		{
			get { return ExpireDaysField; }
			// The unit is days. If this is left unassigned, the default of 7 applies, so the
			// certificate lapses a week after signing.
			set { ExpireDaysField = value; ExpireDaysSpecified = true; }
		}

		///<summary>
		///Password for decryption.
		/// </summary>
		[System.Xml.Serialization.XmlElement("filepassword")]
		public string Filepassword
		{
			get { return FilepasswordField; }
			// Like every string here, this is written as plain element text in the request.
			set { FilepasswordField = value; }
		}

		///<summary>
		///Format of the certificate. Default: PEM
		/// </summary>
		[System.Xml.Serialization.XmlElement("format")]
		public string Format
		{
			get { return FormatField; }
			// Null leaves the element out, and PEM is used.
			set { FormatField = value; }
		}

		///<summary>
		///Cryptographic hash function used as check sum of the secure
		///certificate. Default: SHA256
		/// </summary>
		[System.Xml.Serialization.XmlElement("hash-function")]
		public string HashFunction
		{
			get { return HashFunctionField; }
			// Null leaves the element out, and SHA256 is used.
			set { HashFunctionField = value; }
		}

		///<summary>
		///Password of the Certificate Authority's private key.
		/// </summary>
		[System.Xml.Serialization.XmlElement("password")]
		public string Password
		{
			get { return PasswordField; }
			set { PasswordField = value; }
		}

		///<summary>
		///Specifies the formatted string of public key of CSR.
		/// </summary>
		[System.Xml.Serialization.XmlElement("private-key")]
		public string PrivateKey
		{
			get { return PrivateKeyField; }
			set { PrivateKeyField = value; }
		}

		///<summary>
		///Username for the client certificate.
		/// </summary>
		[System.Xml.Serialization.XmlElement("username")]
		public string Username
		{
			get { return UsernameField; }
			set { UsernameField = value; }
		}

		///<summary>
		///Vserver for the certificate.
		/// </summary>
		[System.Xml.Serialization.XmlElement("vserver")]
		public string Vserver
		{
			get { return VserverField; }
			set { VserverField = value; }
		}
	}
}
