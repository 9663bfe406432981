/*
 * Holds one link-state-info element with four field-backed properties, mapped by attribute to XML
 * element names, with no logic tying them together. Every member is a reference type, so a null
 * member is omitted when serialized and stays null when the XML lacks it.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Fcport
{
    /// <summary>
    /// Target adapter link state information
    /// </summary>
    [XmlRoot("link-state-info")]
    public class LinkStateInfo : NaSerializable
    {
        private string AdapterNameField;

        [XmlElement("adapter-name")]
        public string AdapterName
        {
            get
            {
                return this.AdapterNameField;
            }
            set
            {
                this.AdapterNameField = value;
            }
        }

        /// <summary>
        /// Serialized as a nested fc-port-info element using FcPorts' own XML mapping.
        /// </summary>
        private FcPorts FcPortInfoField;

        [XmlElement("fc-port-info")]
        public FcPorts FcPortInfo
        {
            get
            {
                return this.FcPortInfoField;
            }
            set
            {
                this.FcPortInfoField = value;
            }
        }

        /// <summary>
        /// Kept as raw text; nothing here checks it against a set of allowed states.
        /// </summary>
        private string LinkStateField;

        [XmlElement("link-state")]
        public string LinkState
        {
            get
            {
                return this.LinkStateField;
            }
            set
            {
                this.LinkStateField = value;
            }
        }

        private string NodeNameField;

        [XmlElement("node-name")]
        public string NodeName
        {
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }
    }
}
