/*
 * Carries an event definition as public fields rather than properties: HTTP method,
 * authentication, credential, content type, response behaviour, workflow id, event type, config
 * and state. Id is nullable, so it can be absent.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class EventVM
    {
        public int? Id;
        public string Name;
        public int IdAuthentication;
        public string IdHTTPMethod;
        public string Credential;
        public string ContentType;
        public string IdContentType;
        public string IdResponseBehaviour;
        public int IdWF;
        public int EventType;
        public string TypeConfig;
        public string guid;
        public bool State;
    }
}
