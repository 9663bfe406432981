/*
 * Declares a client contract: connect to a host and port with credentials, run commands, then
 * close.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.ILO
{
    internal interface CommsClient
    {
        string RunCommand(string command);
        int Connect(string url, int port, string username, string password);
        void Close();
        bool RunBolCommand(string cmd);
    }
    
}
