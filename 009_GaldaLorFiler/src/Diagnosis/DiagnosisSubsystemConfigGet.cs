/*
 * Requests the configuration of a single named diagnosis subsystem, optionally limited to chosen
 * attributes, and reads the reply as DiagnosisSubsystemConfigGetResult.
 */
namespace GaldaLor.Filer.Diagnosis
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("diagnosis-subsystem-config-get")]
    public class DiagnosisSubsystemConfigGet : NaApi<DiagnosisSubsystemConfigGetResult>
    {
        #region Fields

        #region DesiredAttributes

        /// <summary>
        /// A template of the config info type; leave it null to send no desired-attributes element,
        /// since XmlSerializer omits null references.
        /// </summary>
        private DiagnosisSubsystemConfigInfo DesiredAttributesField;

        /// <summary>
        /// <para>Specify the attributes that should be
        /// returned.</para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public DiagnosisSubsystemConfigInfo DesiredAttributes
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

        #region Subsystem

        /// <summary>
        /// The summary marks this as required, but nothing here enforces it: a null value is simply
        /// left out of the XML, so the request goes out without a subsystem.
        /// </summary>
        private string SubsystemField;

        /// <summary>
        /// <para>The name of the subsystem whose configuration
        /// you wish to retrieve. This element is
        /// required.</para>
        /// </summary>
        [XmlElement("subsystem")]
        public string Subsystem
        {
            get
            {
                return this.SubsystemField;
            }
            set
            {
                this.SubsystemField = value;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
