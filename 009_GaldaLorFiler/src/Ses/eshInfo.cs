/*
 * Maps an esh-info element that holds an element number, read as a nullable int, and an error
 * indicator kept as a string rather than a bool, so callers compare its text themselves.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("esh-info", Namespace="", IsNullable=false)]
    public partial class EshInfo : NaSerializable {
        /// <summary>
        /// Stays null if esh-element-no is missing from the XML.
        /// </summary>
        private int? EshElementNoField;
        private string EshIsErrorField;
        [System.Xml.Serialization.XmlElement("esh-element-no")]
        public int? EshElementNo
        {
            get { return EshElementNoField; }
            set { EshElementNoField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("esh-is-error", typeof(string))]
        public string EshIsError
        {
            get { return EshIsErrorField; }
            set { EshIsErrorField = value; }
        }
    }
}
