/*
 * Describes one alert definition as eleven plain strings. They cover its identity and type, where
 * it applies (node, subsystem, monitor), and how to read and handle it (severity, cause, effect,
 * corrective actions, extra information). No field has a Specified flag and none is parsed, so
 * values arrive exactly as sent. A missing element leaves its property null.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Diagnosis
{
    [XmlRoot("diagnosis-alert-definition-info")]
    public partial class DiagnosisAlertDefinitionInfo : NaSerializable
    {
        private string AdditionalInformationField;
        private string AlertIdField;
        private string AlertTypeField;
        private string CorrectiveActionsField;
        private string MonitorField;
        private string NodeField;
        /// <summary>
        /// PerceivedSeverity is kept as text, so any comparison against it is a string comparison
        /// and depends on the exact spelling sent.
        /// </summary>
        private string PerceivedSeverityField;
        private string PossibleEffectField;
        /// <summary>
        /// ProbableCause and ProbableCauseDescription map to separate elements. Neither is ever
        /// filled from the other.
        /// </summary>
        private string ProbableCauseField;
        private string ProbableCauseDescriptionField;
        private string SubsystemField;
        /// <summary>
        /// Each property binds to its hyphenated element name through XmlElement. A property can be
        /// renamed freely only if that string stays the same.
        /// </summary>
        [XmlElement("additional-information")]
        public string AdditionalInformation
        {
            get { return this.AdditionalInformationField; }
            set { this.AdditionalInformationField = value; }
        }

        [XmlElement("alert-id")]
        public string AlertId
        {
            get { return this.AlertIdField; }
            set { this.AlertIdField = value; }
        }

        [XmlElement("alert-type")]
        public string AlertType
        {
            get { return this.AlertTypeField; }
            set { this.AlertTypeField = value; }
        }

        [XmlElement("corrective-actions")]
        public string CorrectiveActions
        {
            get { return this.CorrectiveActionsField; }
            set { this.CorrectiveActionsField = value; }
        }

        [XmlElement("monitor")]
        public string Monitor
        {
            get { return this.MonitorField; }
            set { this.MonitorField = value; }
        }

        [XmlElement("node")]
        public string Node
        {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }

        [XmlElement("perceived-severity")]
        public string PerceivedSeverity
        {
            get { return this.PerceivedSeverityField; }
            set { this.PerceivedSeverityField = value; }
        }

        [XmlElement("possible-effect")]
        public string PossibleEffect
        {
            get { return this.PossibleEffectField; }
            set { this.PossibleEffectField = value; }
        }

        [XmlElement("probable-cause")]
        public string ProbableCause
        {
            get { return this.ProbableCauseField; }
            set { this.ProbableCauseField = value; }
        }

        [XmlElement("probable-cause-description")]
        public string ProbableCauseDescription
        {
            get { return this.ProbableCauseDescriptionField; }
            set { this.ProbableCauseDescriptionField = value; }
        }

        [XmlElement("subsystem")]
        public string Subsystem
        {
            get { return this.SubsystemField; }
            set { this.SubsystemField = value; }
        }
    }
}
