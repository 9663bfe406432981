/*
 * Models one export security rule as read from <security-rule-info>: security flavors, three host
 * lists for root, read-only and read-write access, a nosuid flag and an anon string. The three
 * host lists share the <exports-hostname-info> item name and are told apart only by their wrapper
 * elements. Nosuid alone has a Specified companion. The arrays and the string are written whenever
 * non-null. No alias is declared here, so every nullable is spelled with global::System.
 */
using System;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Nfs {
    /// <remarks/>
    [XmlRoot("security-rule-info")]
    public partial class SecurityRuleInfo : NaSerializable {
        /// <summary>
        /// Like every field here, this one is private and is reached only through its public
        /// property during XML mapping.
        /// </summary>
        private SecFlavorInfo[] SecFlavorField;
        private ExportsHostnameInfo[] RootField;
        private global::System.Nullable<bool> NosuidField;
        private ExportsHostnameInfo[] ReadOnlyField;
        private ExportsHostnameInfo[] ReadWriteField;
        private string AnonField;
        
        /// <remarks/>
        [XmlArray("sec-flavor")]
        [XmlArrayItem("sec-flavor-info")]
        public SecFlavorInfo[] SecFlavor {
            // A null array omits <sec-flavor>; an empty array writes the wrapper with no
            // <sec-flavor-info> children.
            get {
                return this.SecFlavorField;
            }
            set {
                this.SecFlavorField = value;
            }
        }
        
        /// <remarks/>
        [XmlArray("root")]
        [XmlArrayItem("exports-hostname-info")]
        public ExportsHostnameInfo[] Root {
            // Root, ReadOnly and ReadWrite all hold ExportsHostnameInfo items, so putting a host
            // in the wrong list still serializes without complaint.
            get {
                return this.RootField;
            }
            set {
                this.RootField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("nosuid")]
        public global::System.Nullable<bool> Nosuid {
            get {
                return this.NosuidField;
            }
            set {
                this.NosuidField = value;
                // Any assignment, including null, sets NosuidSpecified; reset it to false to keep
                // <nosuid> out.
                this.NosuidSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool NosuidSpecified {
            // Starts false, so a new rule sends no <nosuid>; XmlSerializer sets it when the
            // element is read.
            get;
            set;
        }

        /// <remarks/>
        [XmlArray("read-only")]
        [XmlArrayItem("exports-hostname-info")]
        public ExportsHostnameInfo[] ReadOnly {
            // Null versus empty matters here as well: null drops <read-only>, while an empty array
            // writes an empty wrapper.
            get {
                return this.ReadOnlyField;
            }
            set {
                this.ReadOnlyField = value;
            }
        }
        
        /// <remarks/>
        [XmlArray("read-write")]
        [XmlArrayItem("exports-hostname-info")]
        public ExportsHostnameInfo[] ReadWrite {
            get {
                return this.ReadWriteField;
            }
            set {
                this.ReadWriteField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("anon")]
        public string Anon {
            // Anon has no companion flag; a null value leaves <anon> out.
            get {
                return this.AnonField;
            }
            set {
                this.AnonField = value;
            }
        }
    }
}
