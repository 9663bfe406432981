using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.System
{
    /// <summary>
    /// This is for accepting/parsing system-node-power-get command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public partial class SystemNodePowerGetResult : global::GaldaLor.ApiResult
    {
        private SystemNodePowerInfo AttributesField;
        /// <summary>
        /// System node power information
        /// </summary>
        [XmlElement("attributes")]
        public SystemNodePowerInfo Attributes
        {
            // Null when the reply has no attributes element, so check it before reading any power
            // field.
            get { return AttributesField; }
            set { AttributesField = value; }
        }
    }
}
