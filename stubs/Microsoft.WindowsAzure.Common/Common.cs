// Stands in for Microsoft.WindowsAzure.Common, the shared part of the classic Azure management SDK
// (not served here): the subscription credentials, the operation responses and CloudException. The
// classic Service Management endpoint is a cloud management plane that can't be had here: the
// clients of the Management and Management.Compute stand-ins fail as an unreachable host would.
using System;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Microsoft.WindowsAzure.Management")]
[assembly: InternalsVisibleTo("Microsoft.WindowsAzure.Management.Compute")]

namespace Microsoft.WindowsAzure
{
    /// <summary>The credentials of one subscription that a management client sends its requests with.</summary>
    public abstract class SubscriptionCloudCredentials
    {
        public abstract string SubscriptionId { get; }
    }

    public enum OperationStatus
    {
        InProgress,
        Succeeded,
        Failed
    }

    public class OperationResponse
    {
        public HttpStatusCode StatusCode { get; set; }

        public string RequestId { get; set; }
    }

    /// <summary>The state of an asynchronous operation, as the operation-status call returns it.</summary>
    public class OperationStatusResponse : OperationResponse
    {
        public string Id { get; set; }

        public OperationStatus Status { get; set; }

        public ErrorDetails Error { get; set; }

        public class ErrorDetails
        {
            public string Code { get; set; }

            public string Message { get; set; }
        }
    }

    /// <summary>An error reply of the management service.</summary>
    public class CloudException : Exception
    {
        public CloudException(string message, HttpResponseMessage response = null, Exception innerException = null)
            : base(message, innerException)
        {
            Response = response;
        }

        public HttpResponseMessage Response { get; private set; }
    }

    /// <summary>The base of the management clients: the credentials and the endpoint their calls go to.</summary>
    public abstract class ServiceManagementClient : IDisposable
    {
        protected ServiceManagementClient(SubscriptionCloudCredentials credentials)
        {
            if (credentials == null)
                throw new ArgumentNullException("credentials");
            Credentials = credentials;
        }

        public SubscriptionCloudCredentials Credentials { get; private set; }

        public Uri BaseUri { get; } = new Uri("https://management.core.windows.net/");

        /// <summary>The failure of every call: the classic management endpoint can't be reached from here.</summary>
        internal HttpRequestException Unreachable()
        {
            return new HttpRequestException("Classic Azure management SDK stand-in: the Service Management endpoint " + BaseUri +
                Credentials.SubscriptionId + " can't be reached from here.", new WebException("No such host is known.", WebExceptionStatus.NameResolutionFailure));
        }

        public void Dispose()
        {
        }
    }
}
