/*
 * Carries eight on/off switches, get and set for each of the CLI, HTTP, ONTAPI and SNMP channels,
 * as one XML element. Every switch is an optional bool? paired with a public Specified flag that
 * its setter raises. A caller therefore sends only the switches it assigned, and a deserialized
 * object shows through the flags which ones the reply contained.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Audit
{
    using System = global::System;
    // audit-info
    // Indicates the logging options that are currently turned on or off.
    [System.Xml.Serialization.XmlRootAttribute("audit-info")]
    public partial class AuditInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Each of the eight switches repeats the same field-plus-flag pair. Adding a channel means
        /// adding both the Nullable field and its XmlIgnore'd Specified flag, or the new element
        /// will always be written.
        /// </summary>
        private Nullable<bool> CliGetField;
        /// <summary>
        /// XmlSerializer consults CliGetSpecified to decide whether "cli-get" is written, and sets
        /// it true when the element is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CliGetSpecified;
        private Nullable<bool> CliSetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CliSetSpecified;
        private Nullable<bool> HttpGetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HttpGetSpecified;
        private Nullable<bool> HttpSetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HttpSetSpecified;
        private Nullable<bool> OntapiGetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OntapiGetSpecified;
        private Nullable<bool> OntapiSetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OntapiSetSpecified;
        private Nullable<bool> SnmpGetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnmpGetSpecified;
        private Nullable<bool> SnmpSetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnmpSetSpecified;
        [System.Xml.Serialization.XmlElementAttribute("cli-get")]
        public Nullable<bool> CliGet {
            get {
                return this.CliGetField;
            }
            set {
                // The value is stored first and the flag raised after. Assigning null still marks
                // the switch specified, and it stays so until CliGetSpecified is set to false by
                // hand.
                this.CliGetField = value;
                this.CliGetSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cli-set")]
        public Nullable<bool> CliSet {
            get {
                return this.CliSetField;
            }
            set {
                this.CliSetField = value;
                this.CliSetSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("http-get")]
        public Nullable<bool> HttpGet {
            get {
                return this.HttpGetField;
            }
            set {
                this.HttpGetField = value;
                this.HttpGetSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("http-set")]
        public Nullable<bool> HttpSet {
            get {
                return this.HttpSetField;
            }
            set {
                this.HttpSetField = value;
                this.HttpSetSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ontapi-get")]
        public Nullable<bool> OntapiGet {
            get {
                return this.OntapiGetField;
            }
            set {
                this.OntapiGetField = value;
                this.OntapiGetSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ontapi-set")]
        public Nullable<bool> OntapiSet {
            get {
                return this.OntapiSetField;
            }
            set {
                this.OntapiSetField = value;
                this.OntapiSetSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("snmp-get")]
        public Nullable<bool> SnmpGet {
            get {
                return this.SnmpGetField;
            }
            set {
                this.SnmpGetField = value;
                this.SnmpGetSpecified = true;
            }
        }
        
        /// <summary>
        /// SnmpSet completes the get/set pair for SNMP, with the same setter behaviour as the other
        /// seven switches.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("snmp-set")]
        public Nullable<bool> SnmpSet {
            get {
                return this.SnmpSetField;
            }
            set {
                this.SnmpSetField = value;
                this.SnmpSetSpecified = true;
            }
        }
    }
}
