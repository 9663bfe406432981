/*
 * One page of alert definitions, with the tag for fetching the next page and the count of entries
 * on this page.
 */
namespace GaldaLor.Filer.Diagnosis
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class DiagnosisAlertDefinitionGetIterResult : ApiResult
    {
        #region Fields

        #region AttributesList

        /// <summary>
        /// Left null when the reply omits attributes-list; check it for null separately from
        /// NumRecords, because the two are filled from independent elements.
        /// </summary>
        private DiagnosisAlertDefinitionInfo[] AttributesListField;

        /// <summary>
        /// <para>Alert Definition attributes.<br></br></para>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("diagnosis-alert-definition-info")]
        public DiagnosisAlertDefinitionInfo[] AttributesList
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
        /// Copy this into the next request's Tag to continue; a null value means the reply carried
        /// no next-tag element.
        /// </summary>
        private string NextTagField;

        /// <summary>
        /// <para>Tag to use to retrieve next diagnosis-alert-definition-get-iter/next call</para>
        /// </summary>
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

        #endregion

        #region NumRecords

        /// <summary>
        /// Counts the entries on this page only; for example, 20 when MaxRecords was 20 and the
        /// page was filled, not a total over every page.
        /// </summary>
        private long? NumRecordsField;

        /// <summary>
        /// <para>Number of diagnosis-alert-definition-info in the result.</para>
        /// </summary>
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

        #endregion

        #endregion
    }
}
