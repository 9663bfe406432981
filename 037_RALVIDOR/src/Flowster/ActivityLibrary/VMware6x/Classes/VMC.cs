namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes
{
    // Hands on the Connection input of an activity: the Connection or PersistanceConnection that
    // VMwareConnect gave, for Utils.PersistanceConnectionCheck to open.
    public class VMC
    {
        public object GetConnection(object connection)
        {
            return connection;
        }
    }
}
