/*
 * Reply that splits the outcome into a failure list of license-v2-result items and a success list
 * of license-v2-added items.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.LicenseV2
{
    [XmlRoot("results")]
    public partial class LicenseV2AddResult : ApiResult
    {
        /// <summary>
        /// Either list is null when its wrapper element is absent, so both need a null check before
        /// counting outcomes.
        /// </summary>
        private LicenseV2Result[] LicenseV2FailureListField;
        private LicenseV2Added[] LicenseV2SuccessListField;
        [XmlArrayItemAttribute("license-v2-result")]
        [XmlArray("license-v2-failure-list")]
        public LicenseV2Result[] LicenseV2FailureList
        {
            get { return this.LicenseV2FailureListField; }
            set { this.LicenseV2FailureListField = value; }
        }

        [XmlArrayItemAttribute("license-v2-added")]
        [XmlArray("license-v2-success-list")]
        public LicenseV2Added[] LicenseV2SuccessList
        {
            get { return this.LicenseV2SuccessListField; }
            set { this.LicenseV2SuccessListField = value; }
        }
    }
}
