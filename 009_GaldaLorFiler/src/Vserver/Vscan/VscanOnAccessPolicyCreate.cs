/*
 * Request sent as vscan-on-access-policy-create, describing one on-access scan policy: a name and
 * protocol, extension and path lists, filters, a file-size limit and two flags. The four lists are
 * string arrays, each wrapped in its own parent element with named item elements, and null entries
 * in them are skipped. ReturnRecord is the only member with a Specified flag. MaxFileSize and
 * ScanFilesWithNoExt are plain value types with no flag.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Vscan
{
    [XmlRootAttribute("vscan-on-access-policy-create", Namespace="", IsNullable=false)]
    public partial class VscanOnAccessPolicyCreate : NaApi<VscanOnAccessPolicyCreateResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
    
        /// <summary>
        /// FileExtToExclude and FileExtToInclude use the same file-extension item name and differ
        /// only in their wrapper element.
        /// </summary>
        private string[] FileExtToExcludeField;
    
        private string[] FileExtToIncludeField;
    
        private string[] FiltersField;
    
        /// <summary>
        /// Plain decimal: a new instance holds 0 here, and this class offers no way to mark it
        /// unset.
        /// </summary>
        private decimal MaxFileSizeField;
    
        private string[] PathsToExcludeField;
    
        private string PolicyNameField;
    
        private string ProtocolField;
    
        private bool? ReturnRecordField;
    
        /// <summary>
        /// Plain bool: false until assigned, with no flag to tell an explicit false from an unset
        /// one.
        /// </summary>
        private bool ScanFilesWithNoExtField;
    
        [XmlArrayAttribute("file-ext-to-exclude", Order=0)]
        [XmlArrayItemAttribute("file-extension", IsNullable=false)]
        public string[] FileExtToExclude {
            get {
                return this.FileExtToExcludeField;
            }
            set {
                this.FileExtToExcludeField = value;
            }
        }
    
        [XmlArrayAttribute("file-ext-to-include", Order=1)]
        [XmlArrayItemAttribute("file-extension", IsNullable=false)]
        public string[] FileExtToInclude {
            get {
                return this.FileExtToIncludeField;
            }
            set {
                this.FileExtToIncludeField = value;
            }
        }
    
        /// <summary>
        /// Filter values are sent as strings in vscan-on-access-policy-filter items; this class
        /// does not check them.
        /// </summary>
        [XmlArrayAttribute("filters", Order=2)]
        [XmlArrayItemAttribute("vscan-on-access-policy-filter", IsNullable=false)]
        public string[] Filters {
            get {
                return this.FiltersField;
            }
            set {
                this.FiltersField = value;
            }
        }
    
        [XmlElementAttribute("max-file-size", Order=3)]
        public decimal MaxFileSize {
            get {
                return this.MaxFileSizeField;
            }
            set {
                this.MaxFileSizeField = value;
            }
        }
    
        /// <summary>
        /// Paths go out as file-path items under paths-to-exclude; this class has no include list
        /// for paths.
        /// </summary>
        [XmlArrayAttribute("paths-to-exclude", Order=4)]
        [XmlArrayItemAttribute("file-path", IsNullable=false)]
        public string[] PathsToExclude {
            get {
                return this.PathsToExcludeField;
            }
            set {
                this.PathsToExcludeField = value;
            }
        }
    
        [XmlElementAttribute("policy-name", Order=5)]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
    
        [XmlElementAttribute("protocol", Order=6)]
        public string Protocol {
            get {
                return this.ProtocolField;
            }
            set {
                this.ProtocolField = value;
            }
        }
    
        /// <summary>
        /// Nullable bool with a flag: assigning it, even to null, raises ReturnRecordSpecified, so
        /// the serializer stops skipping the element.
        /// </summary>
        [XmlElementAttribute("return-record", Order=7)]
        public bool? ReturnRecord {
            get {
                return this.ReturnRecordField;
            }
            set {
                this.ReturnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }

        [XmlElementAttribute("scan-files-with-no-ext", Order=8)]
        public bool ScanFilesWithNoExt {
            get {
                return this.ScanFilesWithNoExtField;
            }
            set {
                this.ScanFilesWithNoExtField = value;
            }
        }
    }
}
