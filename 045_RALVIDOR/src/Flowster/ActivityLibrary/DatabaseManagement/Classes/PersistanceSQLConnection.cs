namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes
{
    /// <summary>
    /// A session that holds no open connection: the session activities hand it on, and each
    /// activity opens its own connection from ConnectionString (PersistanceSQLUtils.GetSQLConnection),
    /// logging on as User (DOMAIN\name, Password kept encrypted) first where one is given.
    /// </summary>
    public class PersistanceSQLConnection
    {
        public string ConnectionString { get; set; }

        public string User { get; set; }

        public string Password { get; set; }
    }
}
