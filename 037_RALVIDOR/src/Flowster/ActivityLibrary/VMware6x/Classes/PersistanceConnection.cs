namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes
{
    // to connect using persistance
    // when workflow is stored to the datastore it must have connection serialised so when it's deserialised it can reestablish connection
    public class PersistanceConnection
    {
        public string Address { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
