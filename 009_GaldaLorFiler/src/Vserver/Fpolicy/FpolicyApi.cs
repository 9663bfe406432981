using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    /// <summary>
    /// Modifies the properties of the scope associated with a given policy.
    /// </summary>
    [XmlRoot("fpolicy-policy-scope-modify")]
    public partial class FpolicyPolicyScopeModify : NaApi<FpolicyPolicyScopeModifyResult>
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

        /// <summary>
        /// Specifies whether to check file extensions on directories as well. This is used to specify
        /// whether or not file extensions should be checked for nas file access operation, which are
        /// on directory object. Default is false.
        /// </summary>
        [XmlElement("check-extensions-on-directories")]
        public bool? CheckExtensionsOnDirectories
        {
            // The setter raises CheckExtensionsOnDirectoriesSpecified, so any assignment is sent.
            // The server default of false applies only when it is never assigned.
            get { return CheckExtensionsOnDirectoriesField; }
            set { CheckExtensionsOnDirectoriesField = value; CheckExtensionsOnDirectoriesSpecified = true; }
        }

        /// <summary>
        /// Specifies a list of export policies to be excluded for monitoring. No notification is
        /// sent to an FPolicy server for objects that belong to the specified export policies.
        /// If extension, export-policy, volume and shares are specified, then
        /// export-policy is ignored. This takes effect only when
        /// 'export-policies-to-include' list is empty.
        /// </summary>
        [XmlArrayItem("string")]
        [XmlArray("export-policies-to-exclude")]
        public string[] ExportPoliciesToExclude
        {
            // An exclude list counts only while the matching include list is empty. With include
            // {"p1"} and exclude {"p2"}, the exclude is ignored.
            get { return ExportPoliciesToExcludeField; }
            set { ExportPoliciesToExcludeField = value; }
        }

        /// <summary>
        /// Specifies a list of export policies to be monitored. An FPolicy server is notified
        /// for objects that belong only to the specified export policies.
        /// If extension, export-policy, volume and shares are specified, then
        /// export-policy is ignored.
        /// </summary>
        [XmlArrayItem("string")]
        [XmlArray("export-policies-to-include")]
        public string[] ExportPoliciesToInclude
        {
            // Items serialize under a wrapper. {"a","b"} becomes
            // <export-policies-to-include><string>a</string><string>b</string></export-policies-to-include>.
            // Null omits the wrapper, while an empty array writes it empty.
            get { return ExportPoliciesToIncludeField; }
            set { ExportPoliciesToIncludeField = value; }
        }

        /// <summary>
        /// Specifies a list of file extensions to be excluded for monitoring. No notification is
        /// sent to an FPolicy server for files with the specified file extensions. If extension,
        /// export-policy, volume and shares are specified, then extension is ignored. This takes
        /// effect only when 'file-extensions-to-include' list is empty.
        /// </summary>
        [XmlArray("file-extensions-to-exclude")]
        [XmlArrayItem("string")]
        public string[] FileExtensionsToExclude
        {
            // When extension, export-policy, volume and share filters are all supplied, this
            // extension filter is ignored. It also applies only while FileExtensionsToInclude is
            // empty.
            get { return FileExtensionsToExcludeField; }
            set { FileExtensionsToExcludeField = value; }
        }

        /// <summary>
        /// Specifies a list of file extensions to be monitored. An FPolicy server is notified only for
        /// files with the specified file extensions.
        /// If extension, export-policy, volume and shares are specified, then
        /// extension is ignored.
        /// </summary>
        [XmlArray("file-extensions-to-include")]
        [XmlArrayItem("string")]
        public string[] FileExtensionsToInclude
        {
            // Files are monitored only if their extension is listed here, unless all four filter
            // kinds are given, in which case this list is ignored too.
            get { return FileExtensionsToIncludeField; }
            set { FileExtensionsToIncludeField = value; }
        }

        /// <summary>
        /// Policy name
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName
        {
            // This names the policy whose scope the other fields replace.
            get { return PolicyNameField; }
            set { PolicyNameField = value; }
        }

        /// <summary>
        /// Specifies a list of shares to be excluded for monitoring. No notification is sent
        /// to an FPolicy server for objects in the specified shares.
        /// If extension, export-policy, volume and shares are specified, then
        /// shares is ignored. This takes effect only when 'shares-to-include'
        /// list is empty.
        /// </summary>
        [XmlArrayItem("string")]
        [XmlArray("shares-to-exclude")]
        public string[] SharesToExclude
        {
            // This applies only while SharesToInclude is empty. Like the other lists, it is
            // ignored when extension, export-policy, volume and share filters are all given.
            get { return SharesToExcludeField; }
            set { SharesToExcludeField = value; }
        }

        /// <summary>
        /// Specifies a list of shares to be monitored. An FPolicy server is notified for objects
        /// that are only in the specified shares.
        /// If extension, export-policy, volume and shares are specified, then
        /// shares is ignored.
        /// </summary>
        [XmlArray("shares-to-include")]
        [XmlArrayItem("string")]
        public string[] SharesToInclude
        {
            // Objects outside the listed shares produce no notification.
            get { return SharesToIncludeField; }
            set { SharesToIncludeField = value; }
        }

        /// <summary>
        /// Specifies a list of volumes to be excluded for monitoring. No notification is sent
        /// to an FPolicy server for objects in the volumes. If extension, export-policy, volume
        /// and shares are specified, then volumes is ignored.
        /// This takes effect only when 'volumes-to-include' list is empty.
        /// </summary>
        [XmlArrayItem("string")]
        [XmlArray("volumes-to-exclude")]
        public string[] VolumesToExclude
        {
            // This applies only while VolumesToInclude is empty. An empty include array still
            // counts as empty here.
            get { return VolumesToExcludeField; }
            set { VolumesToExcludeField = value; }
        }

        /// <summary>
        /// Specifies a list of volumes to be monitored. An FPolicy server is notified for objects
        /// that are only in the specified volumes.
        /// If extension, export-policy, volume and shares are specified, then volumes is ignored.
        /// </summary>
        [XmlArray("volumes-to-include")]
        [XmlArrayItem("string")]
        public string[] VolumesToInclude
        {
            // Objects outside the listed volumes produce no notification, unless all four filter
            // kinds are supplied.
            get { return VolumesToIncludeField; }
            set { VolumesToIncludeField = value; }
        }
    }

    /// <summary>
    /// Results for the FpolicyPolicyScopeModify.
    /// </summary>
    [XmlRoot("results")]
    public class FpolicyPolicyScopeModifyResult : ApiResult
    {
    }

    /// <summary>
    /// Delete an FPolicy policy for a Vserver. A policy must first be disabled
    /// before it can be deleted. This command will fail on an enabled policy.
    /// All policy events and scopes must be deleted before you are able to delete
    /// a policy.
    /// This operation must be performed prior to a deletion of an event on which
    /// this policy is based, or else this operation will fail. All the scopes within
    /// the policy must also be deleted before the FPolicy policy is attempted to be
    /// deleted -- otherwise this operation will fail.   
    ///  
    /// Notes:
    /// <ol>
    /// <li> An attempt to delete an FPolicy policy that is currently in use will fail,        returning FPolicy policy to be deleted is currently in use. Ensure that the
    /// policy status is off.</li>
    /// </ol>
    /// </summary>
    [XmlRoot("fpolicy-policy-delete")]
    public partial class FpolicyPolicyDelete : NaApi<FpolicyPolicyDeleteResult>
    {
        private string PolicyNameField;

        /// <summary>
        /// Policy name
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName
        {
            get { return PolicyNameField; }
            set { PolicyNameField = value; }
        }
    }
    /// <summary>
    /// Results for the FpolicyPolicyDelete.
    /// </summary>
    [XmlRoot("results")]
    public class FpolicyPolicyDeleteResult : ApiResult
    {
    }
}
