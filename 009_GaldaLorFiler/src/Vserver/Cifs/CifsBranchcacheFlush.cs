/*
 * Defines cifs-branchcache-flush as a request with no parameters, paired with a result that adds
 * no fields.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
    [XmlRoot("cifs-branchcache-flush")]
    public class CifsBranchcacheFlush : NaApi<CifsBranchcacheFlushResult> {
    }

    [XmlRoot("results")]
    public class CifsBranchcacheFlushResult : ApiResult {
    }
}
