using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Portset {
    /// <summary>
    /// The portset type provides the data definitions necessary to
    /// create a portset containing a number of logical interfaces.
    /// Portsets are bound to initiator groups and control which
    /// LIFs LUNs may be accessed through.
    /// </summary>
    [XmlRootAttribute("portset-info")]
    public partial class PortsetInfo : NaSerializable {
        // Names of initiatorgroups bound to the portset.
        private string[] InitiatorGroupInfoField;
        /// <summary>
        /// Bound initiator-group names, wrapped in initiator-group-info. A missing wrapper leaves
        /// null, not an empty array.
        /// </summary>
        [XmlArray("initiator-group-info")]
        [XmlArrayItem("initiator-group-name")]
        public string[] InitiatorGroupInfo {
            get {
                return InitiatorGroupInfoField;
            }
            set {
                InitiatorGroupInfoField = value;
            }
        }

        // Name of this portset.
        private string PortsetNameField;
        [XmlElement("portset-name")]
        public string PortsetName {
            get {
                return PortsetNameField;
            }
            set {
                PortsetNameField = value;
            }
        }

        // Logical interface names contained within portset.
        private string[] PortsetPortInfoField;
        /// <summary>
        /// LIF names wrapped in portset-port-info. Nothing here derives PortsetPortTotal from this
        /// array's length.
        /// </summary>
        [XmlArray("portset-port-info")]
        [XmlArrayItem("portset-port-name")]
        public string[] PortsetPortInfo {
            get {
                return PortsetPortInfoField;
            }
            set {
                PortsetPortInfoField = value;
            }
        }

        // Total number of logical interface ports contained within the
        // portset.
        private Nullable<Int32> PortsetPortTotalField;
        /// <summary>
        /// Int32, unlike the Int64 counts elsewhere. Assigning does not set any Specified flag, and
        /// absence reads as null.
        /// </summary>
        [XmlElement("portset-port-total")]
        public Nullable<Int32> PortsetPortTotal {
            get {
                return PortsetPortTotalField;
            }
            set {
                PortsetPortTotalField = value;
            }
        }

        // Portset type.
        private string PortsetTypeField;
        /// <summary>
        /// A raw string, so any type value the appliance sends is kept as it stands.
        /// </summary>
        [XmlElement("portset-type")]
        public string PortsetType {
            get {
                return PortsetTypeField;
            }
            set {
                PortsetTypeField = value;
            }
        }

        // UUID of this portset.
        private string PortsetUuidField;
        /// <summary>
        /// Identifies the portset by a stable key, while the name is given alongside Vserver.
        /// </summary>
        [XmlElement("portset-uuid")]
        public string PortsetUuid {
            get {
                return PortsetUuidField;
            }
            set {
                PortsetUuidField = value;
            }
        }

        // Vserver containing the portset.
        private string VserverField;
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return VserverField;
            }
            set {
                VserverField = value;
            }
        }
    }
}
