/*
 * Represents one node-related-info XML record for a node and its partner. The record covers mode,
 * node state, local and partner firmware state and progress, NVRAM ids, partner name and a state
 * description. State values are free strings rather than enums, so any text read from XML is kept
 * as-is. Progress values and NVRAM ids are nullable longs whose setters also raise private
 * Specified flags on any assignment. The string properties have no flag and use null for an absent
 * element.
 */
using GaldaLor.Filer.Cluster.Cf;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cf {
    [XmlRoot("node-related-info")]
    public partial class NodeRelatedInfo : NaSerializable {
        /// <summary>
        /// Free text. The modes listed on the property are not enforced, so an unlisted value is
        /// stored unchanged.
        /// </summary>
        private string CurrentModeField;
        /// <summary>
        /// Progress is not range-checked. A value such as 150 or -1 is kept as received.
        /// </summary>
        private long? LocalFirmwareProgressField;
        private string LocalFirmwareStateField;
        private string NodeField;
        private string NodeStateField;
        /// <summary>
        /// NvramId and PartnerNvramId are kept in separate fields. Nothing here compares or links
        /// them.
        /// </summary>
        private long? NvramIdField;
        private long? PartnerFirmwareProgressField;
        private string PartnerFirmwareStateField;
        private string PartnerNameField;
        private long? PartnerNvramIdField;
        private string StateDescriptionField;


        /// <summary>
        /// NodeRelated state (not active|takeover|waiting for giveback|non HA mode|dead|booting...)
        /// </summary>
        [XmlElement("current-mode")]
        public string CurrentMode { 
            get { return this.CurrentModeField;}
            set { 
				this.CurrentModeField = value;
			}
        }


        /// <summary>
        /// LocalFirmwareProgress in percent
        /// </summary>
        [XmlElement("local-firmware-progress")]
        public long? LocalFirmwareProgress { 
            get { return this.LocalFirmwareProgressField;}
            set { 
				this.LocalFirmwareProgressField = value;
				// Assigning null still sets LocalFirmwareProgressSpecified to true.
				this.LocalFirmwareProgressSpecified = true;
			}
        }
		bool LocalFirmwareProgressSpecified;


        /// <summary>
        /// LocalFirmwareState
        /// </summary>
        [XmlElement("local-firmware-state")]
        public string LocalFirmwareState { 
            get { return this.LocalFirmwareStateField;}
            set { 
				this.LocalFirmwareStateField = value;
			}
        }


        /// <summary>
        /// Node name
        /// </summary>
        [XmlElement("node")]
        public string Node { 
            get { return this.NodeField;}
            set { 
				this.NodeField = value;
			}
        }


        /// <summary>
        /// NodeState
        /// </summary>
        [XmlElement("node-state")]
        public string NodeState { 
            get { return this.NodeStateField;}
            set { 
				this.NodeStateField = value;
			}
        }


        /// <summary>
        /// Node NVRAM Id
        /// </summary>
        [XmlElement("nvram-id")]
        public long? NvramId { 
            get { return this.NvramIdField;}
            set { 
				this.NvramIdField = value;
				// Raised on any set. The flag shows that the property was assigned, not that it
				// holds a value.
				this.NvramIdSpecified = true;
			}
        }
		bool NvramIdSpecified;


        /// <summary>
        /// FirmwareProgress of partner in percent
        /// </summary>
        [XmlElement("partner-firmware-progress")]
        public long? PartnerFirmwareProgress { 
            get { return this.PartnerFirmwareProgressField;}
            set { 
				this.PartnerFirmwareProgressField = value;
				// Partner progress has its own flag, independent of the local one.
				this.PartnerFirmwareProgressSpecified = true;
			}
        }
		bool PartnerFirmwareProgressSpecified;


        /// <summary>
        /// FirmwareState of partner
        /// </summary>
        [XmlElement("partner-firmware-state")]
        public string PartnerFirmwareState { 
            get { return this.PartnerFirmwareStateField;}
            set { 
				this.PartnerFirmwareStateField = value;
			}
        }


        /// <summary>
        /// PartnerName
        /// </summary>
        [XmlElement("partner-name")]
        public string PartnerName { 
            get { return this.PartnerNameField;}
            set { 
				// No check ties this name to Node or to any other record.
				this.PartnerNameField = value;
			}
        }


        /// <summary>
        /// Partner NVRAM Id
        /// </summary>
        [XmlElement("partner-nvram-id")]
        public long? PartnerNvramId { 
            get { return this.PartnerNvramIdField;}
            set { 
				this.PartnerNvramIdField = value;
				// Set even when null is assigned, like the other numeric flags.
				this.PartnerNvramIdSpecified = true;
			}
        }
		bool PartnerNvramIdSpecified;


        /// <summary>
        /// State Description
        /// </summary>
        [XmlElement("state-description")]
        public string StateDescription { 
            get { return this.StateDescriptionField;}
            set { 
				// Assignment only; strings carry no Specified flag.
				this.StateDescriptionField = value;
			}
        }
    }
}
