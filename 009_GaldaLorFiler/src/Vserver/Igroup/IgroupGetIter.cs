/*
 * Query request rooted at igroup-get-iter that carries InitiatorGroupInfo objects as Query and
 * DesiredAttributes, an optional MaxRecords count and a Tag string, and pairs with
 * IgroupGetIterResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Igroup
{
    [XmlRoot("igroup-get-iter")] 
    public partial class IgroupGetIter : NaApi<IgroupGetIterResult>
    { 
        /// <summary>
        /// DesiredAttributes and Query are written only when non-null, and each serializes its
        /// InitiatorGroupInfo under its own element name.
        /// </summary>
        private InitiatorGroupInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// When false, XmlSerializer skips max-records. The MaxRecords setter is the only code here
        /// that sets it true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private InitiatorGroupInfo QueryField;
        private string TagField;
        #region DesiredAttributes
        [XmlElementAttribute("desired-attributes")] 
        public InitiatorGroupInfo DesiredAttributes 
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
                // Because this runs on every assignment, MaxRecords = null still leaves the flag
                // true.
                this.MaxRecordsSpecified = true;
            }
        }
        #endregion

        #region Query
        [XmlElementAttribute("query")] 
        public InitiatorGroupInfo Query 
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
