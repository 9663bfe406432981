// Stand-in for AWSSDK.IdentityManagement's IAM client (AWS cloud identity service): only the
// members the project calls. The parameterless client takes its credentials from the
// environment (AWS_ACCESS_KEY_ID / AWS_SECRET_ACCESS_KEY); no IAM service is reachable from
// here, so a call with credentials is refused as the service would refuse an unknown caller.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Amazon.IdentityManagement.Model;

namespace Amazon.IdentityManagement
{
    public class AmazonIdentityManagementServiceClient : IDisposable
    {
        public Task<ListGroupsResponse> ListGroupsAsync(ListGroupsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("AWS_ACCESS_KEY_ID")))
                throw new InvalidOperationException("Unable to find credentials for the AWS IAM service.");
            throw new InvalidOperationException("The AWS IAM service is not reachable from this host.");
        }

        public void Dispose() { }
    }
}

namespace Amazon.IdentityManagement.Model
{
    public class ListGroupsRequest
    {
        public string Marker { get; set; }
        public int MaxItems { get; set; }
        public string PathPrefix { get; set; }
    }

    public class ListGroupsResponse
    {
        public List<Group> Groups { get; set; } = new List<Group>();
        public bool IsTruncated { get; set; }
        public string Marker { get; set; }
    }

    public class Group
    {
        public string Arn { get; set; }
        public DateTime CreateDate { get; set; }
        public string GroupId { get; set; }
        public string GroupName { get; set; }
        public string Path { get; set; }
    }
}
