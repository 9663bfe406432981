using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ClusterImage {
    /// <summary>
    /// The software image version currently installed on a cluster node.
    /// </summary>
    [XmlRoot("cluster-image-info")]
    public partial class ClusterImageInfo : NaSerializable
    {
        private string CurrentVersionField;
        private int DateInstalledField;
        private string NodeIdField;

        #region Properties
        /// <summary>
        /// <para>
        /// The current-version element.
        /// </para>
        /// </summary>
        [XmlElement("current-version")]
        public string CurrentVersion
        {
            get { return CurrentVersionField; }
            set { CurrentVersionField = value; }
        }

        /// <summary>
        /// <para>
        /// The date-installed element.
        /// </para>
        /// </summary>
        [XmlElement("date-installed")]
        public int DateInstalled
        {
            // This is a plain int with no Specified flag in its setter. It cannot be null, so an
            // absent value and 0 cannot be told apart after reading.
            get { return DateInstalledField; }
            set { DateInstalledField = value; }
        }

        /// <summary>
        /// <para>
        /// Node id.
        /// </para>
        /// </summary>
        [XmlElement("node-id")]
        public string NodeId
        {
            get { return NodeIdField; }
            set { NodeIdField = value; }
        }
        #endregion

    }
}
