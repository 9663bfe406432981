using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.TapeMcInfo
{
    [XmlRoot("tape-mc-info-test-reserve")]
    public partial class TapeMcInfoTestReserve : NaApi<TapeMcInfoTestReserveResult>
    {
        private string DeviceIdField;
        private string NodeNameField;

        /// <summary>
        /// <para>Device id</para>
        /// </summary>

        [XmlElement("device-id")]
        public string DeviceId {
            // Device id of the medium changer, read together with NodeName to locate it.
            get { return DeviceIdField; }
            set { DeviceIdField = value; }
        }
        
        /// <summary>
        /// <para>Name of the node on which the medium changer resides</para>
        /// </summary>

        [XmlElement("node-name")]
        public string NodeName {
            // The node where the changer resides.
            get { return NodeNameField; }
            set { NodeNameField = value; }
        }
        
    }
}
