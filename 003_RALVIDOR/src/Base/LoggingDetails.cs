namespace RALVIDOR.Base
{
    /// <summary>
    /// Where a log line comes from: the component's IP address and its discovery guid (or
    /// application name), written into every logged message.
    /// </summary>
    public class LoggingDetails
    {
        public string ComponentIP { get; set; }

        public string ClientDiscoveryGuid { get; set; }

        public LoggingDetails()
        {
        }

        public LoggingDetails(string componentIP, string clientDiscoveryGuid)
        {
            ComponentIP = componentIP;
            ClientDiscoveryGuid = clientDiscoveryGuid;
        }
    }
}
