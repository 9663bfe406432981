/*
 * Maps one security-certificate-delete-iter-info entry for XmlSerializer. It holds an error code,
 * an error message and the CertificateInfo key of the certificate the entry refers to.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace SecurityCertificate
{

	[XmlRoot("security-certificate-delete-iter-info")]
	public partial class SecurityCertificateDeleteIterInfo : NaSerializable {
		private Nullable<long> ErrorCodeField;
		/// <summary>
		/// The ErrorCode setter raises this flag for any value, null included. While it is false,
		/// XmlSerializer writes no error-code element, and on reading it becomes true when the
		/// element is present.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		private string ErrorMessageField;
		private CertificateInfo SecurityCertificateKeyField;

		[XmlElement("error-code")]
		public Nullable<long> ErrorCode {
			get {
				return this.ErrorCodeField;
			}
			set {
				this.ErrorCodeField = value;
				this.ErrorCodeSpecified = true;
			}
		}
		
		[XmlElement("error-message")]
		public string ErrorMessage {
			get {
				return this.ErrorMessageField;
			}
			set {
				this.ErrorMessageField = value;
			}
		}
		
		[XmlElement("security-certificate-key")]
		public CertificateInfo SecurityCertificateKey {
			get {
				return this.SecurityCertificateKeyField;
			}
			set {
				this.SecurityCertificateKeyField = value;
			}
		}
		
		public SecurityCertificateDeleteIterInfo() {
		}
	}
}
}
