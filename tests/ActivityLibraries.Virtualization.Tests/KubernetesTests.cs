using System.Collections.Generic;
using ActivityLibraries.Rest2.Tests;
using RALVIDOR.Flowster.ActivityLibrary.Kubernetes.Activities;
using Xunit;

namespace ActivityLibraries.Virtualization.Tests
{
    /// <summary>075, Kubernetes: ListPods against a local service answering as the cluster's API server.</summary>
    public class KubernetesTests
    {
        [Fact]
        public void ListPods_returns_the_namespace_pods_of_the_API_server()
        {
            const string pods = "{\"kind\":\"PodList\",\"items\":[{\"metadata\":{\"name\":\"web-1\"}}]}";
            using (var service = new Service().On("GET /api/v1/namespaces/shop/pods", 200, pods))
            {
                var run = Workflow.Run(new ListPods(), new Dictionary<string, object> {
                    { "ApiServerUrl", service.Url }, { "ApiTokenBinding", Service.Secret("tok1") }, { "Namespace", "shop" } });

                Assert.Equal(pods, run["Pods"]);
                Assert.Equal("Success", run["Status"]);
                Assert.Equal("Bearer tok1", service.Last("GET").Headers["Authorization"]);
            }
        }

        [Fact]
        public void ListPods_refused_or_without_connection_reports_it()
        {
            var refused = Workflow.Run(new ListPods(), new Dictionary<string, object> { { "ApiServerUrl", "http://127.0.0.1:" + Service.FreePort() } });
            var missing = Workflow.Run(new ListPods());

            Assert.Equal("Failed", refused["Status"]);
            Assert.StartsWith("Kubernetes API call failed", (string)refused["Pods"]);
            Assert.Equal("Error", missing["Status"]);
        }
    }
}
