using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Quota
{
    /// <summary>
    /// The output for quota-policy-rename.
    /// <para>
    /// Renames Quota policy. A policy is a collection of quota
    /// rules. You can rename the cluster's or a Vserver's policy by
    /// using this API. Renaming a policy does not effect the rules
    /// within it.
    /// </para>
    /// </summary>
    [XmlRoot("results")]
    public class QuotaPolicyRenameResult : ApiResult
    {
    }
}
