/*
 * Holds one cooling element's state and uses XmlSerializer's Specified convention for three of its
 * four values. Each of those setters also raises a matching flag, and the serializer writes the
 * element only while its flag is true. CoolingElementNumber has no such flag.
 */
namespace GaldaLor.Filer.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("cooling-element-info")]
    public partial class CoolingElementInfo : NaSerializable {
        /// <summary>
        /// Marked XmlIgnore so the flag itself is never written; XmlSerializer reads it to decide
        /// whether to emit cooling-element-is-error and sets it to true when that element is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CoolingElementIsErrorSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CoolingElementIsNotInstalledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpmSpecified;
        
        private bool? coolingElementIsErrorField;
        
        private bool? coolingElementIsNotInstalledField;
        
        private int? coolingElementNumberField;

        private int? rpmField;

        [System.Xml.Serialization.XmlElementAttribute("cooling-element-is-error")]
        public bool? CoolingElementIsError {
            get {
                return this.coolingElementIsErrorField;
            }
            set {
                this.coolingElementIsErrorField = value;
                // Set on every assignment, null included, so once the property is assigned its
                // element is emitted until the flag is cleared by hand.
                CoolingElementIsErrorSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cooling-element-is-not-installed")]
        public bool? CoolingElementIsNotInstalled {
            get {
                return this.coolingElementIsNotInstalledField;
            }
            set {
                this.coolingElementIsNotInstalledField = value;
                CoolingElementIsNotInstalledSpecified = true;
            }
        }
        
        /// <summary>
        /// Without a Specified flag, this value follows the serializer's default handling for a
        /// nullable int.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("cooling-element-number")]
        public int? CoolingElementNumber {
            get {
                return this.coolingElementNumberField;
            }
            set {
                this.coolingElementNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rpm")]
        public int? Rpm {
            get {
                return this.rpmField;
            }
            set {
                this.rpmField = value;
                RpmSpecified = true;
            }
        }
    }
}
