namespace GaldaLor.Filer.Vserver.Vscan {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Enable Virus scanning for the given Vserver or Node-Scope
    /// </summary>
    [XmlRoot("vscan-status-modify")]
    public class VscanStatusModify : NaApi<VscanStatusModifyResult> {
        /// <summary>
        /// **Enable or Disable Virus scanning**
        /// 
        /// </summary>
        private bool? isVscanEnabled;

        /// <summary>
        /// Unlike the other optional booleans, this one has no Specified flag, so whether it
        /// appears in the XML depends on the value alone.
        /// </summary>
        [XmlElement("is-vscan-enabled")]
        public bool? IsVscanEnabled {
            get {
                return this.isVscanEnabled;
            }
            set {
                this.isVscanEnabled = value;
            }
        }
    }
}
