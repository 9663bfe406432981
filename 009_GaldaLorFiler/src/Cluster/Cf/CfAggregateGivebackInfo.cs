/*
 * Describes the giveback of one aggregate as six strings bound to "cf-aggregate-giveback-info":
 * the aggregate, its node and destination node, and the giveback state, module and error. None of
 * them has a Specified flag, so XmlSerializer omits any element whose string is null. The state is
 * kept as raw text and is not parsed into an enum.
 */
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cf
{
    [XmlRootAttribute("cf-aggregate-giveback-info")]
    public partial class CfAggregateGivebackInfo : NaSerializable
    {
        /// <summary>
        /// An empty element deserializes to an empty string. That is distinct from an absent
        /// element, which leaves the field null.
        /// </summary>
        private string AggrGivebackErrorField;
        private string AggrGivebackModuleField;
        /// <summary>
        /// Nothing here checks the state against a fixed set of values, so any text in the XML is
        /// accepted.
        /// </summary>
        private string AggrGivebackStateField;
        private string AggregateField;
        private string DestinationNodeField;
        private string NodeField;

        #region Properties

        [XmlElementAttribute("aggr-giveback-error")]
        public string AggrGivebackError {
            get { return AggrGivebackErrorField; }
            set { AggrGivebackErrorField = value; }
        }
        
        [XmlElementAttribute("aggr-giveback-module")]
        public string AggrGivebackModule {
            get { return AggrGivebackModuleField; }
            set { AggrGivebackModuleField = value; }
        }
        
        [XmlElementAttribute("aggr-giveback-state")]
        public string AggrGivebackState {
            get { return AggrGivebackStateField; }
            set { AggrGivebackStateField = value; }
        }
        
        [XmlElementAttribute("aggregate")]
        public string Aggregate {
            get { return AggregateField; }
            set { AggregateField = value; }
        }
        
        /// <summary>
        /// DestinationNode and Node are independent fields, and nothing here requires them to
        /// differ.
        /// </summary>
        [XmlElementAttribute("destination-node")]
        public string DestinationNode {
            get { return DestinationNodeField; }
            set { DestinationNodeField = value; }
        }
        
        [XmlElementAttribute("node")]
        public string Node {
            get { return NodeField; }
            set { NodeField = value; }
        }

        #endregion
    }
}
