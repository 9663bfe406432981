/*
 * Query request rooted at fpolicy-policy-event-get-iter that uses FpolicyEventOptionsConfig for
 * both Query and DesiredAttributes, with an optional MaxRecords count and a Tag string. The
 * response is read as FpolicyPolicyEventGetIterResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    [XmlRoot("fpolicy-policy-event-get-iter")] 
    public partial class FpolicyPolicyEventGetIter : NaApi<FpolicyPolicyEventGetIterResult>
    { 
        private FpolicyEventOptionsConfig DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer checks this gate before writing max-records. It is false by default, so a
        /// new request carries no max-records element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FpolicyEventOptionsConfig QueryField;
        /// <summary>
        /// Tag is written only when non-null, so a first request can leave it unset.
        /// </summary>
        private string TagField;
        #region DesiredAttributes
        [XmlElementAttribute("desired-attributes")] 
        public FpolicyEventOptionsConfig DesiredAttributes 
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
                // Every assignment raises this flag, null included, and nothing here lowers it.
                // Clear it manually to drop the element from a reused request.
                this.MaxRecordsSpecified = true;
            }
        }
        #endregion

        #region Query
        [XmlElementAttribute("query")] 
        public FpolicyEventOptionsConfig Query 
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
