/*
 * Pairs the snaplock-get-system-compliance-clock request, which declares no parameters, with a
 * reply whose system-compliance-clock element is read into a ComplianceClockInfo.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Snaplock {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Declares no properties of its own, so this class contributes no child elements to the
    /// request.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("snaplock-get-system-compliance-clock")]
    public class SnaplockGetSystemComplianceClock : GaldaLor.NaApi<SnaplockGetSystemComplianceClockResult> {
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnaplockGetSystemComplianceClockResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Left null if the reply lacks the system-compliance-clock element.
        /// </summary>
        private ComplianceClockInfo SystemComplianceClockField;

        [System.Xml.Serialization.XmlElementAttribute("system-compliance-clock")]
        public ComplianceClockInfo SystemComplianceClock {
            get {
                return this.SystemComplianceClockField;
            }
            set {
                this.SystemComplianceClockField = value;
            }
        }
    }
}

#pragma warning restore 1591
