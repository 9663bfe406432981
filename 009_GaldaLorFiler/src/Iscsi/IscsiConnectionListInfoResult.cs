/*
 * Reply listing iSCSI connections. Each <iscsi-connection-list-entry-info> under
 * <iscsi-connection-list-entries> becomes one array element, in document order.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Iscsi {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class IscsiConnectionListInfoResult : ApiResult {
        
        
        /// <summary>
        /// Null if the wrapper is absent; an empty wrapper yields a zero-length array instead.
        /// </summary>
        private IscsiConnectionListEntryInfo[] IscsiConnectionListEntriesField;
        
        /// <remarks/>
        [XmlArray("iscsi-connection-list-entries")]
        [XmlArrayItem("iscsi-connection-list-entry-info")]
        public IscsiConnectionListEntryInfo[] IscsiConnectionListEntries {
            get {
                return this.IscsiConnectionListEntriesField;
            }
            set {
                this.IscsiConnectionListEntriesField = value;
            }
        }
    }
}
