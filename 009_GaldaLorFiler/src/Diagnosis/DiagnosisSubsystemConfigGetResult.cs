/*
 * Holds one subsystem's configuration as returned by diagnosis-subsystem-config-get.
 */
namespace GaldaLor.Filer.Diagnosis
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class DiagnosisSubsystemConfigGetResult : ApiResult
    {
        #region Fields

        #region Attributes

        /// <summary>
        /// Read this only after a successful call; per the summary, a disabled subsystem makes the
        /// call fail, and then there are no attributes to read.
        /// </summary>
        private DiagnosisSubsystemConfigInfo AttributesField;

        /// <summary>
        /// <para>Subsystem Configuration attributes. A failure will
        /// occur if the identified subsystem is
        /// disabled.</para>
        /// </summary>
        [XmlElement("attributes")]
        public DiagnosisSubsystemConfigInfo Attributes
        {
            get
            {
                return this.AttributesField;
            }
            set
            {
                this.AttributesField = value;
            }
        }

        #endregion

        #endregion
    }
}
