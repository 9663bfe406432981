using System;
using System.Xml;
using GaldaLor.Filer.Cluster.Quota;
using GaldaLor.Filer.Cluster.Snapmirror;
using Xunit;

namespace StorageSdk.Tests
{
    public class ClusterFamilyTests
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

        // A relationship's list of last-transfer error codes is read as a list.
        [Fact]
        public void Cluster_snapmirror_relationships_are_read_with_their_error_codes()
        {
            string reply = FakeFiler.Envelope("<results status=\"passed\"><attributes-list><snapmirror-info>"
                + "<source-location>vs1:vol1</source-location><mirror-state>snapmirrored</mirror-state>"
                + "<last-transfer-error-codes><integer>13</integer><integer>42</integer></last-transfer-error-codes>"
                + "</snapmirror-info></attributes-list><num-records>1</num-records></results>");
            SnapmirrorGetIterResult result;
            using (var filer = new FakeFiler(200, reply))
            {
                result = new SnapmirrorGetIter().Invoke(FakeFiler.Server(filer.Port));
            }

            SnapmirrorInfo relationship = Assert.Single(result.AttributesList);
            Assert.Equal("vs1:vol1", relationship.SourceLocation);
            Assert.Equal("snapmirrored", relationship.MirrorState);
            Assert.Equal("13 42", string.Join(" ", relationship.LastTransferErrorCodes));
        }
    }
}
