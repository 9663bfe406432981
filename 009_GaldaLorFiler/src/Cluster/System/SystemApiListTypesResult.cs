/*
 * Carries the reply to the list-types request as a results element whose type-entries wrapper
 * holds zero or more system-api-type-entry-info items.
 */
namespace GaldaLor.Filer.Cluster.System
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SystemApiListTypesResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.System.SystemApiTypeEntryInfo[] TypeEntriesField;
        /// <summary>
        /// A missing type-entries wrapper leaves the array null, while a present but empty wrapper
        /// gives a zero-length array, so readers must handle both.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("type-entries")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("system-api-type-entry-info")]
        public global::GaldaLor.Filer.Cluster.System.SystemApiTypeEntryInfo[] TypeEntries {
            get {
                return this.TypeEntriesField;
            }
            set {
                this.TypeEntriesField = value;
            }
        }
    }
}
