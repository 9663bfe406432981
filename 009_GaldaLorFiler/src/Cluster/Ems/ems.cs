//This file was automatically generated from ZAPI XML.
//Changes to this file may cause incorrect behavior and will be lost if the code is regenerated.

#pragma warning disable 108 // new keyword hiding

using System;
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Ems
{
    using System = global::System;

    [XmlRoot("ems-snmp-history-info")]
    public partial class EmsSnmpHistoryInfo : NaSerializable 
    {
        /// <summary>
        /// Maps one SNMP history record, plus a destination lookup request and its reply, to XML
        /// elements through System.Xml.Serialization attributes, with one private backing field per
        /// property. The request names its reply type through the NaApi type argument. The
        /// request's desired-attributes element and the reply's attributes element both use the
        /// EmsDestinationInfo shape. The history record is flat, apart from a list of address
        /// strings.
        /// </summary>
        private System.Nullable<long> DropsSincePreviousTimeField;
        /// <summary>
        /// XmlSerializer treats a public bool named after a member plus Specified as the switch for
        /// writing that member, and sets it when the element is read; XmlIgnore keeps the flag
        /// itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DropsSincePreviousTimeSpecified;
        private string MessageField;
        private string MessageNameField;
        private string NodeField;
        /// <summary>
        /// PreviousTime, SeqNum and Time are plain value types with no Specified flag, so they are
        /// always written; one that was never set goes out as 0.
        /// </summary>
        private int PreviousTimeField;
        private decimal SeqNumField;
        /// <summary>
        /// A null array writes no snmp-address wrapper, while an empty array writes the wrapper
        /// with no string items.
        /// </summary>
        private string[] SnmpAddressField;
        private int TimeField;
        
        [XmlElement("drops-since-previous-time")]
        public System.Nullable<long> DropsSincePreviousTime
        {
            get { return this.DropsSincePreviousTimeField; }
            // Any assignment, including null, raises the flag. To stop drops-since-previous-time
            // being written afterwards, the flag has to be cleared by hand.
            set { this.DropsSincePreviousTimeField = value; this.DropsSincePreviousTimeSpecified = true; }
        }
        
        [XmlElement("message")]
        public string Message
        {
            get { return this.MessageField; }
            set { this.MessageField = value; }
        }
        
        [XmlElement("message-name")]
        public string MessageName
        {
            get { return this.MessageNameField; }
            set { this.MessageNameField = value; }
        }
        
        [XmlElement("node")]
        public string Node
        {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }
        
        [XmlElement("previous-time")]
        public int PreviousTime
        {
            get { return this.PreviousTimeField; }
            set { this.PreviousTimeField = value; }
        }
        
        [XmlElement("seq-num")]
        public decimal SeqNum
        {
            get { return this.SeqNumField; }
            set { this.SeqNumField = value; }
        }
        
        [XmlArrayItem("string")]
        [XmlArray("snmp-address")]
        public string[] SnmpAddress
        {
            get { return this.SnmpAddressField; }
            set { this.SnmpAddressField = value; }
        }
        
        [XmlElement("time")]
        public int Time
        {
            get { return this.TimeField; }
            set { this.TimeField = value; }
        }
    }

    [XmlRoot("ems-destination-get")]
    public partial class EmsDestinationGet : NaApi<EmsDestinationGetResult>
    {
        /// <summary>
        /// Null leaves desired-attributes out of the request; otherwise the whole nested record is
        /// written under that element.
        /// </summary>
        private EmsDestinationInfo DesiredAttributesField;
        private string NameField;
        
        [XmlElement("desired-attributes")]
        public EmsDestinationInfo DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        
        [XmlElement("name")]
        public string Name
        {
            get { return this.NameField; }
            set { this.NameField = value; }
        }
    }

    [XmlRoot("results")]
    public partial class EmsDestinationGetResult : ApiResult
    {
        private EmsDestinationInfo AttributesField;
        
        [XmlElement("attributes")]
        public EmsDestinationInfo Attributes
        {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
