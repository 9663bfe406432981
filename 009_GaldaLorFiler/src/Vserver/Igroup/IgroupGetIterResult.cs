/*
 * Response rooted at results carrying InitiatorGroupInfo records inside attributes-list, plus
 * next-tag and num-records.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Igroup
{
    [XmlRoot("results")] 
    public partial class IgroupGetIterResult : ApiResult
    { 
        private InitiatorGroupInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        #region AttributesList
        /// <summary>
        /// Each record is an initiator-group-info element in the wrapper. An absent wrapper gives a
        /// null array, not an empty one, so guard before looping.
        /// </summary>
        [XmlArrayAttribute("attributes-list")] 
        [XmlArrayItemAttribute("initiator-group-info")] 
        public InitiatorGroupInfo[] AttributesList 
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
        /// num-records is read into a long? with no Specified flag, so its absence shows up as
        /// null.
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
