namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Event
{
    /// <summary>
    /// Class to map events in table
    /// </summary>
    public class EventVM
    {
        /// <summary>
        /// Id in BBDD
        /// </summary>
        public int? Id;
        /// <summary>
        /// Event name
        /// </summary>
        public string Name;
        /// <summary>
        /// Authentication-Security
        /// </summary>
        public int IdAuthentication;
        /// <summary>
        /// Authentication type / Http Method
        /// </summary>
        public string IdHTTPMethod;
        /// <summary>
        /// Credentials that are sent to Rest Api to sent mail / response
        /// </summary>
        public string Credential;
        /// <summary>
        /// These are public fields, not properties, and Newtonsoft.Json serializes public fields by
        /// default, so each name is a JSON key and renaming one changes the wire format.
        /// ContentType has no doc comment of its own and is a separate value from IdContentType.
        /// </summary>
        public string ContentType;
        /// <summary>
        /// Content Type in email field
        /// </summary>
        public string IdContentType;
        /// <summary>
        /// Response Behaviour
        /// </summary>
        public string IdResponseBehaviour;
        /// <summary>
        /// Workflow parameters
        /// </summary>
        public object wfParameters;
        /// <summary>
        /// Workflow identification
        /// </summary>
        public int IdWF;
        /// <summary>
        /// To know if is WM, Rest, ...
        /// </summary>
        public int EventType;
        /// <summary>
        /// Type of configuration in database
        /// </summary>
        public string TypeConfig;
        /// <summary>
        /// Guid
        /// </summary>
        public string guid;
        /// <summary>
        /// Alias of endpoint
        /// </summary>
        public string Identifier;
        /// <summary>
        /// User domain
        /// </summary>
        public string Domain;
        /// <summary>
        /// State of event
        /// </summary>
        public bool State;        
    }
}
