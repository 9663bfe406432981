/*
 * Shapes a security-certificate-create request for XmlSerializer and names the paired empty
 * SecurityCertificateCreateResult through the NaApi type argument. Subject fields such as common
 * name, country, locality and organization, plus hash function, size, type and vserver, are plain
 * strings written only when non-null. ExpireDays and IsSystemInternalCertificate are nullable
 * values, each gated by a Specified flag that its setter raises. No field is validated or
 * defaulted here, so whatever the caller assigns is what the XML carries.
 */
using System;
using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.SecurityCertificate;

namespace GaldaLor.Filer.Vserver.SecurityCertificate
{
    [XmlRoot("security-certificate-create")]
    public partial class SecurityCertificateCreate : NaApi<SecurityCertificateCreateResult>
    {
        private string CommonNameField;
        private string CountryField;
        private string EmailAddressField;
        private long? ExpireDaysField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML; XmlSerializer reads it only to decide whether
        /// expire-days is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpireDaysSpecified;
        private string HashFunctionField;
        private bool? IsSystemInternalCertificateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSystemInternalCertificateSpecified;
        private string LocalityField;
        private string OrganizationField;
        private string OrganizationUnitField;
        private string SizeField;
        private string StateField;
        private string TypeField;
        private string VserverField;
        [XmlElement("common-name")]
        public string CommonName
        {
            get { return this.CommonNameField; }
            set { this.CommonNameField = value; }
        }

        [XmlElement("country")]
        public string Country
        {
            get { return this.CountryField; }
            set { this.CountryField = value; }
        }

        [XmlElement("email-address")]
        public string EmailAddress
        {
            get { return this.EmailAddressField; }
            set { this.EmailAddressField = value; }
        }

        [XmlElement("expire-days")]
        public long? ExpireDays
        {
            get { return this.ExpireDaysField; }
            // ExpireDays = 365 stores 365 and raises the flag, giving
            // <expire-days>365</expire-days>; zero or negative values are not checked.
            set { this.ExpireDaysField = value; this.ExpireDaysSpecified = true; }
        }

        [XmlElement("hash-function")]
        public string HashFunction
        {
            get { return this.HashFunctionField; }
            set { this.HashFunctionField = value; }
        }

        [XmlElement("is-system-internal-certificate")]
        public bool? IsSystemInternalCertificate
        {
            get { return this.IsSystemInternalCertificateField; }
            // Follows the ExpireDays pattern: any assignment sets
            // IsSystemInternalCertificateSpecified, and the flag stays set until it is reset
            // directly.
            set { this.IsSystemInternalCertificateField = value; this.IsSystemInternalCertificateSpecified = true; }
        }

        [XmlElement("locality")]
        public string Locality
        {
            get { return this.LocalityField; }
            set { this.LocalityField = value; }
        }

        [XmlElement("organization")]
        public string Organization
        {
            get { return this.OrganizationField; }
            set { this.OrganizationField = value; }
        }

        [XmlElement("organization-unit")]
        public string OrganizationUnit
        {
            get { return this.OrganizationUnitField; }
            set { this.OrganizationUnitField = value; }
        }

        /// <summary>
        /// Size is kept as text rather than a number, so "2048" is sent verbatim and no numeric
        /// parsing or range check takes place.
        /// </summary>
        [XmlElement("size")]
        public string Size
        {
            get { return this.SizeField; }
            set { this.SizeField = value; }
        }

        [XmlElement("state")]
        public string State
        {
            get { return this.StateField; }
            set { this.StateField = value; }
        }

        [XmlElement("type")]
        public string Type
        {
            get { return this.TypeField; }
            set { this.TypeField = value; }
        }

        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }

    /// <summary>
    /// Has no members of its own, so the create call's reply maps only onto what ApiResult
    /// declares.
    /// </summary>
    [XmlRoot("results")]
    public class SecurityCertificateCreateResult : ApiResult
    {
    }
}
