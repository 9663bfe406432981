/*
 * SSConnection is the session object the connect activity creates and the command activity reads;
 * Return and Perms are plain holders for a token value.
 */
using System.Web.Script.Serialization;


namespace RALVIDOR.Flowster.ActivityLibrary.SaltStack.Activities.classes
{
    public class SSConnection
    {
        public string stoken;
        public string ipAddress;
        public string password;
        public string username;
    }

    public class Return
    {
        public Perms perms;
    }

    public class Perms
    {
        public string token;
    }
}
