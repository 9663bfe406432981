namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Events
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public int IdAuthentication { get; set; }
        public int IdEventType { get; set; }
        public int IdentityProvider { get; set; }
        public string EndpointUrl { get; set; }

        // The webhook listener as the eventing service (011) keeps it: the workflow (display
        // name) it starts, its type settings, its guid in the webhook URL and whether it is on.
        public int IdWF { get; set; }
        public string TypeConfig { get; set; }
        public string guid { get; set; }
        public bool State { get; set; }

        public EventListenerType EventListenerType { get; set; }
        public EventAuthentication EventAuthentication { get; set; }
    }
}
