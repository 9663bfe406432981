namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Enables or disables service processor based autosupport messaging.
    /// </summary>
    [XmlRootAttribute("service-processor-asup-config-set")]
    public partial class ServiceProcessorAsupConfigSet : NaApi<GaldaLor.Filer.Cluster.ServiceProcessor.ServiceProcessorAsupConfigSetResult>
    {
        private global::System.Nullable<global::System.Boolean> IsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        /// <summary>
        /// If true then autosupport messaging from the service processor
        /// of a node is enabled. Otherwise it is disabled.
        /// </summary>
        [XmlElement("is-enabled")]
        public global::System.Nullable<global::System.Boolean> IsEnabled
        {
            // Only an assignment sets IsEnabledSpecified, the flag XmlSerializer checks before
            // writing is-enabled. Assigning null still marks it.
            get { return this.IsEnabledField; }
            set { this.IsEnabledField = value; this.IsEnabledSpecified = true; }
        }

        public ServiceProcessorAsupConfigSet()
        {
        }
    }

    /// <summary>
    /// Results for "service-processor-asup-config-set".
    /// </summary>
    [XmlRootAttribute("results")]
    public class ServiceProcessorAsupConfigSetResult : ApiResult
    {

        /// <summary>
        /// This result maps no elements of its own, so only what ApiResult holds is read from the
        /// reply.
        /// </summary>
        public ServiceProcessorAsupConfigSetResult()
        {
        }
    }
}
