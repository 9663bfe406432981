/*
 * Reply to the BranchCache create call. It holds at most one result element, mapped to a
 * CifsBranchcache, and Result is null when the element is absent.
 */
namespace GaldaLor.Filer.Vserver.Cifs {
using global::System.Xml.Serialization;

[XmlRoot("results")]
public class CifsBranchcacheCreateResult : GaldaLor.ApiResult {
    
    [XmlElement("result")]
    public CifsBranchcache Result {
        get {
            return this.ResultField;
        }
        set {
            this.ResultField = value;
        }
    }
    private CifsBranchcache ResultField;
}
}
