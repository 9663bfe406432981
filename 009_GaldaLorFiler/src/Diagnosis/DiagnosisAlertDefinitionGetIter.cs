/*
 * Builds one page request over alert definitions. Query selects which definitions match,
 * DesiredAttributes narrows the returned fields, MaxRecords caps the page size and Tag resumes
 * from a previous reply. Replies deserialize into DiagnosisAlertDefinitionGetIterResult; to page,
 * copy its NextTag into Tag for each follow-up request.
 */
namespace GaldaLor.Filer.Diagnosis
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("diagnosis-alert-definition-get-iter")]
    public partial class DiagnosisAlertDefinitionGetIter : NaApi<DiagnosisAlertDefinitionGetIterResult>
    {
        /// <summary>
        /// Kept out of the XML itself; XmlSerializer treats a public bool named MaxRecordsSpecified
        /// as the switch that decides whether max-records is written, and the MaxRecords setter
        /// turns it on.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        #region Fields

        #region DesiredAttributes

        private DiagnosisAlertDefinitionInfo DesiredAttributesField;

        /// <summary>
        /// <para>Attributes that should be returned</para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public DiagnosisAlertDefinitionInfo DesiredAttributes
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

        private long? MaxRecordsField;

        /// <summary>
        /// <para>The maximum number of records to return in this call. 
        /// Default: 20</para>
        /// </summary>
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
                // The flag is set on every assignment, even to null, and is never cleared here, so
                // dropping max-records again means setting MaxRecordsSpecified back to false
                // directly.
                this.MaxRecordsSpecified = true;
            }
        }

        #endregion

        #region Query

        /// <summary>
        /// Query and DesiredAttributes share the same info type; fields set in Query act as match
        /// criteria, while fields set in DesiredAttributes pick what comes back.
        /// </summary>
        private DiagnosisAlertDefinitionInfo QueryField;

        /// <summary>
        /// <para>Limits operation to the list of specified
        /// properties.</para>
        /// </summary>
        [XmlElement("query")]
        public DiagnosisAlertDefinitionInfo Query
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

        private string TagField;

        /// <summary>
        /// <para>Tag from a previous diagnosis-alert-get-iter/next call</para>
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

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
