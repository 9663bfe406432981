/*
 * Request for the sis-status call, paired through NaApi with SisStatusResult. It sends an optional
 * <path> string and an optional <verbose> value.
 */
namespace GaldaLor.Filer.Cluster.Sis {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("sis-status")]
    public partial class SisStatus : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Sis.SisStatusResult> {
        private string PathField;
        private bool? VerboseField;
        /// <summary>
        /// Controls whether &lt;verbose&gt; is sent; the setter raises it on any assignment.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
        /// <summary>
        /// Parameterless constructor that XmlSerializer requires.
        /// </summary>
        public SisStatus() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return PathField;
            }
            set {
                PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("verbose")]
        public bool? Verbose {
            get {
                return VerboseField;
            }
            set {
                VerboseField = value;
                VerboseSpecified = true;
            }
        }
    }
}
