/*
 * Result of VolumeGetLanguage with four strings read from the results element in the order
 * language, language-code, nfs-character-set, oem-character-set (Order 15 to 18). All are kept as
 * returned text, no mapping between them is done here, and any the reply lacks stays null.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class VolumeGetLanguageResult : ApiResult
    {
    
        private string LanguageField;
    
        /// <summary>
        /// Stored separately from Language; this class does not derive one from the other.
        /// </summary>
        private string LanguageCodeField;
    
        private string NfsCharacterSetField;

        /// <summary>
        /// The two character sets are independent fields, so a reply may fill one and leave the
        /// other null.
        /// </summary>
        private string OemCharacterSetField;

        [XmlElementAttribute("language", Order=15)]
        public string Language {
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }
    
        [XmlElementAttribute("language-code", Order=16)]
        public string LanguageCode {
            get {
                return this.LanguageCodeField;
            }
            set {
                this.LanguageCodeField = value;
            }
        }
    
        [XmlElementAttribute("nfs-character-set", Order=17)]
        public string NfsCharacterSet {
            get {
                return this.NfsCharacterSetField;
            }
            set {
                this.NfsCharacterSetField = value;
            }
        }
    
        [XmlElementAttribute("oem-character-set", Order=18)]
        public string OemCharacterSet {
            get {
                return this.OemCharacterSetField;
            }
            set {
                this.OemCharacterSetField = value;
            }
        }
    }
}
