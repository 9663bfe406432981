using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
    /// <summary>
    /// This API returns the list of local CIFS users in the storage system. The
    /// caller can specify filters on the iterator query to get only the desired
    /// set of local CIFS users.
    /// </summary>
    [XmlRoot("cifs-local-user-get-iter")]
    public partial class CifsLocalUserGetIter : NaApi<CifsLocalUserGetIterResult>
    {
        private CifsLocalUser DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsLocalUser QueryField;
        private string TagField;
        /// <summary>
        /// DesiredAttributes and Query share the CifsLocalUser type; each is written as a nested
        /// element under its own name.
        /// </summary>
        [XmlElement("desired-attributes")]
        public CifsLocalUser DesiredAttributes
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

        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Assigning marks it specified even for null.
                this.MaxRecordsSpecified = true;
            }
        }

        [XmlElement("query")]
        public CifsLocalUser Query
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

        /// <summary>
        /// Null omits the tag element from the request.
        /// </summary>
        [XmlElement("tag")]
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
    }
}
