namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Event
{
    /// <summary>
    /// An authentication method an event can require (EventAuthentication row).
    /// </summary>
    public class EventAuthenticationDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }

        public EventAuthenticationDto()
        {
        }

        public EventAuthenticationDto(int id, string name, string code)
        {
            Id = id;
            Name = name;
            Code = code;
        }
    }
}
