namespace GaldaLor.Filer.Cf {
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Return the status of negotiated takeover for the given type of
    /// failure.
    /// 
    /// </summary>
    [XmlRoot("cf-negotiated-failover-status")]
    public class CfNegotiatedFailoverStatus : NaApi<CfNegotiatedFailoverStatusResult> {
        /// <summary>
        /// Type of failure which can be one of the following <ul>
        /// <li> all - Generic type that considers
        /// all types of takeover that can trigger a negotiated
        /// takeover </li>
        /// <li>
        /// command - Error occurred while running cf takeover command </li>
        /// <li>
        /// partner-reboot - Error occurred while partner is rebooting
        /// </li>
        /// <li> panic - System panic prompted the takeover </li> </ul>
        /// 
        /// 
        /// </summary>
        private string module;

        /// <summary>
        /// Expected to be all, command, partner-reboot or panic, where all covers every trigger. It
        /// is sent as text and not checked against that list here.
        /// </summary>
        [XmlElement("module")]
        public string Module {
            get {
                return this.module;
            }
            set {
                this.module = value;
            }
        }
    }
}
