using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;

namespace GaldaLor.Filer.Cluster.Fpolicy
{
    /// <summary>
    /// Scope settings to be configured for a policy
    /// </summary>
    [XmlRoot("fpolicy-scope-config")]
    public partial class FpolicyScopeConfig : NaSerializable
    {
        private bool? CheckExtensionsOnDirectoriesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckExtensionsOnDirectoriesSpecified;
        private string[] ExportPoliciesToExcludeField;
        private string[] ExportPoliciesToIncludeField;
        private string[] FileExtensionsToExcludeField;
        private string[] FileExtensionsToIncludeField;
        private string PolicyNameField;
        private string[] SharesToExcludeField;
        private string[] SharesToIncludeField;
        private string[] VolumesToExcludeField;
        private string[] VolumesToIncludeField;
        private string VserverField;
        /// <summary>
        /// Check Extensions on Directories
        /// </summary>
        
        [XmlElement("check-extensions-on-directories")]
        public bool? CheckExtensionsOnDirectories {
            // Every assignment, null included, sets CheckExtensionsOnDirectoriesSpecified to true,
            // and nothing here sets it back. Under the XmlSerializer naming convention, that flag
            // decides whether the element is written.
            get { return this.CheckExtensionsOnDirectoriesField; }
            set { this.CheckExtensionsOnDirectoriesField = value; CheckExtensionsOnDirectoriesSpecified = true; }
        }
        /// <summary>
        /// List of export policies excluded from policy
        /// </summary>
        
        [XmlArray("export-policies-to-exclude")]
        [XmlArrayItem("string")]
        public string[] ExportPoliciesToExclude {
            // Each list wraps its entries in the named element, with one "string" child per entry;
            // two policies give two string children. A null array leaves the wrapper out. An empty
            // array writes the wrapper with no children.
            get { return this.ExportPoliciesToExcludeField; }
            set { this.ExportPoliciesToExcludeField = value; }
        }
        /// <summary>
        /// List of export policies included in the policy
        /// </summary>
        
        [XmlArray("export-policies-to-include")]
        [XmlArrayItem("string")]
        public string[] ExportPoliciesToInclude {
            // The include and exclude lists for policies, extensions, shares and volumes are
            // separate properties. Nothing in this class checks that a name appears in only one
            // list of a pair.
            get { return this.ExportPoliciesToIncludeField; }
            set { this.ExportPoliciesToIncludeField = value; }
        }
        /// <summary>
        /// List of file extensions excluded from policy
        /// </summary>
        
        [XmlArray("file-extensions-to-exclude")]
        [XmlArrayItem("string")]
        public string[] FileExtensionsToExclude {
            get { return this.FileExtensionsToExcludeField; }
            set { this.FileExtensionsToExcludeField = value; }
        }
        /// <summary>
        /// List of file extensions included in the policy
        /// </summary>
        
        [XmlArray("file-extensions-to-include")]
        [XmlArrayItem("string")]
        public string[] FileExtensionsToInclude {
            get { return this.FileExtensionsToIncludeField; }
            set { this.FileExtensionsToIncludeField = value; }
        }
        /// <summary>
        /// Policy Name
        /// </summary>
        
        [XmlElement("policy-name")]
        public string PolicyName {
            get { return this.PolicyNameField; }
            set { this.PolicyNameField = value; }
        }
        /// <summary>
        /// List of shares excluded for policy
        /// </summary>
        
        [XmlArray("shares-to-exclude")]
        [XmlArrayItem("string")]
        public string[] SharesToExclude {
            get { return this.SharesToExcludeField; }
            set { this.SharesToExcludeField = value; }
        }
        /// <summary>
        /// List of shares included for policy
        /// </summary>
        
        [XmlArray("shares-to-include")]
        [XmlArrayItem("string")]
        public string[] SharesToInclude {
            get { return this.SharesToIncludeField; }
            set { this.SharesToIncludeField = value; }
        }
        /// <summary>
        /// List of volumes excluded from policy
        /// </summary>
        
        [XmlArray("volumes-to-exclude")]
        [XmlArrayItem("string")]
        public string[] VolumesToExclude {
            get { return this.VolumesToExcludeField; }
            set { this.VolumesToExcludeField = value; }
        }
        /// <summary>
        /// List of volumes included in the policy
        /// </summary>
        
        [XmlArray("volumes-to-include")]
        [XmlArrayItem("string")]
        public string[] VolumesToInclude {
            get { return this.VolumesToIncludeField; }
            set { this.VolumesToIncludeField = value; }
        }
        /// <summary>
        /// Vserver for the FPolicy Scope Configuration.
        /// </summary>
        
        [XmlElement("vserver")]
        public string Vserver {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
