/*
 * Connection type whose constructors, Open and Close have empty bodies and keep no server, user or
 * password.
 */
namespace SampleActivityLibrary.Classes
{
    public class SqlConnection
    {
        public SqlConnection(string machine, string user, string password)
        {

        }

        public SqlConnection()
        {
        }

        public void Open()
        {

        }

        public void Close()
        {

        }
    }
}
