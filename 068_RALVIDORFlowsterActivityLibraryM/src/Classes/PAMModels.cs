using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Classes
{
    // The JSON bodies of the MIM PAM REST API (pamresources/...) the activities send and read,
    // with the members they use. Lists come wrapped in an OData "value" array.

    /// <summary>The body of a new PAM request (POST pamresources/pamrequests).</summary>
    public class PAMRequest
    {
        public string Justification { get; set; }
        public string RoleId { get; set; }
        public string RequestedTTL { get; set; }
        public string RequestedTime { get; set; }
    }

    public class PAMRequestInfo
    {
        public string CreationMethod { get; set; }
        public string CreationTime { get; set; }
        public string CreatorID { get; set; }
        public string ExpirationTime { get; set; }
        public string Justification { get; set; }
        public string RequestedTime { get; set; }
        public string RequestedTTL { get; set; }
        public string RequestID { get; set; }
        public string RequestStatus { get; set; }
        public string RoleID { get; set; }
    }

    public class CreatePAMRequestResponse : PAMRequestInfo
    {
    }

    public class GetRequestsResponse
    {
        public List<PAMRequestInfo> value { get; set; }
    }

    public class PAMRole
    {
        public string ApprovalEnabled { get; set; }
        public string AvailableFrom { get; set; }
        public string AvailableTo { get; set; }
        public string AvailabilityWindowEnabled { get; set; }
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public string MFAEnabled { get; set; }
        public string RoleID { get; set; }
        public string TTL { get; set; }
    }

    public class GetRolesResponse
    {
        public List<PAMRole> value { get; set; }
    }

    /// <summary>An object reference in a pending request (its "Value" is the object id).</summary>
    public class ObjectReference
    {
        public string Value { get; set; }
    }

    public class PendingPAMRequest
    {
        public ObjectReference ApprovalObjectID { get; set; }
        public ObjectReference FIMRequestID { get; set; }
        public ObjectReference RequestorID { get; set; }
        public string CreationTime { get; set; }
        public string Justification { get; set; }
        public string RequestedTime { get; set; }
        public string RequestedTTL { get; set; }
        public string Requestor { get; set; }
        public string RoleName { get; set; }
    }

    public class GetPendingRequestsResponse
    {
        public List<PendingPAMRequest> value { get; set; }
    }

    public class SessionUser
    {
        public string Username { get; set; }
    }

    /// <summary>The signed-in sessions (pamresources/sessioninfo); also the answer a connect checks.</summary>
    public class GetSessionInfoResponse
    {
        public List<SessionUser> value { get; set; }
    }
}
