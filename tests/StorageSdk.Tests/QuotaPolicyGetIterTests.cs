using System;
using System.Xml;
using GaldaLor.Filer.Cluster.Quota;
using Xunit;

namespace StorageSdk.Tests
{
    public class QuotaPolicyGetIterTests
    {
        // A Cluster-family iterator with a page size: the request carries max-records and the
        // reply's policies and record count come back in the result.
        [Fact]
        public void Cluster_quota_policies_are_listed_a_page_at_a_time()
        {
            string reply = FakeFiler.Envelope("<results status=\"passed\"><attributes-list>"
                + "<quota-policy-info><policy-name>default</policy-name><vserver>vs1</vserver></quota-policy-info>"
                + "<quota-policy-info><policy-name>tight</policy-name><vserver>vs1</vserver></quota-policy-info>"
                + "</attributes-list><next-tag>page2</next-tag><num-records>2</num-records></results>");
            QuotaPolicyGetIterResult result;
            FakeFiler filer;
            using (filer = new FakeFiler(200, reply))
            {
                result = new QuotaPolicyGetIter { MaxRecords = 2 }.Invoke(FakeFiler.Server(filer.Port));
            }

            var doc = new XmlDocument();
            doc.LoadXml(filer.Body);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("g", "http://www.vendor.example/filer/admin");
            Assert.Equal("2", doc.SelectSingleNode("/g:galdalor/g:quota-policy-get-iter/g:max-records", ns)?.InnerText);
            Assert.Equal(2L, result.NumRecords);
            Assert.Equal("page2", result.NextTag);
            Assert.Equal(new[] { "default", "tight" }, Array.ConvertAll(result.AttributesList, p => p.PolicyName));
        }
    }
}
