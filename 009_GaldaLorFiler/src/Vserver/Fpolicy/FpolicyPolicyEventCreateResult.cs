/*
 * Response to fpolicy-policy-event-create, read from a results root; besides what ApiResult holds,
 * it carries a single result element deserialized into FpolicyEventOptionsConfig.
 */
namespace GaldaLor.Filer.Vserver.Fpolicy;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("results")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class FpolicyPolicyEventCreateResult
: global::GaldaLor.ApiResult
{
    private FpolicyEventOptionsConfig ResultField;
    [XmlElement("result")]
    public FpolicyEventOptionsConfig Result
    {
        get
        {
            return this.ResultField;
        }
        set
        {
            this.ResultField = value;
        }
    }
}
