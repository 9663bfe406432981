/*
 * Builds the fpolicy-set-policy-options request so that each option is sent only once the caller
 * sets it. Four boolean options and two integer timeouts each pair a nullable field with a public,
 * XmlIgnore'd Specified flag. The setter stores the value and raises the flag, and XmlSerializer
 * writes the element only while the flag is true. The policy name and the secondary-server list
 * have no flag and are left out when null.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fpolicy {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("fpolicy-set-policy-options", Namespace="", IsNullable=false)]
    public partial class FpolicySetPolicyOptions : NaApi<FpolicySetPolicyOptionsResult> {
        private bool? IsAdsMonitoredField;
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. XmlSerializer finds it by its name
        /// pattern, uses it to decide whether is-ads-monitored is written, and sets it when that
        /// element is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdsMonitoredSpecified;
        private bool? IsCifsDisconnectCheckEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCifsDisconnectCheckEnabledSpecified;
        private bool? IsCifsSetattrEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCifsSetattrEnabledSpecified;
        private bool? IsRequiredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRequiredSpecified;
        private string PolicyNameField;
        private int? ReqcancelTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReqcancelTimeoutSpecified;
        private SecondaryServerInfo[] SecondaryServersField;
        private int? ServerprogressTimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ServerprogressTimeoutSpecified;
        [System.Xml.Serialization.XmlElement("is-ads-monitored")]
        public bool? IsAdsMonitored
        {
            get { return IsAdsMonitoredField; }
            // Any assignment, even null or false, marks the option as specified. For example,
            // IsAdsMonitored = false sends is-ads-monitored with false, while leaving it untouched
            // sends nothing. To drop the option from a reused request, reset the public flag to
            // false.
            set { 
                IsAdsMonitoredField = value; 
                IsAdsMonitoredSpecified = true;
            }
        }
    
        [System.Xml.Serialization.XmlElement("is-cifs-disconnect-check-enabled")]
        public bool? IsCifsDisconnectCheckEnabled
        {
            get { return IsCifsDisconnectCheckEnabledField; }
            set { 
                IsCifsDisconnectCheckEnabledField = value; 
                IsCifsDisconnectCheckEnabledSpecified = true;
            }
        }
    
        [System.Xml.Serialization.XmlElement("is-cifs-setattr-enabled")]
        public bool? IsCifsSetattrEnabled
        {
            get { return IsCifsSetattrEnabledField; }
            set { 
                IsCifsSetattrEnabledField = value; 
                IsCifsSetattrEnabledSpecified = true;
            }
        }
    
        [System.Xml.Serialization.XmlElement("is-required")]
        public bool? IsRequired
        {
            get { return IsRequiredField; }
            set { 
                IsRequiredField = value; 
                IsRequiredSpecified = true;
            }
        }
    
        /// <summary>
        /// This has no Specified flag, so it appears whenever it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlElement("policy-name", typeof(string))]
        public string PolicyName
        {
            get { return PolicyNameField; }
            set { PolicyNameField = value; }
        }
    
        /// <summary>
        /// No range or unit check is done; whatever int is assigned is serialized as is, negative
        /// values included.
        /// </summary>
        [System.Xml.Serialization.XmlElement("reqcancel-timeout")]
        public int? ReqcancelTimeout
        {
            get { return ReqcancelTimeoutField; }
            set { 
                ReqcancelTimeoutField = value; 
                ReqcancelTimeoutSpecified = true;
            }
        }
    
        /// <summary>
        /// Written as a secondary-servers wrapper holding one secondary-server-info element per
        /// entry; null omits the wrapper, and an empty array writes an empty one.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("secondary-servers", Namespace="")]
        [System.Xml.Serialization.XmlArrayItemAttribute("secondary-server-info", Namespace="")]
        public SecondaryServerInfo[] SecondaryServers
        {
            get { return SecondaryServersField; }
            set { SecondaryServersField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("serverprogress-timeout")]
        public int? ServerprogressTimeout
        {
            get { return ServerprogressTimeoutField; }
            set { 
                ServerprogressTimeoutField = value; 
                ServerprogressTimeoutSpecified = true;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class FpolicySetPolicyOptionsResult : ApiResult {
    }
}
