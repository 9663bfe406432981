using System.Collections.Generic;
using System.Text;
using ActivityLibraries.Rest2.Tests;
using RALVIDOR.Flowster.ActivityLibrary.IBMSVC.Activities;
using Xunit;

namespace ActivityLibraries.Virtualization.Tests
{
    /// <summary>067, IBM SVC: the connect activity's session used by UpdateVolume against a local service.</summary>
    public class IbmSvcTests
    {
        private static object Connect(string url)
        {
            var run = Workflow.Run(new IBMSVCConnection { Password = Service.Secret("pw1") },
                new Dictionary<string, object> { { "RequestURL", url }, { "IBMSVCUsername", "admin" } });
            return run["session"];
        }

        [Fact]
        public void UpdateVolume_posts_the_sizes_signed_in_and_sets_Status()
        {
            using (var service = new Service().On("POST /rest/chvdisk", 200, "{}"))
            {
                var run = Workflow.Run(new UpdateVolume(), new Dictionary<string, object> {
                    { "IBMSVConnection", Connect(service.Url + "rest/chvdisk") }, { "VolumeName", "vol1" },
                    { "HardSize", 20 }, { "SoftSize", 30 }, { "SnapshotSize", 5 } });

                Assert.True((bool)run["Status"]);
                var request = service.Last("POST");
                Assert.Contains("\"name\":\"vol1\"", request.Body);
                Assert.Contains("\"hard_size\":\"20\"", request.Body);
                Assert.Equal("Basic " + System.Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:pw1")), request.Headers["Authorization"]);
            }
        }

        [Fact]
        public void UpdateVolume_refused_or_without_connection_sets_Status_false()
        {
            var refused = Workflow.Run(new UpdateVolume(), new Dictionary<string, object> {
                { "IBMSVConnection", Connect("http://127.0.0.1:" + Service.FreePort() + "/rest/chvdisk") }, { "VolumeName", "vol1" }, { "HardSize", 1 }, { "SoftSize", 1 }, { "SnapshotSize", 1 } });
            var missing = Workflow.Run(new UpdateVolume(), new Dictionary<string, object> { { "IBMSVConnection", null }, { "VolumeName", "vol1" }, { "HardSize", 1 }, { "SoftSize", 1 }, { "SnapshotSize", 1 } });

            Assert.False((bool)refused["Status"]);
            Assert.False((bool)missing["Status"]);
            Assert.Contains("Connection could not be established", missing.AllTracked);
        }
    }
}
