/*
 * Models the system-api-list-types request, which sends no elements, together with a result that
 * reads the listed entries from the reply.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.System
{
    [XmlRoot("system-api-list-types")]
    public partial class SystemApiListTypes : GaldaLor.NaApi<GaldaLor.Filer.Vserver.System.SystemApiListTypesResult>
    {
    }
    [XmlRoot("results")]
    public partial class SystemApiListTypesResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Vserver.System.SystemApiTypeEntryInfo[] TypeEntriesField;
        /// <summary>
        /// Entries arrive wrapped in type-entries, one system-api-type-entry-info each. If that
        /// wrapper is absent, the array stays null.
        /// </summary>
        [XmlArrayItem("system-api-type-entry-info")]
        [XmlArray("type-entries")]
        public GaldaLor.Filer.Vserver.System.SystemApiTypeEntryInfo[] TypeEntries
        {
            get { return this.TypeEntriesField; }
            set { this.TypeEntriesField = value; }
        }
    }
}
