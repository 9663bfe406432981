/*
 * Request that creates an fpolicy scope for the policy given in PolicyName, answered with
 * FpolicyPolicyScopeCreateResult. Eight string arrays list include and exclude sets for export
 * policies, file extensions, shares and volumes. Two bool? options, CheckExtensionsOnDirectories
 * and ReturnRecord, are gated by Specified flags that their setters raise. The arrays and
 * PolicyName are sent only when they are non-null.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    /// <summary>
    /// This API creates a file policy scope.
    /// </summary>
    [XmlRoot("fpolicy-policy-scope-create")]
    public partial class FpolicyPolicyScopeCreate : NaApi<FpolicyPolicyScopeCreateResult>
    {
        private bool? CheckExtensionsOnDirectoriesField;
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML; XmlSerializer reads it to decide whether
        /// check-extensions-on-directories is written. It starts false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckExtensionsOnDirectoriesSpecified;
        /// <summary>
        /// All eight list fields share one layout: a wrapper element named after the property,
        /// holding one string element per entry.
        /// </summary>
        private string[] ExportPoliciesToExcludeField;
        private string[] ExportPoliciesToIncludeField;
        private string[] FileExtensionsToExcludeField;
        private string[] FileExtensionsToIncludeField;
        private string PolicyNameField;
        private bool? ReturnRecordField;
        /// <summary>
        /// Raised only by the ReturnRecord setter; while it is false, the create request carries no
        /// return-record element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private string[] SharesToExcludeField;
        private string[] SharesToIncludeField;
        private string[] VolumesToExcludeField;
        private string[] VolumesToIncludeField;
        [XmlElement("check-extensions-on-directories")]
        public bool? CheckExtensionsOnDirectories
        {
            get
            {
                return this.CheckExtensionsOnDirectoriesField;
            }
            set
            {
                this.CheckExtensionsOnDirectoriesField = value;
                this.CheckExtensionsOnDirectoriesSpecified = true;
            }
        }

        /// <summary>
        /// Example: ExportPoliciesToExclude = {"p1", "p2"} writes export-policies-to-exclude with
        /// two string children in array order. A null array omits the wrapper, and an empty array
        /// writes it with no children.
        /// </summary>
        [XmlArray("export-policies-to-exclude")]
        [XmlArrayItem("string")]
        public string[] ExportPoliciesToExclude
        {
            get
            {
                return this.ExportPoliciesToExcludeField;
            }
            set
            {
                this.ExportPoliciesToExcludeField = value;
            }
        }

        [XmlArray("export-policies-to-include")]
        [XmlArrayItem("string")]
        public string[] ExportPoliciesToInclude
        {
            get
            {
                return this.ExportPoliciesToIncludeField;
            }
            set
            {
                this.ExportPoliciesToIncludeField = value;
            }
        }

        [XmlArray("file-extensions-to-exclude")]
        [XmlArrayItem("string")]
        public string[] FileExtensionsToExclude
        {
            get
            {
                return this.FileExtensionsToExcludeField;
            }
            set
            {
                this.FileExtensionsToExcludeField = value;
            }
        }

        /// <summary>
        /// The include and exclude lists are independent arrays; this class does not check whether
        /// the same entry appears in both.
        /// </summary>
        [XmlArray("file-extensions-to-include")]
        [XmlArrayItem("string")]
        public string[] FileExtensionsToInclude
        {
            get
            {
                return this.FileExtensionsToIncludeField;
            }
            set
            {
                this.FileExtensionsToIncludeField = value;
            }
        }

        [XmlElement("policy-name")]
        public string PolicyName
        {
            get
            {
                return this.PolicyNameField;
            }
            set
            {
                // PolicyName is an ordinary string element with no flag; this class sends it only
                // when it is non-null and does not check it.
                this.PolicyNameField = value;
            }
        }

        [XmlElement("return-record")]
        public bool? ReturnRecord
        {
            get
            {
                return this.ReturnRecordField;
            }
            set
            {
                // Assigning null still raises ReturnRecordSpecified, so clear the flag directly to
                // leave return-record out.
                this.ReturnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }

        [XmlArray("shares-to-exclude")]
        [XmlArrayItem("string")]
        public string[] SharesToExclude
        {
            get
            {
                return this.SharesToExcludeField;
            }
            set
            {
                this.SharesToExcludeField = value;
            }
        }

        [XmlArray("shares-to-include")]
        [XmlArrayItem("string")]
        public string[] SharesToInclude
        {
            get
            {
                return this.SharesToIncludeField;
            }
            set
            {
                this.SharesToIncludeField = value;
            }
        }

        /// <summary>
        /// The volume include and exclude lists follow the same wrapper and string item layout.
        /// </summary>
        [XmlArray("volumes-to-exclude")]
        [XmlArrayItem("string")]
        public string[] VolumesToExclude
        {
            get
            {
                return this.VolumesToExcludeField;
            }
            set
            {
                this.VolumesToExcludeField = value;
            }
        }

        [XmlArray("volumes-to-include")]
        [XmlArrayItem("string")]
        public string[] VolumesToInclude
        {
            get
            {
                return this.VolumesToIncludeField;
            }
            set
            {
                this.VolumesToIncludeField = value;
            }
        }
    }
}
