/*
 * Maps the processor-complex-info element to properties for XmlSerializer. Two nullable booleans
 * each carry a Specified flag that their setters raise, which lets XmlSerializer tell an unset
 * value from false. The element number is stored with no flag, so whether it appears rests on its
 * value alone.
 */
namespace GaldaLor.Filer.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("processor-complex-info")]
    public partial class ProcessorComplexInfo : NaSerializable {
        /// <summary>
        /// Nullable bool allows three states here: true, false, or null when the element was never
        /// read or assigned.
        /// </summary>
        private global::System.Nullable<bool> IsPcmElementErrorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPcmElementErrorSpecified;
        private global::System.Nullable<bool> IsPcmElementNotInstalledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPcmElementNotInstalledSpecified;
        /// <summary>
        /// Unlike the two booleans above, this value has no Specified companion, and its setter
        /// only stores what it is given.
        /// </summary>
        private global::System.Nullable<int> PcmElementNoField;
        
        [System.Xml.Serialization.XmlElementAttribute("is-pcm-element-error")]
        public System.Nullable<bool> IsPcmElementError {
            get {
                return this.IsPcmElementErrorField;
            }
            set {
                this.IsPcmElementErrorField = value;
                this.IsPcmElementErrorSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-pcm-element-not-installed")]
        public System.Nullable<bool> IsPcmElementNotInstalled {
            get {
                return this.IsPcmElementNotInstalledField;
            }
            set {
                this.IsPcmElementNotInstalledField = value;
                this.IsPcmElementNotInstalledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pcm-element-no")]
        public System.Nullable<int> PcmElementNo {
            get {
                return this.PcmElementNoField;
            }
            set {
                // No flag is raised here, so assigning this property does not affect whether the
                // other two elements are written.
                this.PcmElementNoField = value;
            }
        }
    }
}
