/*
 * Request for cifs-share-add with its empty result type. Path, share name, comment, caching and
 * forcegroup are plain string properties. Every numeric and boolean setting is a nullable value
 * backed by a private field and a public Specified flag. Each of those setters stores the value
 * and sets its flag, and XmlSerializer writes such an element only when its flag is true. As a
 * result, the request carries just the optional settings a caller has assigned, in any order.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Cifs
{
    using System = global::System;
    [XmlRoot("cifs-share-add")]
    public partial class CifsShareAdd : NaApi<CifsShareAddResult>
    {
        /// <summary>
        /// There are eleven field-and-flag pairs, one per optional setting. The flags are
        /// XmlIgnore'd, so they never appear in the XML themselves; they only steer which elements
        /// get written.
        /// </summary>
        private global::System.Nullable<long> DirUmaskField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DirUmaskSpecified;
        private global::System.Nullable<long> FileUmaskField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileUmaskSpecified;
        private global::System.Nullable<Boolean> IsAccessBasedEnumField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAccessBasedEnumSpecified;
        private global::System.Nullable<Boolean> IsBrowseField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBrowseSpecified;
        private global::System.Nullable<Boolean> IsNamespaceCachingAllowedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNamespaceCachingAllowedSpecified;
        private global::System.Nullable<Boolean> IsSymlinkStrictSecurityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSymlinkStrictSecuritySpecified;
        private global::System.Nullable<Boolean> IsVscanField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVscanSpecified;
        private global::System.Nullable<Boolean> IsVscanreadField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVscanreadSpecified;
        private global::System.Nullable<Boolean> IsWidelinkField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsWidelinkSpecified;
        private global::System.Nullable<long> MaxusersField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxusersSpecified;
        private global::System.Nullable<long> UmaskField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UmaskSpecified;
        [XmlElement("caching")]
        public String Caching { get; set; }

        [XmlElement("comment")]
        public String Comment { get; set; }

        /// <summary>
        /// Assigning null still leaves DirUmaskSpecified true, because the setter never clears the
        /// flag. Clearing it is left to callers through the public field.
        /// </summary>
        [XmlElement("dir-umask")]
        public System.Nullable<long> DirUmask
        {
            get { return DirUmaskField; }
            set
            {
                DirUmaskField = value;
                DirUmaskSpecified = true;
            }
        }

        /// <summary>
        /// FileUmask, DirUmask and Umask are plain long values. The number is serialized in decimal
        /// digits as given; nothing here converts or range-checks it.
        /// </summary>
        [XmlElement("file-umask")]
        public System.Nullable<long> FileUmask
        {
            get { return FileUmaskField; }
            set
            {
                FileUmaskField = value;
                FileUmaskSpecified = true;
            }
        }

        [XmlElement("forcegroup")]
        public String Forcegroup { get; set; }

        /// <summary>
        /// Boolean settings serialize as true or false text once flagged. Leaving one unassigned
        /// sends no element at all, which differs from sending false.
        /// </summary>
        [XmlElement("is-access-based-enum")]
        public System.Nullable<Boolean> IsAccessBasedEnum
        {
            get { return IsAccessBasedEnumField; }
            set
            {
                IsAccessBasedEnumField = value;
                IsAccessBasedEnumSpecified = true;
            }
        }

        [XmlElement("is-browse")]
        public System.Nullable<Boolean> IsBrowse
        {
            get { return IsBrowseField; }
            set
            {
                IsBrowseField = value;
                IsBrowseSpecified = true;
            }
        }

        [XmlElement("is-namespace-caching-allowed")]
        public System.Nullable<Boolean> IsNamespaceCachingAllowed
        {
            get { return IsNamespaceCachingAllowedField; }
            set
            {
                IsNamespaceCachingAllowedField = value;
                IsNamespaceCachingAllowedSpecified = true;
            }
        }

        [XmlElement("is-symlink-strict-security")]
        public System.Nullable<Boolean> IsSymlinkStrictSecurity
        {
            get { return IsSymlinkStrictSecurityField; }
            set
            {
                IsSymlinkStrictSecurityField = value;
                IsSymlinkStrictSecuritySpecified = true;
            }
        }

        [XmlElement("is-vscan")]
        public System.Nullable<Boolean> IsVscan
        {
            get { return IsVscanField; }
            set
            {
                IsVscanField = value;
                IsVscanSpecified = true;
            }
        }

        [XmlElement("is-vscanread")]
        public System.Nullable<Boolean> IsVscanread
        {
            get { return IsVscanreadField; }
            set
            {
                IsVscanreadField = value;
                IsVscanreadSpecified = true;
            }
        }

        [XmlElement("is-widelink")]
        public System.Nullable<Boolean> IsWidelink
        {
            get { return IsWidelinkField; }
            set
            {
                IsWidelinkField = value;
                IsWidelinkSpecified = true;
            }
        }

        /// <summary>
        /// No bound is enforced here, so zero or a negative value is sent as is once assigned.
        /// </summary>
        [XmlElement("maxusers")]
        public System.Nullable<long> Maxusers
        {
            get { return MaxusersField; }
            set
            {
                MaxusersField = value;
                MaxusersSpecified = true;
            }
        }

        /// <summary>
        /// Path has no Specified flag. A null value is left out by the serializer, while an empty
        /// string is written as an empty element.
        /// </summary>
        [XmlElement("path")]
        public String Path { get; set; }

        /// <summary>
        /// Same null and empty-string handling as Path applies to the share name.
        /// </summary>
        [XmlElement("share-name")]
        public String ShareName { get; set; }

        [XmlElement("umask")]
        public System.Nullable<long> Umask
        {
            get { return UmaskField; }
            set
            {
                UmaskField = value;
                UmaskSpecified = true;
            }
        }

    }

    /// <summary>
    /// The response adds no fields beyond whatever ApiResult itself maps.
    /// </summary>
    [XmlRoot("results")]
    public class CifsShareAddResult : ApiResult
    {
    }

}
