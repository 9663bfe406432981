using System.Xml.Serialization;


namespace GaldaLor.Filer.Fpolicy {
    /// <summary>
    /// Returns the list of volumes to be included or excluded, configured with
    /// the specified FPolicy policy.
    /// </summary>
    [XmlRoot("fpolicy-volume-list-info")]
    public partial class FpolicyVolumeListInfo : NaApi<FpolicyVolumeListInfoResult> {
        
        
        /// <summary>
        /// XmlElementAttribute is the same attribute as XmlElement under its full name. Only the
        /// element name policy-name affects the XML.
        /// </summary>
        private string PolicyNameField;
        
        /// <summary>
        /// This element specifies the name of the policy on which volumes are
        /// configured.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
    }
}
