namespace GaldaLor.Filer.Fpolicy {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Return information about all configured policies or about a
    /// specified one.
    /// 
    /// </summary>
    [XmlRoot("fpolicy-list-info")]
    public class FpolicyListInfo : NaApi<FpolicyListInfoResult> {
        /// <summary>
        /// The name of a policy about which results should be returned.  If
        /// no name is supplied, information about all configured policies
        /// is returned.
        /// 
        /// </summary>
        private string policyName;

        /// <summary>
        /// Leave this null to list every configured policy; XmlSerializer then omits the element. A
        /// name limits the result to that one policy.
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName {
            get {
                return this.policyName;
            }
            set {
                this.policyName = value;
            }
        }
    }
}
