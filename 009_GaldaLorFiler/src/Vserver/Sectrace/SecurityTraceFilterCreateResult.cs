namespace GaldaLor.Filer.Vserver.Sectrace {
using global::System.Xml.Serialization;

/// <summary>
/// Create a new filter and return filter entry parameters in the result.
/// </summary>
[XmlRootAttribute("results")]
public class SecurityTraceFilterCreateResult : GaldaLor.ApiResult {

    /// <summary>
    /// Return the newly created filter entry
    /// </summary>
    [XmlElement("result")]
    public SecurityTraceFilterAttributes Result {
        // Null whenever the response carries no result element.
        get { return this.ResultField; }
        set { this.ResultField = value; }
    }
    private SecurityTraceFilterAttributes ResultField;

}
}
