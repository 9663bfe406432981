// The JSON bodies of the Valuemation REST API (/vmweb/services/api/gettoken and /execwf) that the
// activities send and read, with the members the activities use (lower-case as on the wire).
using Newtonsoft.Json;
using RALVIDOR.Flowster.ActivityLibrary.USU.Interfaces;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Classes
{
    /// <summary>Serializes itself to JSON and reads an instance from JSON (Newtonsoft).</summary>
    public abstract class JsonData<T> : IJsonSerializer, IJsonDeserializer<T>
    {
        public string SerializeToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public T DeserializeFromJson(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public TResult DeserializeFromJson<TResult>(string json)
        {
            return JsonConvert.DeserializeObject<TResult>(json);
        }
    }

    /// <summary>POST gettoken: the user's name and password.</summary>
    public class TokenRequest : JsonData<TokenRequest>
    {
        public string username { get; set; }

        public string password { get; set; }
    }

    /// <summary>The reply of gettoken.</summary>
    public class TokenResponse : JsonData<TokenResponse>
    {
        public string token { get; set; }
    }

    /// <summary>execwf call reading objects: the session, the service and what to read.</summary>
    public class GetObjectRequest : JsonData<GetObjectRequest>
    {
        public string token { get; set; }

        public string accessToken { get; set; }

        public string client { get; set; }

        public string service { get; set; }

        public GetObjectParams @params { get; set; }
    }

    public class GetObjectParams : JsonData<GetObjectParams>
    {
        public objectId[] objects { get; set; }

        public RequestedObjectField[] fields { get; set; }
    }

    /// <summary>An object id as Valuemation writes it: TYPE-ID#.</summary>
    public class objectId : JsonData<objectId>
    {
        public string id { get; set; }
    }

    public class RequestedObjectField : JsonData<RequestedObjectField>
    {
        public string name { get; set; }
    }

    /// <summary>execwf call changing an object's fields.</summary>
    public class ChangeObjectRequest : JsonData<ChangeObjectRequest>
    {
        public string token { get; set; }

        public string accessToken { get; set; }

        public string client { get; set; }

        public string service { get; set; }

        public ChangeObjectRequestParams @params { get; set; }
    }

    public class ChangeObjectRequestParams : JsonData<ChangeObjectRequestParams>
    {
        public string id { get; set; }

        public ChangeObjectField[] fields { get; set; }
    }

    public class ChangeObjectField : JsonData<ChangeObjectField>
    {
        public string name { get; set; }

        public string value { get; set; }
    }

    /// <summary>execwf call creating an object of a type with its fields.</summary>
    public class CreateObjectRequest : JsonData<CreateObjectRequest>
    {
        public string token { get; set; }

        public string accessToken { get; set; }

        public string client { get; set; }

        public string service { get; set; }

        public CreateObjectData @params { get; set; }
    }

    public class CreateObjectData : JsonData<CreateObjectData>
    {
        public string type { get; set; }

        public CreateObjectField[] fields { get; set; }
    }

    public class CreateObjectField : JsonData<CreateObjectField>
    {
        public string name { get; set; }

        public string value { get; set; }
    }

    /// <summary>execwf call creating a comment or automation message object.</summary>
    public class CreateErrorObjectRequest : JsonData<CreateErrorObjectRequest>
    {
        public string token { get; set; }

        public string accessToken { get; set; }

        public string client { get; set; }

        public string service { get; set; }

        public CreateError @params { get; set; }
    }

    /// <summary>execwf call returning an automation message to Valuemation.</summary>
    public class ReturnAutomationMessageFields : JsonData<ReturnAutomationMessageFields>
    {
        public string token { get; set; }

        public string accessToken { get; set; }

        public string client { get; set; }

        public string service { get; set; }

        public CreateError @params { get; set; }
    }

    public class CreateError : JsonData<CreateError>
    {
        public string type { get; set; }

        public CreateObjectField[] fields { get; set; }
    }

    /// <summary>execwf call creating a ticket.</summary>
    public class TicketRequest : JsonData<TicketRequest>
    {
        public string token { get; set; }

        public string accessToken { get; set; }

        public string client { get; set; }

        public string service { get; set; }

        public Ticket @params { get; set; }
    }

    public class Ticket : JsonData<Ticket>
    {
        public string ticketclass { get; set; }

        public string tickettype { get; set; }

        public string status { get; set; }

        public string tckShorttext { get; set; }

        public string description { get; set; }

        public string systemname { get; set; }

        public string persnoReqBy { get; set; }
    }

    /// <summary>execwf call creating an incident.</summary>
    public class IncidentRequest : JsonData<IncidentRequest>
    {
        public string token { get; set; }

        public string accessToken { get; set; }

        public string client { get; set; }

        public string service { get; set; }

        public Incident @params { get; set; }
    }

    public class Incident : JsonData<Incident>
    {
        public string ticketclass { get; set; }

        public string tickettype { get; set; }

        public string status { get; set; }

        public string tckShorttext { get; set; }

        public string description { get; set; }

        public string systemname { get; set; }

        public string persnoReqBy { get; set; }
    }

    /// <summary>execwf call creating a change request.</summary>
    public class ChangeRequest : JsonData<ChangeRequest>
    {
        public string token { get; set; }

        public string accessToken { get; set; }

        public string client { get; set; }

        public string service { get; set; }

        public ChangeRequestData @params { get; set; }
    }

    public class ChangeRequestData : JsonData<ChangeRequestData>
    {
        public string ticketclass { get; set; }

        public string tickettype { get; set; }

        public string status { get; set; }

        public string tckShorttext { get; set; }

        public string description { get; set; }

        public string systemname { get; set; }

        public string persnoReqBy { get; set; }
    }

    /// <summary>The event a waiting process-engine process is resumed with.</summary>
    public class ProcessEngineReturnObject : JsonData<ProcessEngineReturnObject>
    {
        public string username { get; set; }

        public string password { get; set; }

        public string correlationName { get; set; }

        public string correlationProperties { get; set; }

        public string accessToken { get; set; }

        public CreatePE eventData { get; set; }
    }

    public class CreatePE : JsonData<CreatePE>
    {
        public string message { get; set; }

        public int returnCode { get; set; }

        public string details { get; set; }
    }

    /// <summary>The reply of a created ticket, incident or change request.</summary>
    public class TicketResult : JsonData<TicketResult>
    {
        public string score { get; set; }

        public string id { get; set; }

        public TicketData data { get; set; }

        public ResponseMessageText message { get; set; }
    }

    public class IncidentResponse : JsonData<IncidentResponse>
    {
        public string score { get; set; }

        public string id { get; set; }

        public TicketData data { get; set; }

        public ResponseMessageText message { get; set; }
    }

    public class ChangeRequestResponse : JsonData<ChangeRequestResponse>
    {
        public string score { get; set; }

        public string id { get; set; }

        public TicketData data { get; set; }

        public ResponseMessageText message { get; set; }
    }

    public class TicketData
    {
        public string id { get; set; }

        public string ticketno { get; set; }
    }

    /// <summary>A reply carrying a message (errors and object changes).</summary>
    public class ValuemationResponseMessage : JsonData<ValuemationResponseMessage>
    {
        public string score { get; set; }

        public string id { get; set; }

        public ResponseMessageText message { get; set; }
    }

    public class ResponseMessageText
    {
        public string messageId { get; set; }
    }

    /// <summary>A reply wrapped in result.</summary>
    public class ValuemationResult : JsonData<ValuemationResult>
    {
        public ValuemationResponseMessage result { get; set; }
    }
}

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Classes
{
    /// <summary>The Valuemation session GetToken outputs and the other activities take.</summary>
    public class USUValuemationToken
    {
        public string Url { get; set; }

        public string Token { get; set; }

        public string AccessToken { get; set; }

        public string System { get; set; }

        public string ClientId { get; set; }
    }
}
