/*
 * Serializable certificate-ca-issued-info record holding a certificate's subject fields, serial
 * numbers, issuing authority, status and vserver. Every member is a string except the expiration
 * and revocation dates. These are nullable ints, each paired with a Specified flag so the
 * serializer writes them only once assigned. Nothing here validates or converts the values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.SecurityCertificate
{
	[XmlRoot("certificate-ca-issued-info")]
	public partial class CertificateCaIssuedInfo : NaSerializable
	{
		/// <summary>
		/// Maps ca-serial-number, a separate element from the serial-number element that
		/// SerialNumber maps. Both are kept as strings with no format check.
		/// </summary>
		private string CaSerialNumberField;
		private string CertificateAuthorityField;
		private string CommonNameField;
		private string CountryField;
		private string EmailAddrField;
		/// <summary>
		/// Held as int? rather than as a date type, so any conversion to a calendar date happens
		/// outside this class. The XML text must parse as an int, or deserialization fails.
		/// </summary>
		private int? ExpirationDateField;
		/// <summary>
		/// Controls whether expiration-date is written; the setter raises it even when the value
		/// assigned is null.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpirationDateSpecified;
		private string LocalityField;
		private string OrganizationField;
		private string OrganizationUnitField;
		private int? RevocationDateField;
		/// <summary>
		/// Follows the same pattern as ExpirationDateSpecified and is raised by the RevocationDate
		/// setter.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RevocationDateSpecified;
		private string SerialNumberField;
		private string StateField;
		private string StatusField;
		private string VserverField;
		[XmlElement("ca-serial-number")]
		public string CaSerialNumber
		{
			get { return CaSerialNumberField; }
			set { CaSerialNumberField = value; }
		}

		[XmlElement("certificate-authority")]
		public string CertificateAuthority
		{
			get { return CertificateAuthorityField; }
			set { CertificateAuthorityField = value; }
		}

		[XmlElement("common-name")]
		public string CommonName
		{
			get { return CommonNameField; }
			set { CommonNameField = value; }
		}

		[XmlElement("country")]
		public string Country
		{
			get { return CountryField; }
			set { CountryField = value; }
		}

		[XmlElement("email-addr")]
		public string EmailAddr
		{
			get { return EmailAddrField; }
			set { EmailAddrField = value; }
		}

		[XmlElement("expiration-date")]
		public int? ExpirationDate
		{
			get { return ExpirationDateField; }
			set { ExpirationDateField = value; ExpirationDateSpecified = true; }
		}

		[XmlElement("locality")]
		public string Locality
		{
			get { return LocalityField; }
			set { LocalityField = value; }
		}

		[XmlElement("organization")]
		public string Organization
		{
			get { return OrganizationField; }
			set { OrganizationField = value; }
		}

		[XmlElement("organization-unit")]
		public string OrganizationUnit
		{
			get { return OrganizationUnitField; }
			set { OrganizationUnitField = value; }
		}

		[XmlElement("revocation-date")]
		public int? RevocationDate
		{
			get { return RevocationDateField; }
			set { RevocationDateField = value; RevocationDateSpecified = true; }
		}

		[XmlElement("serial-number")]
		public string SerialNumber
		{
			get { return SerialNumberField; }
			set { SerialNumberField = value; }
		}

		[XmlElement("state")]
		public string State
		{
			get { return StateField; }
			set { StateField = value; }
		}

		[XmlElement("status")]
		public string Status
		{
			get { return StatusField; }
			set { StatusField = value; }
		}

		[XmlElement("vserver")]
		public string Vserver
		{
			get { return VserverField; }
			set { VserverField = value; }
		}
	}
}
