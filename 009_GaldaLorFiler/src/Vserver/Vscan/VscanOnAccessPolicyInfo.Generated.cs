/*
 * Holds one on-access scan policy as mapped to a vscan-on-access-policy-info element. It has
 * owner, name, protocol and vserver strings; include and exclude extension lists, a filter list
 * and excluded paths; an enabled flag; a maximum file size; and a flag for files without an
 * extension. Each list is a string array wrapped in its own parent element. Only IsPolicyEnabled
 * has a Specified flag. MaxFileSize and ScanFilesWithNoExt are non-nullable, so they are always
 * written and read as 0 and false when absent.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Vscan
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("vscan-on-access-policy-info")]
    public partial class VscanOnAccessPolicyInfo : NaSerializable
    {
        private string AdminOwnerField;
        /// <summary>
        /// Both extension lists use the same file-extension item name and differ only in their
        /// wrapper. An extension under file-ext-to-exclude lands here, while the same one under
        /// file-ext-to-include lands in FileExtToInclude. This class does not check for overlap
        /// between the two lists.
        /// </summary>
        private string[] FileExtToExcludeField;
        private string[] FileExtToIncludeField;
        /// <summary>
        /// Each filter is kept as a string taken from a vscan-on-access-policy-filter item inside
        /// filters. The array is null if the wrapper is absent, and empty if the wrapper has no
        /// items.
        /// </summary>
        private string[] FiltersField;
        private bool? IsPolicyEnabledField;
        /// <summary>
        /// The IsPolicyEnabled setter raises this flag even when null is assigned; XmlSerializer
        /// also sets it when reading is-policy-enabled.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPolicyEnabledSpecified;
        /// <summary>
        /// This is a plain decimal, so a new instance sends max-file-size as 0, and a response
        /// without the element also reads as 0.
        /// </summary>
        private decimal MaxFileSizeField;
        private string[] PathsToExcludeField;
        private string PolicyNameField;
        private string ProtocolField;
        /// <summary>
        /// This is a plain bool and is always written; a value of false cannot be told apart from a
        /// missing element.
        /// </summary>
        private bool ScanFilesWithNoExtField;
        private string VserverField;
        [global::System.Xml.Serialization.XmlElement("admin-owner")]
        public string AdminOwner
        {
            get
            {
                return this.AdminOwnerField;
            }
            set
            {
                this.AdminOwnerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItem("file-extension")]
        [System.Xml.Serialization.XmlArray("file-ext-to-exclude")]
        public string[] FileExtToExclude
        {
            get
            {
                return this.FileExtToExcludeField;
            }
            set
            {
                this.FileExtToExcludeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItem("file-extension")]
        [System.Xml.Serialization.XmlArray("file-ext-to-include")]
        public string[] FileExtToInclude
        {
            get
            {
                return this.FileExtToIncludeField;
            }
            set
            {
                this.FileExtToIncludeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArray("filters")]
        [System.Xml.Serialization.XmlArrayItem("vscan-on-access-policy-filter")]
        public string[] Filters
        {
            get
            {
                return this.FiltersField;
            }
            set
            {
                this.FiltersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("is-policy-enabled")]
        public bool? IsPolicyEnabled
        {
            get
            {
                return this.IsPolicyEnabledField;
            }
            set
            {
                this.IsPolicyEnabledField = value;
                this.IsPolicyEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElement("max-file-size")]
        public decimal MaxFileSize
        {
            get
            {
                return this.MaxFileSizeField;
            }
            set
            {
                this.MaxFileSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItem("file-path")]
        [System.Xml.Serialization.XmlArray("paths-to-exclude")]
        public string[] PathsToExclude
        {
            get
            {
                return this.PathsToExcludeField;
            }
            set
            {
                this.PathsToExcludeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("policy-name")]
        public string PolicyName
        {
            get
            {
                return this.PolicyNameField;
            }
            set
            {
                this.PolicyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("protocol")]
        public string Protocol
        {
            get
            {
                return this.ProtocolField;
            }
            set
            {
                this.ProtocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("scan-files-with-no-ext")]
        public bool ScanFilesWithNoExt
        {
            get
            {
                return this.ScanFilesWithNoExtField;
            }
            set
            {
                this.ScanFilesWithNoExtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("vserver")]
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

#pragma warning restore 1591
