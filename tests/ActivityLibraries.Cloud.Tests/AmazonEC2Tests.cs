using System;
using System.Collections.Generic;
using Amazon.EC2;
using Amazon.Runtime;
using ActivityLibraries.Rest.Tests;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities;
using Xunit;

namespace ActivityLibraries.Cloud.Tests
{
    /// <summary>
    /// The EC2 activities take their connection (an EC2 client) as input; the client here is made
    /// for the EC2 query API answered on this machine.
    /// </summary>
    public sealed class AmazonEC2Tests : IDisposable
    {
        private readonly RestService service;
        private readonly AmazonEC2Client client;

        public AmazonEC2Tests()
        {
            service = new RestService(r => RestService.Reply(200,
                "<DescribeVpcsResponse xmlns=\"http://ec2.amazonaws.com/doc/2016-11-15/\"><requestId>r1</requestId><vpcSet>" +
                "<item><vpcId>vpc-1a2b</vpcId><state>available</state><cidrBlock>10.0.0.0/16</cidrBlock></item>" +
                "<item><vpcId>vpc-3c4d</vpcId><state>available</state><cidrBlock>10.1.0.0/16</cidrBlock></item>" +
                "</vpcSet></DescribeVpcsResponse>"));
            client = new AmazonEC2Client(new BasicAWSCredentials("AKIDEXAMPLE", "secret"),
                new AmazonEC2Config { ServiceURL = service.Url, AuthenticationRegion = "eu-central-1" });
        }

        [Fact]
        public void GetVPCs_lists_the_vpc_ids_of_the_connection()
        {
            Workflow run = Workflow.Run(new GetVPCs { Enabled = "Yes", TrackOutputs = "Yes" },
                new Dictionary<string, object> { { "session", client } });

            Assert.Equal(new List<string> { "vpc-1a2b", "vpc-3c4d" }, (List<string>)run["Output"]);
            Assert.Contains("Action=DescribeVpcs", service.Last.Body);
            Assert.Equal(new[] { "vpc-1a2b", "vpc-3c4d" }, run.Tracked(string.Empty));
        }

        [Fact]
        public void GetVPCs_without_a_client_outputs_nothing_and_raises_no_error()
        {
            Workflow run = Workflow.Run(new GetVPCs { Enabled = "Yes", StopOnError = "Yes" },
                new Dictionary<string, object> { { "session", "not a client" } });

            Assert.Empty((List<string>)run["Output"]);
            Assert.Empty(service.Requests);
        }

        public void Dispose()
        {
            client.Dispose();
            service.Dispose();
        }
    }
}
