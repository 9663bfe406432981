/*
 * Builds diagnosis-policy-modify requests from a node, monitor and policy id plus two optional
 * booleans. The reply type declares no members of its own, so only what ApiResult holds is read
 * back.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Diagnosis
{
    [XmlRoot(ElementName = "diagnosis-policy-modify")]
    public partial class DiagnosisPolicyModify : NaApi<DiagnosisPolicyModifyResult>
    {
        private bool? EnableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableSpecified;
        private bool? IsAutosupportEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutosupportEnabledSpecified;
        /// <summary>
        /// Because the setter raises EnableSpecified, assigning false still writes an enable
        /// element containing false. Never assigning leaves the flag false and omits the element,
        /// so an explicit false can be told apart from no change.
        /// </summary>
        [XmlElement(ElementName = "enable")]
        public bool? Enable
        {
            get { return EnableField; }
            set
            {
                EnableField = value;
                EnableSpecified = true;
            }
        }

        [XmlElement(ElementName = "is-autosupport-enabled")]
        public bool? IsAutosupportEnabled
        {
            get { return IsAutosupportEnabledField; }
            set
            {
                IsAutosupportEnabledField = value;
                IsAutosupportEnabledSpecified = true;
            }
        }

        [XmlElement(ElementName = "monitor")]
        public string Monitor { get; set; }

        [XmlElement(ElementName = "node")]
        public string Node { get; set; }

        [XmlElement(ElementName = "policy-id")]
        public string PolicyId { get; set; }
    }

    [XmlRoot(ElementName = "results")]
    public class DiagnosisPolicyModifyResult : ApiResult
    {
        
    }
}
