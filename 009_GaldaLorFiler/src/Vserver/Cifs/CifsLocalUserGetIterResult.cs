/*
 * Reply to the local CIFS user listing request, filled by XmlSerializer from a results root.
 * Matching users arrive as an array, along with a next-tag string and a num-records count. None of
 * the three has a Specified flag, and num-records is nullable, so an absent element can be told
 * apart from a count of zero.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
    [XmlRoot("results")]
    public partial class CifsLocalUserGetIterResult : ApiResult
    {
        private CifsLocalUser[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-local-user")]
        public CifsLocalUser[] AttributesList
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

        [XmlElement("next-tag")]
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

        [XmlElement("num-records")]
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
    }
}
