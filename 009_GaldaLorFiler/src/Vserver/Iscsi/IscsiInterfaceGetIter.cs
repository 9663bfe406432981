/*
 * Query request rooted at iscsi-interface-get-iter that holds IscsiInterfaceListEntryInfo as Query
 * and DesiredAttributes, an optional MaxRecords and a Tag, paired with
 * IscsiInterfaceGetIterResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("iscsi-interface-get-iter")] 
    public partial class IscsiInterfaceGetIter : NaApi<IscsiInterfaceGetIterResult>
    { 
        private IscsiInterfaceListEntryInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer writes max-records only while this public flag is true, and it begins
        /// false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// Assigning the same object to both Query and DesiredAttributes serializes it twice, once
        /// under each element name.
        /// </summary>
        private IscsiInterfaceListEntryInfo QueryField;
        /// <summary>
        /// Tag has no flag and is written whenever non-null.
        /// </summary>
        private string TagField;
        #region DesiredAttributes
        [XmlElementAttribute("desired-attributes")] 
        public IscsiInterfaceListEntryInfo DesiredAttributes 
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
        #endregion

        #region MaxRecords
        [XmlElementAttribute("max-records")] 
        public long? MaxRecords 
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Every assignment raises the flag, so even MaxRecords = null leaves max-records
                // marked for writing.
                this.MaxRecordsSpecified = true;
            }
        }
        #endregion

        #region Query
        [XmlElementAttribute("query")] 
        public IscsiInterfaceListEntryInfo Query 
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }
        #endregion

        #region Tag
        [XmlElementAttribute("tag")] 
        public string Tag 
        {
            get
            {
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
        #endregion
    }
}
