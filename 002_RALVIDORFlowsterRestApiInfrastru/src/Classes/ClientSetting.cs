/*
 * Holds one named setting of a client as a plain mutable record, with ClientID starting at 0 until
 * set; a Client exposes a collection of these through its Settings property, which has no setter.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Classes
{
    public class ClientSetting
    {
        protected int clientID = 0;
        protected string clientSettingName;
        protected string clientSettingValue;
        protected string clientSettingDescription;

        public int ClientID { get => clientID; set => clientID = value; }
        public string ClientSettingName { get => clientSettingName; set => clientSettingName = value; }
        public string ClientSettingValue { get => clientSettingValue; set => clientSettingValue = value; }
        public string ClientSettingDescription { get => clientSettingDescription; set => clientSettingDescription = value; }
    }
}
