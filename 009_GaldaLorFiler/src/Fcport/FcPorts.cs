/*
 * Describes one fc-ports element as four strings: port number, port type, switch name and switch
 * WWN. It derives from NaSerializable rather than NaApi, so it is a data element rather than a
 * request.
 */
namespace GaldaLor.Filer.Fcport {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("fc-ports", Namespace="", IsNullable=false)]
    public partial class FcPorts : global::GaldaLor.NaSerializable {
        /// <summary>
        /// PortNumber is kept as a string, not a number, so values are carried through with no
        /// numeric parsing or range check.
        /// </summary>
        private string PortNumberField;
        private string PortTypeField;
        private string SwitchNameField;
        private string SwitchWwnField;
        
        [System.Xml.Serialization.XmlElementAttribute("port-number", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PortNumber {
            get {
                return this.PortNumberField;
            }
            set {
                this.PortNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port-type", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PortType {
            get {
                return this.PortTypeField;
            }
            set {
                this.PortTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("switch-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SwitchName {
            get {
                return this.SwitchNameField;
            }
            set {
                this.SwitchNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("switch-wwn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SwitchWwn {
            get {
                return this.SwitchWwnField;
            }
            set {
                this.SwitchWwnField = value;
            }
        }
    }
}
