/*
 * Lists IAM groups through the AWS SDK and maps each one to a FlowsterGroup holding its id and
 * name.
 */
using Amazon.IdentityManagement;
using Amazon.IdentityManagement.Model;
using RALVIDOR.Flowster.Web.Infrastructure.Models.External;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Services.Amazon
{
    public class AmazonGroups
    {
        public async Task<IEnumerable<FlowsterGroup>> GetGroupsAsync()
        {
            // With no arguments, the client takes its credentials and region from the SDK's
            // default resolution chain.
            var client = new AmazonIdentityManagementServiceClient();
            var groups = new ListGroupsRequest();
            // One ListGroups request without a Marker, so the result holds only this single
            // response's groups.
            var responseGroups = await client.ListGroupsAsync(groups);

            // Select is deferred, so the mapping runs when the caller enumerates.
            return responseGroups.Groups.Select(g => { return new FlowsterGroup(g.GroupId, g.GroupName); });
        }
    }
}
