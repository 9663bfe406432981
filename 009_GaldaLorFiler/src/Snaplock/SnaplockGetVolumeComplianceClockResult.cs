/*
 * Reply of snaplock-get-volume-compliance-clock, holding two ComplianceClockInfo objects from the
 * results element: one for the system clock and one for the volume clock.
 */
using GaldaLor.Filer.Snaplock;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    [XmlRoot("results")]
    public partial class SnaplockGetVolumeComplianceClockResult : ApiResult
    {
        /// <summary>
        /// Null when the reply has no system-compliance-clock element.
        /// </summary>
        private ComplianceClockInfo SystemComplianceClockField;
        /// <summary>
        /// Mapped as a single object rather than an array; a missing volume-compliance-clock
        /// element leaves it null.
        /// </summary>
        private ComplianceClockInfo VolumeComplianceClockField;
        /// <summary>
        /// <para>The system compliance clock attributes of the filer.</para>
        ///
        /// </summary>
        [XmlElement("system-compliance-clock")]
        public ComplianceClockInfo SystemComplianceClock
        {
            get
            {
                return SystemComplianceClockField;
            }
            set
            {
                SystemComplianceClockField = value;
            }
        }

        /// <summary>
        /// <para>Compliance clock attributes of the named volumes</para>
        ///
        /// </summary>
        [XmlElement("volume-compliance-clock")]
        public ComplianceClockInfo VolumeComplianceClock
        {
            get
            {
                return VolumeComplianceClockField;
            }
            set
            {
                VolumeComplianceClockField = value;
            }
        }
    }
}
