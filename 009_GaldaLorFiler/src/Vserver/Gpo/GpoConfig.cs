using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Gpo
{
    /// <summary>
    /// GPO Configuration Information
    /// </summary>
    [XmlRoot("gpo-config")]
    public partial class GpoConfig : NaSerializable
    {
        private bool IsGpoEnabledField;
        private string VserverField;

        /// <summary>
        /// Indicator for GPO feature being enabled or disabled. When set to true, it denotes
        /// GPO feature to be enabled while false represents it to be disabled. Set during
        /// enabling or disabling the feature.
        /// </summary>
        [XmlElement("is-gpo-enabled")]
        public bool IsGpoEnabled
        {
            // This is a plain bool, so a new GpoConfig reads false, meaning disabled, until a
            // value is assigned or read from the server.
            get { return IsGpoEnabledField; }
            set { IsGpoEnabledField = value; }
        }

        /// <summary>
        /// Name vserver
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
    }
}
