using DnsClient;
using System.Linq;

namespace NorreLor.DnsRecords
{
    // DNS SRV look-ups for the discovered engines list.
    public static class nDnsQuery
    {
        /// <summary>
        /// Each SRV record of the name as "host:port", the host without its trailing dot.
        /// </summary>
        public static string[] GetSRVRecords(string srvRecord)
        {
            IDnsQueryResponse response = new LookupClient().Query(srvRecord, QueryType.SRV);
            return response.Answers.SrvRecords()
                .Select(r => r.Target.Value.TrimEnd('.') + ":" + r.Port)
                .ToArray();
        }
    }
}
