/*
 * Response rooted at results with IscsiInterfaceListEntryInfo records, a NextTag string and a
 * NumRecords count.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("results")] 
    public partial class IscsiInterfaceGetIterResult : ApiResult
    { 
        private IscsiInterfaceListEntryInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        #region AttributesList
        /// <summary>
        /// Records come from attributes-list, one iscsi-interface-list-entry-info child each; a
        /// missing wrapper leaves the array null.
        /// </summary>
        [XmlArrayAttribute("attributes-list")] 
        [XmlArrayItemAttribute("iscsi-interface-list-entry-info")] 
        public IscsiInterfaceListEntryInfo[] AttributesList 
        {
            get
            {
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }
        #endregion

        #region NextTag
        /// <summary>
        /// NextTag is null when no next-tag element arrives. A caller can copy a non-null value
        /// into IscsiInterfaceGetIter.Tag for another call.
        /// </summary>
        [XmlElementAttribute("next-tag")] 
        public string NextTag 
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }
        #endregion

        #region NumRecords
        /// <summary>
        /// There is no Specified flag here, so a missing num-records reads as null.
        /// </summary>
        [XmlElementAttribute("num-records")] 
        public long? NumRecords 
        {
            get
            {
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
        #endregion
    }
}
