/*
 * Describes one configuration as seven strings: a configuration type, plus a cluster name,
 * configuration state and mode for each of the local and remote sides. No value is parsed or
 * checked here, so states and modes remain raw text and any test on them is a string comparison.
 * There are no Specified flags, so a property left null is simply omitted when the object is
 * written.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Metrocluster
{
    /// <summary>
    /// Information about a Metrocluster configuration.
    /// </summary>
    [XmlRoot("metrocluster-info")]
    public partial class MetroclusterInfo : NaSerializable
    {
        /// <summary>
        /// ConfigurationType is the only member without a local and remote counterpart.
        /// </summary>
        private string ConfigurationTypeField;
        private string LocalClusterNameField;
        private string LocalConfigurationStateField;
        private string LocalModeField;
        /// <summary>
        /// The remote members mirror the local ones one for one; a field added on one side has no
        /// automatic partner on the other.
        /// </summary>
        private string RemoteClusterNameField;
        private string RemoteConfigurationStateField;
        private string RemoteModeField;

        [ XmlElement("configuration-type") ]
        public string ConfigurationType 
        {
            get { return ConfigurationTypeField; }
            set { ConfigurationTypeField = value; }
        }

        [ XmlElement("local-cluster-name") ]
        public string LocalClusterName 
        {
            get { return LocalClusterNameField; }
            set { LocalClusterNameField = value; }
        }

        [ XmlElement("local-configuration-state") ]
        public string LocalConfigurationState 
        {
            get { return LocalConfigurationStateField; }
            set { LocalConfigurationStateField = value; }
        }

        [ XmlElement("local-mode") ]
        public string LocalMode 
        {
            get { return LocalModeField; }
            set { LocalModeField = value; }
        }

        [ XmlElement("remote-cluster-name") ]
        public string RemoteClusterName 
        {
            get { return RemoteClusterNameField; }
            set { RemoteClusterNameField = value; }
        }

        [ XmlElement("remote-configuration-state") ]
        public string RemoteConfigurationState 
        {
            get { return RemoteConfigurationStateField; }
            set { RemoteConfigurationStateField = value; }
        }

        [ XmlElement("remote-mode") ]
        public string RemoteMode 
        {
            get { return RemoteModeField; }
            set { RemoteModeField = value; }
        }

    }
}
