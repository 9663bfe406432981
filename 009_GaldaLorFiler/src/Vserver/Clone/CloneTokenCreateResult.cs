/*
 * Reply to token creation. The token UUID is read from token-uuid as a string, is null if absent,
 * and is not parsed as a Guid here.
 */
namespace GaldaLor.Filer.Vserver.Clone {
using global::System.Xml.Serialization;

[XmlRoot("results")]
public class CloneTokenCreateResult : GaldaLor.ApiResult {
    
    [XmlElement("token-uuid")]
    public string TokenUuid {
        get {
            return this.TokenUuidField;
        }
        set {
            this.TokenUuidField = value;
        }
    }
    private string TokenUuidField;
}
}
