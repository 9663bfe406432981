/*
 * Holds the deserialized results of the policy listing call, exposing each returned policy as an
 * array entry.
 */
namespace GaldaLor.Filer.Fpolicy {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FpolicyListInfo.
    /// </summary>
    [XmlRoot("results")]
    public class FpolicyListInfoResult : ApiResult {
        private PolicyInfo[] policies;

        /// <summary>
        /// Each policy-info child of the policies wrapper becomes one element; if the wrapper is
        /// absent, the array stays null.
        /// </summary>
        [XmlArrayItem("policy-info")]
        [XmlArray("policies")]
        public PolicyInfo[] Policies {
            get {
                return this.policies;
            }
            set {
                this.policies = value;
            }
        }
    }
}
