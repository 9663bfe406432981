/*
 * Response rooted at results holding FpolicyEventOptionsConfig records, a NextTag string and a
 * NumRecords count, using the same record type as the request's Query.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    [XmlRoot("results")] 
    public partial class FpolicyPolicyEventGetIterResult : ApiResult
    { 
        private FpolicyEventOptionsConfig[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        #region AttributesList
        /// <summary>
        /// Records are read from attributes-list, one fpolicy-event-options-config child each. A
        /// missing wrapper leaves the array null, and an empty wrapper yields a zero-length array.
        /// </summary>
        [XmlArrayAttribute("attributes-list")] 
        [XmlArrayItemAttribute("fpolicy-event-options-config")] 
        public FpolicyEventOptionsConfig[] AttributesList 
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
        /// NextTag stays null when the response has no next-tag element, which callers can test
        /// before sending another request.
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
