/*
 * Holds one shelf record as read from or written to a shelf-info XML element. Most members are
 * plain strings. Two arrays hold phy-expander-info and port-hub-info items inside their list
 * wrappers, ShelfBayInfo nests one more serializable object, and ShelfId is the only numeric
 * member. The class has no XxxSpecified flags, so when a record is read, an absent element simply
 * leaves its property null.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ses
{
	using System = global::System;
	[XmlRootAttribute("shelf-info")]
    public partial class ShelfInfo : NaSerializable
    {
        /// <summary>
        /// Each field backs one property and starts null; nothing here validates or defaults them.
        /// </summary>
        private string ChannelNameField;
        private string FirmwareRevAField;
        private string FirmwareRevBField;
        private string ModuleField;
        private string ModuleStateField;
        private string NodeNameField;
        private PhyExpanderInfo[] PhyExpanderListField;
        private PortHubInfo[] PortHubListField;
        private ShelfBayInfo ShelfBayInfoField;
        private Nullable<int> ShelfIdField;
        private string ShelfNameField;
        private string ShelfStateField;
        private string ShelfTypeField;
        private string ShelfUidField;
        private string TerminationSwitchField;
        [XmlElementAttribute("channel-name")]
        public string ChannelName
        {
            get { return this.ChannelNameField; }
            set { this.ChannelNameField = value; }
        }

        /// <summary>
        /// The serializer matches firmware-rev-A and firmware-rev-B exactly, including case. An
        /// element spelled with a lowercase a or b would be skipped and leave these properties
        /// null.
        /// </summary>
        [XmlElementAttribute("firmware-rev-A")]
        public string FirmwareRevA
        {
            get { return this.FirmwareRevAField; }
            set { this.FirmwareRevAField = value; }
        }

        [XmlElementAttribute("firmware-rev-B")]
        public string FirmwareRevB
        {
            get { return this.FirmwareRevBField; }
            set { this.FirmwareRevBField = value; }
        }

        [XmlElementAttribute("module")]
        public string Module
        {
            get { return this.ModuleField; }
            set { this.ModuleField = value; }
        }

        [XmlElementAttribute("module-state")]
        public string ModuleState
        {
            get { return this.ModuleStateField; }
            set { this.ModuleStateField = value; }
        }

        [XmlElementAttribute("node-name")]
        public string NodeName
        {
            get { return this.NodeNameField; }
            set { this.NodeNameField = value; }
        }

        /// <summary>
        /// A phy-expander-list wrapper with three phy-expander-info children reads as a three-item
        /// array. An empty wrapper gives an empty array, and a missing wrapper leaves null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("phy-expander-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("phy-expander-info")]
        public PhyExpanderInfo[] PhyExpanderList
        {
            get { return this.PhyExpanderListField; }
            set { this.PhyExpanderListField = value; }
        }

        [System.Xml.Serialization.XmlArrayAttribute("port-hub-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("port-hub-info")]
        public PortHubInfo[] PortHubList
        {
            get { return this.PortHubListField; }
            set { this.PortHubListField = value; }
        }

        /// <summary>
        /// The property and its type share the name ShelfBayInfo, which C# allows. The nested
        /// shelf-bay-info element is read into a separate ShelfBayInfo object.
        /// </summary>
        [XmlElementAttribute("shelf-bay-info")]
        public ShelfBayInfo ShelfBayInfo
        {
            get { return this.ShelfBayInfoField; }
            set { this.ShelfBayInfoField = value; }
        }

        /// <summary>
        /// ShelfId is Nullable&lt;int&gt;, so a shelf-id value outside the int range makes
        /// deserialization throw rather than being truncated.
        /// </summary>
        [XmlElementAttribute("shelf-id")]
        public Nullable<int> ShelfId
        {
            get { return this.ShelfIdField; }
            set { this.ShelfIdField = value; }
        }

        [XmlElementAttribute("shelf-name")]
        public string ShelfName
        {
            get { return this.ShelfNameField; }
            set { this.ShelfNameField = value; }
        }

        [XmlElementAttribute("shelf-state")]
        public string ShelfState
        {
            get { return this.ShelfStateField; }
            set { this.ShelfStateField = value; }
        }

        [XmlElementAttribute("shelf-type")]
        public string ShelfType
        {
            get { return this.ShelfTypeField; }
            set { this.ShelfTypeField = value; }
        }

        [XmlElementAttribute("shelf-uid")]
        public string ShelfUid
        {
            get { return this.ShelfUidField; }
            set { this.ShelfUidField = value; }
        }

        [XmlElementAttribute("termination-switch")]
        public string TerminationSwitch
        {
            get { return this.TerminationSwitchField; }
            set { this.TerminationSwitchField = value; }
        }
    }
}
