/*
 * Builds a parameterless options-list-info request whose reply deserializes into
 * OptionsListInfoResult.
 */
namespace GaldaLor.Filer.Vserver.Options {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("options-list-info")]
    public class OptionsListInfo : NaApi<OptionsListInfoResult> {
    }
}
