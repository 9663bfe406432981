/*
 * Reads the options reply: each <option-info> inside the <options> wrapper becomes one OptionInfo
 * entry. The array stays null when the wrapper is missing.
 */
namespace GaldaLor.Filer.Vserver.Options {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class OptionsListInfoResult : ApiResult {
        private OptionInfo[] optionsField;
        
        [global::System.Xml.Serialization.XmlArrayAttribute("options")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("option-info")]
        public OptionInfo[] Options {
            get {
                return this.optionsField;
            }
            set {
                this.optionsField = value;
            }
        }
    }
}
