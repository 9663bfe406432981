using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.TapeMcInfo
{
    [XmlRoot("tape-mc-info-reset")]
    public partial class TapeMcInfoReset : NaApi<TapeMcInfoResetResult>
    {
        private string DeviceIdField;
        private string NodeNameField;

        /// <summary>
        /// <para>Device id</para>
        /// </summary>

        [XmlElement("device-id")]
        public string DeviceId {
            // The reset applies to the medium changer with this id on NodeName.
            get { return DeviceIdField; }
            set { DeviceIdField = value; }
        }
        
        /// <summary>
        /// <para>Name of the node on which the medium changer resides</para>
        /// </summary>

        [XmlElement("node-name")]
        public string NodeName {
            // Node hosting the changer.
            get { return NodeNameField; }
            set { NodeNameField = value; }
        }
        
    }
}
