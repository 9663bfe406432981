using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    [XmlRoot("snaplock-get-volume-compliance-clock")]
    public partial class SnaplockGetVolumeComplianceClock : NaApi<SnaplockGetVolumeComplianceClockResult>
    {
        private string VolumeField;
        /// <summary>
        /// <para>The flexible volume for which SnapLock compliance clock
        /// attributes are needed. If 'all' is specified, for all the available
        /// flexible volumes on the filer.</para>
        ///
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            // Besides the name of one flexible volume, the literal "all" selects every flexible
            // volume on the filer.
            get
            {
                return VolumeField;
            }
            set
            {
                VolumeField = value;
            }
        }
    }
}
