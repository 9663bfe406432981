using System.Xml.Serialization;

namespace GaldaLor.Filer.Net {
    [XmlRoot("net-config-info")]
    public partial class NetConfigInfo : NaSerializable {
        private ConfigStatusInfo[] ConfigStatusField;
        private IfgrpInfo[] IfgrpsField;
        private InterfaceConfigInfo[] InterfacesField;
        private RouteInfo[] RoutesField;
        private VlanInfo[] VlansField;
        /// <summary>
        /// These are five independent lists, each with its own wrapper and item name. Item names
        /// such as ifgrp-info under ifgrps must match the reply exactly, because XmlSerializer
        /// skips elements it does not recognise and the list comes back empty.
        /// </summary>
        [XmlArray("config-status")]
        [XmlArrayItem("config-status-info")]
        public ConfigStatusInfo[] ConfigStatus {
            get {
                return ConfigStatusField;
            }
            set {
                ConfigStatusField = value;
            }
        }
        [XmlArray("ifgrps")]
        [XmlArrayItem("ifgrp-info")]
        public IfgrpInfo[] Ifgrps {
            get {
                return IfgrpsField;
            }
            set {
                IfgrpsField = value;
            }
        }
        [XmlArray("interfaces")]
        [XmlArrayItem("interface-config-info")]
        public InterfaceConfigInfo[] Interfaces {
            get {
                return InterfacesField;
            }
            set {
                InterfacesField = value;
            }
        }
        [XmlArray("routes")]
        [XmlArrayItem("route-info")]
        public RouteInfo[] Routes {
            get {
                return RoutesField;
            }
            set {
                RoutesField = value;
            }
        }
        [XmlArray("vlans")]
        [XmlArrayItem("vlan-info")]
        public VlanInfo[] Vlans {
            get {
                return VlansField;
            }
            set {
                VlansField = value;
            }
        }
    }
}
