/*
 * Maps one SNMP get-next step: the request sends an object-id, and the reply returns the following
 * object id and its value as strings, plus an is-value-hexadecimal flag. Walking further means
 * sending NextObjectId back as the next ObjectId; that loop lives outside these classes.
 */
namespace GaldaLor.Filer.Snmp {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snmp-get-next")]
    public class SnmpGetNext : NaApi<SnmpGetNextResult> {
        
        private string objectIdField;

        [System.Xml.Serialization.XmlElementAttribute("object-id")]
        public string ObjectId {
            get {
                return this.objectIdField;
            }
            set {
                this.objectIdField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnmpGetNextResult : ApiResult {
        /// <summary>
        /// Uses the Specified convention: set when is-value-hexadecimal is read or when the
        /// property is assigned, and it decides whether that element is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValueHexadecimalSpecified;
        
        private bool? isValueHexadecimalField;
        
        private string nextObjectIdField;

        /// <summary>
        /// Kept as raw text; nothing here decodes it, whatever IsValueHexadecimal says.
        /// </summary>
        private string valueField;

        [System.Xml.Serialization.XmlElementAttribute("is-value-hexadecimal")]
        public bool? IsValueHexadecimal {
            get {
                return this.isValueHexadecimalField;
            }
            set {
                this.isValueHexadecimalField = value;
                IsValueHexadecimalSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-object-id")]
        public string NextObjectId {
            get {
                return this.nextObjectIdField;
            }
            set {
                this.nextObjectIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("value")]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
