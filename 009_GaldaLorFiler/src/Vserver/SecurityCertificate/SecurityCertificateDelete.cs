/*
 * Request serialized as security-certificate-delete with seven children: certificate-authority,
 * common-name, serial-number, subtype, type, vserver and an optional
 * is-system-internal-certificate flag. Its reply type, SecurityCertificateDeleteResult, declares
 * no members. The string children are omitted when null, while the boolean is written only when
 * its Specified flag is set.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.SecurityCertificate;

namespace GaldaLor.Filer.Vserver.SecurityCertificate
{
	/// <remarks/>
	[XmlRoot("security-certificate-delete")]
	public partial class SecurityCertificateDelete : NaApi<SecurityCertificateDeleteResult>
	{
		private string CertificateAuthorityField;
		private string CommonNameField;
		private bool? IsSystemInternalCertificateField;
		/// <summary>
		/// Controls whether is-system-internal-certificate is written. XmlSerializer pairs this
		/// field with the property through the Specified suffix, and XmlIgnore keeps the flag
		/// itself out of the XML.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSystemInternalCertificateSpecified;
		private string SerialNumberField;
		private string SubtypeField;
		private string TypeField;
		private string VserverField;

		/// <remarks/>
		[XmlElement("certificate-authority")]
		public string CertificateAuthority
		{
			get
			{
				return this.CertificateAuthorityField;
			}
			set
			{
			    this.CertificateAuthorityField = value;
			}
		}

		/// <remarks/>
		[XmlElement("common-name")]
		public string CommonName
		{
			get
			{
				return this.CommonNameField;
			}
			set
			{
			    this.CommonNameField = value;
			}
		}

		/// <remarks/>
		[XmlElement("is-system-internal-certificate")]
		public bool? IsSystemInternalCertificate
		{
			get
			{
				return this.IsSystemInternalCertificateField;
			}
			set
			{
				this.IsSystemInternalCertificateField = value;
				// Any assignment, including null, marks the element for output.
				this.IsSystemInternalCertificateSpecified = true;
			}
		}

		/// <remarks/>
		[XmlElement("serial-number")]
		public string SerialNumber
		{
			get
			{
				return this.SerialNumberField;
			}
			set
			{
			    this.SerialNumberField = value;
			}
		}

		/// <remarks/>
		[XmlElement("subtype")]
		public string Subtype
		{
			get
			{
				return this.SubtypeField;
			}
			set
			{
			    this.SubtypeField = value;
			}
		}

		/// <remarks/>
		[XmlElement("type")]
		public string Type
		{
			get
			{
				return this.TypeField;
			}
			set
			{
			    this.TypeField = value;
			}
		}

		/// <remarks/>
		[XmlElement("vserver")]
		public string Vserver
		{
			get
			{
				return this.VserverField;
			}
			set
			{
			    this.VserverField = value;
			}
		}
	}
}
