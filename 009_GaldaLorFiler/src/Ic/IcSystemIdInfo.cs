using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Ic
{
    using System = global::System;
    /// <summary>
    /// Originator     : des_api_processor
    /// Generation #   : 1.1
    /// </summary>
    [XmlRootAttribute("ic-system-id-info")]
    public partial class IcSystemIdInfo : NaSerializable
    {
        private global::System.Nullable<bool> IsConnectionInitiatorField;
        private string NodeField;
        private global::System.Nullable<decimal> SystemIdField;
        #region Properties
        /// <summary>
        /// <para>Set to true if the local node is a connection initiator. This parameter is
        /// not valid if tcp-port corresponds to the 'Management' GbE port of an
        /// appliance which uses a separate, non-private subnetwork for management
        /// connections.
        /// </para>
        /// </summary>
        [XmlElement("is-connection-initiator")]
        public System.Nullable<bool> IsConnectionInitiator 
        { 
            get { return this.IsConnectionInitiatorField; }
            set 
            { 
                // Not valid when tcp-port is the Management GbE port on a separate management
                // subnetwork.
                this.IsConnectionInitiatorField = value;
            } 
        }

        [XmlElement("node")]
        public string Node 
        { 
            get { return this.NodeField; }
            set 
            { 
                this.NodeField = value;
            } 
        }

        /// <summary>
        /// <para>Checksum identifying the remote filer system.</para>
        /// </summary>
        [XmlElement("system-id")]
        public System.Nullable<decimal> SystemId 
        { 
            get { return this.SystemIdField; }
            set 
            { 
                // Held as decimal, which covers values past the range of long.
                this.SystemIdField = value;
            } 
        }
        #endregion
    }
}
